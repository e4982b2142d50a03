/*
 * Manages which rows are linked to one test, whose key comes from the id query value. Three paged
 * grids list the type 0 rows of N25_Test_Dep_SQ, N25_Test_Gw_SQ and N25_Test_Person_SQ, each
 * joined to its lookup table. Page_Load wires row styling on every request. On the first load
 * only, it also binds all three grids and builds two checkbox trees from N25_User_Dep and
 * N25_User_GangWei. Button7 and Button8 insert the tree selections, while row commands and the
 * LinkButton handlers delete rows and rebind the matching grid; the three bind methods share the
 * same labels and static paging fields, so the last one to run sets their values.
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
using System.Data.SqlClient 
;using System.Text;
using Wuqi.Webdiyer;
using DataBase;

public partial class _tbl_test_shouquan_pra : System.Web.UI.Page
{
    /// <summary>
    /// One connection object used for the tree loads, duplicate checks, inserts and deletes; the
    /// grid pages themselves are fetched through SqlHelper instead.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Used only in Page_Load to build the two checkbox trees.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// Static, so one value is shared by every request in the application; each bind method sets it
    /// to 20 before reading it.
    /// </summary>
    static int pagesize;
    /// <summary>
    /// Static as well; it holds the page count of whichever grid was bound last.
    /// </summary>
    static int pagecount;
    int pageIndex;
    int k;
    /// <summary>
    /// Row count of the grid being bound at the moment; each bind method overwrites it.
    /// </summary>
    int recordnum;
    /// <summary>
    /// Row counter for GridView1 styling. It starts at 1 and is incremented before use, so the
    /// first data row gets 2. A new page object is created for each request, so the counter
    /// restarts on every postback.
    /// </summary>
    int kk = 1;
    string NormalColor = "#fff";//鼠标离开时的颜色
    string AlterColor = "#eee";//行间色
    string HoverColor = "#bce774";//经过时的颜色
    string SelectColor = "#ffff99";//选定背景色 
    /// <summary>
    /// Same counter, used for GridView2.
    /// </summary>
    int jj = 1;
    /// <summary>
    /// Same counter, used for GridView3.
    /// </summary>
    int rr = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
     
        // This runs before the IsPostBack check, so the grids are reset and the handlers attached
        // on postbacks too.
        DataBase.GridviewControl.ResetGridView(GridView1);
        DataBase.GridviewControl.ResetGridView(GridView2);
        DataBase.GridviewControl.ResetGridView(GridView3);
        // Event subscriptions made in code do not carry over between requests, so they are added
        // again each time, before any DataBind in this request.
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
        GridView3.RowDataBound += new GridViewRowEventHandler(GridView3_RowDataBound);
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();     
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            // Every bind and handler later calls Request["id"].ToString(), so without an id the
            // response stops here.
            if (Request["id"] == null)
            {
                Response.End();
            }
            // Must be set before the binds, which call ViewState["sort"].ToString(); an empty
            // string selects the default order, descending by id.
            ViewState["sort"] = "";
            bind();
            bind1();
            bind2();
            DataTable dt3 = db.DataTable("select * from N25_User_Dep");
            // The node values of this tree are what Button7 stores as D_DepId.
            ff.CreateTree_N25_User_Dep_SQ(0, null, dt3, TreeView1, this.Page);
            dt3 = db.DataTable("select * from N25_User_GangWei");
            // The node values of this tree are what Button8 stores as G_GwId.
            ff.CreateTree_N25_User_GangWei_SQ(0, null, dt3, TreeView2, this.Page);
            TreeView1.Attributes.Add("onclick", "OnTreeNodeChecked();");
            TreeView2.Attributes.Add("onclick", "OnTreeNodeChecked();");
        }
    }
    /// <summary>
    /// Fills GridView1 with the current page of N25_Test_Dep_SQ rows for this test with D_type 0,
    /// joined to N25_User_Dep. It counts the matches, derives the page count and clamps the page
    /// requested by PagerButtom into range. It then asks PagingHelper for SQL that returns only
    /// that page, and updates the pager when rows exist.
    /// </summary>
    protected void bind()
    {
        pagesize = 20;
        FastPaging db1 = new FastPaging();

        string s = "";


        // The id passes through SqlText. Rows that Button7 inserts appear here only when the type
        // query value was 0.
        s = " where D_TstId='" + SqlText(Request["id"].ToString()) + "' and D_type=0 ";
        // The pager's index is 1-based; it is copied into the label so the clamp below works on
        // the label text.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        string sqlcommand = "select count(D_Id) as TopicID  from N25_Test_Dep_SQ left join N25_User_Dep on Dep_id=D_DepId " + s + "";
        // GetrecordCount returns the count as text; int.Parse throws if that text is not a number.
        recordnum = int.Parse(db1.GetrecordCount(sqlcommand));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }
        // Ceiling division: 45 rows give 45 / 20 + 1 = 3 pages, 40 rows give exactly 2, and 0 rows
        // give 0.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {

            pagecount = recordnum / pagesize + 1;
        }
        // For 0 rows, this replaces the "1" written above with "0".
        page_count.Text = Convert.ToString(pagecount);
        // With 0 rows, the index is first lowered to 0 here and then raised to 1 by the next
        // check, so pageIndex ends at 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if ((int.Parse(page_indexpage.Text) < 1))
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is 0-based; CreatePagingSql receives pageIndex + 1, which is the 1-based page
        // again.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (ViewState["sort"].ToString() == "")
        {
            sqlcommand = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Test_Dep_SQ  left join N25_User_Dep on Dep_id=D_DepId  " + s + "", "D_Id DESC");
        }
        else
        {

            // A custom order uses both ViewState sort and sort_type; sort_type is read with
            // ToString, so it must be set whenever sort is not empty.
            sqlcommand = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Test_Dep_SQ left join N25_User_Dep on Dep_id=D_DepId " + s + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlcommand);
        // With no rows, the empty table goes through GridviewControl.GridViewDataBind and the
        // pager keeps its previous settings.
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // Written back after the clamp, so the pager shows the page that is actually
            // displayed.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    /// <summary>
    /// Follows the same steps as bind, for GridView2 and PagerButtom1 over N25_Test_Gw_SQ joined to
    /// N25_User_GangWei. The difference is that the page is clamped in the local page1 rather than
    /// in the page_indexpage label.
    /// </summary>
    protected void bind1()
    {
        pagesize = 20;
        FastPaging db1 = new FastPaging();

        string s = "";


        s = " where G_TstId='" + SqlText(Request["id"].ToString()) + "' and G_type=0 ";
        string sqlcommand = "select count(G_Id) as TopicID  from N25_Test_Gw_SQ left join N25_User_GangWei on GwID=G_GwId " + s + "";
        recordnum = int.Parse(db1.GetrecordCount(sqlcommand));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Visible = true;
        }
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {

            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
        // The label is not touched here, so page_indexpage keeps whatever the previous writer left
        // in it.
        int page1 = PagerButtom1.CurrentPageIndex;
        if (page1 > pagecount)
        {
            page1 = pagecount;
        }
        if (page1 < 1)
        {
            page1 = 1;
        }
        pageIndex = page1 - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (ViewState["sort"].ToString() == "")
        {
            sqlcommand = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Test_Gw_SQ left join N25_User_GangWei on GwID=G_GwId  " + s + "", "G_Id DESC");
        }
        else
        {

            sqlcommand = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Test_Gw_SQ left join N25_User_GangWei on GwID=G_GwId " + s + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlcommand);
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
        }
        else
        {
            GridView2.DataSource = ds;
            GridView2.DataBind();
            PagerButtom1.RecordCount = recordnum;
            PagerButtom1.PageSize = pagesize;
            PagerButtom1.CurrentPageIndex = page1;
        }
    }
    /// <summary>
    /// Follows the same steps as bind, for GridView3 and PagerButtom2 over N25_Test_Person_SQ
    /// joined to N25_Teachar_Basic. It runs last in Page_Load, so after the first load its values
    /// remain in the shared labels.
    /// </summary>
    protected void bind2()
    {
        pagesize = 20;
        FastPaging db1 = new FastPaging();

        string s = "";


        s = " where P_TstId='" + SqlText(Request["id"].ToString()) + "' and P_type=0 ";
        page_indexpage.Text = PagerButtom2.CurrentPageIndex.ToString();
        string sqlcommand = "select count(P_id) as TopicID  from N25_Test_Person_SQ left join N25_Teachar_Basic on TeaId=P_TeaId " + s + "";
        recordnum = int.Parse(db1.GetrecordCount(sqlcommand));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel3.Visible = false;
        }
        else
        {
            Panel3.Visible = true;
        }
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {

            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if ((int.Parse(page_indexpage.Text) < 1))
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        if (ViewState["sort"].ToString() == "")
        {
            sqlcommand = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Test_Person_SQ left join N25_Teachar_Basic on TeaId=P_TeaId   " + s + "", "P_id DESC");
        }
        else
        {

            sqlcommand = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Test_Person_SQ left join N25_Teachar_Basic on TeaId=P_TeaId  " + s + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlcommand);
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView3, ds.Tables[0]);
        }
        else
        {
            GridView3.DataSource = ds;
            GridView3.DataBind();
            PagerButtom2.RecordCount = recordnum;
            PagerButtom2.PageSize = pagesize;
            PagerButtom2.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    /// <summary>
    /// The pager index is copied into the shared label before rebinding; bind then reads
    /// PagerButtom again and overwrites the label with the same value.
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    /// <summary>
    /// Sets the label like the other pager handlers, although bind1 clamps from PagerButtom1
    /// directly and does not read the label.
    /// </summary>
    protected void Pager_PageChanged1(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom1.CurrentPageIndex.ToString();
        bind1();
    }
    protected void Pager_PageChanged2(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom2.CurrentPageIndex.ToString();
        bind2();
    }
    /// <summary>
    /// For the dell command, this deletes one N25_Test_Dep_SQ row by the id in the command
    /// argument, ignores the result and rebinds so the list is refreshed; any other command does
    /// nothing.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sqlcommand = "delete from N25_Test_Dep_SQ where D_Id='" + SqlText(e.CommandArgument.ToString()) + "'";
            bool result = db.ExecuteSql(sqlcommand);


            bind();

        }
    }
    /// <summary>
    /// Same as GridView1_RowCommand, deleting from N25_Test_Gw_SQ by G_Id and rebinding GridView2.
    /// </summary>
    protected void GridView2_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sqlcommand = "delete from N25_Test_Gw_SQ where G_Id='" + SqlText(e.CommandArgument.ToString()) + "'";
            bool result = db.ExecuteSql(sqlcommand);


            bind1();

        }
    }
    /// <summary>
    /// Same as GridView1_RowCommand, deleting from N25_Test_Person_SQ by P_id and rebinding
    /// GridView3.
    /// </summary>
    protected void GridView3_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "dell")
        {
            string sqlcommand = "delete from N25_Test_Person_SQ where P_id='" + SqlText(e.CommandArgument.ToString()) + "'";
            bool result = db.ExecuteSql(sqlcommand);


            bind2();

        }
    }
    /// <summary>
    /// Opens tbl_test_select.aspx in a pop-up with type=3. The id is URL-encoded for the query
    /// string and then JavaScript-encoded, so a quote in it cannot end the single-quoted script
    /// literal.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "window.open('tbl_test_select.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request["id"].ToString())) + "&type=3&t=0', 'newwindow', 'height=450, width=600, top=360, left=520, toolbar=no, menubar=no, scrollbars=no,resizable=no,location=no, status=no');");
    }
    /// <summary>
    /// Only rebinds GridView3, which shows any person rows added since the last bind.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        bind2();
    }
    /// <summary>
    /// Opens the same pop-up as Button3, with type=4.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "window.open('tbl_test_select.aspx?id=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Request["id"].ToString())) + "&type=4&t=0', 'newwindow', 'height=450, width=600, top=360, left=520, toolbar=no, menubar=no, scrollbars=no,resizable=no,location=no, status=no');");
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Opens the client dialog div_5, which holds TreeView2; the tree's check state is left
    /// unchanged.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_5').dialog('open');$('#div_5').dialog({ title: '岗位分类-选择' });$('#div_5').dialog({ draggable: true,resizable:true });delChkTitle();");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the top-level nodes are cleared here; checked child nodes keep their state.
        for (int i = 0; i < TreeView1.Nodes.Count; ++i)
        {
            TreeView1.Nodes[i].Checked = false;
        }
        FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_4').dialog('open');$('#div_4').dialog({ title: '部门分类-选择' });$('#div_4').dialog({ draggable: true,resizable:true });delChkTitle();");
    }
    protected void TreeView1_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        SetCheck(e.Node);
    }
    /// <summary>
    /// When a node becomes checked, every descendant is checked too, through recursion. Unchecking
    /// a node does nothing, so its children stay checked.
    /// </summary>
    protected void SetCheck(TreeNode tn)
    {
        if (tn.Checked)
        {
            foreach (TreeNode cn in tn.ChildNodes)
            {
                cn.Checked = true;
                SetCheck(cn);
            }
        }
    }
    /// <summary>
    /// Links each checked TreeView1 node to the test. For every checked node, it counts the
    /// existing N25_Test_Dep_SQ rows with the same test id, D_DepId and type, and queues an insert
    /// only when that count is 0. All the inserts are sent as one batch. The check sees only stored
    /// rows, not inserts queued earlier in the same batch, and Request["type"] must be present
    /// because it is stored as D_type.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        string name0;
        name0 = Request["id"].ToString();
        string t;
        StringBuilder strSql = new StringBuilder();
        t = Request["type"].ToString();
        for (int kl = 0; kl < TreeView1.CheckedNodes.Count; kl++)
        {
            if (TreeView1.CheckedNodes[kl].Checked == true)
            {
                DataTable dtToplanguage12 = db.DataTable("select count(D_Id) from N25_Test_Dep_SQ  where D_TstId='" + SqlText(name0) + "' and D_DepId='" + SqlText(TreeView1.CheckedNodes[kl].Value) + "' and D_type='" + SqlText(t) + "'");
                int ioiu = int.Parse(dtToplanguage12.Rows[0][0].ToString());
                if (ioiu == 0)
                {
                    strSql.Append("insert into N25_Test_Dep_SQ(D_TstId,D_DepId,D_type)values('" + SqlText(name0) + "','" + SqlText(TreeView1.CheckedNodes[kl].Value) + "','" + SqlText(t) + "');");

                }

            }
        }
        // The grid refresh and the dialog close run only when ExecuteSql returns false, which is
        // the branch the delete handlers treat as success.
        if (!db.ExecuteSql(strSql.ToString()))
        {
            bind();
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_4').dialog('close');delChkTitle();");
        }
    }
    /// <summary>
    /// Follows the same steps as Button7 for TreeView2: it writes N25_Test_Gw_SQ rows with G_type
    /// from the type query value, then rebinds GridView2 and closes dialog div_5.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        StringBuilder strSql = new StringBuilder();
        string name0 = Request["id"].ToString();
        string t = Request["type"].ToString();
        for (int kl = 0; kl < TreeView2.CheckedNodes.Count; kl++)
        {
            if (TreeView2.CheckedNodes[kl].Checked == true)
            {
                DataTable dtToplanguage12 = db.DataTable("select count(G_Id) from N25_Test_Gw_SQ  where G_TstId='" + SqlText(name0) + "' and G_GwId='" + SqlText(TreeView2.CheckedNodes[kl].Value) + "'and G_type='" + SqlText(t) + "'  ");
                int ioiu = int.Parse(dtToplanguage12.Rows[0][0].ToString());
                if (ioiu == 0)
                {
                    strSql.Append("insert into N25_Test_Gw_SQ(G_TstId,G_GwId,G_type)values('" + SqlText(name0) + "','" + SqlText(TreeView2.CheckedNodes[kl].Value) + "','" + SqlText(t) + "');");

                }

            }
        }
        if (!db.ExecuteSql(strSql.ToString()))
        {
            bind1();
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_5').dialog('close');delChkTitle();");
        }
    }

    protected void Button9_Click(object sender, EventArgs e)
    {
        // Passes the page query value on to the return page; because ToString is called on it, the
        // value must be present.
        Response.Redirect("tbl_Practice_order.aspx?page=" + Request["page"].ToString());
    }
    /// <summary>
    /// Deletes every checked row of GridView3 in one batch. Each row needs both a checkbox1 control
    /// and a P_id hidden field, and rows missing either are skipped. u becomes 1 at the first
    /// checked row; if no row is checked, an alert is shown and nothing is executed.
    /// </summary>
    protected void LinkButton5_Click(object sender, EventArgs e)
    {
        //删除选定的数据
        string i;
        int t = 0;//判断是否有选定项
        int u = 0;
        StringBuilder strSql = new StringBuilder();
        for (int KK = 0; KK < GridView3.Rows.Count; KK++)
        {
            System.Web.UI.WebControls.CheckBox cb1 = (System.Web.UI.WebControls.CheckBox)GridView3.Rows[KK].FindControl("checkbox1");//选择项
            System.Web.UI.WebControls.HiddenField hf_id1 = (System.Web.UI.WebControls.HiddenField)GridView3.Rows[KK].FindControl("P_id");//序号ID
            if (cb1 != null && hf_id1 != null && cb1.Checked)
            {
                i = hf_id1.Value.ToString();
                strSql.Append("delete from N25_Test_Person_SQ where P_id='" + SqlText(i) + "'; ");

                u = 1;
                t++;
            }

        }
        if (u == 0)
        {
            //请先选择要删除的序号!!! 提示;
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (u == 1)
        {
            bool result = true;
            // If ExecuteSql throws, result keeps its initial value of true, so the failure alert
            // below follows the error alert.
            try { result = db.ExecuteSql(strSql.ToString()); }
            catch (Exception) { FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')"); }
            // A false return leads to a rebind, while a true return shows the failure alert.
            if (!result)
            {
                bind2();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }


        }
    }
    /// <summary>
    /// Follows the same steps as LinkButton5_Click, for checked GridView1 rows with a D_Id hidden
    /// field, deleting from N25_Test_Dep_SQ and rebinding through bind.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        //删除选定的数据
        string i;
        int t = 0;//判断是否有选定项
        int u = 0;
        StringBuilder strSql = new StringBuilder();
        for (int KK = 0; KK < GridView1.Rows.Count; KK++)
        {
            System.Web.UI.WebControls.CheckBox cb1 = (System.Web.UI.WebControls.CheckBox)GridView1.Rows[KK].FindControl("checkbox1");//选择项
            System.Web.UI.WebControls.HiddenField hf_id1 = (System.Web.UI.WebControls.HiddenField)GridView1.Rows[KK].FindControl("D_Id");//序号ID
            if (cb1 != null && hf_id1 != null && cb1.Checked)
            {
                i = hf_id1.Value.ToString();
                strSql.Append("delete from N25_Test_Dep_SQ where D_Id='" + SqlText(i) + "'; ");

                u = 1;
                t++;
            }

        }
        if (u == 0)
        {
            //请先选择要删除的序号!!! 提示;
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (u == 1)
        {
            bool result = true;
            try { result = db.ExecuteSql(strSql.ToString()); }
            catch (Exception) { FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')"); }
            if (!result)
            {
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }


        }
    }
    /// <summary>
    /// Follows the same steps as LinkButton5_Click, for checked GridView2 rows with a G_Id hidden
    /// field, deleting from N25_Test_Gw_SQ and rebinding through bind1.
    /// </summary>
    protected void LinkButton7_Click(object sender, EventArgs e)
    {
        //删除选定的数据
        string i;
        int t = 0;//判断是否有选定项
        int u = 0;
        StringBuilder strSql = new StringBuilder();
        for (int KK = 0; KK < GridView2.Rows.Count; KK++)
        {
            System.Web.UI.WebControls.CheckBox cb1 = (System.Web.UI.WebControls.CheckBox)GridView2.Rows[KK].FindControl("checkbox1");//选择项
            System.Web.UI.WebControls.HiddenField hf_id1 = (System.Web.UI.WebControls.HiddenField)GridView2.Rows[KK].FindControl("G_Id");//序号ID
            if (cb1 != null && hf_id1 != null && cb1.Checked)
            {
                i = hf_id1.Value.ToString();
                strSql.Append("delete from N25_Test_Gw_SQ where G_Id='" + SqlText(i) + "'; ");

                u = 1;
                t++;
            }

        }
        if (u == 0)
        {
            //请先选择要删除的序号!!! 提示;
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else if (u == 1)
        {
            bool result = true;
            try { result = db.ExecuteSql(strSql.ToString()); }
            catch (Exception) { FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')"); }
            if (!result)
            {
                bind1();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }


        }
    }
    /// <summary>
    /// Adds client hover and click handlers and alternating colours to the data rows. recordcount
    /// is set by bind just before DataBind, so no row is styled when the count is 0. kk runs 2, 3,
    /// 4 and so on, so the first row gets AlterColor and the second gets NormalColor; the same
    /// number is passed to l_in and l_out.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if ((e.Row.RowType == DataControlRowType.DataRow) && (this.recordcount.Text != "0"))
        {
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            if (kk % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }
    /// <summary>
    /// Same as GridView1_RowDataBound, using jj and the client functions l_in2 and l_out2; the
    /// recordcount check relies on bind1 setting the label just before binding.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if ((e.Row.RowType == DataControlRowType.DataRow) && (this.recordcount.Text != "0"))
        {
            DataRowView ROW = (DataRowView)e.Row.DataItem;
            jj++;
            e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            if (jj % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }
    /// <summary>
    /// Same as GridView1_RowDataBound, using rr and the client functions l_in3 and l_out3; the
    /// recordcount check relies on bind2 setting the label just before binding.
    /// </summary>
    protected void GridView3_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if ((e.Row.RowType == DataControlRowType.DataRow) && (this.recordcount.Text != "0"))
        {
            DataRowView ROW = (DataRowView)e.Row.DataItem;
            rr++;
            e.Row.Attributes.Add("onmouseover", "l_in3(this," + rr + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out3(this," + rr + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in3(this," + rr + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            if (rr % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }
    //单引号转义，用于拼入SQL的字符串值
    static string SqlText(string value)
    {
        // For example, ab'c becomes ab''c, so the value stays inside one quoted SQL literal. A
        // null input returns null, which string concatenation then adds as nothing.
        return value == null ? null : value.Replace("'", "''");
    }
}
