using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using OnLineTest_BLL;
using OnLineTest_Model;

public partial class Admin_N25_Role_add : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_Model.N25_Role model = new OnLineTest_Model.N25_Role();
    OnLineTest_BLL.N25_Role BLL = new OnLineTest_BLL.N25_Role();

    OnLineTest_quanxian.N25_QuanXian ff = new OnLineTest_quanxian.N25_QuanXian(); 

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            
            // The next id is max+1. An empty table gives 0+1 = 1.
            DataTable dt = db.DataTable("select isnull(max(RoleId),0)+1 from N25_Role");
            // The id is kept in ViewState so that the add and the permission save on postback use
            // the same value.
            this.ViewState["RoleId"] = int.Parse(dt.Rows[0].ItemArray[0].ToString());

            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "get_quanxian_role('" + this.ViewState["RoleId"].ToString() + "');");
        }
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string mess = "";
        if (RoleName.Text == "")
        {
            mess += "请输入角色名称!!</br>";
        }

        if (mess == "")
        {
            model.RoleId = int.Parse(this.ViewState["RoleId"].ToString());
            model.RoleName = RoleName.Text;
            model.RoleDetail = RoleDetail.Text;
            model.Rol_sort = Rol_sort.Text;
            int num = 0;
            try
            {
                num = BLL.Add(model);
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");

            }

            // Permissions are saved only after the role row has been added.
            if (num != 0)
            {
                 ff.save_qx_role(this.ViewState["RoleId"].ToString(),this.Page);
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
            }
        }
        else
        {
            // The same script as on first load runs again, so permissions are requested for the
            // same RoleId.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + mess + "','提示');get_quanxian_role('" + this.ViewState["RoleId"].ToString() + "');");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
         Response.Redirect("N25_Role.aspx");
    }
}
