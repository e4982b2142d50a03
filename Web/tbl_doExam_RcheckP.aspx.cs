/*
 * Maintains tbl_doExam_RcheckP records with three integer fields through a paged, sortable
 * GridView and a jQuery dialog for adding and editing. bind() counts the records, clamps the
 * requested page, builds paging SQL ordered by the ViewState sort settings and binds the grid and
 * pager; every handler that changes data, paging or sorting calls it again. The IsEdit and modify
 * hidden fields carry the dialog mode and record id from btnAdd_Click or btnModify_Click to the
 * save handler LinkButton1_Click on a later request. Single records are read and written through
 * the BLL and model objects, while the list is read with direct SQL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_BLL;
using OnLineTest_Model;
using System.Collections.Generic;

public partial class _tbl_doExam_RcheckP : System.Web.UI.Page
{
    
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    

    /// <summary>
    /// Model object that receives a loaded record in btnModify_Click and carries form values to the
    /// BLL in LinkButton1_Click.
    /// </summary>
    OnLineTest_Model.tbl_doExam_RcheckP model = new OnLineTest_Model.tbl_doExam_RcheckP();
    OnLineTest_BLL.tbl_doExam_RcheckP BLL = new OnLineTest_BLL.tbl_doExam_RcheckP();
    /// <summary>
    /// Row counter for striping; it is incremented before use, so the first data row gets 2 and
    /// takes AlterColor, the second gets 3 and takes NormalColor. It starts at 1 on each request
    /// because each request gets a new page object.
    /// </summary>
    int kk = 1;

    //隔行变色代码开始
    private string NormalColor = "#fff", AlterColor = "#eee", HoverColor = "#bce774", SelectColor = "#ffff99";

    //隔行变色代码结束
    static int pagesize;
    /// <summary>
    /// pagesize and pagecount are static, so one value is shared by all requests in the application
    /// domain; bind() sets pagesize to 20 and recomputes pagecount on every call.
    /// </summary>
    static int pagecount;
    int pageIndex;
    /// <summary>
    /// Backing store of the static dv property, likewise shared across requests; bind() replaces it
    /// with a view of each loaded page.
    /// </summary>
    private static DataView dvValue = new DataView();
    int k;
    /// <summary>
    /// Total row count from the last bind() call, kept only for the current request.
    /// </summary>
    int recordnum;
    protected void Page_Load(object sender, EventArgs e)
    {
        //GridView格式初始化程序
        DataBase.GridviewControl.ResetGridView(GridView1);  

        // Handlers added in code are not kept between requests, so the RowDataBound handler is
        // attached on every load, postbacks included.
        this.GridView1.RowDataBound += new GridViewRowEventHandler(this.GridView1_RowDataBound);


        if (!this.IsPostBack)
        {
            // bind() calls ToString on this entry, so it must exist before the first bind; an
            // empty value means default ordering.
            this.ViewState["sort"] = "";           

            bind();
           
        }

       
  }



  //绑定数据
    protected void bind() {

        pagesize = 20;

        DataBase.FastPaging fdpb = new DataBase.FastPaging();

        string wherestr = "";


       
        // wherestr is empty, so the count and the page query cover the whole table.
        string sqlstr_recordcount = "select count(Rec_id) as TopicID " +
       " from tbl_doExam_RcheckP " + wherestr;


        recordnum = int.Parse(fdpb.GetrecordCount(sqlstr_recordcount));//总数

        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {            
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        else {
            Panel1.Visible = true;
        }

       //setTotalPages
        if (recordnum % pagesize == 0)
        {
            // Ceiling division: 45 records at 20 per page give 45 / 20 = 2 plus 1 for the
            // remainder, so 3 pages; 40 records give exactly 2, and zero records give 0.
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = (recordnum / pagesize) + 1;
        }



        // This overwrites the 1 set above when there are no records, so the label shows 0 in that
        // case.
        page_count.Text = Convert.ToString(pagecount);

        // page_indexpage must hold an integer. The two checks clamp it into 1..pagecount: with 3
        // pages, 5 becomes 3; with 0 pages it first becomes 0 and then 1.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }

        // pageIndex is zero-based, while CreatePagingSql below and the pager take the one-based
        // number.
        pageIndex = int.Parse(page_indexpage.Text) - 1;

        lb_pageid.Text = pageIndex.ToString();//为了保存每页页码



               string sqlstr;


        if (ViewState["sort"].ToString() == "")
        {
            // Without a chosen sort column the highest Rec_id values come first.
            sqlstr = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_doExam_RcheckP" + wherestr + "", "Rec_id DESC");
        }
        else
        {
        
            // GridView1_Sorting stores sort and sort_type together, so sort_type exists whenever
            // sort is non-empty.
            sqlstr = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select * from  tbl_doExam_RcheckP" + wherestr + "", (this.ViewState["sort"].ToString()) + " " + this.ViewState["sort_type"].ToString());
        }
        




        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sqlstr);

        // Replaces the shared view through the static dv setter.
        dv = new DataView(ds.Tables[0]);

        if (recordnum == 0) { DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]); return; }//emptyrow//一定要写在最后。为的就是当total=0的时候还可以显示标题


        GridView1.DataSource = ds;
        GridView1.DataBind();

        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;

        // The pager receives the one-based page number from the text box.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);






      
    }

    //新建
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        
       
        // 0 marks add mode for LinkButton1_Click.
        IsEdit.Value = "0";

        Rec_DoExam_id.Text = "";
        Rec_rCheckPep_id.Text = "";
        Rec_Mark.Text = "";
       
        // Opens the dialog and clears every checkbox on the page so no earlier selection remains.
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");



    }

    //修改
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int select = 0; int t = 0;
        // 1 marks edit mode for LinkButton1_Click.
        IsEdit.Value = "1";

        //循环每行
        for (Int32 i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox ID = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Rec_id = (HiddenField)GridView1.Rows[i].FindControl("Rec_id");

            if (ID != null && Rec_id != null)
            {
                if (ID.Checked == true)
                {
                    // The id kept in modify is the record that LinkButton1_Click later updates.
                    modify.Value = Rec_id.Value;

                    model = BLL.GetModel(int.Parse(modify.Value));



                    Rec_DoExam_id.Text = model.Rec_DoExam_id.ToString();
                    Rec_rCheckPep_id.Text = model.Rec_rCheckPep_id.ToString();
                    Rec_Mark.Text = model.Rec_Mark.ToString();








                    // select becomes 1 at the first checked row. At the second it becomes 2, an
                    // alert is shown, the grid is rebound and the loop stops, so the dialog is not
                    // opened; by then the fields and modify already hold the second row's values.
                    select = 1;
                    t++;
                    if (t > 1)
                    {
                        select = 2;
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        this.bind();
                        break;//跳出循环。多选提示
                    }

                }
            }
           
        }


        if (select == 0)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
        }
        else if (select == 1)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
        }


    }

    //删除
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string id; int select = 0; int t = 0;
        List<int> testint = new List<int>();

        //循环每行
        for (Int32 i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox ID = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Rec_id = (HiddenField)GridView1.Rows[i].FindControl("Rec_id");

            if (ID != null && Rec_id != null)
            {
                if (ID.Checked == true)
                {
                    id = Rec_id.Value.ToString();

                    // Every checked row's id is gathered so that one Deletemore call removes them
                    // all, and t counts them.
                    testint.Add(int.Parse(id));

                    select = 1;
                    t++;

                }
            }
        }

              if (select == 0)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
                }
                else if (select == 1)
                {


                    int k = 0;

                    try
                    {
                        // If Deletemore throws, k stays 0, so the error alert is followed by the
                        // failure alert below.
                        k = BLL.Deletemore(testint);

                    }
                    catch (Exception)
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                    }

                    if (k != 0)
                    {
                        // The reported count is t, the number of checked rows, not the value
                        // Deletemore returned.
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + t.ToString() + "条记录被删除!','提示')");
                        
                        // Leaves any row edit mode before the grid is reloaded.
                        GridView1.EditIndex = -1;
                        this.bind();
                    }
                    else
                    {
                        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                    }

                }
    }


    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {


        // Only data rows are decorated, never header, footer or pager rows, and only when the last
        // count was not zero.
        if ((e.Row.RowType == DataControlRowType.DataRow) && (this.recordcount.Text != "0"))
        {
            kk = kk + 1;
            //为DataGrid添加属性和方法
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

    //带有分页的事件
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // bind() clamps this value, so an out-of-range page from the pager is corrected there.
        this.page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();

        this.bind();

 
  }




    //修改新增页面绑定事件  //保存
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        string str;
        // Any IsEdit value other than 1, including an empty one before either button was used, is
        // handled as an add.
        if (IsEdit.Value != "1")
        {//添加模式
          str="";

            

            if (str == "")
            {
                // int.Parse throws on empty or non-numeric text, and these calls lie outside the
                // try block, so such input is not caught here.
                model.Rec_DoExam_id = int.Parse(Rec_DoExam_id.Text);
                model.Rec_rCheckPep_id = int.Parse(Rec_rCheckPep_id.Text);
                model.Rec_Mark = int.Parse(Rec_Mark.Text);




                int y = 0;

                //写数据操作过程
                try
                {

                    // A return of 0, or an exception that leaves y at 0, leads to the failure
                    // alert below.
                    y = BLL.Add(model);

                    
                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }

                if (y != 0)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");




                    this.bind();
                }
                else
                {


                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");

                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str + "','提示')");
            }
        }
        else
        {
            //修改模式

            str = "";

            if (str == "")
            {
                // The record id comes from the modify field filled by btnModify_Click on an
                // earlier request.
                model.Rec_id = int.Parse(modify.Value);

                model.Rec_DoExam_id = int.Parse(Rec_DoExam_id.Text);
                model.Rec_rCheckPep_id = int.Parse(Rec_rCheckPep_id.Text);
                model.Rec_Mark = int.Parse(Rec_Mark.Text);





                int k = 0;

                try
                {

                    // As with Add, an exception leaves k at 0, so the failure alert follows the
                    // error alert.
                    k = BLL.Update(model);


                }
                catch (Exception)
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }

                if (k != 0)
                {

                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");

                    this.bind();
                }
                else
                {
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");


                }
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str + "','提示')");
            }

        }
    }
    //取消按钮传递JS脚本
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        // Closes the dialog and clears all checkboxes, as btnAdd_Click does when opening it.
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
    }


    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
  

  }

    /**   * GridView的排序方向   */
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending, so the first click on a column header flips it to
            // Ascending.
            if (ViewState["sortDirection"] == null)
            {
                ViewState["sortDirection"] = SortDirection.Descending;
            }
            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }


    //排序时的图标
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {

        string ImgUpLoc = DataBase.FastPaging.ImgUp;
        string ImgDownLoc = DataBase.FastPaging.ImgDown;

        // Sorting does nothing when the last count was zero.
        if (int.Parse(recordcount.Text) > 0)
        {
            //清除排序时的图标
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }

                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgUpLoc, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(ImgDownLoc, "");

            }
            //添加排序Icon.
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                // Only the column whose SortExpression matches the clicked one gets an icon. The
                // stored direction is toggled: from the initial Descending, the first click sorts
                // ascending with the up icon, and the next sorts descending with the down icon.
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {
                    string sortExpression = e.SortExpression.ToUpper();



                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgDownLoc;
                        // The column and direction go into ViewState, and bind() uses them to
                        // build the ORDER BY of the paging SQL.
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";
                        bindData(sortExpression, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + ImgUpLoc;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        bindData(sortExpression, "ASC");

                    }


                }
            }
        }
    }
    protected void bindData(string sortExpression, string sortDirection)
    {

        // The upper-cased expression is set on the shared view, but bind() then replaces dv with a
        // new view, so the grid's order comes from the ViewState values in the SQL.
        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }


        bind();
    }

    /// <summary>
    /// Static, so all requests in the application domain share one view rather than each having its
    /// own.
    /// </summary>
    public static DataView dv
    {
        get { return dvValue; }
        set { dvValue = value; }
    }



}
