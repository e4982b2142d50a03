/*
 * On first load the page fills l2 from outstr.tt, calls quanxian.start_index1, creates a GetUser
 * and fills the Tea list through ff.dlist_teacher. Button1 passes the chosen Tea value and the
 * page to qx.save_qx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SqlDBOperate;
using System.Data.SqlClient;
using OnLineTest_quanxian;

public partial class admin_N25_quanxian : System.Web.UI.Page
{
    N25_QuanXian qx = new N25_QuanXian();
    quanxian ff = new quanxian();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = outstr.tt.ToString();
            quanxian.start_index1();
            OnLineTest_quanxian.GetUser gs = new OnLineTest_quanxian.GetUser();
            ff.dlist_teacher(Tea);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        qx.save_qx(Tea.SelectedValue, this.Page);
    }
}
