/*
 * Code-behind for a paged, sortable grid of rows from tbl_Topic_type joined to tbl_MoBan, with
 * add, edit and delete done through a jQuery dialog inside UpdatePanels. bind() counts the rows,
 * clamps the requested page, builds a paging query and binds GridView1 and the AspNetPager; every
 * button, page and sort handler ends by calling it again. The current page lives in the
 * page_indexpage label, the sort column and direction in ViewState, and add versus edit mode in
 * the IsEdit and modify hidden fields. Results and errors reach the browser as jAlert scripts
 * registered through FastPaging.ExeScript.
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
using System.Xml.Schema;
using System.Xml.XPath;
using System.Collections.Generic;
public class _tbl_Topic_type : System.Web.UI.Page
{
	
private DataBase.SqlServer db= new DataBase.SqlServer("connStr[SOLLAZO_School]");
/// <summary>
/// The shared model instance: btnModify_Click refills it from BLL.GetModel, and LinkButton1_Click
/// writes the form values into it before Add or Update.
/// </summary>
OnLineTest_Model.tbl_Topic_type model = new OnLineTest_Model.tbl_Topic_type();
OnLineTest_BLL.tbl_Topic_type BLL = new OnLineTest_BLL.tbl_Topic_type();
OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    #region 页面控件
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Label lblList;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnModify;
    protected System.Web.UI.WebControls.Button btnDelete;
    protected System.Web.UI.WebControls.Panel chkpanel;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ctl_panel;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    /// <summary>
    /// Holds "0" for add and "1" for edit; btnAdd_Click and btnModify_Click set it, and
    /// LinkButton1_Click picks its branch from it on the next postback.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    /// <summary>
    /// Holds the TypId of the row being edited, so that LinkButton1_Click can set model.TypId when
    /// the dialog is confirmed.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField modify;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.TextBox Typ_name;
    protected System.Web.UI.WebControls.DropDownList Typ_val;
    protected System.Web.UI.WebControls.DropDownList Typ_state;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Receives the zero-based page index that bind() computes.
    /// </summary>
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label recordcount;
    /// <summary>
    /// Holds the one-based current page as text; bind() parses it and clamps it into 1..pagecount,
    /// so it must always hold an integer.
    /// </summary>
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label l2;
    #endregion

    #region 分页变量
/// <summary>
/// Static, so one value is shared by every instance of this page class in the application; bind()
/// rewrites both fields on each call.
/// </summary>
static int pagesize;
static int pagecount;
/// <summary>
/// Zero-based copy of page_indexpage; bind() passes pageIndex + 1 to CreatePagingSql.
/// </summary>
int pageIndex;
int k;
int recordnum;
    #endregion

    #region 排序变量

    /// <summary>
    /// Static like pagesize, so every request sees the same view; bind() replaces it with a new
    /// DataView over each fresh result.
    /// </summary>
    public static DataView dv
    {
        get { return dv1; }
        set { dv1 = value; }
    }
    private static DataView dv1 = new DataView();

    #endregion

    #region  颜色设置的变量
    /// <summary>
    /// Row counter for the alternating colours; it starts at 1 on each request and
    /// GridView1_RowDataBound raises it before use, so the first data row gets 2.
    /// </summary>
    int kk = 1;   
    string NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = "#bce774";
    string SelectColor = "#ffff99";



    #endregion
    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {

        // Runs on every request, postbacks included, before the RowDataBound handler is attached
        // again, so the handler is in place whenever bind() runs.
        DataBase.GridviewControl.ResetGridView(GridView1);//必要
        //注册RowDataBound事件
        GridView1.RowDataBound += new GridViewRowEventHandler(this.GridView1_RowDataBound);
        if (!IsPostBack)
        {
           
           	l2.Text=OnLineTest_quanxian.outstr.tt.ToString();

           
			OnLineTest_quanxian.quanxian.start_index1();//权限标签
     
     // Must be set before bind(), which calls ToString() on ViewState["sort"]; a missing key
     // returns null, and ToString() on null throws.
     this.ViewState["sort"] = "";//默认排序显示---用于查询用,全局使用---仅排序,分页时有用
           
       ff.dlist_shitiMoBan(Typ_val);
        
        bind();
        }

    }


    #endregion


    #region 绑定显示数据
    protected void bind()
    {
    	
        // Twenty rows per page; the page count and the pager both derive from this value.
        pagesize =Convert.ToInt32(20);///每页显示多少条
        DataBase.FastPaging fg = new FastPaging();//分页
        string swhere = "";    //添加查询条件
               

		

        // swhere is empty, so this counts all rows; any filter has to be added to swhere so the
        // count and the page query stay in step.
        string strSQLCount = "select count(TypId) as TopicID  from tbl_Topic_type " + swhere;   //查询记录条数的sql语句
        recordnum = int.Parse(fg.GetrecordCount(strSQLCount));
        recordcount.Text = recordnum.ToString();
        // An empty table hides Panel1, but page_count is overwritten just below with pagecount,
        // which is 0 in this case.
        if (recordnum == 0)//数据表为空时,当前页改为1
        {
            page_count.Text = "1";
            Panel1.Visible = false;        
        }
        else
        {
            Panel1.Visible = true;
        }

        // Rounds the page count up: 45 rows at 20 per page gives 45 % 20 = 5, so 45 / 20 + 1 = 3
        // pages, while 40 rows give exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }

        page_count.Text = Convert.ToString(pagecount);
        // The upper clamp runs first, so with 0 rows pagecount is 0, the page becomes 0, and the
        // next check raises it to 1, leaving pageIndex 0.
        if (Convert.ToInt32(page_indexpage.Text) > pagecount)  //防止非法跳转页
        {
            page_indexpage.Text = pagecount.ToString();
        }

        if (Convert.ToInt32(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1"; 
        }

        pageIndex = Convert.ToInt32(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string sql;
        // With no sort column stored, rows come newest first by TypId; otherwise the ViewState
        // column and its ASC or DESC value reach the SQL.
        if (this.ViewState["sort"].ToString() == "")
        {
            sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_Topic_type inner join tbl_MoBan on tbl_Mbid=Typ_val" + swhere + "", "TypId DESC");
        }
        else
        {
            sql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_Topic_type inner join tbl_MoBan on tbl_Mbid=Typ_val" + swhere + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString() + "");
        }        
        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sql);
        // Replacing dv here discards any Sort set on it by bindData, so the order shown comes from
        // the ORDER BY built above.
        dv = new DataView(ds.Tables[0]); //添加以支持排序功能的绑定
        // For an empty result the grid is bound through GridviewControl.GridViewDataBind and the
        // pager keeps its previous settings.
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;
            PagerButtom.PageSize = pagesize;
            // The pager is given the same one-based page number that page_indexpage holds after
            // clamping.
            PagerButtom.CurrentPageIndex = Convert.ToInt32(page_indexpage.Text);
        }
    }
    #endregion


    #region 添加动作
    protected void btnAdd_Click(object sender, EventArgs e)
    {

        // Switches the dialog to add mode and clears the form, so a later confirm calls BLL.Add
        // rather than Update.
        IsEdit.Value = "0";
        Typ_name.Text = "";
        Typ_state.SelectedIndex = -1;
        Typ_val.SelectedIndex = -1;
       
        //此函数执行的后台javascript打开编辑窗口
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }
    #endregion

    #region 编辑处理
    protected void btnModify_Click(object sender, EventArgs e)
    {
       // t ends as 0 when no row is checked, 1 when exactly one is, and 2 once a second checked
       // row is found; h counts the checked rows.
       int t = 0;
        int h = 0;
        IsEdit.Value = "1";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox Cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField hdf = (HiddenField)GridView1.Rows[i].FindControl("TypId");
            if (Cb != null && hdf != null)
            {
                if (Cb.Checked == true)
                {
                    // Each checked row is loaded into the form before the count is tested, so with
                    // several ticked the form already shows the second one when the alert fires.
                    modify.Value = hdf.Value;
                    //编辑	,先将数据显示在编辑框后执行编辑窗口的显示
                    model = BLL.GetModel(int.Parse(modify.Value));
                    Typ_name.Text = model.Typ_name;
                    Typ_state.SelectedValue = model.Typ_state;
                    Typ_val.SelectedValue = model.Typ_val.ToString();
                   
                    t = 1;
                    h++;

                    // A second checked row stops the scan, rebinds the grid and leaves t at 2, so
                    // neither of the scripts below is registered.
                    if (h > 1)
                    {
                        t = 2;
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        bind();
                        break;
                    }
                }
            }
        }
        if (t == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        if (t == 1)
        {
            //此函数执行的后台javascript打开编辑窗口
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }
    }
    #endregion

    #region 删除处理
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string aa;
        // Declared here, so this k hides the page field of the same name; it becomes 1 once any
        // row is checked, and d counts the checked rows.
        int k = 0;
        int d = 0;
        List<int> aa1 = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox Cb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField hdf = (HiddenField)GridView1.Rows[i].FindControl("TypId");
            if (Cb != null && hdf != null)
            {
                if (Cb.Checked == true)
                {
                    aa = hdf.Value.ToString();
                    // int.Parse throws if the TypId hidden field in a checked row does not hold an
                    // integer.
                    aa1.Add(int.Parse(aa));
                    k = 1;
                    d++;
                }
            }
        }
        if (k == 0)//没有记录被选中
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
        }
        if (k == 1)//有记录被选中
        {
            int aa2 = 0;
            // If Deletemore throws, aa2 stays 0, so the failure alert below is registered as well
            // as the system-error one.
            try
            {
                aa2 = BLL.Deletemore(aa1);
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (aa2 != 0)
            {
                // The number reported is d, the count of checked rows, not the value Deletemore
                // returned.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + d.ToString() + "条记录被删除!','提示')");
                GridView1.EditIndex = -1;
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
            }
        }
    }
    #endregion
    #region 绑定数据表
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Skipped when the count label reads "0", so the empty-grid output gets no hover
            // script or colour.
            if (recordcount.Text != "0")
            {
                // kk is passed to l_in and l_out together with the four colours; an odd kk gets
                // NormalColor and an even one AlterColor, so rows alternate starting with
                // AlterColor.
                kk = kk + 1;
                //当鼠标停留时更改背景色 
                e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                //当鼠标移开时还原背景色 
                e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                //当鼠标单击时更改颜色 
                e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
                //交替颜色

                if ((kk % 2) == 1)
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
    #endregion

    #region 控件事件

    //翻页按钮的click后的PageChanged事件
    protected void Pager_PageChanged(object sender, System.EventArgs e)
    {
        //更新page_indexpage文本框的值后需重新调用bind()函数 
        //CurrentPageIndex 在 AspNetPager 控件中表示当前的页数
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
       
        // bind() clamps the new page number and queries only that page of rows.
        bind();//重绑数据
    }
    #endregion



    #region 编辑窗口-确定
    protected void LinkButton1_Click(object sender, EventArgs e)
    {       

        //防止输入不合法数据

        if (IsEdit.Value != "1")//添加记录
        {
            string rr;
            rr = "";
            if (Typ_name.Text == "")
            {
                rr = rr + "请输入题目类型名称!<br>";
            }
            if (Typ_state.SelectedValue == "")
            {
                rr = rr + "请选择状态!<br>";
            }
                if (Typ_val.SelectedValue == "")
            {
                rr = rr + "请选择试题模版!<br>";
            }


            if (rr == "")
            {
                model.Typ_name = Typ_name.Text;
                model.Typ_state = Typ_state.SelectedValue;
                         // int.Parse throws if the selected template value is not an integer; the
                         // Add call below is the only step inside the try block.
                         model.Typ_val =  int.Parse(Typ_val.SelectedValue);

             


                // If Add throws, t stays 0, so the failure alert is registered after the
                // system-error one and the dialog is closed.
                int t = 0;
                try
                {
                    t = BLL.Add(model);
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }
                if (t != 0)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                    // Rebinding after a successful add keeps the current page and sort, since both
                    // are read again from page_indexpage and ViewState.
                    bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
                }
            }
            else
            {
                 DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + rr + "','提示')");
            }
                 

        }
        else
        {
            //修改记录
         

          string  rr = "";
            if (Typ_name.Text == "")
            {
                rr = rr + "请输入题目类型名称!<br>";
            }
            if (Typ_state.SelectedValue == "")
            {
                rr = rr + "请选择状态!<br>";
            }
            if (Typ_val.SelectedValue == "")
            {
                rr = rr + "请选择试题模版!<br>";
            }
            if (rr == "")
            {
                // modify.Value was set in btnModify_Click; if it is empty or not an integer,
                // int.Parse throws before Update is reached.
                model.TypId = int.Parse(modify.Value);
                model.Typ_name = Typ_name.Text;
                model.Typ_state = Typ_state.SelectedValue;
                model.Typ_val = int.Parse(Typ_val.SelectedValue);
  int t = 0;
            try
            {
                t = BLL.Update(model);
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
            }
            // A thrown Update leaves t at 0, so the failure alert follows the system-error one
            // and, unlike the add branch, the dialog stays open.
            if (t != 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
            }
         
            }
else{
 DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + rr + "','提示')");
            }
        }
    }

    #endregion

    #region 编辑窗口-取消
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        //此函数执行的后台javascript关闭编辑窗口
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }
   
    #endregion

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
    }



    #region 排序
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        //替换旧图片标志为空
        String SortUpImg = FastPaging.ImgUp;
        String SortDownImg = FastPaging.ImgDown;
        // Sorting is ignored when the count label reads 0; int.Parse throws if that label does not
        // hold an integer.
        if (int.Parse(recordcount.Text) > 0)
        {
            // Strips both arrow markers from every header first, so only the clicked column
            // carries one afterwards.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(SortUpImg, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(SortDownImg, "");

            }
            //为含有排序表达式的列加标志
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                //获取排序表达式--当创建列头链接时设置其属性

                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    //字段名转换成大写
                    string strSortExpression = e.SortExpression.ToUpper();
                    //PostBack后若有设置Session对象则仍使用此Session对象
                    if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                    {

                        // The direction flips on every click of a matching column: a stored
                        // Ascending turns into DESC, and the Descending default makes the first
                        // click ASC.
                        GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + SortDownImg;
                        // Stores the original-case expression and its direction in ViewState for
                        // bind() and for later paging; the upper-case copy only goes to bindData.
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "DESC";
                        bindData(strSortExpression, "DESC");
                    }
                    else
                        if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
                        {

                            GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + SortUpImg;
                            this.ViewState["sort"] = e.SortExpression.ToString();
                            this.ViewState["sort_type"] = "ASC";

                            bindData(strSortExpression, "ASC");
                        }
                }
            }

        }
    }
    /// <summary>
    /// Stored in ViewState, so the direction survives postbacks; it reads as Descending until a
    /// sort has been done.
    /// </summary>
    public System.Web.UI.WebControls.SortDirection GridViewSortDirection
    {
        get
        {
            if (this.ViewState["sortDirection"] == null)
                this.ViewState["sortDirection"] = System.Web.UI.WebControls.SortDirection.Descending;
            return (System.Web.UI.WebControls.SortDirection)
             this.ViewState["sortDirection"];
        }
        set { this.ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// Puts the expression and direction on the static view, then calls bind(), which builds a new
    /// view; the rows come back ordered by the ViewState values.
    /// </summary>
    protected void bindData(string sortExpression, string sortDirection)
    {
        dv.Sort = sortExpression;

        if (sortDirection != String.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        bind();
    }


    #endregion


}
