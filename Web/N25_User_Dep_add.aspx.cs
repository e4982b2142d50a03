/*
 * Adds, edits and deletes rows of the N25_User_Dep department table, where each row points to its
 * parent through DepParentId and a parent of 0 shows as the root label. On first load the page
 * fills the form from the row named by the kid query value, or blanks it for a new entry, and
 * draws every row into TreeView1. The hidden field h_value carries the chosen parent id between
 * requests. Button1 inserts or updates using h_value and the state query value, and Button2
 * deletes a row together with the ids returned by the tree helper. After each successful write the
 * tree is rebuilt and the parent frame's left pane is reloaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using OnLineTest_quanxian;
using DataBase;
using System.Text;
using System.Web.SessionState;
public partial class _N25_User_Dep_add : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    System.Text.StringBuilder substr = new System.Text.StringBuilder();
    DataView dv;
    quanxian ff = new quanxian();

    /// <summary>
    /// Escapes a value for a single-quoted SQL literal by doubling each quote, so O'Neil becomes
    /// O''Neil; null becomes an empty string, so the string building that follows does not throw.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request fills the form and tree; on postbacks the controls keep the
        // values the user typed, which Button1 reads.
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            quanxian.start_index_subpage1();

            if (Request["kid"] != null)
            {

                DataTable dt = db.DataTable("select top 1 * from N25_User_Dep where Dep_id='" + SqlText(Request["kid"].ToString()) + "';");
                // When kid names no row, none of the form fields are set here.
                if (dt.Rows.Count > 0)
                {
                    // The subquery finds the row's DepParentId and returns that parent row; when
                    // nothing matches, as with a parent id of 0, the else branch shows the root
                    // label and sets h_value to 0.
                    DataTable dtk = db.DataTable("select * from  N25_User_Dep where Dep_id=(select DepParentId from N25_User_Dep where Dep_id='" + SqlText(Request["kid"].ToString()) + "');");
                    if (dtk.Rows.Count > 0)
                    {
                        t_value.Text = dtk.Rows[0]["Dep_Name"].ToString();
                        h_value.Value = dtk.Rows[0]["Dep_id"].ToString();
                        k_name.Text = dt.Rows[0]["Dep_Name"].ToString();
                        k_order.Text = dt.Rows[0]["Dep_Order"].ToString();
                        k_detail.Text = dt.Rows[0]["Dep_Detail"].ToString();
                    }
                    else
                    {
                        t_value.Text = "$根节点";
                        h_value.Value = "0";
                        k_name.Text = dt.Rows[0]["Dep_Name"].ToString();
                        k_order.Text = dt.Rows[0]["Dep_Order"].ToString();
                        k_detail.Text = dt.Rows[0]["Dep_Detail"].ToString();
                    }

                }
            }
            else
            {
                // Without kid the form starts empty with the root chosen as parent, so an insert
                // defaults to DepParentId 0.
                t_value.Text = "$根节点";
                h_value.Value = "0";
                k_name.Text = "";
                k_order.Text = "";
                k_detail.Text = "";
            }
            DataTable dt1 = db.DataTable("select * from N25_User_Dep");
            ff.CreateTree_N25_User_Dep(0, null, dt1, TreeView1, this.Page);
        }

    }
    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
    {


    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string ss = "";
        string err = "";
        if (k_name.Text == "")
        {
            // The doubled backslash leaves a literal backslash-n in the C# string, which the
            // JavaScript alert string reads as a line break, so each missing field shows on its
            // own line.
            err = err + "请输入部门名称!!!\\n";
        }
        if (k_order.Text == "")
        {
            err = err + "请输入排序顺序!!!\\n";
        }

        if (err == "")
        {
            // A state of 0 means a new row; any other value edits the row named by kid.
            if (Request["state"].ToString() == "0")
            {
                DataTable dt = db.DataTable("select count(*) from  N25_User_Dep where Dep_Name='" + SqlText(k_name.Text) + "'; ");
                int ra = int.Parse(dt.Rows[0][0].ToString());
                // Inserts only when no row has the same name; with a duplicate, neither the insert
                // nor any message runs.
                if (ra == 0)
                {
                    ss = "insert into  N25_User_Dep(DepParentId,Dep_Name,Dep_Order,Dep_Detail)values('" + SqlText(h_value.Value) + "','" + SqlText(k_name.Text) + "','" + SqlText(k_order.Text) + "','" + SqlText(k_detail.Text) + "');";

                    // A false return from ExecuteSql is handled as success throughout this page.
                    if (db.ExecuteSql(ss) == false)
                    {

                        FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!');parent.if_left.location.href='N25_User_Dep_left.aspx'");
                        // Clearing before rebuilding keeps the old nodes from staying beside the
                        // new ones.
                        TreeView1.Nodes.Clear();
                        DataTable dt1 = db.DataTable("select * from N25_User_Dep");
                        ff.CreateTree_N25_User_Dep(0, null, dt1, TreeView1, this.Page);
                        TreeView1.ExpandAll();
                    }
                    else
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加失败!!')");
                    }
                }
            }
            else
            {
                DataTable dtid = db.DataTable(" select Dep_id,DepParentId from  N25_User_Dep;");
                // The helper's result is joined directly to kid and later wrapped in commas, so
                // the combined string is read as a comma-separated id list that includes the
                // edited row itself.
                string aa = ff.Dell_N25_User_Dep_Tree(int.Parse(Request["kid"].ToString()), dtid) + Request["kid"].ToString();
                // Wrapping both sides in commas makes the match whole-id: in ",12,5," a search for
                // ",1," finds nothing while ",5," matches. When the chosen parent is in the list,
                // the update leaves DepParentId unchanged.
                if (("," + aa + ",").IndexOf("," + h_value.Value + ",") != -1)
                {
                    ss = "update   N25_User_Dep set " + "Dep_Name='" + SqlText(k_name.Text) + "',Dep_Order='" + SqlText(k_order.Text) + "',Dep_Detail='" + SqlText(k_detail.Text) + "' where Dep_id='" + SqlText(Request["kid"].ToString()) + "' ;";

                }
                else
                {
                    ss = "update   N25_User_Dep set DepParentId='" + SqlText(h_value.Value) + "'," + "Dep_Name='" + SqlText(k_name.Text) + "',Dep_Order='" + SqlText(k_order.Text) + "',Dep_Detail='" + SqlText(k_detail.Text) + "' where Dep_id='" + SqlText(Request["kid"].ToString()) + "' ;";
                }

                if (db.ExecuteSql(ss) == false)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改成功!!');parent.if_left.location.href='N25_User_Dep_left.aspx'");
                    TreeView1.Nodes.Clear();
                    DataTable dt1 = db.DataTable("select * from N25_User_Dep");
                    ff.CreateTree_N25_User_Dep(0, null, dt1, TreeView1, this.Page);
                    TreeView1.ExpandAll();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改失败!!')");
                }
            }
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('" + err + "')");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {

        DataTable dt1 = db.DataTable("select * from N25_User_Dep ");

        // A kid in the query replaces the tree choice, so the row being edited is the one deleted.
        if (Request["kid"] != null)
        {
            h_value.Value = Request["kid"].ToString();
        }

        // The helper's ids followed by the row's own id form the IN list, so everything is removed
        // in one statement.
        string str = ff.Dell_N25_User_Dep_Tree(int.Parse(h_value.Value), dt1);
        str = str + h_value.Value;
        string ss = "delete from N25_User_Dep where Dep_id in(" + str + "); ";
        if (db.ExecuteSql(ss) == false)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除成功!!');$('#div_win').dialog('close');parent.if_left.location.href='N25_User_Dep_left.aspx';");
            k_name.Text = "";
            k_order.Text = "";
            k_detail.Text = "";
            // After deleting, the form resets to a new entry under the root.
            h_value.Value = "0";
            TreeView1.Nodes.Clear();
            dt1 = db.DataTable("select * from N25_User_Dep ");
            ff.CreateTree_N25_User_Dep(0, null, dt1, TreeView1, this.Page);
            TreeView1.ExpandAll();
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除失败!!');");
        }
    }
}
