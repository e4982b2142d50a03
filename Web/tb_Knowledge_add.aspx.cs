/*
 * Lets an administrator add, edit and delete nodes of a tree of knowledge points stored in
 * tb_Knowledge, where each row points to its parent through KidParentID and top-level rows use
 * parent 0. On the first request Page_Load fills the form: with a kid query value it loads that
 * row and its parent, otherwise it prepares a new top-level node, and in both cases it draws the
 * whole table as a tree. The hidden h_value field carries the chosen parent id between requests.
 * Button1_Click inserts or updates depending on the state query value, and Button2_Click deletes a
 * node together with its descendants. After each successful change the handler rebuilds the tree
 * and reloads the left frame.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.UI.HtmlControls;
using DataBase;


public partial class _tb_Knowledge_add : System.Web.UI.Page
{

    /// <summary>
    /// One connection helper per page instance, used by every query on this page; all SQL here is
    /// built by concatenating values passed through SqlValue.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Reused buffer for the id list of the edited node's subtree; it is cleared before each use in
    /// Button1_Click.
    /// </summary>
    StringBuilder substr = new StringBuilder();

    /// <summary>
    /// Helper whose CreateTree_Knowledge fills TreeView1 from a table starting at parent 0, and
    /// whose Dell_Knowledge_Tree returns descendant ids as text that the callers follow directly
    /// with the node's own id.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    DataView dv;

    //SQL字符串转义
    private static string SqlValue(string value)
    {
        // Doubles each single quote so the value fits inside a quoted SQL literal, for example
        // it's becomes it''s; null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        // The form and tree are filled only on the first request, so values typed by the user
        // survive postbacks.
        if (!this.IsPostBack)
        {


            this.l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index_subpage1();




            //如果是修改
            if (Request["kid"] != null)
            {
                // kid is compared as a quoted string literal; if no row matches, the form fields
                // are not set here.
                DataTable dt = db.DataTable("select top 1 * from tb_Knowledge where KId='" + SqlValue(Request["kid"].ToString()) + "';");

                if (dt.Rows.Count > 0)
                {
                    //读父节点
                    DataTable dt1 = db.DataTable("select * from  tb_Knowledge where KId=(select KidParentID from tb_Knowledge where KId='" + SqlValue(Request["kid"].ToString()) + "');");

                    if (dt1.Rows.Count > 0)
                    {
                        t_value.Text = dt1.Rows[0]["K_Name"].ToString();
                        h_value.Value = dt1.Rows[0]["KId"].ToString();

                        k_name.Text = dt.Rows[0]["K_Name"].ToString();
                        k_order.Text = dt.Rows[0]["K_Order"].ToString();
                        k_detail.Text = dt.Rows[0]["K_Detail"].ToString();
                    }
                    else
                    {
                       
                        // Same defaults as for a new node, so saving without choosing another
                        // parent keeps the node at the top level.
                        t_value.Text ="$根节点";
                        h_value.Value ="0";
                        k_name.Text = dt.Rows[0]["K_Name"].ToString();
                        k_order.Text = dt.Rows[0]["K_Order"].ToString();
                        k_detail.Text = dt.Rows[0]["K_Detail"].ToString();


                    }
                }

            }
            else
            {//如果不是修改，是添加。初始化h_value.value值为0。这样新增加的节点就通过父节点为0把他放在第一层。

                t_value.Text = "$根节点";
                h_value.Value = "0";
                k_name.Text = "";
                k_order.Text = "";
                k_detail.Text = "";
            }
            //树生成
            DataTable dt2 = db.DataTable("select * from tb_Knowledge");
            // Starts from parent id 0 with no parent tree node, so top-level rows become root
            // nodes of TreeView1.
            ff.CreateTree_Knowledge(0, null, dt2, TreeView1, this.Page);
            
        }
    }
    //树单击事件
    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
    {
     
    }

    //增加/修改知识点
    protected void Button1_Click(object sender, EventArgs e)
    {
        string str = "";




        string search = "";
        DataTable dt1;

        //参数校验

        
        if (k_name.Text == "") { search += "请输入知识点名称!!!\\n"; }
        if (k_order.Text == "") { search += "请输入排序顺序!!!\\n"; }









        if (search == "")
        {

            // state is read without a null check, so the page must be opened with a state query
            // value; 0 means add and any other value means edit using kid.
            if (Request["state"].ToString() == "0")//添加
            {
                // A name is accepted only if no row already has it; when one exists, nothing is
                // inserted and no message is shown.
                DataTable dt = db.DataTable("select count(*) from  tb_Knowledge where K_Name='" + SqlValue(k_name.Text) + "'; ");

                int cnum = int.Parse(dt.Rows[0][0].ToString());//数目计数

                if (cnum == 0)
                {//不存在。添加



                    str = "insert into  tb_Knowledge(KidParentID,K_Name,K_Order,K_Detail)values('" + SqlValue(h_value.Value) + "','" + SqlValue(k_name.Text) + "','" + SqlValue(k_order.Text) + "','" + SqlValue(k_detail.Text) + "');";


                    // A false return from ExecuteSql is taken as success here, as in the other two
                    // places that run a statement.
                    if (db.ExecuteSql(str) == false)
                    {

                        // Besides the alert, the script reloads the left frame so its tree shows
                        // the change.
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!');parent.if_left.location.href='tb_Knowledge_left.aspx'");


                        // Clearing first stops the rebuilt tree from being appended to the old
                        // nodes.
                        this.TreeView1.Nodes.Clear();
                        DataTable dt3 = db.DataTable("select * from tb_Knowledge");
                        ff.CreateTree_Knowledge(0, null, dt3, TreeView1, this.Page);
                        TreeView1.ExpandAll();



                    }
                    else
                    {
                        
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加失败!!')");
                    }
                   
                    
                    
                    
                    
                    
                    
                }
            }
            else//修改
            {
                //先读当前节点的子节点，判断要修改的节点的上级是否为本身或其子节点
                dt1 = db.DataTable(" select KId,KidParentID from  tb_Knowledge;");
                substr.Clear();
                // The descendant text is followed directly by the node's own id, giving a
                // comma-separated list of the node and everything under it.
                substr.Append(ff.Dell_Knowledge_Tree(int.Parse(Request["kid"].ToString()), dt1) + Request["kid"].ToString()); //串起来,用这个判断，只允许本节点以及子节点


                // Wrapping both sides in commas makes the search match whole ids only: with list
                // 7,9,15 a parent of 5 is not found inside 15, because ,5, does not occur in
                // ,7,9,15,.
                if (("," + substr + ",").IndexOf("," + h_value.Value + ",") != -1)
                {

                    // The chosen parent is the node itself or one of its descendants, so
                    // KidParentID is left unchanged to keep the tree free of cycles; the other
                    // fields are still saved.
                    str = "update   tb_Knowledge set " +
                           
             " K_Name='" + SqlValue(k_name.Text) + "',K_Order='" + SqlValue(k_order.Text) + "',K_Detail='" + SqlValue(k_detail.Text) +  "' where KId='" + SqlValue(Request["kid"].ToString()) + "' ;";
                }
                else
                {
                    // Otherwise the node moves under the chosen parent together with its subtree,
                    // since its children keep pointing at it.
                    str = "update   tb_Knowledge set KidParentID='" + SqlValue(h_value.Value) + "'," +
                         "K_Name='" + SqlValue(k_name.Text) + "',K_Order='" + SqlValue(k_order.Text) + "',K_Detail='" + SqlValue(k_detail.Text) + "' where KId='" + SqlValue(Request["kid"].ToString()) + "' ;";
                }
                if (db.ExecuteSql(str) == false)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改成功!!');parent.if_left.location.href='tb_Knowledge_left.aspx'");

                    this.TreeView1.Nodes.Clear();
                    DataTable dt3 = db.DataTable("select * from tb_Knowledge");
                    ff.CreateTree_Knowledge(0, null, dt3, TreeView1, this.Page);
                    TreeView1.ExpandAll();


                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改失败!!')");
                }

            }

        }
        else
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('" + search + "')");
        }
    }


    //删除
    protected void Button2_Click(object sender, EventArgs e)
    {


        DataTable dt2 = db.DataTable("select * from tb_Knowledge ");
        if (Request["kid"] != null)
        {
            // The kid query value takes precedence; without it the hidden field decides which node
            // is removed, and int.Parse throws if it does not hold a number.
            h_value.Value = Request["kid"].ToString();
        }
        string str1 = ff.Dell_Knowledge_Tree(int.Parse(h_value.Value), dt2);
        str1 = str1 + h_value.Value;


        // One statement removes the node and all its descendants through the comma-separated list.
        string str = "delete from tb_Knowledge where KId in(" + str1 + "); ";
        if (db.ExecuteSql(str) == false)
        {
            // On success the script also closes the dialog and reloads the left frame.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除成功!!');$('#div_win').dialog('close');parent.if_left.location.href='tb_Knowledge_left.aspx';");
            k_name.Text = "";
            k_order.Text = "";
            k_detail.Text = "";
            h_value.Value = "0"; //如果不加这句在回传如果是触发事件的时候，h_value还是之前的KID


            this.TreeView1.Nodes.Clear();
            dt2 = db.DataTable("select * from tb_Knowledge ");
            ff.CreateTree_Knowledge(0, null, dt2, TreeView1, this.Page);
            TreeView1.ExpandAll();


        }
        else
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除失败!!');");
        }
    }


}
