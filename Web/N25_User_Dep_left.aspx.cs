/*
 * Fills a department tree once, on the first request. All rows of N25_User_Dep are read and
 * handed, with TreeView1, the page name N25_User_Dep_add.aspx and this page, to
 * CreateTree_N25_User_Dep_add.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


    public partial class _N25_User_Dep_left : System.Web.UI.Page
    {
        DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
        DataView dv;
         protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
                DataTable dt;
                dt = db.DataTable("select * from N25_User_Dep");
                // The tree is built only when IsPostBack is false, and on postbacks TreeView1
                // keeps its nodes through view state.
                ff.CreateTree_N25_User_Dep_add(0, null, dt, TreeView1, "N25_User_Dep_add.aspx", this.Page);

            }
        }
         
    }
