using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _N25_Teacher_renke : System.Web.UI.Page
{
    SqlDBOperate.N25_School ddl = new SqlDBOperate.N25_School();
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");


    protected void Page_Load(object sender, EventArgs e)
    {
        
        if (!IsPostBack)
        {
            SqlDBOperate.N25_School.start("5");//启用教育资源管理
            SqlDBOperate.GetUser Bb = new SqlDBOperate.GetUser();//读取个人信息
            ddl.dlist_xueqi(xueqi);
            ddl.dlist_gread(banji);
            // The term defaults to the current term id.
            xueqi.SelectedValue = ddl.GetTerId();
            ddl.dlist_Depment(DropDownList2);
        }

    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        // The selected term and grade lists are passed together with the page so that the save can
        // register its result on it.
        ddl.Get_N25_Teacher_renke_Save(xueqi,banji,this.Page);
    }
}
