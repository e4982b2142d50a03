/*
 * Shows a department tree built from N25_User_Dep on the first request, starting at root 0 in
 * TreeView1. The button copies the backup hidden value into t_value, then saves department
 * permissions from h_value.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using OnLineTest_quanxian;
using SqlDBOperate;

public partial class _N25_quanxian_dep : System.Web.UI.Page
{
    N25_QuanXian qx = new N25_QuanXian();
    quanxian ff = new quanxian();
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            //权限
            OnLineTest_quanxian.quanxian.start_index1();
            OnLineTest_quanxian.GetUser af = new OnLineTest_quanxian.GetUser();
            DataTable tree_tab = db.DataTable("select * from N25_User_Dep");
            ff.CreateTree_N25_User_Dep(0, null, tree_tab, this.TreeView1, this.Page);

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        // t_value is filled from the hidden t_value_bk field before the save call.
        this.t_value.Text = t_value_bk.Value;

        qx.save_qx_dep(this.h_value.Value, this.Page);

    }
}
