/*
 * For one test, named by the "id" query value, the page keeps four lists of grant rows, stored in
 * N25_Test_Dep_SQ, N25_Test_Gw_SQ, N25_Test_Person_SQ and N25_Test_PJ_SQ. Each list has its own
 * GridView and pager. The first request binds all four lists and builds the department and
 * position trees used by two pop-up dialogs; a later postback rebinds only the list its handler
 * changed. The four bind methods share the labels page_indexpage, recordcount, page_count and
 * lb_pageid, so those labels hold the values of whichever bind ran last. Rows are added from
 * checked tree nodes, skipping ones already stored, and removed one at a time or in checkbox
 * batches; every value put into SQL text passes through SqlStr.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_BLL;  
using OnLineTest_Model;
using OnLineTest_quanxian;

public partial class Exam_tbl_test_shouquan : System.Web.UI.Page
{
    /// <summary>
    /// Used for direct SQL: tree source tables, duplicate checks, inserts and deletes. The paged
    /// grid reads go through FastPaging and SqlHelper instead.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Builds the department and position TreeViews from their flat tables on the first request.
    /// </summary>
    quanxian ff = new quanxian();

    /// <summary>
    /// Static, so one value is shared by every instance of this page class. Each bind method sets
    /// it to 20 before reading it.
    /// </summary>
    private static int pagesize;
    /// <summary>
    /// Set by each bind from recordnum and pagesize, then used to clamp the requested page number.
    /// </summary>
    private static int pagecount;
    /// <summary>
    /// Zero-based page index, derived from the one-based text in page_indexpage.
    /// </summary>
    int pageIndex;
    int k;
    /// <summary>
    /// Row count of the list that was bound most recently. Each bind overwrites it.
    /// </summary>
    int recordnum;

    #region
    /// <summary>
    /// Runs on every request. The grids are reset and their RowDataBound handlers attached before
    /// any binding, so the row styling in those handlers also applies when a postback handler
    /// rebinds a single grid.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        GridviewControl.ResetGridView(this.GridView1);
        GridviewControl.ResetGridView(this.GridView2);
        GridviewControl.ResetGridView(this.GridView3);
        GridviewControl.ResetGridView(this.GridView4);
        this.GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        this.GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
        this.GridView3.RowDataBound += new GridViewRowEventHandler(GridView3_RowDataBound);
        this.GridView4.RowDataBound += new GridViewRowEventHandler(GridView4_RowDataBound);
        // Lists and trees are loaded only on the first request. On postbacks the grids and trees
        // keep their contents from view state until a handler rebinds one of them.
        if (!this.IsPostBack)
        {
            #region
            this.l2.Text = outstr.tt.ToString();
            quanxian.start_index_subpage1();
            // Without an id the response stops here. Response.End ends the request, so no grid is
            // bound and nothing below runs.
            if (Request["id"] == null)
            {
                Response.End();
            }
            // Must be set before the binds, because each bind calls ViewState["sort"].ToString().
            // An empty value selects the default descending-id order. ViewState["sort_type"] is
            // read only when "sort" is not empty.
            ViewState["sort"] = "";
            // bind3 runs last, so after the first load the shared labels such as recordcount hold
            // GridView4's figures.
            bind();
            bind1();
            bind2();
            bind3();
            DataTable dt_Dep = db.DataTable("select * from N25_User_Dep");
            ff.CreateTree_N25_User_Dep_SQ(0, null, dt_Dep, TreeView1, this.Page);
            DataTable dt_Dep2 = db.DataTable("select * from N25_User_GangWei");
            ff.CreateTree_N25_User_GangWei_SQ(0, null, dt_Dep2, TreeView2, this.Page);
            // Both trees call the same client function OnTreeNodeChecked when clicked.
            TreeView1.Attributes.Add("onclick", "OnTreeNodeChecked();");
            TreeView2.Attributes.Add("onclick", "OnTreeNodeChecked();");
            #endregion
        }


    }



    //--------------根据搜索重新绑定GridView1-------
    protected void bind()
    {
        #region
        // Binds GridView1 with the department grants of this test whose D_type is 1, one page at a
        // time. Steps: count the matching rows, derive the page count, clamp the page requested by
        // PagerButtom into range, build paging SQL for that page, and bind.
        pagesize = 20;

        DataBase.FastPaging WY = new DataBase.FastPaging();
        string selectstr = "";
        // The filter is fixed to D_type 1. Rows that Button7_Click inserts with another "type"
        // value are stored but never listed here.
        selectstr = " where D_TstId='" + SqlStr(Request["id"].ToString()) + "' and D_type=" + 1 + " ";
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        string recordsql = "select count(D_Id) as TopicID  from N25_Test_Dep_SQ left join N25_User_Dep on Dep_id=D_DepId " + selectstr;
        recordnum = int.Parse(WY.GetrecordCount(recordsql));
        // recordcount must be written before DataBind below, because GridView1_RowDataBound reads
        // it to decide whether to style rows.
        this.recordcount.Text = recordnum.ToString();


        if (recordnum == 0)
        {
            page_count.Text = "1";

            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }


        //页数计算
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);



        // Clamps the requested page to the range 1 to pagecount. With zero rows, pagecount is 0,
        // so the text first becomes "0" and the next check raises it to "1". That makes pageIndex
        // 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {

            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        pageIndex = int.Parse(page_indexpage.Text) - 1;

        this.lb_pageid.Text = pageIndex.ToString();

        string sql;
        if (this.ViewState["sort"].ToString() == "")
        {
            // CreatePagingSql receives the total count, page size and one-based page number, so
            // pageIndex + 1 is passed back. Default order is newest D_Id first.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_Dep_SQ  left join N25_User_Dep on Dep_id=D_DepId  " + selectstr + "", "D_Id DESC");
        }
        else
        {
            // A custom order is built from the "sort" column and "sort_type" direction held in
            // view state.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_Dep_SQ left join N25_User_Dep on Dep_id=D_DepId " + selectstr + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString()); // Create SQL
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        // For an empty list the first result table goes to GridviewControl.GridViewDataBind, and
        // the pager is left as it was. Only a non-empty list updates the pager's count, size and
        // current page.
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            this.GridView1.DataSource = ds;
            this.GridView1.DataBind();

            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        #endregion
    }
    //--------------根据搜索重新绑定GridView2-------
    protected void bind1()
    {
        #region
        // Same steps as bind, for GridView2 and PagerButtom1: position grants of this test with
        // G_type 1, joined to N25_User_GangWei, and Panel2 hidden when there are none.
        pagesize = 20;

        DataBase.FastPaging WY = new DataBase.FastPaging();
        string selectstr = "";
        selectstr = " where G_TstId='" + SqlStr(Request["id"].ToString()) + "' and G_type=" + 1 + " ";
        page_indexpage.Text = PagerButtom1.CurrentPageIndex.ToString();
        string recordsql = "select count(G_Id) as TopicID  from N25_Test_Gw_SQ left join N25_User_GangWei on GwID=G_GwId " + selectstr;
        recordnum = int.Parse(WY.GetrecordCount(recordsql));
        this.recordcount.Text = recordnum.ToString();


        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Visible = true;
        }


        //页数计算
        if (recordnum % pagesize == 0)
        {
            // Same ceiling division as in bind. For example, 21 rows give 2 pages.
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);



        if (int.Parse(page_indexpage.Text) > pagecount)
        {

            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        pageIndex = int.Parse(page_indexpage.Text) - 1;

        this.lb_pageid.Text = pageIndex.ToString();

        string sql;
        if (this.ViewState["sort"].ToString() == "")
        {
            // Default order is newest G_Id first.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_Gw_SQ left join N25_User_GangWei on GwID=G_GwId  " + selectstr + "", "G_Id DESC");
        }
        else
        {
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_Gw_SQ left join N25_User_GangWei on GwID=G_GwId " + selectstr + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString()); // Create SQL
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
        }
        else
        {
            this.GridView2.DataSource = ds;
            this.GridView2.DataBind();

            PagerButtom1.RecordCount = recordnum;
            PagerButtom1.PageSize = pagesize;
            PagerButtom1.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        #endregion
    }
    //--------------根据搜索重新绑定GridView3-------
    protected void bind2()
    {
        #region
        // Same steps as bind, for GridView3 and PagerButtom2: person grants of this test with
        // P_type 1, joined to N25_Teachar_Basic on P_TeaId, and Panel3 hidden when there are none.
        pagesize = 20;

        DataBase.FastPaging WY = new DataBase.FastPaging();
        string selectstr = "";
        selectstr = " where P_TstId='" + SqlStr(Request["id"].ToString()) + "' and P_type=" + 1 + " ";
        page_indexpage.Text = PagerButtom2.CurrentPageIndex.ToString();
        string recordsql = "select count(P_id) as TopicID  from N25_Test_Person_SQ left join N25_Teachar_Basic on TeaId=P_TeaId " + selectstr;
        recordnum = int.Parse(WY.GetrecordCount(recordsql));
        this.recordcount.Text = recordnum.ToString();


        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel3.Visible = false;
        }
        else
        {
            Panel3.Visible = true;
        }


        //页数计算
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);



        if (int.Parse(page_indexpage.Text) > pagecount)
        {

            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        pageIndex = int.Parse(page_indexpage.Text) - 1;

        this.lb_pageid.Text = pageIndex.ToString();

        string sql;
        if (this.ViewState["sort"].ToString() == "")
        {
            // Default order is newest P_id first.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_Person_SQ left join N25_Teachar_Basic on TeaId=P_TeaId   " + selectstr + "", "P_id DESC");
        }
        else
        {
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_Person_SQ left join N25_Teachar_Basic on TeaId=P_TeaId  " + selectstr + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString()); // Create SQL
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView3, ds.Tables[0]);
        }
        else
        {
            this.GridView3.DataSource = ds;
            this.GridView3.DataBind();

            PagerButtom2.RecordCount = recordnum;
            PagerButtom2.PageSize = pagesize;
            PagerButtom2.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        #endregion
    }
    //--------------根据搜索重新绑定GridView4-------
    protected void bind3()
    {
        #region
        // Same steps as bind, for GridView4 and PagerButtom3: rows of N25_Test_PJ_SQ joined to
        // N25_Teachar_Basic. Unlike the other three lists, this filter has no type condition, so
        // every row of this test is listed.
        pagesize = 20;

        DataBase.FastPaging WY = new DataBase.FastPaging();
        string selectstr = "";
        selectstr = " where Pj_TstId='" + SqlStr(Request["id"].ToString()) + "' ";
        page_indexpage.Text = PagerButtom3.CurrentPageIndex.ToString();
        string recordsql = "select count(Pj_Id) as TopicID  from N25_Test_PJ_SQ left join N25_Teachar_Basic on TeaId=Pj_TeaId " + selectstr;
        recordnum = int.Parse(WY.GetrecordCount(recordsql));
        this.recordcount.Text = recordnum.ToString();


        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel4.Visible = false;
        }
        else
        {
            Panel4.Visible = true;
        }


        //页数计算
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);



        if (int.Parse(page_indexpage.Text) > pagecount)
        {

            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        pageIndex = int.Parse(page_indexpage.Text) - 1;

        this.lb_pageid.Text = pageIndex.ToString();

        string sql;
        if (this.ViewState["sort"].ToString() == "")
        {
            // Default order is newest Pj_Id first.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_PJ_SQ left join N25_Teachar_Basic on TeaId=Pj_TeaId " + selectstr + "", "Pj_Id DESC");
        }
        else
        {
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select * from  N25_Test_PJ_SQ left join N25_Teachar_Basic on TeaId=Pj_TeaId " + selectstr + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString()); // Create SQL
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView4, ds.Tables[0]);
        }
        else
        {
            this.GridView4.DataSource = ds;
            this.GridView4.DataBind();

            PagerButtom3.RecordCount = recordnum;
            PagerButtom3.PageSize = pagesize;
            PagerButtom3.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        #endregion
    }
    //-----------------当页面跳转是发生-------------
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        this.page_indexpage.Text = this.PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    protected void Pager_PageChanged1(object sender, EventArgs e)
    {
        this.page_indexpage.Text = this.PagerButtom1.CurrentPageIndex.ToString();
        bind1();
    }
    protected void Pager_PageChanged2(object sender, EventArgs e)
    {
        this.page_indexpage.Text = this.PagerButtom2.CurrentPageIndex.ToString();
        bind2();
    }
    protected void Pager_PageChanged3(object sender, EventArgs e)
    {
        this.page_indexpage.Text = this.PagerButtom3.CurrentPageIndex.ToString();
        bind3();
    }
    //------------------当页面的gridview的按钮发生事件--------
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sql = "delete from N25_Test_Dep_SQ where D_Id='" + SqlStr(e.CommandArgument.ToString()) + "'";

            db.ExecuteSql(sql);
            bind();
        }
    }
    /// <summary>
    /// Deletes one position grant by G_Id, then rebinds GridView2.
    /// </summary>
    protected void GridView2_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sql = "delete from N25_Test_Gw_SQ where G_Id='" + SqlStr(e.CommandArgument.ToString()) + "'";

            db.ExecuteSql(sql);
            bind1();
        }
    }
    /// <summary>
    /// Deletes one person grant by P_id, then rebinds GridView3.
    /// </summary>
    protected void GridView3_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sql = "delete from N25_Test_Person_SQ where P_id='" + SqlStr(e.CommandArgument.ToString()) + "'";

            db.ExecuteSql(sql);
            bind2();
        }
    }
    /// <summary>
    /// Deletes one N25_Test_PJ_SQ row by Pj_Id, then rebinds GridView4.
    /// </summary>
    protected void GridView4_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sql = "delete from N25_Test_PJ_SQ where Pj_Id='" + SqlStr(e.CommandArgument.ToString()) + "'";

            db.ExecuteSql(sql);
            bind3();
        }
    }






    /// <summary>
    /// Opens tbl_test_select.aspx in a pop-up with type=3. The id is URL-encoded for the query
    /// string, then JavaScript-string-encoded so it fits inside the quoted literal of window.open.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "window.open('tbl_test_select.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request["id"].ToString())) + "&type=3&t=1', 'newwindow', 'height=450, width=600, top=360, left=520, toolbar=no, menubar=no, scrollbars=no,resizable=no,location=no, status=no');");

    }
    /// <summary>
    /// Only rebinds GridView3 from the database; it does no other work.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        bind2();
    }
    /// <summary>
    /// Same pop-up as Button3_Click, with type=4.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "window.open('tbl_test_select.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request["id"].ToString())) + "&type=4&t=1', 'newwindow', 'height=450, width=600, top=360, left=520, toolbar=no, menubar=no, scrollbars=no,resizable=no,location=no, status=no');");
    }
    /// <summary>
    /// Only rebinds GridView4 from the database.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        bind3();
    }
    /// <summary>
    /// Opens the position dialog div_5, which holds TreeView2, sets its title and makes it
    /// draggable and resizable. Earlier checks in TreeView2 are not cleared here.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "$('#div_5').dialog('open');$('#div_5').dialog({ title: '岗位分类-选择' });$('#div_5').dialog({ draggable: true,resizable:true });delChkTitle();");
    }
    /// <summary>
    /// Only the top-level nodes are unchecked; checked descendants keep their state.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        //先清空部门对话框中的所有选中状态
        for (int i = 0; i < TreeView1.Nodes.Count; i++)
        {
            TreeView1.Nodes[i].Checked = false;
        }

        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "$('#div_4').dialog('open');$('#div_4').dialog({ title: '部门分类-选择' });$('#div_4').dialog({ draggable: true,resizable:true });delChkTitle();");
    }






    //这里谨慎修改
    protected void TreeView1_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        // Pushes a check down to the whole subtree of the clicked node.
        SetCheck(e.Node);
    }
    /// <summary>
    /// Recursive. When a node is checked, every child is checked and then recursed into, so all
    /// descendants end up checked. Unchecking a node changes nothing below it.
    /// </summary>
    protected void SetCheck(TreeNode tn)
    {
        if (tn.Checked == true)
        {
            foreach (TreeNode tnChild in tn.ChildNodes)
            {

                tnChild.Checked = true;
                SetCheck(tnChild);
            }
        }
    }
    /// <summary>
    /// Adds department grants for each checked node in TreeView1, using the "id" and "type" query
    /// values. For each node a count query checks whether the test, department and type combination
    /// is already stored; only when the count is 0 is an insert appended. All inserts run as one
    /// batch.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        string bh = Request["id"].ToString();
        string type = Request["type"].ToString();


        StringBuilder str = new StringBuilder();


        for (int i = 0; i < TreeView1.CheckedNodes.Count; i++)
        {
            if (TreeView1.CheckedNodes[i].Checked == true)
            {
                DataTable dt = db.DataTable("select count(D_Id) from N25_Test_Dep_SQ  where D_TstId='" + SqlStr(bh) + "' and D_DepId='" + SqlStr(TreeView1.CheckedNodes[i].Value) + "' and D_type='" + SqlStr(type) + "'");
                int s = int.Parse(dt.Rows[0][0].ToString());
                if (s == 0)
                {
                    str.Append("insert into N25_Test_Dep_SQ(D_TstId,D_DepId,D_type)values('" + SqlStr(bh) + "','" + SqlStr(TreeView1.CheckedNodes[i].Value) + "','" + SqlStr(type) + "');");

                }

            }
        }
        // The code treats a false return from ExecuteSql as success. Only then is GridView1
        // rebound and the dialog closed.
        if (db.ExecuteSql(str.ToString()) == false)
        {
            bind();
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "$('#div_4').dialog('close');delChkTitle();");
        }


    }
    /// <summary>
    /// Same as Button7_Click, for the checked TreeView2 nodes, N25_Test_Gw_SQ, GridView2 and dialog
    /// div_5.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        StringBuilder str = new StringBuilder();

        string bh = Request["id"].ToString();
        string type = Request["type"].ToString();
        for (int i = 0; i < TreeView2.CheckedNodes.Count; i++)
        {
            if (TreeView2.CheckedNodes[i].Checked == true)
            {
                DataTable dt = db.DataTable("select count(G_Id) from N25_Test_Gw_SQ  where G_TstId='" + SqlStr(bh) + "' and G_GwId='" + SqlStr(TreeView2.CheckedNodes[i].Value) + "'and G_type='" + SqlStr(type) + "'  ");
                int s = int.Parse(dt.Rows[0][0].ToString());
                if (s == 0)
                {
                    str.Append("insert into N25_Test_Gw_SQ(G_TstId,G_GwId,G_type)values('" + SqlStr(bh) + "','" + SqlStr(TreeView2.CheckedNodes[i].Value) + "','" + SqlStr(type) + "');");

                }

            }
        }
        // As in Button7_Click, false from ExecuteSql leads to the rebind and the dialog closing.
        if (db.ExecuteSql(str.ToString()) == false)
        {
            bind1();
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "$('#div_5').dialog('close');delChkTitle();");
        }
    }


    /// <summary>
    /// Returns to tbl_test.aspx and carries the caller's "page" query value back.
    /// </summary>
    protected void Button9_Click(object sender, EventArgs e)
    {
        Response.Redirect("tbl_test.aspx?page=" + Request["page"].ToString());
    }


    #endregion



    #region



    /// <summary>
    /// Batch delete for GridView3. Every row whose checkbox1 is ticked and that has a P_id hidden
    /// field adds one delete statement to a single batch. k records whether any row was selected.
    /// </summary>
    protected void LinkButton5_Click(object sender, EventArgs e)
    {
        string aa;
        int k = 0;
        int count = 0;
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < GridView3.Rows.Count; i++)
        {
            CheckBox checkbox = (CheckBox)this.GridView3.Rows[i].FindControl("checkbox1");
            HiddenField bh = (HiddenField)this.GridView3.Rows[i].FindControl("P_id");
            if (checkbox != null && bh != null && checkbox.Checked == true)
            {
                aa = bh.Value.ToString();


                sb.Append("delete from N25_Test_Person_SQ where P_id='" + SqlStr(aa) + "'; ");
                k = 1;
                count++;

            }
        }


        // With nothing selected, an alert is shown and no SQL runs.
        if (k == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (k == 1)
        {
            // flag starts as true. If ExecuteSql throws, the error alert is queued and flag stays
            // true, so the failure alert below is queued as well.
            bool flag = true;
            try
            {
                flag = db.ExecuteSql(sb.ToString());
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            // A false result is handled as success: only GridView3 is rebound.
            if (flag == false)
            {
                bind2();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }

        }
    }
    /// <summary>
    /// Same batch delete for GridView1, using the D_Id hidden field and N25_Test_Dep_SQ, followed
    /// by bind on success.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string aa;
        int k = 0;
        int count = 0;
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox checkbox = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField bh = (HiddenField)this.GridView1.Rows[i].FindControl("D_Id");
            if (checkbox != null && bh != null && checkbox.Checked == true)
            {
                aa = bh.Value.ToString();


                sb.Append("delete from N25_Test_Dep_SQ where D_Id='" + SqlStr(aa) + "'; ");
                k = 1;
                count++;

            }
        }


        if (k == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (k == 1)
        {
            bool flag = true;
            try
            {
                // As in LinkButton5_Click, an exception leaves flag true, so both the error and
                // the failure alerts are queued.
                flag = db.ExecuteSql(sb.ToString());
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (flag == false)
            {
                bind();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }

        }


    }
    /// <summary>
    /// Same batch delete for GridView2, using the G_Id hidden field and N25_Test_Gw_SQ, followed by
    /// bind1 on success.
    /// </summary>
    protected void LinkButton7_Click(object sender, EventArgs e)
    {
        string aa;
        int k = 0;
        int count = 0;
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < GridView2.Rows.Count; i++)
        {
            CheckBox checkbox = (CheckBox)this.GridView2.Rows[i].FindControl("checkbox1");
            HiddenField bh = (HiddenField)this.GridView2.Rows[i].FindControl("G_Id");
            if (checkbox != null && bh != null && checkbox.Checked == true)
            {
                aa = bh.Value.ToString();


                sb.Append("delete from N25_Test_Gw_SQ where G_Id='" + SqlStr(aa) + "'; ");
                k = 1;
                count++;

            }
        }


        if (k == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (k == 1)
        {
            bool flag = true;
            try
            {
                flag = db.ExecuteSql(sb.ToString());
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (flag == false)
            {
                bind1();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }

        }
    }
    /// <summary>
    /// Same batch delete for GridView4, using the Pj_Id hidden field and N25_Test_PJ_SQ, followed
    /// by bind3 on success.
    /// </summary>
    protected void LinkButton8_Click(object sender, EventArgs e)
    {
        string aa;
        int k = 0;
        int count = 0;
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < GridView4.Rows.Count; i++)
        {
            CheckBox checkbox = (CheckBox)this.GridView4.Rows[i].FindControl("checkbox1");
            HiddenField bh = (HiddenField)this.GridView4.Rows[i].FindControl("Pj_Id");
            if (checkbox != null && bh != null && checkbox.Checked == true)
            {
                aa = bh.Value.ToString();


                sb.Append("delete from N25_Test_PJ_SQ where Pj_Id='" + SqlStr(aa) + "'; ");
                k = 1;
                count++;

            }
        }


        if (k == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (k == 1)
        {
            bool flag = true;
            try
            {
                flag = db.ExecuteSql(sb.ToString());
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (flag == false)
            {
                bind3();
                return;
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;
            }

        }
    }





    /// <summary>
    /// Gives each data row of GridView1 a running number and alternating background, and wires
    /// mouse and click handlers to the client functions l_in and l_out with the four colors.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // recordcount was set by bind just before DataBind. A "0" therefore means the grid
            // holds no real data rows, and those rows are left unstyled.
            if (recordcount.Text != "0")
            {
                // kk starts at 1 and is raised before use. The first data row is therefore number
                // 2 and gets AlterColor, the second is 3 and gets NormalColor, and so on.
                kk += 1;

                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                if (kk % 2 == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }
            } 
        }
    }
    /// <summary>
    /// Same styling for GridView2 through l_in2 and l_out2, with its own counter jj so numbering
    /// does not mix with other grids bound in the same request.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (recordcount.Text != "0")
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;

                jj += 1;

                e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                if (jj % 2 == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }
            } 
        }
    }
    /// <summary>
    /// Same styling for GridView3 through l_in3 and l_out3, numbered by rr.
    /// </summary>
    protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (recordcount.Text != "0")
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;

                rr += 1;

                e.Row.Attributes.Add("onmouseover", "l_in3(this," + rr + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out3(this," + rr + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in3(this," + rr + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                if (rr % 2 == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }
            } 
        }
    }
    /// <summary>
    /// Same styling for GridView4 through l_in4 and l_out4, numbered by cc.
    /// </summary>
    protected void GridView4_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (recordcount.Text != "0")
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;

                cc += 1;

                e.Row.Attributes.Add("onmouseover", "l_in4(this," + cc + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out4(this," + cc + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in4(this," + cc + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                if (cc % 2 == 1)
                {
                    e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
                }
                else
                {
                    e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
                }
            } 
        }
    }
    #endregion

    //转义单引号,防止SQL注入
    private static string SqlStr(string value)
    {
        // Doubles each single quote so the value stays inside the quoted SQL literal. For example,
        // O'Neil becomes O''Neil. A null input gives an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Row counter for GridView1 styling. It starts at 1 for each page instance, so numbering
    /// restarts on every request.
    /// </summary>
    int kk = 1;
    /// <summary>
    /// Colors passed to the client row scripts: normal and alternate backgrounds, plus hover and
    /// selected highlights.
    /// </summary>
    string NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = "#bce774";
    string SelectColor = "#ffff99";


    /// <summary>
    /// Row counters for GridView2, GridView3 and GridView4, each starting at 1 like kk.
    /// </summary>
    int jj = 1;
    int rr = 1;
    int cc = 1;
}
