using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataBase;
using OnLineTest_Model;
using OnLineTest_BLL;
public partial class _TORLETOR_Role_modify : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_Model.TORLETOR_Role model = new OnLineTest_Model.TORLETOR_Role();
    OnLineTest_BLL.TORLETOR_Role BLL = new OnLineTest_BLL.TORLETOR_Role();
    OnLineTest_quanxian.TORLETOR_QuanXian ff = new OnLineTest_quanxian.TORLETOR_QuanXian();
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString(); OnLineTest_quanxian.quanxian.start_index_subpage1();
            if (Request["id"]!= null)
            {
                // The role id is kept in ViewState so that later postbacks, such as the save
                // button, can read it without the query string.
                ViewState["RoleId"] = int.Parse(Request["id"].ToString());
                model = BLL.GetModel(int.Parse(Request["id"].ToString()));
                RoleName.Text = model.RoleName;
                RoleDetail.Text = model.RoleDetail;
                Rol_sort.Text = model.Rol_sort;
            }
            else
            {
                // Without an id the response ends here, so the script line below only runs once
                // RoleId is set.
                Response.End();
            }
            FastPaging.ExeScript(this.Page, UpdatePanel1, "get_quanxian_role('" + ViewState["RoleId"].ToString()+ "');");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        string error = "";
        if (RoleName.Text == "") error += "请输入角色名称!!</br>";
        if (error == "")
        {
            
                // The model field is a fresh instance on each request, so every value is taken
                // again from ViewState and the form.
                model.RoleId = int.Parse(ViewState["RoleId"].ToString());
                model.RoleName = RoleName.Text;
                model.RoleDetail = RoleDetail.Text;
                model.Rol_sort = Rol_sort.Text;
                int rs = 0;
                try
                {
                    rs = BLL.Update(model);
                 }
                 catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                // If Update throws, rs stays 0 and the failure alert is queued as well.
                if (rs != 0)
                {
                    // Permissions are saved only after the role row itself has been updated.
                    ff.save_qx_role(ViewState["RoleId"].ToString(), this.Page);
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                }
         }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + error + "','提示');get_quanxian_role('" + ViewState["RoleId"].ToString() + "');");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("TORLETOR_Role.aspx");
    }
}
