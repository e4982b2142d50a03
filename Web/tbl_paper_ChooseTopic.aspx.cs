/*
 * Lists tbl_paper_ChooseTopic rows in a paged, sortable GridView and lets the user add, edit or
 * delete them through a dialog form. bind is the single place that counts rows, clamps the page
 * number held in page_indexpage, builds a paging query ordered by the sort kept in ViewState, and
 * refills the grid and the pager; every handler that changes data or the view ends by calling it.
 * btnAdd and btnModify set IsEdit, and btnModify also stores the selected Gid in modify.
 * LinkButton1 then reads both to choose between BLL.Add and BLL.Update. Deletion collects every
 * checked row's Gid and passes the list to BLL.Deletemore.
 */
using DataBase;
using OnLineTest_BLL;
using OnLineTest_Model;
using OnLineTest_quanxian;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Wuqi.Webdiyer;
using System.Web.SessionState;
public partial class _tbl_paper_ChooseTopic : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Static, so one view is shared by every request and user of this page within the application;
    /// bind replaces it on each call.
    /// </summary>
    public static System.Data.DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    private static System.Data.DataView dvValue = new System.Data.DataView();
    private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_Model.tbl_paper_ChooseTopic model = new OnLineTest_Model.tbl_paper_ChooseTopic();
    OnLineTest_BLL.tbl_paper_ChooseTopic BLL = new OnLineTest_BLL.tbl_paper_ChooseTopic();


    /// <summary>
    /// Static like pagecount, so shared across requests; bind sets it to 20 before any use.
    /// </summary>
    static int pagesize;

    static int pagecount;
    int pageIndex;
    int k;
    int recordnum;

    /// <summary>
    /// Row counter for striping, raised before each use by GridView1_RowDataBound.
    /// </summary>
    int kk = 1;

    string NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = "#bce774";
    string SelectColor = "#ffff99";


    protected void Page_Load(object sender, EventArgs e)
    {
        GridviewControl.ResetGridView(GridView1);
        // Attached on every request, because event wiring done in code is not kept between
        // requests.
        this.GridView1.RowDataBound += new GridViewRowEventHandler(this.GridView1_RowDataBound);
        if (!IsPostBack)
        {
            // bind calls ToString on ViewState sort, so it must be set before the first bind;
            // empty selects the default order Gid DESC.
            ViewState["sort"] = "";
            bind();
        }
    }
    protected void bind()
    {

        pagesize = 20;
        FastPaging fp = new FastPaging();
        string strsql = "";

        // strsql is empty, so both the count and the page query cover the whole table.
        string SSql = "select count(Gid) as TopicID  from tbl_paper_ChooseTopic " + strsql;


        recordnum = int.Parse(fp.GetrecordCount(SSql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        else
        {
            this.Panel1.Visible = true;
        }

        // The page count rounds up: 45 rows give 45 / 20 + 1 = 3 pages, 40 rows give exactly 2,
        // and 0 rows give 0.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);

        // Clamps the typed page number: with 0 pages it is first set to 0 and then raised to 1, so
        // pageIndex is never negative.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based, while CreatePagingSql receives pageIndex + 1 and the pager
        // receives the one-based text.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string strsql1;//分页语句
        if (ViewState["sort"].ToString() == "")
        {
            strsql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_paper_ChooseTopic" + strsql + "", "Gid DESC");
        }
        else
        {
            // The ORDER BY comes from the column and direction stored by GridView1_Sorting, so the
            // sort persists across paging and after edits.
            strsql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_paper_ChooseTopic" + strsql + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, strsql1);
        dv = new DataView(ds.Tables[0]);

        // An empty result is bound through GridViewDataBind, and the pager keeps its earlier
        // settings.
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(this.GridView1, ds.Tables[0]);
        }
        else
        {
            this.GridView1.DataSource = ds;
            this.GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = Int32.Parse(page_indexpage.Text);
        }

    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // IsEdit 0 tells LinkButton1 to insert; the fields are cleared and the dialog opens with
        // all checkboxes unticked.
        IsEdit.Value = "0";
        Gno.Text = "";
        Gtopid.Text = "";
        Gorder.Text = "";
        Gstate.Text = "";
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int IFlag = 0;
        int f = 0;
        IsEdit.Value = "1";
        // Each checked row is loaded into the form and its Gid kept in modify for LinkButton1; a
        // second checked row sets IFlag to 2, alerts, rebinds and stops, so no dialog opens.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox checkbox1 = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Gid = (HiddenField)this.GridView1.Rows[i].FindControl("Gid");
            if (checkbox1 != null && Gid != null)
            {
                if (checkbox1.Checked == true)
                {
                    modify.Value = Gid.Value;

                    model = BLL.GetModel(int.Parse(modify.Value));
                    Gno.Text = model.Gno.ToString();
                    Gtopid.Text = model.Gtopid.ToString();
                    Gorder.Text = model.Gorder;
                    Gstate.Text = model.Gstate;

                    IFlag = 1;
                    f++;
                    if (f > 1)
                    {
                        IFlag = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }

        if (IFlag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (IFlag == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        int IFlag = 0;
        string sqlid = "";
        int g = 0;
        List<int> LI = new List<int>();

        // Gathers the Gid of every checked row; g counts them and is the number reported to the
        // user, not the value Deletemore returns.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            CheckBox checkbox1 = (CheckBox)this.GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Gid = (HiddenField)this.GridView1.Rows[i].FindControl("Gid");
            if (checkbox1 != null && Gid != null)
            {
                if (checkbox1.Checked == true)
                {
                    sqlid = Gid.Value.ToString();
                    LI.Add(int.Parse(sqlid));
                    IFlag = 1;
                    g++;
                }
            }
        }

        if (IFlag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");

        }
        else if (IFlag == 1)
        {
            int rs = 0;
            try
            {
                rs = BLL.Deletemore(LI);
            }
            catch (Exception)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (rs != 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + g.ToString() + "条记录被删除!','提示')");
                // EditIndex -1 ends any row edit before the grid is rebound.
                GridView1.EditIndex = -1;
                bind();
            }
            else
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // A recordcount of 0 means the grid shows only its empty-table row, which gets no
        // highlighting.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            kk++;
            // The client functions l_in and l_out receive the row number and all four colours to
            // hover, restore and select rows.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // kk starts at 1 and is raised first, so the first data row gets 2 and the alternate
            // colour, the second gets 3 and the normal colour.
            if (kk % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's current page is one-based and is copied into the textbox that bind clamps
        // and reads.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // IsEdit is 1 only after btnModify; any other value inserts.
        if (IsEdit.Value != "1")
        {
            string str_msg = "";
            int gno = 0, gtopid = 0;
            // When Gno fails to parse, Gtopid is not parsed, but either failure gives the same
            // message and no write.
            if (!int.TryParse(Gno.Text, out gno) || !int.TryParse(Gtopid.Text, out gtopid))
                str_msg = "请输入有效的数字!";
            if (str_msg == "")
            {

                model.Gno = gno;
                model.Gtopid = gtopid;
                model.Gorder = Gorder.Text;
                model.Gstate = Gstate.Text;

                int rs = 0;
                try
                {
                    rs = BLL.Add(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (rs != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
            }
            else
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str_msg + "','提示')");
        }
        else
        {
            string str_msg = "";
            int gno = 0, gtopid = 0;
            if (!int.TryParse(Gno.Text, out gno) || !int.TryParse(Gtopid.Text, out gtopid))
                str_msg = "请输入有效的数字!";
            if (str_msg == "")
            {
                // The key comes from modify, filled by btnModify, not from the form.
                model.Gid = int.Parse(modify.Value);
                model.Gno = gno;
                model.Gtopid = gtopid;
                model.Gorder = Gorder.Text;
                model.Gstate = Gstate.Text;

                int rs = 0;
                try
                {
                    rs = BLL.Update(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                if (rs != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");

            }
            else
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str_msg + "','提示')");
        }

    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Closes the dialog and clears every checkbox without saving.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");

    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {

        string sortUP = FastPaging.ImgUp;
        string sortDown = FastPaging.ImgDown;

        // Sorting is ignored while the table is empty.
        if (int.Parse(recordcount.Text) > 0)
        {
            // The first pass strips both arrow images from every header so only the newly sorted
            // column shows one, and turns on HTML encoding for bound columns.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {

                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(sortUP, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(sortDown, "");
            }

            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string str2 = e.SortExpression.ToUpper();
                    // One direction is kept for the whole grid, not per column: the first click
                    // gives ascending because the stored default is descending, and each later
                    // click flips it even when the column changes.
                    if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                    {
                        GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + sortDown;
                        ViewState["sort"] = (e.SortExpression.ToString());
                        ViewState["sort_type"] = "DESC";
                        // bindData reloads through bind, which orders the page by the ViewState
                        // values set just above.
                        bindData(str2, "DESC");

                    }
                    else if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                    {
                        GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + sortUP;
                        ViewState["sort"] = (e.SortExpression.ToString());
                        ViewState["sort_type"] = "ASC";
                        bindData(str2, "ASC");
                    }

                }

            }

        }
    }
    public SortDirection GridViewSortDirection
    {
        get
        {
            // Defaults to Descending when nothing is stored, which the sorting handler turns into
            // an ascending first sort.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set
        {
            ViewState["sortDirection"] = value;
        }
    }
    protected void bindData(string sortExpression, string sortDirection)
    {
        // With an empty direction the expression is used alone; otherwise the direction is
        // appended, as in GID DESC.
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        bind();
    }
}
