using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_BLL;
using OnLineTest_quanxian;
using OnLineTest_Model;


public partial class _N25_Role_lookset : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_Model.N25_Role model = new OnLineTest_Model.N25_Role();
    OnLineTest_BLL.N25_Role BLL = new OnLineTest_BLL.N25_Role();
    N25_QuanXian ff = new N25_QuanXian();
    protected void Page_Load(object sender, EventArgs e)
    {  
        if (!IsPostBack)
        {
           l2.Text = outstr.tt.ToString();
            quanxian.start_index_subpage1();
            if (Request["id"] != null)
            {
                this.ViewState["RoleId"] = int.Parse(Request["id"].ToString());
                model=BLL.GetModel(int.Parse(Request["id"].ToString()));

                RoleName.Text=model.RoleName;
                RoleDetail.Text=model.RoleDetail;
                Rol_sort.Text = model.Rol_sort;
            }
            else {
                Response.End();
            }
            FastPaging.ExeScript(this.Page, UpdatePanel1, "get_quanxian_role('" + this.ViewState["RoleId"].ToString() + "');");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string info = "";
        if (RoleName.Text == "")
        {
            info += "请输入角色名称!!</br>";
        }
        if (info == "")
        {
            model.RoleId = int.Parse(this.ViewState["RoleId"].ToString());
            model.RoleName = this.RoleName.Text;
            model.RoleDetail = this.RoleDetail.Text;
            model.Rol_sort = this.Rol_sort.Text;
            int n = 0;
                try
                {
                    n = BLL.Update(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
            if (n != 0)
            {
                ff.save_qx_role(this.ViewState["RoleId"].ToString(), this.Page);
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
            }
        }
        else
        {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + info + "','提示');"+"get_quanxian_role('" + this.ViewState["RoleId"].ToString() + "');");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Role.aspx");
    }
}
