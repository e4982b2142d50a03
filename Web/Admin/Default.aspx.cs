using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using SOLLAZO_unit;
public partial class Admin_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string path = Server.MapPath("~/bin") + "/" + "josn.dll";
        if (System.IO.File.Exists(path))
        {
            XmlDocument myXmlDocument = new XmlDocument();
            myXmlDocument.Load(path);
            XmlNodeList xmlnode = myXmlDocument.SelectNodes("system");
            Label1.Text = "webconfig"+password.DecrypStrByHash(xmlnode.Item(0).Attributes["webconfig"].Value) +"filepath"+password.DecrypStrByHash( xmlnode.Item(0).Attributes["filepath"].Value);
        }
        else {
            Label1.Text = "不存在";
        }
    }
}
