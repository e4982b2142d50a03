/*
 * Edits one node of the category table tbl_paper_leibei, which forms a tree through each row's
 * LidParentId. On the first request, Page_Load fills the parent and node fields from the kid query
 * value and draws the whole table into TreeView1. Button1_Click inserts a row when the state query
 * value is "0" and otherwise updates row kid, and Button2_Click deletes a node together with the
 * ids Dell_paperleibie_Tree returns for it. The hidden field h_value carries the chosen parent id
 * between requests, with "0" standing for the root. After each successful write the page runs an
 * alert script, reloads the parent frame's left page and rebuilds the tree.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    /// <summary>
    /// 页面 _tb_paper_leibie_add
    /// </summary>
    public class _tb_paper_leibie_add : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// dv 字段
        /// </summary>
        private System.Data.DataView dv;

        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.TextBox t_value;
        protected System.Web.UI.WebControls.HiddenField h_value;
        protected System.Web.UI.WebControls.TextBox k_name;
        protected System.Web.UI.WebControls.TextBox k_order;
        protected System.Web.UI.WebControls.TextBox k_detail;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TreeView TreeView1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label l2;

        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        private System.Text.StringBuilder substr = new System.Text.StringBuilder();
        private OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

        public _tb_paper_leibie_add() {
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is pasted
        /// into, e.g. it's becomes it''s; null is treated as an empty string.
        /// </summary>
        private static string SqlText(string value) {
            return (value ?? "").Replace("'", "''");
        }
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
            // Fields are filled only on the first request; on postbacks the boxes keep the user's
            // edits through view state, and refilling them here would overwrite what Button1_Click
            // reads.
            if (!this.IsPostBack)
            {
                //判断是否可以用当前操作
                l2.Text = OnLineTest_quanxian.outstr.tt.ToString();;
                OnLineTest_quanxian.quanxian.start_index_subpage1();
                if (Request["kid"] != null)
                {
                    // Loads the node being edited; when no row has this Lid, every field keeps its
                    // markup default.
                    System.Data.DataTable dtlocation = db.DataTable("select top 1 * from tbl_paper_leibei where Lid='" + SqlText(Request["kid"].ToString()) + "';");
                    if (dtlocation.Rows.Count > 0)
                    {
                        // The subquery turns the node's LidParentId into the parent row; when
                        // nothing matches, as for a parent id of 0, the else branch shows the root
                        // label instead.
                        System.Data.DataTable dtparent = db.DataTable("select * from  tbl_paper_leibei where Lid=(select LidParentId from tbl_paper_leibei where Lid='" + SqlText(Request["kid"].ToString()) + "');");
                        if (dtparent.Rows.Count > 0)
                        {
                            //父节点
                            t_value.Text = dtparent.Rows[0]["Lid_name"].ToString();
                            h_value.Value = dtparent.Rows[0]["Lid"].ToString();
                            //当前节点
                            k_name.Text = dtlocation.Rows[0]["Lid_name"].ToString();
                            k_order.Text = dtlocation.Rows[0]["Lid_Order"].ToString();
                            k_detail.Text = dtlocation.Rows[0]["Lid_Detail"].ToString();
                        }
                        else
                        {
                            //父节点
                            t_value.Text = "$根节点";
                            // "0" is the parent id that the insert and update in Button1_Click
                            // write for top-level nodes.
                            h_value.Value = "0";
                            //当前节点
                            k_name.Text = dtlocation.Rows[0]["Lid_name"].ToString();
                            k_order.Text = dtlocation.Rows[0]["Lid_Order"].ToString();
                            k_detail.Text = dtlocation.Rows[0]["Lid_Detail"].ToString();

                        }
                    }
                }
                else
                {
                    //父节点
                    t_value.Text = "$根节点";
                    h_value.Value = "0";
                    //当前节点
                    k_name.Text = "";
                    k_order.Text = "";
                    k_detail.Text = "";
                }
                //TreeView
                System.Data.DataTable dt = db.DataTable("select * from tbl_paper_leibei");
                // The tree is built from the full table, starting at parent id 0 with no parent
                // node.
                ff.CreateTree_paperleibie(0, null, dt, TreeView1, this.Page);
            }
        }
        
        protected void TreeView1_SelectedNodeChanged(object sender, global::System.EventArgs e) {
        }
        
        protected void Button1_Click(object sender, global::System.EventArgs e) {
            string str = "";
            string err = "";
            if (k_name.Text == "")
            {
                // The \\n in the source becomes a backslash followed by n, which the JavaScript
                // string in the alert turns into a line break, so each error gets its own line.
                err = err + "请输入知识点名称!!!\\n";
            }
            if (k_order.Text == "")
            {
                err = err + "请输入排序顺序!!!\\n";
            }
            if (err == "")
            {
                // state is read without a null check, so the request has to carry it; "0" selects
                // insert, and any other value updates row kid.
                if (Request["state"].ToString() == "0")
                {
                    System.Data.DataTable ds = db.DataTable("select count(*) from  tbl_paper_leibei where Lid_name='" + SqlText(k_name.Text) + "'; ");

                    // A nonzero count means a category with this name already exists; then nothing
                    // is inserted and no message is shown.
                    int num = int.Parse(ds.Rows[0][0].ToString());
                    if (num == 0)
                    {
                        str = "insert into  tbl_paper_leibei(LidParentId,Lid_name,Lid_Order,Lid_Detail)values('"
                         + SqlText(h_value.Value) + "','" + SqlText(k_name.Text) + "','" + SqlText(k_order.Text) + "','" + SqlText(k_detail.Text) + "');";
                        {
                            // This page treats a false return from ExecuteSql as success, here and
                            // in the update and delete handlers.
                            if (!db.ExecuteSql(str))
                            {
                                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!');parent.if_left.location.href='tb_paper_leibie_left.aspx'");

                                TreeView1.Nodes.Clear();
                                System.Data.DataTable dt = db.DataTable("select * from tbl_paper_leibei");
                                ff.CreateTree_paperleibie(0, null, dt, TreeView1, this.Page);
                                TreeView1.ExpandAll();
                            }
                            else
                            {
                                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加失败!!')");
                            }

                        }
                    }
                }
                else
                {
                    System.Data.DataTable dtd = db.DataTable(" select Lid,LidParentId from  tbl_paper_leibei;");
                    // tmp is the string Dell_paperleibie_Tree returns for kid, with kid appended;
                    // the same helper feeds the IN list in Button2_Click.
                    string tmp = ff.Dell_paperleibie_Tree(int.Parse(Request["kid"].ToString()), dtd) + Request["kid"].ToString();

                    // Wrapping both sides in commas matches whole ids only: with tmp "7,12,3", a
                    // parent of 12 matches ",12," while a parent of 1 finds nothing inside 12. On
                    // a match LidParentId is left unchanged, and only name, order and detail are
                    // written.
                    if (("," + tmp + ",").IndexOf("," + h_value.Value + ",") != -1)
                    {
                        str = "update   tbl_paper_leibei set Lid_name='" + SqlText(k_name.Text) + "',Lid_Order='" + SqlText(k_order.Text) + "',Lid_Detail='" + SqlText(k_detail.Text) + "' where Lid='" + SqlText(Request["kid"].ToString()) + "' ;";
                    }
                    else
                    {
                        str = "update   tbl_paper_leibei set LidParentId='" + SqlText(h_value.Value) + "',Lid_name='" + SqlText(k_name.Text) + "',Lid_Order='" + SqlText(k_order.Text) + "',Lid_Detail='" + SqlText(k_detail.Text) + "' where Lid='" + SqlText(Request["kid"].ToString()) + "' ;";
                    }

                    if (!db.ExecuteSql(str))
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改成功!!');parent.if_left.location.href='tb_paper_leibie_left.aspx'");
                        TreeView1.Nodes.Clear();
                        System.Data.DataTable dt = db.DataTable("select * from tbl_paper_leibei");
                        ff.CreateTree_paperleibie(0, null, dt, TreeView1, this.Page);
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
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('" + err + "')");
                
            }
        }
        
        /// <summary>
        /// Takes the id from kid, or from h_value when kid is absent; that value must parse as an
        /// integer or int.Parse throws.
        /// </summary>
        protected void Button2_Click(object sender, global::System.EventArgs e) {

            System.Data.DataTable dt = db.DataTable("select * from tbl_paper_leibei ");
            if (Request["kid"] != null)
            {
                h_value.Value = Request["kid"].ToString();
            }
            string strs = ff.Dell_paperleibie_Tree(int.Parse(h_value.Value), dt);
            strs = strs + h_value.Value; //返回要删除的元素
            // strs goes into the IN list as it stands, so one statement removes the node's own id
            // together with every id the helper returned.
            string str = "delete from tbl_paper_leibei where Lid in(" + strs + "); ";
            if (!db.ExecuteSql(str))
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除成功!!');$('#div_win').dialog('close');" +
                    "parent.if_left.location.href='tb_paper_leibie_left.aspx';");
                //清空属性框中的值
                k_name.Text = "";
                k_order.Text = "";
                k_detail.Text = "";
                // After the reset the root is the parent for the next save.
                h_value.Value = "0";
                TreeView1.Nodes.Clear();
                dt = db.DataTable("select * from tbl_paper_leibei ");
                ff.CreateTree_paperleibie(0, null, dt, TreeView1, this.Page);
                TreeView1.ExpandAll();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除失败!!');" );
            }
        }
        
        /// <summary>
        /// Typed accessors that cast the current HttpContext's profile and application instance.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}

#pragma warning restore 1591
