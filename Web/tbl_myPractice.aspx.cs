/*
 * Lists practice-order records, joined to their paper and category rows, in GridView1 with search,
 * paging and column sorting, and lets the user add, edit, view, bulk-delete or start a practice. A
 * second grid, GridView2, lists papers with its own filter and pager. Page_Load attaches the
 * row-styling handlers on every request, and on first load it stores the user id in ViewState,
 * fills the dropdown and category tree, then calls bind. Adding and editing share one dialog:
 * btnAdd_Click, btnModify_Click and the test_modf command fill it and set IsEdit, and
 * LinkButton1_Click reads IsEdit to choose BLL.Add or BLL.Update before rebinding. The current
 * page lives in the page_indexpage text box, which bind and bind1 both read and clamp, and the
 * sort column and direction live in ViewState "sort" and "sort_type", which bind reads.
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
using System.Data.SqlClient;
using System.Collections.Generic;

using OnLineTest_quanxian;
using OnLineTest_BLL;
using OnLineTest_Model;
using DataBase;

public partial class _tbl_myPractice : System.Web.UI.Page
{
    /// <summary>
    /// Used only for single-row lookups written as inline SQL; the grid queries in bind and bind1
    /// go through SqlHelper instead.
    /// </summary>
    private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Shared by btnModify_Click, GridView1_RowCommand and LinkButton1_Click. A new page instance
    /// exists for each request, so on a save postback it starts empty and LinkButton1_Click sets
    /// the fields it saves itself (Pra_Id only when editing).
    /// </summary>
    OnLineTest_Model.tbl_Practice_order model = new OnLineTest_Model.tbl_Practice_order();
    OnLineTest_BLL.tbl_Practice_order BLL = new OnLineTest_BLL.tbl_Practice_order();
    quanxian ff = new quanxian();
    /// <summary>
    /// Row counter for GridView1 striping. It starts at 1 and is incremented before use, so the
    /// first data row gets 2 (AlterColor), the second 3 (NormalColor), and so on.
    /// </summary>
    private int kk = 1;
    /// <summary>
    /// These four colours are passed as arguments to the client-side l_in/l_out and l_in2/l_out2
    /// handlers, and the first two also set each row's starting background.
    /// </summary>
    private string NormalColor = "#fff";
    private string AlterColor = "#eee";
    private string HoverColor = "#bce774";
    private string SelectColor = "#ffff99";
    /// <summary>
    /// Same counter as kk, but for GridView2 rows.
    /// </summary>
    private int jj = 1;
    /// <summary>
    /// Static, so every page instance in the application shares it; bind sets it to 20 and bind1
    /// sets it to 10 right before each use.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    /// <summary>
    /// Zero-based page number, one less than the value in page_indexpage.
    /// </summary>
    private int pageIndex;
    private int k;
    /// <summary>
    /// Row count from whichever of bind or bind1 ran last in this request.
    /// </summary>
    private int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any binding happens.
        DataBase.GridviewControl.ResetGridView(GridView1);
        DataBase.GridviewControl.ResetGridView(GridView2);
        // Event subscriptions made in code last for a single request, so they are attached on
        // every load rather than only on the first one.
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
        if (!Page.IsPostBack)
        {
            l2.Text = outstr.tt.ToString();
            GetUser aa = new GetUser();
            // Set only on first load. Later postbacks rely on ViewState to carry it to bind and to
            // the joinPractice command, which both call ToString on it.
            this.ViewState["userid"] = aa._UserId;
            // A "page" query value seeds the page box, and bind then clamps it to the range
            // 1..pagecount. A non-numeric value makes int.Parse in bind throw.
            if (Request["page"] != null)
            {
                page_indexpage.Text = Request["page"].ToString();
            }
            // Must be set before bind runs, because bind calls ToString on it. An empty value
            // selects the default order, Pra_Id DESC.
            this.ViewState["sort"] = "";
            ff.dlist_PaperType(DropDownList1);
            bind();
            DataTable dt = db.DataTable("select * from tbl_paper_leibei");
            ff.CreateTree_paperleibie(0, null, dt, TreeView1, Page);
        }

    }

    /// <summary>
    /// Fills GridView1 in four steps: count the matching rows, work out the page count, clamp the
    /// current page, then fetch one page through PagingHelper and bind it along with the bottom
    /// pager.
    /// </summary>
    protected void bind()
    {

        pagesize = 20;
        DataBase.FastPaging fastp = new FastPaging();
        string strsql = "";

        //有检索
        strsql = Request.Path.EndsWith("tbl_Practice_order.aspx", StringComparison.OrdinalIgnoreCase) ? quanxian.GetSql_tbl_Practice_order("", h_2.Value, test_name.Text) : quanxian.GetSql_tbl_myPractice(h_2.Value, test_name.Text, this.ViewState["userid"].ToString());
        // Uses the same joins and filter as the data query below, so the total and the paged rows
        // describe the same set.
        string selectsql = "select count(Pra_Id) as TopicID  from tbl_Practice_order left join tbl_paper on Pap_id=Pra_papid left join tbl_paper_leibei on Lid=Pra_type " + strsql;
        recordnum = int.Parse(fastp.GetrecordCount(selectsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            // Hides the grid panel when nothing matches.
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }

        //计算：总页数
        if ((recordnum % pagesize) == 0)
        {
            // Ceiling division. For example, 45 records at 20 per page gives 45 % 20 = 5, so the
            // code takes 45 / 20 + 1 = 3 pages; 40 records gives exactly 2 pages; 0 records gives
            // 0 pages.
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        // The upper clamp runs before the lower one. With 0 records, pagecount is 0, so the box
        // first becomes "0" and the next check raises it to "1"; reversing the order would leave
        // page 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        //显示的页数
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        // Stores the zero-based index in a label; the query itself uses pageIndex + 1.
        lb_pageid.Text = pageIndex.ToString();
        string sortbyexpression;

        // GridView1_Sorting sets "sort" and "sort_type" together, so "sort_type" is read only when
        // "sort" is non-empty.
        if (this.ViewState["sort"].ToString() == "")
        {
            sortbyexpression = "select * from  tbl_Practice_order left join tbl_paper on Pap_id=Pra_papid left join tbl_paper_leibei on Lid=Pra_type " + strsql + "";
            // CreatePagingSql receives the total, the page size, the one-based page number and an
            // ORDER BY clause, and builds the SQL for that one page.
            sortbyexpression = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, sortbyexpression, "Pra_Id DESC"); ;
        }
        else
        {
            sortbyexpression = "select * from  tbl_Practice_order left join tbl_paper on Pap_id=Pra_papid left join tbl_paper_leibei on Lid=Pra_type " + strsql + "";
            // The sort text is the column's SortExpression followed by ASC or DESC, for example
            // "Pra_name ASC".
            sortbyexpression = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, sortbyexpression, this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString()); ;
        }
        System.Data.DataSet ds = new System.Data.DataSet();
        // Runs on SqlHelper's own connection string rather than on the db field.
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sortbyexpression);
        // Replaces the shared static view with one over this page's rows; bindData sets Sort on
        // this property.
        dv = new DataView(ds.Tables[0]);

        //数据绑定
        if (recordnum == 0)
        {
            // An empty result goes through GridViewDataBind with the empty table, and the pager is
            // left as it was.
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            // The pager takes a one-based current page, so the clamped box value is used as is.
            PagerButtom.RecordCount = recordnum;
            //设定每页页面的记录数（pagesize）
            PagerButtom.PageSize = pagesize;
            //设定当前的显示的页面的序号   
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
        quanxian.start_index1();
    }
    /// <summary>
    /// Same flow as bind, but for the paper list in GridView2: 10 rows per page, filtered by the
    /// two dropdowns and paper_name, always ordered by Pap_id DESC. It writes to the same page box,
    /// total and page-count labels as bind, so whichever of the two ran last owns them.
    /// </summary>
    protected void bind1()
    {

        pagesize = 10;
        DataBase.FastPaging fastp = new FastPaging();
        string strsql = "";

        //有检索
        strsql = quanxian.GetSql_test_tbl_paper(this.DropDownList1.SelectedValue, this.DropDownList2.SelectedValue, this.paper_name.Text);
        // Inner joins mean a paper is counted only if it has a matching category row and a
        // matching type row.
        string selectsql = "select count(Pap_id) as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + strsql;
        recordnum = int.Parse(fastp.GetrecordCount(selectsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Visible= true;
        }
        //计算：总页数
        if ((recordnum % pagesize) == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        // The same clamping as in bind: upper bound first, then the floor of 1.
        page_count.Text = System.Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        //显示的页数
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        string sortbyexpression;

        sortbyexpression = "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + strsql + "";
        // Unlike bind, this list ignores the ViewState sort.
        sortbyexpression = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, sortbyexpression, "Pap_id" + " " + "DESC"); ;

        System.Data.DataSet ds = new System.Data.DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sortbyexpression);


        //数据绑定
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
        }
        else
        {
            GridView2.DataSource = ds;
            GridView2.DataBind();
            // Aspnetpager1 is the pager for GridView2, and PagerButtom is the pager for GridView1.
            Aspnetpager1.RecordCount = recordnum;
            //设定每页页面的记录数（pagesize）
            Aspnetpager1.PageSize = pagesize;
            //设定当前的显示的页面的序号   
            Aspnetpager1.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }

    /// <summary>
    /// Clears the shared dialog and sets IsEdit to "0", so the next LinkButton1_Click adds a new
    /// record instead of updating one.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {

        IsEdit.Value = "0";

        Pra_name.Text = "";
        Pra_time.Text = "";
        Pra_score.Text = "";
        Pra_pass.Text = "";
        Pra_bk.Text = "";
        IsShow.Value = "1";
        // "0" means no category chosen, and LinkButton1_Click rejects it with a message.
        h_value.Value = "0";
        t_value.Text = "";
        // The hidden backups are cleared too, so LinkButton1_Click does not copy old names back
        // into the visible boxes.
        t_value_bk.Value = "";
        papermoder1.Checked = false;
        papermoder2.Checked = false;
        show1.Checked = false;
        show2.Checked = false;
        h_papid.Value = "";
        Pra_papid.Text = "";
        Tst_papid_bk.Value = "";
        // Opens the dialog and clears every checkbox on the client.
        DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");

    }
    /// <summary>
    /// cc records the outcome: 0 means no row is checked, 1 means exactly one, 2 means more than
    /// one. Each checked row loads its record into the dialog. When a second checked row is
    /// reached, an alert is shown, the grid is rebound and the loop stops, and the dialog is not
    /// opened. For example, with rows 3 and 5 checked, row 3 sets cc1 to 1 and row 5 sets it to 2.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int cc = 0;
        int cc1 = 0;
        IsEdit.Value = "1";
        IsShow.Value = "1";
        //做一次循环判断是否有选中行
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cbx = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField lblba = (HiddenField)GridView1.Rows[i].FindControl("Pra_Id");

            if (cbx != null && lblba != null && cbx.Checked == true)
            {
                // Kept in a hidden field so LinkButton1_Click knows which record to update on the
                // next postback.
                modify.Value = lblba.Value;
                model = BLL.GetModel(int.Parse(modify.Value));
                DataTable dt1 = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Pra_type.ToString() + "'");
                if (dt1.Rows.Count > 0)
                {
                    t_value.Text = dt1.Rows[0]["Lid_name"].ToString();
                    // The hidden copy lets LinkButton1_Click restore the category text on the save
                    // postback.
                    t_value_bk.Value = dt1.Rows[0]["Lid_name"].ToString();
                    h_value.Value = model.Pra_type.ToString();
                }
                Pra_name.Text = model.Pra_name;
                Pra_time.Text = model.Pra_time.ToString();
                Pra_score.Text = model.Pra_score.ToString();
                Pra_pass.Text = model.Pra_pass.ToString();
                // Stored mode text other than these two leaves both radio buttons unchecked, and
                // LinkButton1_Click then asks for a mode.
                if (model.Pra_papermoder == "单卷")
                {
                    papermoder1.Checked = true;
                    papermoder2.Checked = false;

                }
                else if (model.Pra_papermoder == "整卷")
                {
                    papermoder2.Checked = true;
                    papermoder1.Checked = false;
                }
                dt1 = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Pra_papid.ToString() + "'");
                if (dt1.Rows.Count > 0)
                {
                    Pra_papid.Text = dt1.Rows[0]["Paper_name"].ToString();
                    Tst_papid_bk.Value = dt1.Rows[0]["Paper_name"].ToString();
                    h_papid.Value = model.Pra_papid.ToString();
                }

                Pra_bk.Text = model.Pra_bk;
                if (model.Pra_showanswer == "显示")
                {
                    show1.Checked = true;
                    show2.Checked = false;

                }
                else if (model.Pra_showanswer == "不显示")
                {
                    show2.Checked = true;
                    show1.Checked = false;
                }


                cc = 1;
                cc1++;
                if (cc1 >= 2)
                {
                    cc = 2;
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }

        }
        // cc stays 0 only when no checked row with both controls was found.
        if (cc == 0)
        {

            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }

        if (cc == 1)
        {
            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "$('#div_win').dialog('open');");

        }
    }

    /// <summary>
    /// Bulk delete. It collects the Pra_Id of every checked row and passes the list to
    /// BLL.Deletemore in one call. The success alert reports how many rows were selected (cc1), not
    /// the value Deletemore returned.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string id;
        int cc = 0;
        int cc1 = 0;
        List<int> dd = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cbx = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField lblba = (HiddenField)GridView1.Rows[i].FindControl("Pra_Id");
            if (cbx != null && lblba != null && cbx.Checked == true)
            {
                id = lblba.Value.ToString();
                dd.Add(int.Parse(id));
                cc = 1;
                cc1 = cc1 + 1;
            }

        }

        if (cc == 0)
        {
            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }



        if (cc == 1)
        {
            int d = 0;
            try
            {
                // If this throws, d stays 0, so the error alert is followed by the failure alert
                // below.
                d = BLL.Deletemore(dd);
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }

            if (d != 0)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('共有" + cc1.ToString() + "条记录被删除!','提示')");
                // Leaves edit mode before rebinding.
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Skips the placeholder row that the empty-table bind produces; bind writes recordcount
        // before it binds the grid, so the check sees the current total.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            kk += 1;
            // The row number kk is passed to the client handlers together with the colours, which
            // lets them restore the right stripe colour.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // Odd numbers get NormalColor and even numbers get AlterColor; because kk starts at 2,
            // the first row is the alternate colour.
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
    /// <summary>
    /// Same striping as GridView1_RowDataBound, but with its own counter jj and the l_in2/l_out2
    /// client functions.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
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
    protected void Pager_PageChanged(Object sender, EventArgs e)
    {
        // Copies the pager's one-based page number into the box that bind reads and clamps.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    protected void Pager_PageChanged1(Object sender, EventArgs e)
    {
        // The paper grid has its own pager, and changing its page calls bind1.
        page_indexpage.Text = Aspnetpager1.CurrentPageIndex.ToString();
        bind1();
    }

    /// <summary>
    /// Saves the shared dialog, adding when IsEdit is not "1" and updating otherwise. Both paths
    /// check every field and collect one line per missing item, joined with &lt;br&gt;, into a
    /// single alert. Time, score and pass are checked only for being empty, so non-numeric text
    /// makes int.Parse throw.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // The visible category and paper boxes are restored from their hidden copies before
        // validation, so they show the chosen names again after this postback.
        t_value.Text = t_value_bk.Value;
        Pra_papid.Text = Tst_papid_bk.Value;
        if (IsEdit.Value != "1")
        {
            string str = "";
            if (h_value.Value == "0"){str = str + "请选练习分类!<br>";}
            if (Pra_name.Text == ""){str = str + "请输入练习名称!<br>";}
            if (Pra_time.Text == ""){str = str + "请输入考试时间!<br>";}
            if (Pra_score.Text == ""){str = str + "请输入试卷分数!<br>";}
            if (Pra_pass.Text == ""){str = str + "请输入通过分数!<br>";}
            if (!papermoder1.Checked && !papermoder2.Checked){str = str + "请选择试卷模式!<br>";}
            if (!show1.Checked && !show2.Checked){str = str + "请选择是否显示答案!<br>";}
            // An empty h_papid means no paper was picked.
            if (h_papid.Value == ""){str = str + "请选择试卷!<br>";}
            if (str == "")
            {
                model.Pra_type = int.Parse(h_value.Value);
                model.Pra_name = Pra_name.Text;
                model.Pra_time = int.Parse(Pra_time.Text);
                model.Pra_score = int.Parse(Pra_score.Text);
                model.Pra_pass = int.Parse(Pra_pass.Text);
                // This local kk hides the row-counter field of the same name and only holds the
                // mode text.
                string kk = "";
                if (papermoder1.Checked) { kk = "单卷"; }
                // If both mode boxes are checked, the later assignment wins, so the result is
                // "整卷".
                if (papermoder2.Checked) { kk = "整卷"; }
                model.Pra_papermoder = kk;
                model.Pra_papid = int.Parse(h_papid.Value);
                model.Pra_bk = Pra_bk.Text;
                kk = "";
                if (show1.Checked) { kk = "显示"; }
                if (show2.Checked) { kk = "不显示"; }
                model.Pra_showanswer = kk;
                int d = 0;
                try
                {
                    // Pra_Id is not set on this path. A non-zero result counts as success; if Add
                    // throws, d stays 0 and both the error and failure alerts run.
                    d = BLL.Add(model);
                }
                catch (Exception ex)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (d != 0)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('" + str + "','提示')");
            }


        }
        else
        {
            string str = "";
            if (h_value.Value == "0") { str = str + "请选练习分类!<br>"; }
            if (Pra_name.Text == "") { str = str + "请输入练习名称!<br>"; }
            if (Pra_time.Text == "") { str = str + "请输入考试时间!<br>"; }
            if (Pra_score.Text == "") { str = str + "请输入试卷分数!<br>"; }
            if (Pra_pass.Text == "") { str = str + "请输入通过分数!<br>"; }
            if (!papermoder1.Checked && !papermoder2.Checked) { str = str + "请选择试卷模式!<br>"; }
            if (!show1.Checked && !show2.Checked) { str = str + "请选择是否显示答案!<br>"; }
            if (h_papid.Value == "") { str = str + "请选择试卷!<br>"; }
            if (str == "")
            {
                // modify was filled by btnModify_Click or by the test_modf command, which picked
                // the record being edited.
                model.Pra_Id = int.Parse(modify.Value);
                model.Pra_type = int.Parse(h_value.Value);
                model.Pra_name = Pra_name.Text;
                model.Pra_time = int.Parse(Pra_time.Text);
                model.Pra_score = int.Parse(Pra_score.Text);
                model.Pra_pass = int.Parse(Pra_pass.Text);
                string kk = "";
                if (papermoder1.Checked) { kk = "单卷"; }
                if (papermoder2.Checked) { kk = "整卷"; }
                model.Pra_papermoder = kk;
                model.Pra_papid = int.Parse(h_papid.Value);
                model.Pra_bk = Pra_bk.Text;
                kk = "";
                if (show1.Checked) { kk = "显示"; }
                if (show2.Checked) { kk = "不显示"; }
                model.Pra_showanswer = kk;
                int d = 0;
                try
                {
                    d = BLL.Update(model);
                }
                catch (Exception ex)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                if (d != 0)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('" + str + "','提示')");
            }            
        
        }
    }
    /// <summary>
    /// Cancels the dialog: IsShow goes to "0", the hidden name copies are cleared, and the dialog
    /// is closed with every checkbox cleared on the client.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        IsShow.Value = "0";
        t_value_bk.Value = "";
        Tst_papid_bk.Value = "";
        DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }
    /// <summary>
    /// Handles the row buttons. CommandArgument holds the Pra_Id for all four commands.
    /// joinPractice prepares an exam link, test_look fills a read-only dialog, test_modf opens the
    /// edit dialog, and test_dell deletes a single record.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "joinPractice")
        {
            int planId = int.Parse(e.CommandArgument.ToString());
            DataTable dt = db.DataTable("select top 1 * from  tbl_Practice_order inner join tbl_paper on Pap_id=Pra_papid where Pra_Id='" + planId.ToString() + "'");
            if (dt.Rows.Count > 0)
            {

                // Counts the distinct attempt numbers this user already has for this plan and
                // paper.
                DataTable dt1 = db.DataTable("select count(distinct Pra_cishu) from N25_user_Practice where Pra_User_id='" + this.ViewState["userid"].ToString().Replace("'", "''") + "' and Pra_PlanId='" + planId.ToString() + "' and Pra_PaperId='" + dt.Rows[0]["Pra_papid"].ToString().Replace("'", "''") + "';");
                int zj = int.Parse(dt1.Rows[0][0].ToString());
                // The next attempt number. For example, two earlier attempts give zj = 3.
                zj += 1;
                // For attempt 3 at second 07.1234, the key begins with "Exm_3_071234", followed by
                // the session id's hash code, which may carry a minus sign.
                string key = "Exm_" + zj.ToString() + "_" + DateTime.Now.ToString("ssffff") + System.Web.HttpContext.Current.Session.SessionID.GetHashCode().ToString();
                uplanname.Text = dt.Rows[0]["Pra_name"].ToString();
                upoint.Text = dt.Rows[0]["Pra_score"].ToString();
                upasspoint.Text = dt.Rows[0]["Pra_pass"].ToString();
                utime.Text = dt.Rows[0]["Pra_time"].ToString();
                umodule.Text = dt.Rows[0]["Pra_papermoder"].ToString();
                Literal lit1 = (Literal)Page.FindControl("Literal1");
                // The mode chooses the target page: "整卷" goes to User_Exam_Practice_ajax.aspx and
                // "单卷" goes to User_Exam_Practice_sing_ajax.aspx. Any other mode leaves Literal1
                // unchanged.
                if (dt.Rows[0]["Pra_papermoder"].ToString() == "整卷")
                {

                    // The plan name is URL-encoded and its apostrophes become %27, so it cannot
                    // close the single-quoted onclick attribute. The link also carries this page
                    // as the return target, the current page number and the exam key.
                    lit1.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_Practice_ajax.aspx?user=" + this.ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Pra_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Pra_time"].ToString() + "&point=" + dt.Rows[0]["Pra_score"].ToString() + "&passpoint=" + dt.Rows[0]["Pra_pass"].ToString() + "&module=" + dt.Rows[0]["Pra_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Pra_papid"].ToString() + "&isanswer=" + Server.UrlEncode(dt.Rows[0]["Pra_showanswer"].ToString()) + "&return=tbl_myPractice.aspx&page=" + page_indexpage.Text + "&examkey=" + key + "   \")' />";
                }
                else if (dt.Rows[0]["Pra_papermoder"].ToString() == "单卷")
                {
                    lit1.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_Practice_sing_ajax.aspx?user=" + this.ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Pra_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Pra_time"].ToString() + "&point=" + dt.Rows[0]["Pra_score"].ToString() + "&passpoint=" + dt.Rows[0]["Pra_pass"].ToString() + "&module=" + dt.Rows[0]["Pra_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Pra_papid"].ToString() + "&isanswer=" + Server.UrlEncode(dt.Rows[0]["Pra_showanswer"].ToString()) + "&return=tbl_myPractice.aspx&page=" + page_indexpage.Text + "&examkey=" + key + "   \")' />";
                }
                // Receives the same user, plan, paper and key values that the link carries, plus
                // the paper's Pap_chuti value.
                ff.Get_Practice_paper(this.ViewState["userid"].ToString(), e.CommandArgument.ToString(), dt.Rows[0]["Pra_papid"].ToString(), dt.Rows[0]["Pap_chuti"].ToString(), key, Page, UpdatePanel5);

            }
        }
        else if (e.CommandName == "test_look")
        {
            // Loads the record and resolves its category and paper names for display in the div1
            // dialog; nothing in the edit form is touched.
            model = BLL.GetModel(int.Parse(e.CommandArgument.ToString()));
            DataTable dt1 = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Pra_type.ToString() + "'");
            if (dt1.Rows.Count > 0)
            {
                anpai_type.Text = dt1.Rows[0]["Lid_name"].ToString();
            }
            anpai_name.Text = model.Pra_name;
            anpai_time.Text = model.Pra_time.ToString();
            anpai_score.Text = model.Pra_score.ToString();
            anpai_pass.Text = model.Pra_pass.ToString();
            anpai_morder.Text = model.Pra_papermoder;
            dt1 = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Pra_papid.ToString() + "'");
            if (dt1.Rows.Count > 0)
            {
                anpai_paper.Text = dt1.Rows[0]["Paper_name"].ToString();
            }

            anpai_bk.Text = model.Pra_bk;
            anpai_answer.Text = model.Pra_showanswer;

            DataBase.FastPaging.ExeScript(Page, UpdatePanel3, "$('#div1').dialog('open');$('#div1').dialog({ title: '练习管理-查看设置' });$('#div1').dialog({ draggable: true,resizable:true });");
        }
        else if (e.CommandName == "test_modf")
        {

            // Same fill as btnModify_Click, but for one row picked by its button, so no checkbox
            // count is needed.
            IsEdit.Value = "1";
            IsShow.Value = "1";
            modify.Value = e.CommandArgument.ToString();
            model = BLL.GetModel(int.Parse(modify.Value));
            DataTable dt1 = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Pra_type.ToString() + "'");
            if (dt1.Rows.Count > 0)
            {
                t_value.Text = dt1.Rows[0]["Lid_name"].ToString();
                t_value_bk.Value = dt1.Rows[0]["Lid_name"].ToString();
                h_value.Value = model.Pra_type.ToString();
            }
            Pra_name.Text = model.Pra_name;
            Pra_time.Text = model.Pra_time.ToString();
            Pra_score.Text = model.Pra_score.ToString();
            Pra_pass.Text = model.Pra_pass.ToString();
            if (model.Pra_papermoder == "单卷")
            {
                papermoder1.Checked = true;
                papermoder2.Checked = false;

            }
            else if (model.Pra_papermoder == "整卷")
            {
                papermoder2.Checked = true;
                papermoder1.Checked = false;
            }
            dt1 = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Pra_papid.ToString() + "'");
            if (dt1.Rows.Count > 0)
            {
                Pra_papid.Text = dt1.Rows[0]["Paper_name"].ToString();
                Tst_papid_bk.Value = dt1.Rows[0]["Paper_name"].ToString();
                h_papid.Value = model.Pra_papid.ToString();
            }

            Pra_bk.Text = model.Pra_bk;
            if (model.Pra_showanswer == "显示")
            {
                show1.Checked = true;
                show2.Checked = false;

            }
            else if (model.Pra_showanswer == "不显示")
            {
                show2.Checked = true;
                show1.Checked = false;
            }

            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "$('#div_win').dialog('open');$('#div_win').dialog({ title: '安排管理-修改' });$('#div_win').dialog({ draggable: true,resizable:true });");

        }
        else if (e.CommandName == "test_dell")
        {
            int d = 0;
            try
            {
                // Deletes the one record named by CommandArgument. If it throws, d stays 0 and the
                // failure alert follows the error alert.
                d = BLL.Delete(int.Parse(e.CommandArgument.ToString()));
            }
            catch (Exception ex)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (d != 0)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录删除成功!','提示')");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }

        }
    }
    /// <summary>
    /// Runs only when rows exist. The first loop strips the arrow images from every header; the
    /// second finds the clicked column, flips the stored direction, appends the matching arrow to
    /// its header, saves the column and direction in ViewState, and rebinds through bindData.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string ImgUp = DataBase.FastPaging.ImgUp;
        string ImgDown = DataBase.FastPaging.ImgDown;
        int i;
        if (int.Parse(recordcount.Text) > 0)
        {
            for (i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgUp, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgDown, "");
            }
            for (i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string sortExpression = e.SortExpression.ToUpper();
                    // The stored direction defaults to Descending, so the first click on a column
                    // sorts ascending, the next descending, and so on.
                    if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgUp;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "ASC";
                        bindData(sortExpression, "ASC");
                    }
                    else
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgDown;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "DESC";
                        bindData(sortExpression, "DESC");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Kept in ViewState so it survives postbacks; when it is absent, the getter stores Descending
    /// and returns it.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get { if (ViewState["sortDirection"] == null) { ViewState["sortDirection"] = SortDirection.Descending; } return (SortDirection)ViewState["sortDirection"]; }
        set { ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// Sets the requested order on the shared view and then calls bind. The order the grid actually
    /// shows comes from ViewState "sort" and "sort_type", which bind passes into the paging SQL.
    /// </summary>
    protected void bindData(string sortExpression, string sortDirection)
    {
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = string.Format("{0} {1}", sortExpression, sortDirection);
        }
        bind();
    }
    /// <summary>
    /// Backed by a static field, so one view is shared across every request in the application;
    /// bind replaces it each time it runs.
    /// </summary>
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    private static DataView dvValue = new DataView();

    /// <summary>
    /// Starts a new search from page 1 of GridView1, using the current filter controls.
    /// </summary>
    protected void Serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        bind();
    }
    /// <summary>
    /// Starts the paper search from page 1 of GridView2. It first restores the category and paper
    /// boxes from their hidden copies, as LinkButton1_Click does.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        t_value.Text = t_value_bk.Value;
        Pra_papid.Text = Tst_papid_bk.Value;
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        Aspnetpager1.CurrentPageIndex = 1;
        bind1();
    }
}
