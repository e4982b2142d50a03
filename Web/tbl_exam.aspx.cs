/*
 * Lists tbl_exam records in a paged, sortable grid and adds, edits and deletes them through a
 * client-side dialog. bind counts the rows, clamps the page label, builds the page query from the
 * sort kept in ViewState and binds the grid and pager. Add and modify fill the dialog and set
 * IsEdit, which the save handler reads to choose insert or update; modify also stores the edited
 * id. Messages and dialog actions are sent as scripts through the UpdatePanels. pagesize,
 * pagecount and the view behind dv are static, so all requests share them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using OnLineTest_quanxian;
using DataBase;
public partial class _tbl_exam:System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    
    protected System.Web.UI.WebControls.Label lblList;
    
    protected System.Web.UI.WebControls.Button btnAdd;
    
    protected System.Web.UI.WebControls.Button btnModify;
    
    protected System.Web.UI.WebControls.Button btnDelete;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl chkpanel;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl ctl_panel;
    
    protected System.Web.UI.WebControls.GridView GridView1;
    
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    
    protected System.Web.UI.WebControls.Panel Panel1;
    
    /// <summary>
    /// Holds "0" after btnAdd_Click and "1" after btnModify_Click; LinkButton1_Click reads it to
    /// choose between insert and update.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    
    /// <summary>
    /// Exam_id of the row loaded by btnModify_Click, parsed as the update key in LinkButton1_Click.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField modify;
    
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    
    protected System.Web.UI.WebControls.TextBox Exam_no;
    
    protected System.Web.UI.WebControls.TextBox Exam_name;
    
    protected System.Web.UI.WebControls.TextBox Exam_start;
    
    protected System.Web.UI.WebControls.TextBox Exam_time;
    
    protected System.Web.UI.WebControls.TextBox Exam_place;
    
    protected System.Web.UI.WebControls.TextBox Exam_paper_id;
    
    protected System.Web.UI.WebControls.TextBox Exam_Manager;
    
    protected System.Web.UI.WebControls.TextBox Exam_State;
    
    protected System.Web.UI.WebControls.TextBox Exam_Other;
    
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    
    protected System.Web.UI.WebControls.Button Button1;
    
    protected System.Web.UI.WebControls.Button Button2;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Zero-based page index, one less than page_indexpage.
    /// </summary>
    protected System.Web.UI.WebControls.Label lb_pageid;
    
    protected System.Web.UI.WebControls.Label recordcount;
    
    /// <summary>
    /// Current 1-based page number. bind parses it, clamps it to the valid range and derives
    /// pageIndex from it, so its starting text must be an integer.
    /// </summary>
    protected System.Web.UI.WebControls.Label page_indexpage;
    
    protected System.Web.UI.WebControls.Label page_count;
    
    private DataBase.SqlServer db = new DataBase.SqlServer ("connStr[SOLLAZO_School]");
    
    /// <summary>
    /// One instance per request, filled either from BLL.GetModel for display or from the form
    /// before Add or Update.
    /// </summary>
    private OnLineTest_Model.tbl_exam model = new OnLineTest_Model.tbl_exam ();
    
    private OnLineTest_BLL.tbl_exam BLL = new OnLineTest_BLL.tbl_exam ();
    
    // 分页
    private static int pagesize;
    
    /// <summary>
    /// Static, so shared by every request in the application; bind recomputes it from recordnum on
    /// each call.
    /// </summary>
    private static int pagecount;
    
    //记录隔行变色的关键代码
    private int kk = 1;
    
    //正常行的颜色(黑白)
    private string @NormalColor = "#fff";
    
    //间隔行的颜色(黑白)
    private string @AlterColor = "#eee";
    
    //鼠标光标掠过的背景色
    private string @HoverColor = "#bce774";
    
    //选中行的背景色
    private string @SelectColor = "#ffff99";
    
    private int pageIndex;
    
    private int k;
    
    /// <summary>
    /// Total tbl_exam row count from the latest bind.
    /// </summary>
    private int recordnum;
    
    /// <summary>
    /// Backing store for the static dv property; bind replaces it with a view over each newly
    /// fetched page.
    /// </summary>
    private static DataView dvValue = new DataView();
    
    protected void Page_Load (Object sender, EventArgs e)
    {
        // The grid is reset and RowDataBound attached on every request, because handlers added in
        // code do not persist across postbacks.
        DataBase.GridviewControl.ResetGridView (GridView1);
        GridView1.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler (GridView1_RowDataBound);
        if ( ! IsPostBack)
        {
            // An empty sort before the first bind gives bind a ViewState value to read and selects
            // the default order.
            this.ViewState ["sort"] = "";
            bind ();
        }
    }
    
    protected void bind ()
    {
        pagesize = 20;
        FastPaging fastpage = new FastPaging ();
        string sqlwhere = "";
        // sqlwhere is empty, so the count and page queries cover the whole table.
        string sqlcount = ("select count(Exam_id) as TopicID  from tbl_exam " + sqlwhere);
        recordnum = int.Parse(fastpage.GetrecordCount(sqlcount));
        recordcount.Text = recordnum.ToString();
        if ((recordnum == 0))
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else
        {
            Panel1.Visible = true;
        }
        // pagecount is the ceiling of recordnum / pagesize. 45 records give 45 % 20 = 5, so 2 + 1
        // = 3 pages; 40 records give exactly 2; 0 records give 0.
        if (((recordnum % pagesize) 
                    == 0))
        {
            pagecount = (recordnum / pagesize);
        }
        else
        {
            pagecount = ((recordnum / pagesize) 
                        + 1);
        }
        page_count.Text = System.Convert.ToString(pagecount);
        // Clamps the stored page. With 3 pages a stored 5 becomes 3. With 0 records it first
        // becomes 0 and the next check raises it to 1, so pageIndex never goes below 0.
        if ((int.Parse(page_indexpage.Text) > pagecount))
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if ((int.Parse(page_indexpage.Text) < 1))
        {
            page_indexpage.Text = "1";
        }
        pageIndex = (int.Parse(page_indexpage.Text) - 1);
        this.lb_pageid.Text = pageIndex.ToString();
        string sqlpage;
        // CreatePagingSql takes the 1-based page number. With no stored sort the highest Exam_id
        // comes first; otherwise the column and ASC or DESC saved by GridView1_Sorting set the
        // order.
        if ((this.ViewState ["sort"].ToString() == ""))
        {
            sqlpage = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), ("select * from  tbl_exam" + (sqlwhere + "")), "Exam_id DESC");
        }
        else
        {
            sqlpage = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), ("select * from  tbl_exam" + (sqlwhere + "")), (this.ViewState ["sort"].ToString() + (" " + this.ViewState ["sort_type"].ToString())));
        }
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlpage);
        dv = new DataView(ds.Tables[0]);
        // An empty result goes to GridviewControl.GridViewDataBind with the empty table. Otherwise
        // the grid binds to the DataSet and the pager gets the total, the page size and the
        // 1-based current page.
        if ((recordnum == 0))
        {
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    
    protected void btnAdd_Click (object sender, EventArgs e)
    {
        // Marks the dialog as an insert and clears every field. The script runs through
        // UpdatePanel2 to open div_win and uncheck all checkboxes on the client.
        IsEdit.Value = "0";
        Exam_no.Text = "";
        Exam_name.Text = "";
        Exam_start.Text = "";
        Exam_time.Text = "";
        Exam_place.Text = "";
        Exam_paper_id.Text = "";
        Exam_Manager.Text = "";
        Exam_State.Text = "";
        Exam_Other.Text = "";
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    
    protected void btnModify_Click (object sender, EventArgs e)
    {
        int flag = 0;
        int y = 0;
        // IsEdit becomes "1" before any row is checked, so it stays "1" even when the handler then
        // reports that nothing was selected.
        IsEdit.Value = "1";
        // The first checked row fills the form from BLL.GetModel. A second checked row sets flag
        // to 2, shows the multiple-selection alert, rebinds and stops. flag 0 means no row was
        // checked, and only flag 1 opens the dialog.
        for (int i = 0; (i < GridView1.Rows.Count); i = (i + 1))
        {
            CheckBox chk = ((CheckBox)(GridView1.Rows[i].FindControl("checkbox1")));
            HiddenField id = ((HiddenField)(GridView1.Rows[i].FindControl("Exam_id")));
            if ((((chk != null) 
                            && (id != null)) 
                        && (chk.Checked == true)))
            {
                modify.Value = id.Value;
                model = BLL.GetModel(int.Parse(modify.Value));
                Exam_no.Text = model.Exam_no;
                Exam_name.Text = model.Exam_name;
                // The start is shown as yyyy-MM-dd only, so saving the form later stores the date
                // at midnight.
                Exam_start.Text = model.Exam_start.ToString("yyyy-MM-dd");
                Exam_time.Text = model.Exam_time.ToString();
                Exam_place.Text = model.Exam_place;
                Exam_paper_id.Text = model.Exam_paper_id.ToString();
                Exam_Manager.Text = model.Exam_Manager;
                Exam_State.Text = model.Exam_State;
                Exam_Other.Text = model.Exam_Other;
                flag = 1;
                y = (y + 1);
                if ((y > 1))
                {
                    flag = 2;
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }
        }
        if ((flag == 0))
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        else
        {
            if ((flag == 1))
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
            }
        }
    }
    
    protected void LinkButton6_Click (object sender, EventArgs e)
    {
        string exam_id;
        int delete = 0;
        int deletenum = 0;
        //建立存放选中项的数组
        List<int> List_id = new List<int>(); 
        // Collects the Exam_id of each checked row; each value must parse as an integer.
        for (int i = 0; (i < GridView1.Rows.Count); i = (i + 1))
        {
            CheckBox chk = ((CheckBox)(GridView1.Rows[i].FindControl("checkbox1")));
            HiddenField id = ((HiddenField)(GridView1.Rows[i].FindControl("Exam_id")));
            if ((((chk != null) 
                            && (id != null)) 
                        && (chk.Checked == true)))
            {
                exam_id = id.Value.ToString();
                //添加要删除的ID
                List_id.Add(int.Parse(exam_id));
                delete = 1;
                deletenum = (deletenum + 1);
            }
        }
        if ((delete == 0))
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        else
        {
            if ((delete == 1))
            {
                int result = 0;
                try
                {
                    // All ids go to Deletemore in one call. If it throws, result stays 0, so the
                    // failure alert is queued after the system-error alert.
                    result = BLL.Deletemore(List_id);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if ((result != 0))
                {
                    // The reported count is deletenum, the number of checked rows, not result.
                    // EditIndex -1 leaves edit mode before the rebind.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, ("jAlert('共有" 
                                    + (deletenum.ToString() + "条记录被删除!','提示')")));
                    GridView1.EditIndex = -1;
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                }
            }
        }
    }
    
    protected void GridView1_RowDataBound (Object sender, GridViewRowEventArgs e)
    {
        // Nothing is styled when bind found no records.
        if (((e.Row.RowType == DataControlRowType.DataRow) 
                    && (recordcount.Text != "0")))
        {
            //鼠标指到行时，设置变色
            kk = (kk + 1);
            // kk starts at 1 and is increased before use. The first data row gets 2 and the
            // alternate colour; the second gets 3 and the normal colour. The same number and all
            // four colours go to the client functions l_in and l_out for hover, leave and click.
            e.Row.Attributes.Add("onmouseover", ("l_in(this," + (kk + (",\'" 
                                            + (NormalColor + ("\',\'" 
                                            + (AlterColor + ("\',\'" 
                                            + (HoverColor + ("\',\'" 
                                            + (SelectColor + "\')")))))))))));
            e.Row.Attributes.Add("onmouseout", ("l_out(this," + (kk + (",\'" 
                                            + (NormalColor + ("\',\'" 
                                            + (AlterColor + ("\',\'" 
                                            + (HoverColor + ("\',\'" 
                                            + (SelectColor + "\')")))))))))));
            e.Row.Attributes.Add("onclick", ("l_in(this," + (kk + (",\'" 
                                            + (NormalColor + ("\',\'" 
                                            + (AlterColor + ("\',\'" 
                                            + (HoverColor + ("\',\'" 
                                            + (SelectColor + "\')")))))))))));
            //设置鼠标滑过时左键选中行的变色
            if (((kk % 2) 
                        == 1))
            {
                e.Row.Attributes.Add("style", ("background-color:" + (NormalColor + "")));
                //正常行的背景色
            }
            else
            {
                e.Row.Attributes.Add("style", ("background-color:" + (AlterColor + "")));
                //隔行的背景色
            }
        }
    }
    
    protected void Pager_PageChanged (Object src, EventArgs e)
    {
        // The pager's CurrentPageIndex is 1-based, like page_indexpage, which bind then clamps and
        // converts.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    
    protected void LinkButton1_Click (object sender, EventArgs e)
    {
        string test;
        int result;
        System.DateTime start = System.DateTime.MinValue;
        int time = 0;
        int paperId = 0;
        // Any IsEdit value other than "1" inserts; the update path below depends on the id stored
        // by btnModify_Click.
        if ((this.IsEdit.Value != "1"))
        {
            test = "";
            // The start must parse as a date, and the duration and paper id as integers. A
            // duration of "90" passes; "90min" fails and shows the message instead of saving.
            if (!System.DateTime.TryParse(Exam_start.Text, out start) || !int.TryParse(Exam_time.Text, out time) || !int.TryParse(Exam_paper_id.Text, out paperId))
            {
                test = "请输入正确的考试时间、时长和试卷编号";
            }
            if ((test == ""))
            {
                model.Exam_no = Exam_no.Text;
                model.Exam_name = Exam_name.Text;
                model.Exam_start = start;
                model.Exam_time = time;
                model.Exam_place = Exam_place.Text;
                model.Exam_paper_id = paperId;
                model.Exam_Manager = Exam_Manager.Text;
                model.Exam_State = Exam_State.Text;
                model.Exam_Other = Exam_Other.Text;
                result = 0;
                try
                {
                    // If Add throws, result stays 0 and the failure alert follows the system-error
                    // alert. On success the dialog closes and the grid is rebound.
                    result = BLL.Add(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if ((result != 0))
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$(\'#div_win\').dialog(\'close\');");
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$(\'#div_win\').dialog(\'close\');");
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, ("jAlert(\'" 
                                + (test + "\',\'提示\')")));
            }
            return;
        }
        string s2;
        s2 = "";
        // Same three checks as the insert path.
        if (!System.DateTime.TryParse(Exam_start.Text, out start) || !int.TryParse(Exam_time.Text, out time) || !int.TryParse(Exam_paper_id.Text, out paperId))
        {
            s2 = "请输入正确的考试时间、时长和试卷编号";
        }
        if ((s2 == ""))
        {
            string exam_id = modify.Value;
            // modify.Value must hold the integer id loaded in btnModify_Click, or int.Parse
            // throws.
            model.Exam_id = int.Parse(exam_id);
            model.Exam_no = Exam_no.Text;
            model.Exam_name = Exam_name.Text;
            model.Exam_start = start;
            model.Exam_time = time;
            model.Exam_place = Exam_place.Text;
            model.Exam_paper_id = paperId;
            model.Exam_Manager = Exam_Manager.Text;
            model.Exam_State = Exam_State.Text;
            model.Exam_Other = Exam_Other.Text;
            result = 0;
            try
            {
                result = BLL.Update(model);
            }
            catch (Exception)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
            }
            if ((result != 0))
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$(\'#div_win\').dialog(\'close\');");
                bind();
            }
            else
            {
                // A failed update leaves the dialog open, whereas a failed insert closes it.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
            }
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, ("jAlert(\'" 
                            + (s2 + "\',\'提示\')")));
        }
    }
    
    protected void LinkButton2_Click (object sender, EventArgs e)
    {
        // Closes the dialog and unchecks every checkbox on the client without changing any data.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$(\'#div_win\').dialog(\'close\');$(\':checkbox\').attr(\'checked\', \'\');");
    }
    
    protected void GridView1_RowCommand (Object sender, GridViewCommandEventArgs e)
    {
    }
    
    protected void GridView1_Sorting (Object sender, GridViewSortEventArgs e)
    {
        string sortup = DataBase.FastPaging.ImgUp;
        string sortdown = DataBase.FastPaging.ImgDown;
        // recordcount must parse as an integer; with 0 records nothing is sorted or marked.
        if ((int.Parse(this.recordcount.Text) > 0))
        {
            // First removes any up or down marker from every header, so after this pass only the
            // clicked column carries one. BoundFields also get HtmlEncode turned on.
            for (int i = 0; (i <= (((GridView)sender).Columns.Count - 1)); i = (i + 1))
            {
                if ((((GridView)sender).Columns[i].GetType() == typeof(BoundField)))
                {
                    ((BoundField)(((GridView)sender).Columns[i])).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(sortup, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(sortdown, "");
            }
            // For the clicked column the stored direction flips. It defaults to Descending, so the
            // first click sorts ASC and the next sorts DESC. The direction is a single ViewState
            // entry for the whole grid, so moving to another column continues the toggle rather
            // than restarting it.
            for (int i = 0; (i <= (((GridView)sender).Columns.Count - 1)); i = (i + 1))
            {
                if ((e.SortExpression == ((GridView)sender).Columns[i].SortExpression))
                {
                    string sortOrder = e.SortExpression.ToUpper();
                    if ((this.GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending))
                    {
                        this.GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = (((GridView)sender).Columns[i].HeaderText + sortdown);
                        // bind builds its ORDER BY from sort and sort_type; the upper-cased copy
                        // is used only for the DataView in bindData.
                        this.ViewState ["sort"] = e.SortExpression.ToString();
                        this.ViewState ["sort_type"] = "DESC";
                        this.bindData(sortOrder, "DESC");
                    }
                    else
                    {
                        if ((GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending))
                        {
                            this.GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                            ((GridView)sender).Columns[i].HeaderText = (((GridView)sender).Columns[i].HeaderText + sortup);
                            this.ViewState ["sort"] = e.SortExpression.ToString();
                            this.ViewState ["sort_type"] = "ASC";
                            this.bindData(sortOrder, "ASC");
                        }
                    }
                }
            }
        }
    }
    
    public System.Web.UI.WebControls.SortDirection GridViewSortDirection  
    {
        get
        {
            // The direction is kept in ViewState so it survives postbacks; the first read stores
            // Descending.
            if ((this.ViewState ["sortDirection"] == null))
            {
                this.ViewState ["sortDirection"] = System.Web.UI.WebControls.SortDirection.Descending;
            }
            return ((System.Web.UI.WebControls.SortDirection)(this.ViewState ["sortDirection"]));
        }
        set
        {
            this.ViewState ["sortDirection"] = value;
        }
    }
    
    /// <summary>
    /// Static, so every request in the application reads and writes the same view.
    /// </summary>
    public static DataView dv  
    {
        get
        {
            return dvValue;
        }
        set
        {
            dvValue = value;
        }
    }
    
    protected void bindData (string sortExpression, string sortDirection)
    {
        // The expression alone is the sort when the direction is empty; otherwise both are joined,
        // giving for example EXAM_NAME ASC. bind then queries the page in the order stored in
        // ViewState.
        dv.Sort = sortExpression;
        if ((sortDirection != string.Empty))
        {
            dv.Sort = (sortExpression + (" " + sortDirection));
        }
        this.bind();
    }
}
