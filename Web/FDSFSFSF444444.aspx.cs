/*
 * Label1 is set on every request to a fixed HTML fragment of paragraphs and an image. Button1
 * passes that text to quanxian.ParseTags and shows the result in Label2.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;

public partial class _FDSFSFSF444444 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This is assigned on postbacks too, so Button1_Click always sees this exact markup.
        Label1.Text = "<p>A<img height=\"90\" width=\"90\" alt=\"\" src=\"/web/upload/Image/media2.jpg\" /></p><p>B4353</p><p>C4353</p>";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Label2.Text = OnLineTest_quanxian.quanxian.ParseTags(Label1.Text);
    }
}
