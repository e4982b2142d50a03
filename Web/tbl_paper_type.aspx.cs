/*
 * Manages the rows of tbl_paper_type in a paged, sortable grid, with a jQuery dialog for adding
 * and editing. bind counts the rows, clamps the page asked for in page_indexpage to the valid
 * range, builds that page's query with PagingHelper and binds it; data and paging handlers rebind
 * by calling bind. btnAdd_Click and btnModify_Click prepare the dialog and set IsEdit to 0 or 1.
 * LinkButton1_Click reads IsEdit to choose between BLL.Add and BLL.Update, taking the id from
 * modify. Sort column and direction live in view state, so bind reuses them on later postbacks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_Model;
using OnLineTest_BLL;
using System.Collections.Generic;
public partial class _tbl_paper_type : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_Model.tbl_paper_type model = new OnLineTest_Model.tbl_paper_type();
    OnLineTest_BLL.tbl_paper_type BLL = new OnLineTest_BLL.tbl_paper_type();
    /// <summary>
    /// Backing store of the dv property; bind replaces it with a view of each page it loads.
    /// </summary>
    protected static DataView dvValue = new DataView();

    private static int pagesize;
    private static int pagecount;
    private int pageIndex;
    int k;
    int recordnum;
    /// <summary>
    /// Row counter for GridView1_RowDataBound; it starts at 1 and is raised before each data row,
    /// so the first row uses 2.
    /// </summary>
    int kk = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The RowDataBound handler is attached on every request, because event wiring done in code
        // is not kept between postbacks.
        GridviewControl.ResetGridView(GridView1); 
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            
       
  
   // Must be set before bind, which calls ToString on this entry and would fail if it were
   // missing.
   ViewState["sort"] = "";
            bind();
        }
    }
    /// <summary>
    /// Recomputes the count and clamps the page on every call, so a page number left over from
    /// before a delete is pulled back to the last page that still exists.
    /// </summary>
    protected void bind()
    {
        pagesize = 20;
        DataBase.FastPaging fastPage = new DataBase.FastPaging();
        string strWhere = "";
       
        string sql = "select count(Paptypeid) as TopicID  from tbl_paper_type " + strWhere;
        recordnum = int.Parse(fastPage.GetrecordCount(sql));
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
        // With 45 rows and pagesize 20, 45 % 20 = 5, so pagecount is 45 / 20 + 1 = 3; 40 rows give
        // exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        ///---------------------分页代码-------------------->
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        // The upper clamp runs first and this lower one second. With no rows, pagecount 0 first
        // sets the page to 0, and this check then raises it to 1.
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex and lb_pageid are zero-based, while the text box and the value passed to
        // CreatePagingSql are one-based.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        string sqlSql;
        // With no sort chosen the highest Paptypeid comes first; otherwise the column and the ASC
        // or DESC stored by GridView1_Sorting are used.
        if (ViewState["sort"].ToString() == "")
        {
            sqlSql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_paper_type" + strWhere + "", "Paptypeid DESC");
        }
        else
        {
            sqlSql = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_paper_type" + strWhere + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
        }
       
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlSql);
      dv = new DataView(ds.Tables[0]);
      
        // An empty result is bound through GridviewControl.GridViewDataBind, and the method
        // returns before the pager is updated.
        if (recordnum == 0)
        {
            GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
            return;
        }
       
        GridView1.DataSource = ds;
        GridView1.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // IsEdit 0 makes LinkButton1_Click add a new row. Clearing the name and the Papstate
        // selection keeps values from an earlier edit out of the dialog.
        IsEdit.Value = "0";
        Paptypename.Text = "";
Papstate.SelectedIndex =-1;
      
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int n = 0;
        int m = 0;
        IsEdit.Value = "1"; 
        // Each checked row loads its record into the dialog fields and stores its id in modify. A
        // second checked row sets n to 2, shows the alert, rebinds and stops the loop, so the
        // dialog opens only when exactly one row is checked.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox checkbox = ((CheckBox)(GridView1.Rows[i].FindControl("checkbox1")));
            HiddenField hid = (HiddenField)GridView1.Rows[i].FindControl("Paptypeid");
            if (checkbox != null && hid != null)
            {
                if (checkbox.Checked)
                {
                    modify.Value = hid.Value;
                       model = BLL.GetModel(int.Parse(modify.Value));
                                    Paptypename.Text = model.Paptypename;
Papstate.SelectedValue = model.Papstate;
                
                    n = 1;
                    m++;
                    if (m > 1)
                    {
                        n = 2; FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (n == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        if (n == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }
   
  
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string id;
        int n = 0;
        int k = 0;
        // The ids of all checked rows are collected and deleted in one call, and k counts them for
        // the message.
        List<int> items = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox checkbox = ((CheckBox)(GridView1.Rows[i].FindControl("checkbox1")));
            HiddenField hid = (HiddenField)GridView1.Rows[i].FindControl("Paptypeid");
            if (checkbox != null && hid != null)
            {
                if (checkbox.Checked)
                {
                    id = hid.Value.ToString();
                    items.Add(int.Parse(id));
                    n = 1;
                    k = k + 1;
                }
            }
        }
        if (n == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        if (n == 1)
        {
            int o = 0;
            try
            {
                // If Deletemore throws, o stays 0, so the failure alert is sent after the error
                // alert.
                o = BLL.Deletemore(items);
            }
            catch (Exception)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (o != 0)
            {
                // The message reports k, the number of checked rows, not the value returned by
                // Deletemore.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + k.ToString() + "条记录被删除!','提示')");
                // Setting EditIndex to -1 leaves no grid row in edit mode before the rows are
                // reloaded.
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

        // Rows are styled only while the count label is not 0, so nothing is styled when the table
        // has no records.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text!="0")
        {
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // Because kk reaches 2 on the first data row, that row gets AlterColor, the second
            // NormalColor, and they alternate from there.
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
        // The pager's current index is one-based and is copied into the text box that bind reads.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }


    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        string error;
        // IsEdit is 1 only after btnModify_Click, which also filled modify with the chosen id; any
        // other value adds a new record.
        if (IsEdit.Value != "1")
        {

            error = "";
            if (error == "")
            {
                model.Paptypename = Paptypename.Text;
model.Papstate = Papstate.SelectedValue;

                int n = 0;
                try
                {
                    // On an exception n stays 0, so the failure alert follows the error alert.
                    n = BLL.Add(model);
                }
                catch (Exception)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (n != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    bind();
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + error + "','提示')");
            }
        }
        else
        {
           
            error = "";
            if (error == "")
            {
                // The id is the one btnModify_Click stored when a single row was chosen.
                model.Paptypeid = int.Parse(modify.Value);
     
      model.Paptypename = Paptypename.Text;
model.Papstate = Papstate.SelectedValue;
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
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + error + "','提示')");
            }
        }
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Closes the dialog and unchecks the checkboxes matched by the selector without saving
        // anything.
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }


    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
      
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string imgUp = FastPaging.ImgUp;
        string imgDown = FastPaging.ImgDown;
        if (int.Parse(recordcount.Text) > 0)
        {
            // This first pass strips the up and down images from every header, so only the column
            // sorted now shows one.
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
                    string sortExpression = e.SortExpression.ToUpper();
                    // One direction value serves the whole grid, not each column. Because the
                    // getter defaults to Descending, the first click sorts ascending and the next
                    // descending, and a click on another column continues the same alternation.
                    if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                    {
                        GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgDown;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        bindData(sortExpression, "DESC");
                    }
                    else if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                    {
                        GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgUp;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        bindData(sortExpression, "ASC");
                    }
                }
            }
        }
    }
    public System.Web.UI.WebControls.SortDirection GridViewSortDirection
    {
        get
        {
            // Kept in view state so the direction survives postbacks; a missing value is first
            // stored as Descending.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = System.Web.UI.WebControls.SortDirection.Descending;

            return (System.Web.UI.WebControls.SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// bind takes the order from the sort and sort_type entries in view state, which
    /// GridView1_Sorting sets before calling here.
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
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }
    
    /// <summary>
    /// These four colors are passed to the client row scripts l_in and l_out, and the first two
    /// also set the alternating row backgrounds.
    /// </summary>
    string NormalColor = "#fff"; /// 正常行背景色
    string AlterColor = "#eee"; ///// 交替行的背景色
    string HoverColor = "#bce774"; ////// 鼠标在行上面移动时的颜色
    string SelectColor = "#ffff99"; ///// 选中行的颜色
}
