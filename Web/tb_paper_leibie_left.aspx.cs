/*
 * On the first request only, copies outstr.tt into l2 and fills TreeView1 from every
 * tbl_paper_leibei row through ff.CreateTree_paperleibie_add, passing 0, a null node and
 * tb_paper_leibie_add.aspx.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using DataBase;
using OnLineTest_quanxian;

public partial class _tb_paper_leibie_left : System.Web.UI.Page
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
            System.Data.DataTable dt = db.DataTable("select * from tbl_paper_leibei  ");
            ff.CreateTree_paperleibie_add(0, null, dt, TreeView1, "tb_paper_leibie_add.aspx", this.Page);
        }
    }



}
