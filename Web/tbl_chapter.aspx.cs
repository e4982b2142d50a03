/*
 * Lists chapter records joined to their subject, 20 per page, and lets the user add, modify and
 * delete chapters through a client-side dialog. Page_Load attaches row styling and, on the first
 * request only, clears the sort and calls bind, which counts the rows, clamps the current page
 * held in page_indexpage, builds the paging SQL and binds GridView1 and PagerButtom. The add and
 * modify buttons fill the dialog form and set the hidden IsEdit field ("0" add, "1" edit), with
 * modify holding the edited Cha_Id. LinkButton1_Click reads those fields to choose BLL.Add or
 * BLL.Update. Sorting keeps its column and direction in ViewState, and bind reads them on every
 * later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
 
using System.Data;
using System.Data.SqlClient;
using Wuqi.Webdiyer;

public partial class _tbl_chapter : System.Web.UI.Page
{
    protected ScriptManager ScriptManager1;
    protected Label lblList;
    protected Button btnAdd;
    protected Button btnModify;
    protected Button btnDelete;
    protected System.Web.UI.HtmlControls.HtmlGenericControl chkpanel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ctl_panel;
    protected GridView GridView1;
    protected AspNetPager PagerButtom;
    protected Panel Panel1;
    protected HiddenField IsEdit;
    protected HiddenField modify;
    protected UpdatePanel UpdatePanel1;
    protected TextBox Chapter_no;
    protected TextBox Chapter_name;
    protected DropDownList Cha_Sub_id;
    protected TextBox Cha_CreateTime;
    protected DropDownList Cha_State;
    protected UpdatePanel UpdatePanel2;
    protected Button Button1;
    protected Button Button2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Label lb_pageid;
    protected Label recordcount;
    protected Label page_indexpage;
    protected Label page_count;

    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Filled from the form by LinkButton1_Click before Add or Update, and reassigned by
    /// btnModify_Click when a row is loaded for editing.
    /// </summary>
    OnLineTest_Model.tbl_chapter model = new OnLineTest_Model.tbl_chapter();
    OnLineTest_BLL.tbl_chapter BLL = new OnLineTest_BLL.tbl_chapter();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.GridviewControl.ResetGridView(GridView1);
        // Attached on every request so that GridView1_RowDataBound styles each data row whenever
        // bind binds the grid during that request.
        GridView1.RowDataBound+=new GridViewRowEventHandler(GridView1_RowDataBound); 

        if (!IsPostBack)
        {
            // An empty sort makes bind order by Cha_Id DESC. Sorting later replaces it with a
            // column name.
            ViewState["sort"] = "";
            // Cha_Sub_id is passed to ff.dlist_kemu before the first bind, and its values are read
            // back as the chapter's Cha_Sub_id.
            ff.dlist_kemu(Cha_Sub_id);
            bind();
        }
    }

    protected void bind()
    {       
     
       // The same size drives both the page count below and the paging SQL.
       pagesize =20;
        DataBase.FastPaging fp = new DataBase.FastPaging();
       

        // 控制查询条件
        string where = "";
      
       
        // 记录数

        string strsql = "select count(Cha_Id) as TopicID  from tbl_chapter " + where + "";
        // where is empty, so every row of tbl_chapter is counted. The count comes back as a string
        // and is parsed.
        recordnum = int.Parse(fp.GetrecordCount(strsql));

        // 记录数
        recordcount.Text = recordnum.ToString();
       
        // With no records Panel1 is hidden. The "1" written here is replaced at the page_count
        // assignment below by pagecount, which is 0 because 0 % 20 == 0 gives 0 / 20.
        if (recordnum == 0)
        {
            
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        else
        {
            this.Panel1.Visible = true;
        }
        
        // Ceiling division: 40 records give 40 / 20 = 2 pages, while 45 records give 45 / 20 + 1 =
        // 3 pages.
        if (recordnum % pagesize == 0) 
        {
            pagecount = recordnum / pagesize;
        }
        else 
        {
            pagecount =recordnum / pagesize + 1;

        }
        page_count.Text = Convert.ToString(pagecount);

        // page_indexpage carries the 1-based page across postbacks and must hold an integer, or
        // int.Parse throws. For example, viewing page 3 after deletes shrink the list to 2 pages
        // moves back to page 2.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();

        }

        // Catches a zero or negative page, including 0 from the clamp above when there are no
        // records.
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";

        }

        // pageIndex is zero-based, for example page 2 gives 1. CreatePagingSql is given pageIndex
        // + 1, the 1-based page.
        pageIndex = int.Parse(page_indexpage.Text) - 1;       
        lb_pageid.Text = pageIndex.ToString();


        // 分页条件
        string strsql_P = "";
      
        // sort and sort_type are written together in GridView1_Sorting, so sort_type exists
        // whenever sort is non-empty.
        if (this.ViewState["sort"].ToString()=="")
        {

            strsql_P = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,"select * from  tbl_chapter inner join tbl_subject on Sub_id=Cha_Sub_id " + where + "", "Cha_Id DESC");

        }
        else
        {
            // The order clause is the column plus direction, for example "Chapter_name ASC".
            strsql_P = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_chapter  inner join tbl_subject on Sub_id=Cha_Sub_id " + where + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
           
        }



        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, strsql_P);

        // dv wraps this page's rows, but the grid is bound to ds, so the row order comes from the
        // SQL ORDER BY.
        dv = new DataView(ds.Tables[0]);

        // GridView初始化
        if (recordnum == 0)
        {
            // The empty table goes through GridviewControl.GridViewDataBind, and the pager values
            // are left unchanged in this case.
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);


        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;

            // Set to the clamped 1-based page, which Pager_PageChanged copies back into
            // page_indexpage.
            PagerButtom.CurrentPageIndex =int.Parse(page_indexpage.Text);
           
        }

       
    }
  




    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // "0" makes LinkButton1_Click insert instead of update.
        IsEdit.Value = "0";

        Chapter_no.Text = "";
        Chapter_name.Text = "";
        // SelectedIndex -1 clears the drop-down selections, so validation reports them until the
        // user picks a value.
        Cha_Sub_id.SelectedIndex = -1;
        Cha_CreateTime.Text = "";
        Cha_State.SelectedIndex = -1;
       
        // Opens the jQuery UI dialog div_win and unchecks every checkbox on the page.
        DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }

    protected void btnModify_Click(object sender, EventArgs e)
    {
        // tage ends as 0 when no row is checked, 1 when exactly one is, and 2 when more than one
        // is. tage1 counts the checked rows seen so far.
        int tage = 0;
        int tage1 = 0;
        IsEdit.Value = "1";
       
        for (int j = 0; j < this.GridView1.Rows.Count; j++)
        {
            CheckBox chk = (CheckBox)this.GridView1.Rows[j].FindControl("checkbox1");
            HiddenField Cha_Id = (HiddenField)this.GridView1.Rows[j].FindControl("Cha_Id");
            
            if (chk != null && Cha_Id != null)
            {
                if (chk.Checked == true)
                {
                    // modify keeps the Cha_Id across the postback, and LinkButton1_Click uses it
                    // as the key for Update.
                    modify.Value = Cha_Id.Value;
                    model = this.BLL.GetModel(int.Parse(modify.Value));
                   
                      Chapter_no.Text = model.Chapter_no;
                      Chapter_name.Text = model.Chapter_name;
                      // SelectedValue must match an existing item, so the stored subject id and
                      // state must be among the drop-down values.
                      Cha_Sub_id.SelectedValue = model.Cha_Sub_id.ToString();
                      // The date is written as yyyy-MM-dd, which the DateTime.TryParse check on
                      // save accepts.
                      Cha_CreateTime.Text = model.Cha_CreateTime.ToString("yyyy-MM-dd");
                      Cha_State.SelectedValue = model.Cha_State;

                    tage = 1;
                    tage1 = tage1 + 1;
                    // On the second checked row the form already holds the first row's values. The
                    // user is alerted, the grid is rebound and the dialog is not opened.
                    if (tage1 > 1)
                    {
                        tage = 2;
                        DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;

                    }
                }
            }
        }

        if (tage == 0)
        {
            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else
        {
            if (tage == 1)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "$('#div_win').dialog('open');");
            }
        }

      
    }

    /// <summary>
    /// Deletes every checked row in one call to BLL.Deletemore and reports how many were selected.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        #region 删除
        string ids;
        int tage = 0;
        int del_num=0;
        System.Collections.Generic.List<int> idlist = new List<int>();

        for (int j = 0; j < this.GridView1.Rows.Count; j++)
        {
            CheckBox chk = (CheckBox)this.GridView1.Rows[j].FindControl("checkbox1");
            HiddenField Cha_Id = (HiddenField)this.GridView1.Rows[j].FindControl("Cha_Id");
            if (chk != null && Cha_Id != null)
            {
                if (chk.Checked == true)
                {
                    ids = Cha_Id.Value.ToString();
                    // Each checked row's hidden Cha_Id is parsed. A non-integer value throws here,
                    // before anything is deleted.
                    idlist.Add(int.Parse(ids));
                    tage = 1;
                    del_num = del_num + 1;

                }

            }

        }


        if (tage == 0)
        {
            DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
        }
        else
        {

            if (tage == 1)
            {
                int res = 0;

     

                try
                {
                    // Any non-zero result counts as success.
                    res = BLL.Deletemore(idlist);
                }
                catch (Exception ex)
                {

                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                // If Deletemore threw, res is still 0, so the failure alert below is queued after
                // the error alert.
                if (res != 0)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('共有" + del_num.ToString() + "条记录被删除!','提示')");
                   
                    // The edit index is reset before rebinding, so no row stays in edit mode. bind
                    // also clamps the page if the last page emptied.
                    GridView1.EditIndex = -1;
                    this.bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                }
            }
        }

        #endregion

    }


    /// <summary>
    /// kk is a per-instance counter starting at 1 and is raised before use, so the first data row
    /// gets 2 and AlterColor, and the second gets 3 and NormalColor. It is not reset between binds
    /// in one request, so a second bind continues the count.
    /// </summary>
    private int kk = 1;
    string NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = ("#bce774");
    string SelectColor = ("#ffff99");
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // recordcount is written by bind before DataBind, so rows are not styled when the
            // count is zero.
            if (recordcount.Text != "0")
            {
                kk = kk + 1;

                // The client functions l_in and l_out receive the row's counter and all four
                // colors so they can restore the row's stripe on mouse-out.
                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk.ToString() + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk.ToString() + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                e.Row.Attributes.Add("onclick", "l_in(this," + kk.ToString() + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");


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
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's new 1-based index becomes the page that bind clamps and shows.
        page_indexpage.Text = this.PagerButtom.CurrentPageIndex.ToString();
        bind();
       


    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        
    

        // Any IsEdit value other than "1" inserts. btnAdd_Click sets "0" and btnModify_Click sets
        // "1".
        if (IsEdit.Value != "1")
        {
            // Every failed check adds a message ending in <br>, so all problems appear together in
            // one alert.
            string hint = "";
            if (Chapter_no.Text == "")
            {
                hint += "请输入章节编号!!<br>";
            }
            if (Chapter_name.Text == "")
            {
                hint += "请输入章节名称!!<br>";
            }
            if (Cha_Sub_id.SelectedValue == "")
            {
                hint += "请选择科目!!<br>";
            }
            DateTime createTime;
            // TryParse rejects a bad date here, so the DateTime.Parse on save gets text that
            // already parsed.
            if (Cha_CreateTime.Text == "" || !DateTime.TryParse(Cha_CreateTime.Text, out createTime))
            {
                hint += "请输入创建时间!!<br>";
            }
            // For a DropDownList, Text returns the selected value, so this checks that a state is
            // chosen.
            if (Cha_State.Text == "")
            {
                hint += "请选择状态!!<br>";
            }



            if (hint == "")
            {
                model.Chapter_no = Chapter_no.Text;
                model.Chapter_name = Chapter_name.Text;
                model.Cha_Sub_id = int.Parse(Cha_Sub_id.SelectedValue);
                model.Cha_CreateTime = DateTime.Parse( Cha_CreateTime.Text);
                model.Cha_State = Cha_State.SelectedValue;
            





                int res = 0;


                try
                {
                    // On an exception res stays 0, so the failed alert is queued after the error
                    // alert.
                    res = BLL.Add(model);
                }
                catch (Exception ex)
                {

                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (res != 0)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();


                }
                else
                {
                    // The dialog closes even when the insert fails.
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");

                }
            }
            else
            {

                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('" + hint + "','提示')");
            }
        }
        else
        {
            // Same checks as for insert. On success the record is updated under the Cha_Id stored
            // in modify.
            string hint = "";

            if (Chapter_no.Text == "")
            {
                hint += "请输入章节编号!!<br>";
            }
            if (Chapter_name.Text == "")
            {
                hint += "请输入章节名称!!<br>";
            }
            if (Cha_Sub_id.SelectedValue == "")
            {
                hint += "请选择科目!!<br>";
            }
            DateTime createTime;
            if (Cha_CreateTime.Text == "" || !DateTime.TryParse(Cha_CreateTime.Text, out createTime))
            {
                hint += "请输入创建时间!!<br>";
            }
            if (Cha_State.Text == "")
            {
                hint += "请选择状态!!<br>";
            }

            if (hint == "")
            {
                // modify was set by btnModify_Click when exactly one row was checked and parsed as
                // an integer.
                model.Cha_Id = int.Parse(modify.Value);
                model.Chapter_no = Chapter_no.Text;
                model.Chapter_name = Chapter_name.Text;
                model.Cha_Sub_id = int.Parse(Cha_Sub_id.SelectedValue);
                model.Cha_CreateTime = DateTime.Parse(Cha_CreateTime.Text);
                model.Cha_State = Cha_State.SelectedValue;

                int res = 0;


                try
                {
                    res = BLL.Update(model);
                }
                catch (Exception ex)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('系统错误','提示')");

                }
                if (res != 0)
                {


                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    // Unlike insert failure, the dialog stays open here so the user can retry.
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                }
            }
            else
            {

                DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "jAlert('" + hint + "','提示')");
            }
        }
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Cancel closes the dialog and unchecks all checkboxes without saving.
        DataBase.FastPaging.ExeScript(Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }


    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {

    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
          string ImgUp = DataBase.FastPaging.ImgUp;
        string ImgDown = DataBase.FastPaging.ImgDown;

        // Sorting is ignored when recordcount shows zero records. The label must hold an integer
        // for int.Parse.
        if (int.Parse(this.recordcount.Text) > 0)
        {
            // Each column's header has any ImgUp or ImgDown markup removed, so only the newly
            // sorted column shows an arrow.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgUp, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgDown, "");
            }
            // Only the column whose SortExpression matches the clicked one is changed and rebound.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string sortExpression = e.SortExpression.ToUpper();
                    // Toggles the stored direction. Because the getter defaults to Descending, the
                    // first click on a column sorts ascending and adds ImgUp.
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgDown;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "DESC";
                        this.bindData(sortExpression, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgUp;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "ASC";
                        this.bindData(sortExpression, "ASC");
                    }
                }
            }
        }

    }


    /// <summary>
    /// The direction is kept in ViewState for one page, not per column. Switching columns continues
    /// from the last direction.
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
    /// Sets dv.Sort to the column, plus the direction when one is given, then calls bind. bind
    /// rebuilds dv and takes the order from ViewState sort and sort_type.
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
    /// pagesize and pagecount are static, so one value is shared by every instance of this page.
    /// Each bind rewrites both before they are read.
    /// </summary>
    static int pagesize;
    static int pagecount;
    int pageIndex;
    static System.Data.DataView dvValue = new System.Data.DataView();

    int k;
    int recordnum;
    /// <summary>
    /// Static wrapper over dvValue that bind reassigns to the current page's rows and bindData
    /// sorts.
    /// </summary>
    public static System.Data.DataView dv
    {
        get
        {
            return dvValue;
        }
        set
        { dvValue = value; }

    }
}
