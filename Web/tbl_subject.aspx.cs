/*
 * Lists tbl_subject rows in a paged, sortable GridView and lets the user add, edit and delete them
 * through one shared dialog form. bind() is the refresh path: it counts rows, clamps the page
 * number held in page_indexpage, builds paging SQL ordered by the ViewState sort keys, and rebinds
 * the grid and PagerButtom. Add and modify both fill the same form, and the hidden fields IsEdit
 * and modify carry the mode and the record id across postbacks to the save handler
 * LinkButton1_Click. Sorting, paging, saving and deleting all end by calling bind again.
 */
using System;
using System.Data;
using DataBase;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;

public partial class _tbl_subject : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Shared by the modify, add and update paths. Each of them overwrites the fields it needs
    /// before using it.
    /// </summary>
    private OnLineTest_Model.tbl_subject model = new OnLineTest_Model.tbl_subject();
    private OnLineTest_BLL.tbl_subject BLL = new OnLineTest_BLL.tbl_subject();

    /// <summary>
    /// Static, so one value is shared by every instance of the page. bind assigns pagesize and
    /// recomputes pagecount on each call before reading them.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    private int pageIndex;
    private int k;
    private int recordnum;

    /// <summary>
    /// The header reset and the RowDataBound wiring run on every request, postbacks included,
    /// because event subscriptions made in code are not kept between requests.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //去掉GridView默认表头样式
        GridviewControl.ResetGridView(GridView1);
        GridView1.RowDataBound += new GridViewRowEventHandler(this.GridView1_RowDataBound);

        if (!IsPostBack)
        {
            // bind calls ViewState["sort"].ToString(), so this key must be set before the first
            // bind. An empty value selects the default order, Sub_id DESC.
            this.ViewState["sort"] = "";
            bind();
        }
    }
    protected void bind()
    {
        // The page size is fixed at 20 rows per page.
        pagesize = 20;
        FastPaging zp = new FastPaging();
        string ss = "";
        string str = "select count(Sub_id) as TopicID  from tbl_subject " + ss;
        // Total row count. It drives the page count, the recordcount label and the empty-table
        // branch further down.
        recordnum = int.Parse(zp.GetrecordCount(str));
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
        // The page count is the row count divided by the page size, rounded up. For example, 45
        // rows gives 45 % 20 = 5, so 45 / 20 + 1 = 3 pages, and 40 rows gives exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = (recordnum / pagesize) + 1;
        }
        page_count.Text = Convert.ToString(pagecount);
        // page_indexpage holds a 1-based page number and must parse as an integer. With zero rows,
        // pagecount is 0, so the text first becomes "0" and the next check lifts it to "1".
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        // pageIndex is zero-based, and pageIndex + 1 below turns it back into the 1-based page
        // number that CreatePagingSql receives.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        //下面语句根据sort的值判断，如果为空则内码排序，不为空则按此排序
        string strDataSql;
        if (this.ViewState["sort"].ToString() == "")
        {
            strDataSql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_subject" + ss + "", "Sub_id DESC");
        }
        else
        {
            // sort_type is read only when sort is non-empty. GridView1_Sorting always sets the two
            // keys together, to a column and "ASC" or "DESC".
            strDataSql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_subject" + ss + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString() + "");
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strDataSql);
        // Replaces the static dv with a view of the freshly loaded page, so any Sort set on dv
        // before this call does not carry over.
        dv = new DataView(ds.Tables[0]);

        // With no rows, the grid is bound through GridviewControl instead, and the pager
        // properties are left unchanged.
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {

            GridView1.DataSource = ds;
            GridView1.DataBind();

            //Pager的总记录数
            PagerButtom.RecordCount = recordnum;
            //Pager的每页记录数
            PagerButtom.PageSize = pagesize;
            //Pager的当前页
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }

    /// <summary>
    /// Opens the form in add mode. IsEdit "0" tells LinkButton1_Click to insert, and the script
    /// opens div_win and clears every checkbox.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        IsEdit.Value = "0";
        //隐藏ID：  Sub_id      Subject_no        Subject_name      Sub_CreatTime     Sub_State
        Subject_no.Text = "";
        Subject_name.Text = "";
        Sub_CreatTime.Text = "";
        Sub_State.SelectedIndex = -1;
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    /// <summary>
    /// Loads the checked row into the form and opens it in edit mode. ch ends as 0 for no
    /// selection, 1 for exactly one, and 2 once a second checked row is found.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int ch = 0, ChoiceNum = 0;
        IsEdit.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox checkbox1 = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Sub_id = (HiddenField)GridView1.Rows[i].FindControl("Sub_id");

            if (checkbox1 != null && Sub_id!=null)
            {
                if (checkbox1.Checked)
                { 
                    // The id is kept in the hidden modify field, where LinkButton1_Click reads it
                    // on a later postback to build the update.
                    modify.Value = Sub_id.Value;
                    model = BLL.GetModel(int.Parse(modify.Value));
                    Subject_no.Text = model.Subject_no;
                    Subject_name.Text = model.Subject_name;
                    // The date is written as yyyy-MM-dd so that the save handler's
                    // DateTime.TryParse and DateTime.Parse can read it back.
                    Sub_CreatTime.Text = model.Sub_CreatTime.ToString("yyyy-MM-dd");
                    // Setting SelectedValue to a value that is not among the list items throws in
                    // ASP.NET.
                    Sub_State.SelectedValue = model.Sub_State;
                    
                    ch = 1;
                    ChoiceNum = ChoiceNum + 1;
                    // With two checked rows, the form already holds the second row's data. The
                    // loop then rebinds and stops, and the dialog is not opened.
                    if (ChoiceNum > 1)
                    {
                        ch = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (ch == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");        
            return;
        }
        if (ch == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");

        }

    }
    /// <summary>
    /// Deletes every checked row in one BLL.Deletemore call with the collected Sub_id values.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string id;
        int ch = 0, ChoiceNum = 0;
        List<int> del = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox checkbox1 = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Sub_id = (HiddenField)GridView1.Rows[i].FindControl("Sub_id");
            if (checkbox1 != null && Sub_id != null)
            {
                if (checkbox1.Checked)
                {
                    id = Sub_id.Value.ToString();
                    del.Add(int.Parse(id));
                    ch = 1;
                    ChoiceNum = ChoiceNum + 1;
                }
            }        
        }
        if (ch == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        if (ch == 1)
        {
            int result = 0;
            try
            {
                result = BLL.Deletemore(del);
            }
            catch (Exception)
            {
                // After an exception, result stays 0, so the "delete failed" alert below is sent
                // as well as this one.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (result != 0)
            {
                // The count shown is the number of checked rows (ChoiceNum), not the value
                // returned by Deletemore.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + ChoiceNum.ToString() + "条记录被删除!','提示')");

                GridView1.EditIndex = -1;
                bind();
            }
            else { FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')"); }
        }
    }
    /// <summary>
    /// Row counter for the striping below. It starts at 1 and is raised before use, so the first
    /// data row gets 2, which is even and takes AlterColor, and the second gets 3 and takes
    /// NormalColor.
    /// </summary>
    private int kk = 1;
    //动态分配行的背景色
    private string NormalColor = "#fff";
    private string AlterColor = "#eee";
    private string HoverColor = "#bce774";
    private string SelectColor = "#ffff99";

    /// <summary>
    /// Adds hover and click handlers to each data row and sets its background color. The
    /// recordcount check skips the row bound when the table is empty.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            kk = kk + 1;
            // The row number and all four colors are passed to the page's l_in and l_out script
            // functions.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            if (kk % 2 == 1)
            {
                //如果是奇数行，用这句
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            }
            else
            {
                //如果是偶数行，用这句
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
            }
        }
    }
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // Copies the pager's 1-based page into page_indexpage, which is the value bind reads and
        // clamps.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    } 
    /// <summary>
    /// Saves the shared form. IsEdit "1" means update the record whose id is in modify; any other
    /// value means insert.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        string strSql;
        int result;
        //隐藏ID：  Sub_id      Subject_no        Subject_name      Sub_CreatTime     Sub_State
        if (IsEdit.Value != "1")
        {
            strSql = "";
            // Validation messages are gathered into one string joined with <br>, and a single
            // alert shows them all. The record is saved only when the string stays empty.
            if (Subject_no.Text == "") { strSql = strSql + "请输入科目编号!!<br>"; }
            if (Subject_name.Text == "") { strSql = strSql + "请输入科目名称!!<br>"; }
            if (Sub_CreatTime.Text == "") { strSql = strSql + "请输入创建时间!!<br>"; }
            DateTime addTime;
            if (Sub_CreatTime.Text != "" && !DateTime.TryParse(Sub_CreatTime.Text, out addTime)) { strSql = strSql + "请输入正确的创建时间!!<br>"; }
            // For a list control, Text returns the selected value, so an empty string here means
            // no state was chosen.
            if (Sub_State.Text == "") { strSql = strSql + "请选择状态!!<br>"; }
            if (strSql == "")
            {
                model.Subject_no = Subject_no.Text;
                model.Subject_name = Subject_name.Text;
                // DateTime.Parse throws on text that is not a date; the text is checked as a date
                // before this.
                model.Sub_CreatTime = DateTime.Parse(Sub_CreatTime.Text);
                model.Sub_State = Sub_State.SelectedValue;
                result = 0;
                try
                {
                    result = BLL.Add(model);
                }
                catch (Exception)

                {
                    // After an exception, result stays 0, so the failure alert below replaces this
                    // one's script in the same response.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (result != 0) 
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    // On failure the add path still closes the dialog, while the update path below
                    // leaves it open.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
                return;
            }
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + strSql + "','提示')");
            return;
        }
        // The update path repeats the add path's checks, then also sets Sub_id from the hidden
        // modify field filled by btnModify_Click.
        string ss = "";
        if (Subject_no.Text == "") { ss = ss + "请输入科目编号!!<br>"; }
        if (Subject_name.Text == "") { ss = ss + "请输入科目名称!!<br>"; }
        if (Sub_CreatTime.Text == "") { ss = ss + "请输入创建时间!!<br>"; }
        DateTime editTime;
        if (Sub_CreatTime.Text != "" && !DateTime.TryParse(Sub_CreatTime.Text, out editTime)) { ss = ss + "请输入正确的创建时间!!<br>"; }
        if (Sub_State.Text == "") { ss = ss + "请选择状态!!<br>"; }
        if (ss == "")
        {
            model.Sub_id = int.Parse(modify.Value);
            model.Subject_no = Subject_no.Text;
            model.Subject_name = Subject_name.Text;
            model.Sub_CreatTime = DateTime.Parse(Sub_CreatTime.Text);
            model.Sub_State = Sub_State.SelectedValue;
            result = 0;
            try
            {
                result = BLL.Update(model);
            }
            catch (Exception)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
            }
            if (result != 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
            }
            return;
        }
        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ss + "','提示')");
    }
    /// <summary>
    /// The dialog's cancel button closes div_win and clears every checkbox in the grid.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        //共享控件取消按扭
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        
    }

    //该代码是重DataView 进行排序同时排序标题自定义显示排序方向
    //GridView1_Sorting 过程是对表的 Sorting 事件的响应过程 Sender 为GridView1对象 e为事件参数
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Arrow markup that is appended to the sorted column's header and stripped from all
        // headers before each new sort.
        string ImgUp =FastPaging.ImgUp;
        string ImgDown = FastPaging.ImgDown;
        if (int.Parse(recordcount.Text) > 0)
        {
            // Strips the arrows from every header first, so that only the newly sorted column
            // shows one.
            for (int j = 0; j <= (((GridView)(sender))).Columns.Count - 1; j++)
            {
                if (((GridView)(sender)).Columns[j].GetType() == typeof(BoundField))
                {
                    ((BoundField)(((GridView)(sender)).Columns[j])).HtmlEncode = true;
                }
                ((GridView)(sender)).Columns[j].HeaderText = ((GridView)(sender)).Columns[j].HeaderText.Replace(ImgUp, "");
                ((GridView)(sender)).Columns[j].HeaderText = ((GridView)(sender)).Columns[j].HeaderText.Replace(ImgDown, "");
            }
            for (int i = 0; i <= (((GridView)(sender))).Columns.Count - 1; i++)
            {
                if (e.SortExpression == (((GridView)(sender))).Columns[i].SortExpression)
                {
                    string ColSortName = e.SortExpression.ToUpper();
                    // The direction is one ViewState value for all columns and reads as Descending
                    // the first time. So the first click on any column sorts ascending, the next
                    // click on any column sorts descending, and so on.
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)(sender)).Columns[i].HeaderText = ((GridView)(sender)).Columns[i].HeaderText + ImgDown;
                        // The column and direction saved here are what bind uses to order the
                        // paging SQL.
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "DESC";
                        bindData(ColSortName, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)(sender)).Columns[i].HeaderText = ((GridView)(sender)).Columns[i].HeaderText + ImgUp;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "ASC";
                        bindData(ColSortName, "ASC");
                    }
                }
            }
        }
    }
    /// <summary>
    /// The direction is stored in ViewState so it survives postbacks. It defaults to Descending the
    /// first time it is read.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set
        {
            ViewState["sortDirection"] = value;
        }
    }
    /// <summary>
    /// Sets the sort on the static dv and then rebinds. bind orders the rows through SQL built from
    /// the ViewState values and then replaces dv.
    /// </summary>
    protected void bindData(string sortExpression, string sortDirection)
    {
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        bind();
    }
    //与排序兼用，排序只能在DataView中进行
    private static DataView dvValue = new DataView();
    /// <summary>
    /// Static, so a single DataView is shared by every request and user of this page, and each bind
    /// replaces it.
    /// </summary>
    public static DataView dv
    {
        set { dvValue = value; }
        get { return dvValue; }
    }
}
