/*
 * Backs a page for adding, editing and deleting records in the N25_User_GangWei tree table. Rows
 * are linked by GwParentId, and 0 marks the root. On first load, a kid query value fills the form
 * with that node and its parent; otherwise the form is blank under the root. The state query value
 * makes Button1 insert ("0") or update. Button2 deletes a node together with the id list from
 * Dell_N25_User_GangWei_Tree. After each successful write, TreeView1 is rebuilt from a fresh read
 * of the table and the parent frame's left pane is reloaded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using DataBase;

public partial class _N25_User_GangWei_add : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    StringBuilder substr = new StringBuilder();
    /// <summary>
    /// Helper used both to draw the TreeView and to collect the id list that update and delete act
    /// on.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    DataView dv;

    //SQL字符串转义
    private static string Sql_str(string s)
    {
        // Doubles single quotes so the value can sit inside a quoted SQL literal, for example it's
        // becomes it''s; null becomes an empty string.
        return s == null ? "" : s.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index_subpage1();//生成子页面
            DataTable dt;
            //如果节点不根节点
            if (Request["kid"] != null)
            {
                dt = db.DataTable("select top 1 * from N25_User_GangWei where GwID='" + Sql_str(Request["kid"].ToString()) + "';");
                if (dt.Rows.Count > 0)
                {
                    // A subquery finds the row's parent. When GwParentId matches no row (for
                    // example 0), ddt is empty and the else branch shows the root instead.
                    DataTable ddt = db.DataTable("select * from  N25_User_GangWei where GwID=(select GwParentId from N25_User_GangWei where GwID='" + Sql_str(Request["kid"].ToString()) + "');");
                    if (ddt.Rows.Count > 0)
                    {
                        t_value.Text = ddt.Rows[0]["Gw_Name"].ToString();
                        h_value.Value = ddt.Rows[0]["GwID"].ToString();
                        k_name.Text = dt.Rows[0]["Gw_Name"].ToString();
                        k_order.Text = dt.Rows[0]["Gw_Order"].ToString();
                        k_detail.Text = dt.Rows[0]["Gw_Detail"].ToString();
                    }
                    else
                    {
                        //根节点
                        t_value.Text = "$根节点";
                        // "0" is the parent id for top-level nodes and is also the root id passed
                        // to CreateTree_N25_User_GangWei.
                        h_value.Value = "0";
                        k_name.Text = dt.Rows[0]["Gw_Name"].ToString();
                        k_order.Text = dt.Rows[0]["Gw_Order"].ToString();
                        k_detail.Text = dt.Rows[0]["Gw_Detail"].ToString();
                    }
                }
            }
            //根节点
            else
            {
                t_value.Text = "$根节点";
                h_value.Value = "0";
                k_name.Text = "";
                k_order.Text = "";
                k_detail.Text = "";
            }
            DataTable dddt = db.DataTable("select * from N25_User_GangWei");
            // The whole table is read and handed over, so the tree is built in memory starting
            // from parent id 0.
            ff.CreateTree_N25_User_GangWei(0, null, dddt, TreeView1, this.Page);
        }
    }
    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string mySql = "";
        string tishi = "";
        if (k_name.Text == "")
        {
            // The doubled backslash leaves a literal \n in the JavaScript string, so each message
            // shows on its own line in the alert.
            tishi += "请输入岗位名称!!!\\n";
        }
        if (k_order.Text == "")
        {
            tishi += "请输入排序顺序!!!\\n";
        }
        if (tishi == "")
        {
            // Only the value "0" selects insert; any other state value takes the update path,
            // which also needs kid.
            if (Request["state"].ToString() == "0")
            {
                DataTable dt_0 = db.DataTable("select count(*) from  N25_User_GangWei where Gw_Name='" + Sql_str(k_name.Text) + "'; ");
                int shuliang = int.Parse(dt_0.Rows[0][0].ToString());
                // When the name already exists, nothing is inserted and no alert is shown.
                if (shuliang == 0)
                {
                    mySql = "insert into  N25_User_GangWei(GwParentId,Gw_Name,Gw_Order,Gw_Detail)values('"
                    + Sql_str(h_value.Value) + "','" + Sql_str(k_name.Text) + "','" + Sql_str(k_order.Text) + "','" + Sql_str(k_detail.Text) + "');";
                    // The success branch runs when ExecuteSql returns false.
                    if (!(db.ExecuteSql(mySql)))
                    {
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!');parent.if_left.location.href='N25_User_GangWei_left.aspx'");
                        TreeView1.Nodes.Clear();
                        DataTable dt_t = db.DataTable("select * from N25_User_GangWei");
                        ff.CreateTree_N25_User_GangWei(0, null, dt_t, TreeView1, this.Page);
                        //展开节点
                        TreeView1.ExpandAll();
                    }
                    else
                    { FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加失败!!')"); }
                }
            }
            else
            {
                //防止将节点父节点改为自身
                DataTable dt = db.DataTable(" select GwID,GwParentId from  N25_User_GangWei;");
                // The kid itself is appended to the helper's result, so the list always contains
                // the edited node.
                string temp_zhuanhuo_string = ff.Dell_N25_User_GangWei_Tree(int.Parse(Request["kid"].ToString()), dt) + Request["kid"].ToString();
                // Both sides are wrapped in commas so only whole ids match. With list "5,17" and
                // parent 7, ",7," is not found in ",5,17,", and the parent is changed. If the
                // chosen parent is in the list, only the name, order and detail are updated and
                // the parent stays as it was.
                if (("," + temp_zhuanhuo_string + ",").IndexOf("," + h_value.Value + ",") != -1)
                {
                    //自身节点修改
                    mySql = "update   N25_User_GangWei set Gw_Name='"
                        + Sql_str(k_name.Text) + "',Gw_Order='" + Sql_str(k_order.Text)
                        + "',Gw_Detail='" + Sql_str(k_detail.Text) + "' where GwID='" + Sql_str(Request["kid"].ToString()) + "' ;";
                }
                else
                {
                    //树转换节点修改
                    mySql = "update   N25_User_GangWei set GwParentId='"
                        + Sql_str(h_value.Value) + "',Gw_Name='"
                        + Sql_str(k_name.Text) + "',Gw_Order='" + Sql_str(k_order.Text)
                        + "',Gw_Detail='" + Sql_str(k_detail.Text) + "' where GwID='" + Sql_str(Request["kid"].ToString()) + "' ;";
                }
                if (!(db.ExecuteSql(mySql)))
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改成功!!');parent.if_left.location.href='N25_User_GangWei_left.aspx'");
                    TreeView1.Nodes.Clear();
                    DataTable dt_t = db.DataTable("select * from N25_User_GangWei");
                    ff.CreateTree_N25_User_GangWei(0, null, dt_t, TreeView1, this.Page);
                    //展开节点
                    TreeView1.ExpandAll();
                }
                else
                { FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改失败!!')"); }
            }
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('" + tishi + "')");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        DataTable all_table = db.DataTable("select * from N25_User_GangWei ");
        if (Request["kid"] != null)
        {
            // A kid in the query overrides whatever parent the form's hidden field currently
            // holds.
            h_value.Value = Request["kid"].ToString();
        }
        // The helper's result, plus the node's own id, becomes the IN list, so the node is deleted
        // together with every id the helper returns.
        string totree = ff.Dell_N25_User_GangWei_Tree(int.Parse(h_value.Value), all_table);
        totree += h_value.Value;
        string mysql = "delete from N25_User_GangWei where GwID in(" + totree + "); ";
        if (!(db.ExecuteSql(mysql)))
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除成功!!');$('#div_win').dialog('close');parent.if_left.location.href='N25_User_GangWei_left.aspx';");
            k_name.Text = "";
            k_order.Text = "";
            k_detail.Text = "";
            // The form is reset to a blank entry under the root, because the deleted node no
            // longer exists.
            h_value.Value = "0";
            TreeView1.Nodes.Clear();
            // The table is read again after the delete so the rebuilt tree leaves out the removed
            // rows.
            all_table = db.DataTable("select * from N25_User_GangWei ");
            ff.CreateTree_N25_User_GangWei(0, null, all_table, TreeView1, this.Page);
            TreeView1.ExpandAll();
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除失败!!');");
        }
    }
}
