/*
 * Lists rows of the Sub_Choice table in a paged GridView and lets the user add, edit, batch-delete
 * and sort them. Every refresh goes through bind, which counts rows, clamps the requested page
 * held in page_indexpage, builds a paging query through PagingHelper and rebinds both the grid and
 * PagerButtom. Add and edit share one jQuery dialog and one save handler. The hidden field IsEdit
 * tells that handler whether to insert or update, and the hidden field modify carries the id of
 * the row being edited. Sorting stores the column and direction in ViewState, which bind reads on
 * later requests, and all user feedback is sent as script through FastPaging.ExeScript into an
 * UpdatePanel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataBase;
using Wuqi.Webdiyer;
using System.Collections.Generic;
using System.Web.SessionState;

using OnLineTest_Model;
using OnLineTest_BLL;
using OnLineTest_quanxian;
public partial class _Sub_Choice : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

    //定义分页时的显示条数
    private static int pagesize;

    //定义分页的页数
    private static int pagecount;

    //设定分页会用到的查询起始数
    private int pageIndex;

    /// <summary>
    /// Reused both to load a row into the edit form and to carry form values to BLL.Add or
    /// BLL.Update.
    /// </summary>
    private OnLineTest_Model.Sub_Choice model = new OnLineTest_Model.Sub_Choice();
    private OnLineTest_BLL.Sub_Choice BLL = new OnLineTest_BLL.Sub_Choice();

    //序号初值
    int kk = 1;

    //序号初值
    int k;

    //绑定记录总数
    int recordnum;

    //行颜色
    private string NormalColor = "#fff";
    /// <summary>
    /// These colours are passed as strings to the client functions l_in and l_out; NormalColor and
    /// AlterColor also set each row's starting background.
    /// </summary>
    private string AlterColor = "#eee";
    private string HoverColor = "#bce774";
    private string SelectColor = "#ffff99";

    #region 行处理
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postback or not. The RowDataBound handler is attached here again
        // because event wiring done in code does not persist between requests.
        DataBase.GridviewControl.ResetGridView(GridView1);
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);        
        if (!IsPostBack)
        {           
            // An empty sort key makes bind order by SubCho_id DESC. It must be set before bind
            // runs, because bind calls ToString on it.
            this.ViewState["sort"] = "";            
            bind();
        }
    }
    #endregion

    #region 绑定列表函数
    protected void bind()
    {
        pagesize = 20;//分页大小

        //获取记录总数
        FastPaging helper = new FastPaging();
        //定义sql的查询赋值start
        string searchstr = "";
        // searchstr is empty here, so the count covers the whole table; the same string is
        // appended to the list query so both queries stay in step.
        string countsql = "select count(SubCho_id) as TopicID  from Sub_Choice " + searchstr;
        //定义sql的查询赋值after
        recordnum = int.Parse(helper.GetrecordCount(countsql));
        recordcount.Text =recordnum.ToString();
        // With no rows the panel holding the grid is hidden, but bind still goes on so the grid
        // gets an empty table.
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible =false;//隐藏datalist
        }
        else
        {
            Panel1.Visible =true;
        }

        //重新计算pagecount
        if (recordnum % pagesize == 0) pagecount = recordnum / pagesize;
        else pagecount = recordnum / pagesize + 1;

        //页码变化
        page_count.Text = Convert.ToString(pagecount);
        // Clamp the requested page into 1..pagecount. Example: 45 rows give 45 % 20 = 5, so
        // pagecount = 2 + 1 = 3, and a stored page 5 becomes 3 with pageIndex 2. With 0 rows
        // pagecount is 0, so the text first becomes 0 and the next check lifts it to 1.
        if (int.Parse(page_indexpage.Text) > pagecount)
            page_indexpage.Text = pagecount.ToString();
        if (int.Parse(page_indexpage.Text) < 1)
            page_indexpage.Text = "1";
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        this.lb_pageid.Text = pageIndex.ToString();


        //显示的列表
        string sql = "";
        // The sort column and direction come from ViewState values written by GridView1_Sorting.
        // sort_type is read only when sort is non-empty, and Sorting always writes the two
        // together.
        if (this.ViewState["sort"].ToString() == "")
        {
            // CreatePagingSql receives the total, the page size, the one-based page number, the
            // base query and the ORDER BY text; its result is run as plain text through SqlHelper.
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  Sub_Choice" + searchstr + "", "SubCho_id DESC");
        }
        else
        {
            sql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  Sub_Choice" + searchstr + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql);
        // The static dv is replaced with a view over the fetched page on every bind.
        dv = new DataView(ds.Tables[0]);
        // With no rows, GridviewControl.GridViewDataBind binds the empty table and the method
        // returns before the pager is updated.
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
            return;
        }
        GridView1.DataSource = ds;
        GridView1.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        // The pager takes the one-based page number from page_indexpage after it has been clamped.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    #endregion

    #region 添加
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // IsEdit 0 makes LinkButton1_Click insert instead of update. The four form fields are
        // cleared so that values from an earlier edit do not carry over.
        IsEdit.Value = "0";
        SubCho_spareAnswers_no.Text ="";
          SubCho_Answer_Content.Text ="";
          SubCho_IsTrueAnswer.Text ="";
          SubCho_Topic_id.Text ="";

        // Opens the client dialog and unticks every checkbox on the page, through UpdatePanel2.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    #endregion

    #region 修改
    /// <summary>
    /// Loads the single ticked row into the dialog. isselect ends as 0 when nothing is ticked, 1
    /// for exactly one row and 2 for more than one; only 1 opens the dialog.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int isselect = 0;
        // Counts ticked rows; this local hides the field of the same name.
        int k = 0;
        IsEdit.Value = "1";

        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox ccc = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField h1 = (HiddenField)GridView1.Rows[i].FindControl("SubCho_id");
            if (ccc != null && h1 != null && ccc.Checked)
            {
                // The id is kept in the hidden field modify so that the save handler, on a later
                // postback, knows which row to update.
                modify.Value = h1.Value;
               
 
                                model = BLL.GetModel(int.Parse(modify.Value));
                SubCho_spareAnswers_no.Text=model.SubCho_spareAnswers_no ;
                            SubCho_Answer_Content.Text=model.SubCho_Answer_Content ;
                            SubCho_IsTrueAnswer.Text=model.SubCho_IsTrueAnswer ;
                            SubCho_Topic_id.Text=model.SubCho_Topic_id.ToString() ;

              
                

                isselect=1;
                k=k+1;
                // When the second ticked row is reached, the form and modify already hold that
                // row's values. The loop stops, the user is alerted and the grid is rebound, and
                // no dialog opens.
                if (k > 1)
                {
                    isselect=2;
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }
        }
        if (isselect == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (isselect == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }
    #endregion

    #region 批量删除
    /// <summary>
    /// Deletes every ticked row in one call to BLL.Deletemore, using the ids read from each row's
    /// SubCho_id hidden field.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string tempID;
        int isselect = 0;
        int k = 0;
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox ccc = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField h1 = (HiddenField)GridView1.Rows[i].FindControl("SubCho_id");
            if (ccc != null && h1 != null && ccc.Checked)
            {
                tempID = h1.Value.ToString();
                // int.Parse throws if the hidden value is not a whole number.
                list.Add(int.Parse(tempID));
                isselect =1;
                k=k+1;
            }
        }
        if (isselect == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
        }
        else if (isselect == 1)
        {
            int n = 0;
            try
            {
                // If Deletemore throws, n stays 0, so the error alert is followed by the failure
                // alert below.
                n = BLL.Deletemore(list);
            }
            catch (Exception)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (n!= 0)
            {
                // The count shown is k, the number of ticked rows, not the value n returned by
                // Deletemore.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + k.ToString() + "条记录被删除!','提示')");
                // EditIndex -1 leaves any row edit mode before the grid is rebound.
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    #endregion

    #region 行事件--用于行数变色
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows are styled, and no row is styled when recordcount shows 0.
        if (e.Row.RowType == DataControlRowType.DataRow && this.recordcount.Text != "0")
        {
            kk++;
            // Each row's number kk and the four colours are passed as arguments to the client
            // functions l_in and l_out.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            // Odd kk gets NormalColor and even kk gets AlterColor. Because kk starts at 2, the
            // first row is AlterColor and the second NormalColor.
            if (kk % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
        }
    }
    #endregion

    #region 分页函数
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's one-based page is copied into page_indexpage, where bind reads it and clamps
        // it.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    #endregion

    #region 保存
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Any IsEdit value other than 1 inserts. A value of 1 updates the row whose id is in
        // modify, which btnModify_Click sets.
        if (IsEdit.Value != "1")
        {
            string msg = "";
            int topicId;
            // The topic id must parse as an int; otherwise msg holds the message and nothing is
            // saved.
            if (!int.TryParse(SubCho_Topic_id.Text, out topicId))
                msg = "题目编号必须为数字";


            if (msg == "")
            {
                model.SubCho_spareAnswers_no =SubCho_spareAnswers_no.Text ;
                            model.SubCho_Answer_Content =SubCho_Answer_Content.Text ;
                            model.SubCho_IsTrueAnswer =SubCho_IsTrueAnswer.Text ;
                            model.SubCho_Topic_id =topicId ;
                int n = 0;
                try
                {
                    // If Add throws, n stays 0, so the failure alert follows the error alert.
                    n = BLL.Add(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (n !=0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    // A failed insert also closes the dialog, while a failed update below leaves
                    // it open.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + msg + "','提示')");
            }
        }
        else
        {
            string msg = "";
            int topicId;
            if (!int.TryParse(SubCho_Topic_id.Text, out topicId))
                msg = "题目编号必须为数字";
            if (msg == "")
            {
                // int.Parse throws if modify is empty or not a number.
                model.SubCho_id =int.Parse(modify.Value);
                model.SubCho_spareAnswers_no =SubCho_spareAnswers_no.Text ;
                            model.SubCho_Answer_Content =SubCho_Answer_Content.Text ;
                            model.SubCho_IsTrueAnswer =SubCho_IsTrueAnswer.Text ;
                            model.SubCho_Topic_id =topicId ;

                int n = 0;
                try
                {
                    n = BLL.Update(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                if (n != 0)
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
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + msg + "','提示')");
            }
        }
    }
    #endregion

    #region 取消
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Closes the dialog and unticks all checkboxes; IsEdit and modify keep their values.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }
    #endregion

    #region 行命令
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        
    }
    #endregion

    #region 重载函数
    /// <summary>
    /// 排序
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string ImgUp = FastPaging.ImgUp;
        string ImgDown = FastPaging.ImgDown;
        // Sorting does nothing when recordcount shows 0.
        if (int.Parse(recordcount.Text) > 0)
        {
            // Arrow images are first stripped from every header so that only the sorted column
            // carries one; BoundField columns are also set to HTML-encode.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgUp, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgDown, "");
            }
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string sortField = e.SortExpression.ToUpper();
                    // One stored direction serves all columns and flips on each click. Because the
                    // getter defaults to Descending, the first click sorts ascending and shows
                    // ImgUp, and the next click sorts descending.
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgDown;
                        // These ViewState entries are what bind uses to build its ORDER BY, on
                        // this request and on later ones.
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "DESC";
                        bindData(sortField, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgUp;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "ASC";
                        bindData(sortField, "ASC");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Kept in ViewState so it survives postbacks; it returns Descending until it is first set.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }


    /// <summary>
    /// Sets dv.Sort to the field alone, or to the field followed by the direction, then calls bind.
    /// bind builds its ORDER BY from ViewState and assigns a new view to dv.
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

    /// <summary>
    /// Static, so a single DataView is held by the class and shared by every request to this page.
    /// </summary>
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    private static DataView dvValue = new DataView();
    #endregion
}
