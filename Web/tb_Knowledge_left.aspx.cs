/*
 * On the first request only, copies outstr.tt into l2 and fills TreeView1 from every tb_Knowledge
 * row through ff.CreateTree_Knowledge_add, passing 0, a null node and tb_Knowledge_add.aspx.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using DataBase;
using OnLineTest_quanxian;

public partial class _tb_Knowledge_left : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();




    DataView dv;



    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this block, so the label and tree are filled once per initial request.
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            System.Data.DataTable dt = db.DataTable("select * from tb_Knowledge");
            ff.CreateTree_Knowledge_add(0, null, dt, TreeView1, "tb_Knowledge_add.aspx", this.Page);
        }
    }
}
