/*
 * Shows the N25_Role table in a paged, sortable GridView and lets the user add, modify and delete
 * roles, or open a settings page for one role. Every refresh goes through bind(), which counts the
 * rows, works out the page count, clamps the current page number, builds the paging SQL and binds
 * the grid. Most handlers call bind() again after a change succeeds. The chosen sort column and
 * direction are kept in ViewState, so later binds and page changes keep that order. Alerts, dialog
 * closing and navigation are sent to the browser as script through FastPaging.ExeScript into an
 * UpdatePanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DataBase;
using System.Data;
using System.Data.SqlClient;
using OnLineTest_Model;
using OnLineTest_BLL;

public partial class _N25_Role : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");

    /// <summary>
    /// Reused as a holder: btnModify_Click fills it from BLL.GetModel, and LinkButton1_Click copies
    /// the form fields into it before Add or Update.
    /// </summary>
    OnLineTest_Model.N25_Role model = new OnLineTest_Model.N25_Role();
    OnLineTest_BLL.N25_Role BLL = new OnLineTest_BLL.N25_Role();
    /// <summary>
    /// Row counter for GridView1_RowDataBound; it starts at 1 and is incremented before use, so the
    /// first data row gets 2.
    /// </summary>
    int kk = 1;
 
	//鼠标指向、离开和单击改变颜色值

    string NormalColor = "#fff";
    //偶数颜色
    string AlterColor = "#eee";
    /// <summary>
    /// Passed, together with the other three colours, to the client functions l_in and l_out for
    /// each row.
    /// </summary>
    string HoverColor = "#bce774";
    //点选颜色
    string SelectColor = "#ffff99";
    /// <summary>
    /// ResetGridView and the RowDataBound handler run on every request, postbacks included, because
    /// event handlers added in code are not kept between requests.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.GridviewControl.ResetGridView(GridView1);
        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        if (!IsPostBack)
        {
        // Must be set before bind() runs, because bind() calls ToString() on ViewState["sort"].
        ViewState["sort"] = "";
        l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
        bind();
        }
    }
   
    /// <summary>
    /// Also used after add, update, delete, sorting and page changes, so it always reads the
    /// current page number from page_indexpage.Text.
    /// </summary>
    protected void bind()
    {
        // Set before the page count is worked out, because pagecount below is derived from it.
        pagesize = 20;
        DataBase.FastPaging query = new DataBase.FastPaging();

        /************************增加条件名称*************************************/
       
        string strsele = "";
        // strsele is empty, so this counts every role row.
        string countstr = "select count(RoleId) as TopicID  from N25_Role " + strsele;
      
       
        // GetrecordCount returns text, which is parsed here; int.Parse throws if the text is not a
        // number.
        recordnum = int.Parse(query.GetrecordCount(countstr));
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
        // Ceiling division: 45 records at 20 per page give 45 / 20 = 2 plus 1 for the remainder,
        // so 3 pages; 40 records give exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }

        /*******************控制页数********************/
        page_count.Text = System.Convert.ToString(pagecount);
        // page_indexpage holds a one-based page number; for example, 5 with 3 pages is clamped to
        // 3.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        // With no records pagecount is 0, so the check above first sets the page to 0 and this
        // check raises it to 1.
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based and shown in lb_pageid; CreatePagingSql is given pageIndex + 1,
        // which is one-based again.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        /*******************控制页数********************/

        /************************默认场合*************************************/
        string strsql;
        //执行分页查询
      
        if (ViewState["sort"].ToString()=="")
        { strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Role" + strsele + "", "RoleId DESC");
        }
        else
        { strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  N25_Role" + strsele + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString()); 
        }
  
        DataSet ds=new DataSet();
        // Runs the generated paging SQL with SqlHelper's own connection string.
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strsql);
     
        // The grid's order comes from the ORDER BY built from ViewState above, not from this view.
        dv = new DataView(ds.Tables[0]);
        if (recordnum == 0)
        {
            // For an empty result the helper binds the empty table and the pager properties are
            // left as they were.
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]); 
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager gets the one-based page text; Pager_PageChanged copies its
            // CurrentPageIndex back into that text.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
            OnLineTest_quanxian.quanxian.start_index1(); 
        }
    }
    #region 添加 
    /// <summary>
    /// Navigation to the add page is done in the browser by script sent through UpdatePanel2.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='N25_Role_add.aspx';");
    }
    #endregion
    #region 点击修改项目
    /// <summary>
    /// Finds the checked row: none gives an alert, one opens the modify page for its RoleId, and
    /// more than one gives an alert and a rebind.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        
        int ii = 0;
        int cnt = 0;


        // Marks edit mode, so LinkButton1_Click takes the update branch; it is set even when no
        // row is checked.
        IsEdit.Value="1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            // Both controls are looked up by ID in each row; rows without them are skipped.
            CheckBox checkbox = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField hiddenfrom = (HiddenField)GridView1.Rows[i].FindControl("RoleId");

            if (checkbox != null && hiddenfrom != null && checkbox.Checked)
            {
                modify.Value = hiddenfrom.Value;
                // Loads the role by the id in the row's hidden field and copies its fields into
                // the form textboxes.
                model = BLL.GetModel(int.Parse(modify.Value));
            
                    RoleName.Text = model.RoleName;
                    RoleDetail.Text = model.RoleDetail;
                    Rol_sort.Text = model.Rol_sort;

                ii = 1;
                cnt += 1;
                // On the second checked row ii becomes 2, so neither branch below runs after the
                // loop ends.
                if (cnt > 1)
                {
                    ii = 2;
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }
        }
        if (ii == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        if (ii == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='N25_Role_modify.aspx?id=" + modify.Value + "';");

            return;
        }
    }
    #endregion
    #region 删除checkbox
    /// <summary>
    /// Collects the RoleId of every checked row, then deletes them in a single BLL.Deletemore call;
    /// cnt feeds the count shown in the alert.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string hobbyid;
        int tt = 0;
        int cnt = 0;
        List<Int32> list1 = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox checkbox = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField hiddenfrom = (HiddenField)GridView1.Rows[i].FindControl("RoleId");

            if (checkbox != null && hiddenfrom != null && checkbox.Checked)
            {
                hobbyid = hiddenfrom.Value.ToString();
                list1.Add(int.Parse(hobbyid));
                tt = 1;
                cnt += 1;
            }
        }

        if (tt == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        if (tt == 1)
        {
            int res = 0;
            try
            {
                // If Deletemore throws, res stays 0, so the failure alert is sent after the error
                // alert.
                res = BLL.Deletemore(list1);
            }
            catch (Exception ex)
            {

                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (res != 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + cnt.ToString() + "条记录被删除!','提示')");
                // Leaves any edit row before the grid is bound again.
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
   
    #region 绑定列表
    /***********************************************************************/
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
       
        // recordcount.Text is set in bind() before DataBind, so rows of an empty result get no
        // handlers.
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            kk++;
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            // Even counter values get AlterColor and odd ones NormalColor: rows numbered 2, 3, 4
            // get AlterColor, NormalColor, AlterColor.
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
    #endregion
    #region 点击分页时触发事件
    /// <summary>
    /// The new page number is clamped by bind() if it lies outside 1 to pagecount.
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        bind();
    }
    #endregion
    #region 添加和修改确定
    /// <summary>
    /// Adds a role unless IsEdit is "1", in which case it updates the role whose id is in modify.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {

        if (IsEdit.Value != "1")
        {
            string ss = "";
            if (ss == "")
            {

                model.RoleName = RoleName.Text;
                model.RoleDetail = RoleDetail.Text;
                model.Rol_sort = Rol_sort.Text;
                int result = 0;
                try
                {
                    // Any non-zero result counts as success; if Add throws, result stays 0 and the
                    // failure alert follows the error alert.
                    result = BLL.Add(model);
                }
                catch (Exception ex)
                {

                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (result!=0)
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
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ss + "','提示')");
                return;
            }
        }
        else
        {

            string ss = "";
            if (ss == "")
            {
                // The id comes from the hidden field filled in btnModify_Click; int.Parse throws
                // if that field is empty.
                model.RoleId =int.Parse(modify.Value);
                model.RoleName = RoleName.Text;
                model.RoleDetail = RoleDetail.Text;
                model.Rol_sort = Rol_sort.Text;

                int result = 0;
                try
                {
                    result = BLL.Update(model);
                }
                catch (Exception ex)
                {

                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }
                if (result!=0)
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
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ss + "','提示')");
                return;
            }
        }

    }
    #endregion
    #region 取消
    /// <summary>
    /// Closes the dialog in the browser and clears every checkbox on the page.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }
    #endregion

    /// <summary>
    /// CommandArgument carries the row's id: "set" and "mod" navigate with it, and "dell" parses it
    /// and deletes that one role.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        
          //设定按钮
        if (e.CommandName == "set")
        {
            FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='N25_Role_lookset.aspx?id=" + e.CommandArgument.ToString() + "';");

            return;
        }

            //修改按钮
         else if (e.CommandName == "mod")
        {
            FastPaging.ExeScript(this.Page, UpdatePanel2, "window.location.href='N25_Role_modify.aspx?id=" + e.CommandArgument.ToString() + "';");

            return;
        }
             //删除按钮
        
        else if (e.CommandName == "dell")
        {
            int result = 0;
            try
            {
                result = BLL.Delete(int.Parse(e.CommandArgument.ToString()));
            }
            catch (Exception ex)
            {

                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (result != 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('删除成功!','提示')");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    #region GridView列排序
    /// <summary>
    /// Works only when there are records. The first loop removes the up and down images from every
    /// header; the second loop switches the direction for the clicked column, marks its header and
    /// rebinds.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string upImg = FastPaging.ImgUp;
        string dowImg = FastPaging.ImgDown;
        if (int.Parse(recordcount.Text) > 0)
        {
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                // Only columns whose exact type is BoundField get HtmlEncode turned on.
                if (((GridView)sender).Columns[i].GetType()==typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(upImg, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(dowImg, "");
            }
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    // The upper-cased expression goes only to bindData; ViewState keeps the
                    // expression as given, and that is what the SQL ordering uses.
                    string a = e.SortExpression.ToUpper();
                    // The property reads Descending when nothing is stored yet, so the first click
                    // on a column sorts ascending and the next click sorts descending.
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + dowImg;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        bindData(a, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + upImg;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        bindData(a, "ASC");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Kept in ViewState so the direction survives postbacks; the first read stores Descending as
    /// the default.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
            {
                ViewState["sortDirection"] = SortDirection.Descending;
                return SortDirection.Descending;
            }
            return (SortDirection)ViewState["sortDirection"];
        }
        set
        {
            ViewState["sortDirection"] = value;
        }
    }
    /// <summary>
    /// With an empty direction the view is sorted by the expression alone; bind() then replaces dv
    /// with a new view, so this Sort does not last.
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
    /// Static, so a single view is shared by every request in the application domain.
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
    private static DataView dvValue = new DataView();
    #endregion

    /// <summary>
    /// Static like dv, so every page instance shares it; bind() sets pagesize to 20 and works out
    /// pagecount on each call.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    private int pageIndex;
    private int k;
    /// <summary>
    /// Total row count from the last bind(), used both for the page count and as the record count
    /// passed to the paging SQL.
    /// </summary>
    private int recordnum;
}
