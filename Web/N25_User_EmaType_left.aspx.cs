/*
 * On first load, reads the current user's N25_User_EmaType rows and builds TreeView1 from them,
 * passing N25_User_EmaType_add.aspx as the page used by the tree.
 */
using System;
using System.Web.SessionState;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using OnLineTest_quanxian;
using OnLineTest_BLL;
using DataBase;


public partial class _N25_User_EmaType_left : System.Web.UI.Page
{
    private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    private quanxian ff = new quanxian();
    DataView dv;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            GetUser GU = new GetUser();
            // Matches on GU.UserId, whereas the compose page uses _UserId.
            DataTable DT = db.DataTable("select * from N25_User_EmaType where Ema_userid='" + GU.UserId + "'");
            ff.CreateTree_N25_User_Ema_add(0, null, DT, TreeView1, "N25_User_EmaType_add.aspx", this.Page);
        }
    }
}
