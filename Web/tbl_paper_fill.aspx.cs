/*
 * Lists the rows of tbl_paper_fill in a paged, sortable GridView and lets the user add, edit or
 * delete them through a jQuery dialog. bind() counts the records, works out the page count, clamps
 * the page number held in page_indexpage, builds a paging query, then binds the grid and the
 * pager. The add and modify buttons fill the dialog fields and set IsEdit. The submit handler
 * reads IsEdit to choose between Update and Add, then rebinds. Row selection depends on the
 * checkbox1 and Tpf_id controls in each row, and the sort column and direction are kept in
 * ViewState so that later bind calls keep the same order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using OnLineTest_Model;
using DataBase;
using OnLineTest_BLL;

public partial class _tbl_paper_fill : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");  //连接字符串 
    /// <summary>
    /// Each postback builds a new page object, so this starts empty on every request; the submit
    /// handler fills it from the dialog fields and the modify hidden field.
    /// </summary>
    OnLineTest_Model.tbl_paper_fill model = new OnLineTest_Model.tbl_paper_fill();
    OnLineTest_BLL.tbl_paper_fill BLL = new OnLineTest_BLL.tbl_paper_fill();
    /// <summary>
    /// Static fields are shared by every request and every user of this page; bind assigns both
    /// before it uses them.
    /// </summary>
    private static int pagesize, pagecount;
    private int pageIndex;
    private int k; int recordnum;
    /// <summary>
    /// Incremented before each data row is styled, so the first row gets 2 (AlterColor), the second
    /// gets 3 (NormalColor), and so on.
    /// </summary>
    private int kk = 1; //行颜色变换使用
    private string NormalColor = "#fff";  //定义正常状态下的背景色
    private string AlterColor = "#eee";   //定义间隔行使用的背景色
    private string HoverColor = "#bce774";   //定义鼠标经过使用的背景色
    private string SelectColor = "#ffff99";     //定义选择行使用的背景色

    protected void Page_Load(object sender, EventArgs e)
    {//删除Grid表头中的链接
        GridviewControl.ResetGridView(GridView1);

        // Attached on every request, postbacks included, so rows are coloured whenever the grid is
        // rebound.
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);


        if (!IsPostBack)
        {
            // Must be set before bind runs, because bind calls ToString on it; an empty value
            // selects the default order by Tpf_id DESC.
            ViewState["sort"] = "";
            bind();
        }
    }
    protected void bind()
    {
        pagesize = 20;
        FastPaging f = new FastPaging();
        // Left empty, so both the count and the page query cover the whole table.
        string sqlWhere = "";

        string sqlrecord = "select count(" + "Tpf_id" + ") as TopicID " + " from " + "tbl_paper_fill" + " " + sqlWhere + "";
        recordnum = int.Parse(f.GetrecordCount(sqlrecord));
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
        // Rounds the page count up: 45 records give 45 / 20 + 1 = 3 pages, and 40 records give
        // exactly 2. With 0 records the count is 0.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }

        page_count.Text = Convert.ToString(pagecount);

        // With 0 records pagecount is 0, so the page becomes "0" here and is then raised to "1"
        // below, giving pageIndex 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();

        }

        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";

        }

        // pageIndex is zero-based and is shown in lb_pageid; the paging query is given pageIndex +
        // 1, the one-based number.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string sqlColumn;
        if (ViewState["sort"].ToString() == "")
        {
            sqlColumn = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select * from  " + "tbl_paper_fill" + "" + sqlWhere + "", "" + "Tpf_id" + " DESC");
        }
        else
        {
            // The Sorting handler always sets sort_type together with sort, so a non-empty sort
            // value means sort_type is present.
            sqlColumn = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select * from  " + "tbl_paper_fill" + "" + sqlWhere + "", "" + ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString() + "");
        }
        DataSet ds1 = new DataSet();
        ds1 = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlColumn);
        // Stored in the static dv, which is shared across all requests and replaced on every bind.
        dv = new DataView(ds1.Tables[0]);

        // An empty table is bound through GridViewDataBind instead, and the pager is not updated.
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds1.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds1;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager uses the one-based page number from the text box; Pager_PageChanged copies
            // it back the other way.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {//新增按钮
        // Tells the submit handler to take the add branch.
        IsEdit.Value = "0"; //操作标志设置为0 添加
        Tpf_Blank_order.Text = "";
        Tpf_TrueAnswer.Text = "";
        Tpf_topic_id.Text = "";



        // Opens the dialog on the client and clears every checkbox on the page.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {//修改按钮
        int flag = 0, mul = 0;
        IsEdit.Value = "1"; //操作标志设置为1 修改

        // With no checked rows flag stays 0 and an alert is shown. With one checked row flag is 1
        // and the dialog opens. When a second checked row is reached, flag becomes 2, an alert is
        // shown, the grid is rebound and the dialog stays closed.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField TopicsID = (HiddenField)GridView1.Rows[i].FindControl("Tpf_id");
            if (cb != null && TopicsID != null)
                if (cb.Checked)
                {
                    // The hidden field carries the selected id to the later submit postback.
                    modify.Value = TopicsID.Value; //修改时使用
                    model = BLL.GetModel(int.Parse(modify.Value));
                    Tpf_Blank_order.Text = model.Tpf_Blank_order.ToString();
                    Tpf_TrueAnswer.Text = model.Tpf_TrueAnswer;
                    Tpf_topic_id.Text = model.Tpf_topic_id.ToString();

                    flag = 1;
                    mul = mul + 1;
                    if (mul > 1)
                    {
                        flag = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
        }
        if (flag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (flag == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }

    }

    protected void LinkButton6_Click(object sender, EventArgs e)
    {//删除按钮
        int intFlag = 0;
        string stule = "";
        int sum = 0;
        List<int> listID = new List<int>();
        // Collects the ids of every checked row on the current page.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField TopicsID = (HiddenField)GridView1.Rows[i].FindControl("Tpf_id");
            if (cb != null && TopicsID != null)
                if (cb.Checked)
                {
                    stule = TopicsID.Value.ToString();
                    listID.Add(int.Parse(stule));
                    intFlag = 1;
                    sum++;

                }
        }
        if (intFlag == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
        }
        else if (intFlag == 1)
        {//执行删除操作
            int flag = 0;
            try
            {
                // If this throws, flag stays 0, so the failure alert below also runs after the
                // error alert.
                flag = BLL.Deletemore(listID);
            }
            catch (Exception)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (flag != 0)
            {
                // Reports the number of rows that were checked, not the value Deletemore returned.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + sum + "条记录被删除!','提示')");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }

        }

    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Skips styling when the record count is zero, so no colour handlers are added to the
        // empty-data row.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        { //鼠标经过时，行背景色变 
            // The client functions l_in and l_out receive the row number and all four colours, and
            // use them to restore the right background afterwards.
            kk++; e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            //鼠标移出时，行背景色变 
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            //鼠标点击时，行背景色变
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // Odd kk values get NormalColor and even values get AlterColor, which sets the
            // starting stripe.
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

    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // bind reads and clamps this text box, so a page number outside the range is corrected
        // there.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {//提交触发事件


        string Info;
        if (IsEdit.Value == "1")
        {//修改操作
            Info = "";
            int blankOrder = 0, topicId = 0;
            // Both fields must parse as integers. If the first one fails, the second is not
            // parsed, but the same message is shown either way.
            if (!int.TryParse(Tpf_Blank_order.Text, out blankOrder) || !int.TryParse(Tpf_topic_id.Text, out topicId))
                Info = "请输入有效的数字!";
            string tempstr = Info;
            if (tempstr == "")
            {
                // Comes from the hidden field set by btnModify_Click, so it depends on that
                // handler having run in an earlier postback.
                model.Tpf_id = int.Parse(modify.Value);
                model.Tpf_Blank_order = blankOrder;
                model.Tpf_TrueAnswer = Tpf_TrueAnswer.Text;
                model.Tpf_topic_id = topicId;


                int flag = 0;
                try
                {

                    // If Update throws, flag stays 0, so the failure alert follows the error
                    // alert.
                    flag = BLL.Update(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");

                }
                if (flag != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                }

            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + Info + "','提示')");
            }


        }
        else
        {//新增操作
            Info = "";
            int blankOrder = 0, topicId = 0;
            if (!int.TryParse(Tpf_Blank_order.Text, out blankOrder) || !int.TryParse(Tpf_topic_id.Text, out topicId))
                Info = "请输入有效的数字!";
            string tempstr = Info;
            if (tempstr == "")
            {
                model.Tpf_Blank_order = blankOrder;
                model.Tpf_TrueAnswer = Tpf_TrueAnswer.Text;
                model.Tpf_topic_id = topicId;


                int flag = 0;
                try
                {

                    // Tpf_id is not set here; only the three dialog fields are passed to Add.
                    flag = BLL.Add(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }

                if (flag != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    // Unlike the edit branch, a failed add also closes the dialog.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }

            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + Info + "','提示')");
            }
        }
    }

    protected void LinkButton2_Click(object sender, EventArgs e)
    {//取消触发事件
        // Closes the dialog and clears all checkboxes without saving anything.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");

    }

    /// <summary>
    /// Static, so every user and every request share the same view object.
    /// </summary>
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    private static DataView dvValue = new DataView();
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string imgUp = FastPaging.ImgUp;
        string imgDown = FastPaging.ImgDown;
        // Sorting only happens when records exist; the count is read back from the recordcount
        // label.
        if (int.Parse(recordcount.Text) > 0)
        {
            {
                // First removes the up and down arrow images from every header, so that only the
                // column sorted below shows one.
                for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
                {
                    if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                    {
                        ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                    }
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(imgUp, "");
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(imgDown, "");
                }
                for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
                {
                    if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                    {
                        string newSortExpression = e.SortExpression.ToUpper();

                        // The stored direction starts as Descending, so the first click on a
                        // column sorts ASC and shows imgUp, and the next click sorts DESC. The
                        // direction is shared by all columns, not kept per column.
                        if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                        {
                            GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgDown;
                            // Stores the expression in its original case, which bind places into
                            // the ORDER BY clause; the upper-cased copy only goes to bindData.
                            ViewState["sort"] = (e.SortExpression.ToString());
                            ViewState["sort_type"] = ("DESC");
                            bindData(newSortExpression, "DESC");
                        }
                        else if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                        {
                            GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgUp;
                            ViewState["sort"] = (e.SortExpression.ToString());
                            ViewState["sort_type"] = ("ASC");
                            bindData(newSortExpression, "ASC");
                        }
                    }


                }
            }




        }

    }
    /// <summary>
    /// Property for storing the sort direction when sorting columns in the GridView
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            // Defaults to Descending so that the first sort request produces ascending order.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    protected void bindData(string sortExpression, string sortDirection)
    {
        // Sets only the expression when no direction is given; otherwise it appends " ASC" or "
        // DESC", as in "TPF_ID ASC". Then it calls bind.
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
            dv.Sort = sortExpression + " " + sortDirection;
        bind();

    }
}
