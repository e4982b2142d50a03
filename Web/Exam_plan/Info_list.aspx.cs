/*
 * Shows, for one exam plan named by the planid request value, one row of answer statistics per
 * department, and hosts a dialog for adding or editing an exam plan and a paged grid for picking a
 * paper. On the first request Page_Load fills the filter controls and calls bind. bind counts the
 * matching records, clamps the requested page and builds a paged SQL query that GridView1
 * displays, and GridView1_RowDataBound turns the raw counts into percentages. bind1 does the same
 * for the paper grid GridView2. Both bind methods use the shared page_indexpage, lb_pageid,
 * recordcount and page_count controls. GridView1_Sorting stores a sort column and direction in
 * ViewState, and bind reads them on its next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using DataBase;
using Wuqi.Webdiyer;
using OnLineTest_Model;
using OnLineTest_BLL;
public partial class _Exam_plan_Info_list : System.Web.UI.Page
{

    /// <summary>
    /// Runs the queries built directly from strings in Page_Load, btnModify_Click and
    /// GridView1_RowCommand. The paged queries in bind and bind1 go through SqlHelper instead.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Reused in two ways: btnModify_Click fills it from BLL.GetModel to show a record, and
    /// LinkButton1_Click fills it from the form before BLL.Add or BLL.Update. A new page instance
    /// is created on each request, so the edit path takes Tst_Id from the modify hidden field
    /// rather than from this object.
    /// </summary>
    OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
    OnLineTest_BLL.tbl_test BLL = new OnLineTest_BLL.tbl_test();
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// Row counter for GridView1. It is incremented before its first use, so the first data row
    /// gets 2 and AlterColor, the second gets 3 and NormalColor, and so on.
    /// </summary>
    int kk = 1;
    /// <summary>
    /// These four colours are passed as literal arguments to the client-side row highlight
    /// functions and are used for the inline background style.
    /// </summary>
    string  NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = "#bce774";
    string SelectColor = "#ffff99";
    /// <summary>
    /// Row counter for GridView2, used the same way as kk.
    /// </summary>
    int jj = 1;
    /// <summary>
    /// These are static, so every request in the application shares one value. bind sets pagesize
    /// to 20 and bind1 sets it to 10, each right before computing pagecount.
    /// </summary>
    static int  pagesize, pagecount;
    /// <summary>
    /// Zero-based page index. It is passed to the paging helper as pageIndex + 1.
    /// </summary>
    int pageIndex;
    int k;
    /// <summary>
    /// Total matching record count from the most recent bind or bind1 call.
    /// </summary>
    int recordnum;
    /// <summary>
    /// The RowDataBound handlers are attached on every request, postbacks included. Event wiring
    /// done in code is not kept between requests, so without this the percentage labels and row
    /// scripts would not be produced after a postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.GridviewControl.ResetGridView(GridView1);
        DataBase.GridviewControl.ResetGridView(GridView2);

        GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
        GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
        if (!IsPostBack)
        {

            // The label l2 is filled once on the first request. The Label2 cells in the grid are a
            // separate control found per row in GridView1_RowDataBound.
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.GetUser a = new OnLineTest_quanxian.GetUser();
            // bind calls ToString on Request["planid"], so the response is ended here when no
            // planid is supplied and the first bind never runs.
            if (Request["planid"] == null)
            {
                Response.End();
            }
            // Kept in ViewState so the jointest command in GridView1_RowCommand can use the user
            // id on later postbacks.
            ViewState["userid"] = a._UserId;
            // The optional page request value sets the starting page. bind clamps it to the range
            // from 1 to the page count.
            if (Request["page"] != null)
            {
                page_indexpage.Text = Request["page"].ToString();
            }
            // An empty sort tells bind to use its default ordering, TeaDepId DESC.
            ViewState["sort"] = "";
            // Fills the paper type list used by bind1's filter, and builds the department tree
            // (TreeView1) and the post tree (TreeView2) from full table reads.
            ff.dlist_PaperType(DropDownList1);
            DataTable dtdep = db.DataTable("select * from N25_User_Dep");
            ff.CreateTree_N25_User_Dep(0, null, dtdep, TreeView1,this.Page);
            DataTable dtgw = db.DataTable("select * from N25_User_GangWei");
            ff.CreateTree_N25_User_GangWei1(0, null, dtgw, TreeView2, this.Page);
            
           
            bind();
        }

    }


    /// <summary>
    /// Rebinds GridView1 and PagerButtom from the current filter controls, the current page text
    /// and the ViewState sort. Every action that changes the result grid ends by calling this
    /// method.
    /// </summary>
    protected void bind()
    {
        pagesize = 20;
        DataBase.FastPaging a = new DataBase.FastPaging();
        string sql = "";
        // The filter is built from the hidden fields h_2 and G_value_2, the sex list, the name box
        // and the plan id. The same string is appended to both the count query and the data query,
        // so the total and the page rows come from one filter.
        sql = OnLineTest_quanxian.quanxian.GetSql_tbl_Result(h_2.Value, G_value_2.Value, sex.SelectedValue, name.Text, Request["planid"].ToString());
        // Counts the distinct ans_cishu values across the same joins that the data query uses
        // before it adds the department and post tables.
        string myCountsql = "select count(distinct ans_cishu ) as TopicID from  N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type inner join N25_Teachar_Basic on TeaId=Ans_User_id  " + sql;
        recordnum = int.Parse(a.GetrecordCount(myCountsql));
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
        // Ceiling division gives the page count. For example, 45 records at 20 per page: 45 % 20 =
        // 5, so 45 / 20 + 1 = 3 pages. Exactly 40 records gives 2 pages.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        // Clamps the requested page first to the page count and then to at least 1. With zero
        // records the page count is 0, so the text becomes 0 and then 1, and pageIndex ends at 0.
        if (int.Parse(page_indexpage.Text) > pagecount) { page_indexpage.Text = pagecount.ToString(); }
        if (int.Parse(page_indexpage.Text) < 1) { page_indexpage.Text = "1"; } pageIndex = int.Parse(page_indexpage.Text) - 1;
        
        lb_pageid.Text = pageIndex.ToString();

        string CmdText;
        // An empty ViewState sort means no column header has been clicked yet. Otherwise
        // GridView1_Sorting has stored both the sort column and its ASC or DESC direction.
        if (this.ViewState["sort"].ToString() == "")
        {
            // Produces one row per department. Correlated subqueries compute the columns that
            // GridView1_RowDataBound reads: renshu (distinct users who answered this plan),
            // dep_renshu (staff in the department), papers (distinct answer sessions), test_score
            // (sum of Ans_static), and test_avg (that sum divided by papers). Question counts are
            // split by Ans_static above zero or equal to zero, and by a non-empty or empty
            // Ans_answer. Q_ANSWER_number is the total question count.
            CmdText = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select distinct TeaDepId,(select count( distinct Ans_User_id) from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)  ) as renshu,(select count(TeaId) from N25_Teachar_Basic where TeaDepId=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as dep_renshu,(select count(distinct Ans_PlanId )from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)   ) as test_num,(select count( distinct Ans_cishu)  from  N25_user_Answer where  Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)   ) as papers,(select sum(Ans_static) from N25_user_Answer where Ans_PlanId=Tst_Id  and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as test_score,(select sum(Ans_static) from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)  )/(select count( distinct Ans_cishu) from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)  ) as test_avg,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and ans_static>0 and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_CORRECT,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and ans_static=0 and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_ERROR,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and Ans_answer!='' and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_NUM,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and Ans_answer='' and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_NULL,(select count(Ans_id)   from N25_user_Answer where Ans_PlanId=Tst_Id  and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id) ) as Q_ANSWER_number,Dep_Name,Gw_Name  from N25_user_Answer a inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type inner join N25_Teachar_Basic on TeaId=Ans_User_id  inner join N25_User_Dep on Dep_id=TeaDepId inner join N25_User_GangWei on GwID=Tea_GangWeiid   " + sql + "", "TeaDepId DESC");

        }
        else
        {

            // Same query as the default branch. Only the ordering differs: it uses the stored
            // column and direction.
            CmdText = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select distinct TeaDepId,(select count( distinct Ans_User_id) from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)  ) as renshu,(select count(TeaId) from N25_Teachar_Basic where TeaDepId=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as dep_renshu,(select count(distinct Ans_PlanId )from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)   ) as test_num,(select count( distinct Ans_cishu)  from  N25_user_Answer where  Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)   ) as papers,(select sum(Ans_static) from N25_user_Answer where Ans_PlanId=Tst_Id  and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as test_score,(select sum(Ans_static) from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)  )/(select count( distinct Ans_cishu) from N25_user_Answer where Ans_PlanId=Tst_Id and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)  ) as test_avg,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and ans_static>0 and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_CORRECT,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and ans_static=0 and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_ERROR,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and Ans_answer!='' and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_NUM,(select count(Ans_id)from N25_user_Answer where Ans_PlanId=Tst_Id and Ans_answer='' and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id)) as Q_ANSWER_NULL,(select count(Ans_id)   from N25_user_Answer where Ans_PlanId=Tst_Id  and teadepid=(select TeaDepId from N25_Teachar_Basic where TeaId=Ans_User_id) ) as Q_ANSWER_number,Dep_Name,Gw_Name from N25_user_Answer a inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type inner join N25_Teachar_Basic on TeaId=Ans_User_id  inner join N25_User_Dep on Dep_id=TeaDepId inner join N25_User_GangWei on GwID=Tea_GangWeiid    " + sql + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), System.Data.CommandType.Text, CmdText);
        // dv is static, so this view replaces the one shared by all requests. It wraps only the
        // current page of rows.
        dv = new DataView(ds.Tables[0]);
        //设置绑定查询结果
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
        }
        else
        {
            GridView1.DataSource = ds;
            GridView1.DataBind();
            PagerButtom.RecordCount = recordnum;//指定总的记录数 
            PagerButtom.PageSize = pagesize;//指定一页多少个记录值 
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);


        }

         OnLineTest_quanxian.quanxian.start_index_subpage1();
    }


    /// <summary>
    /// Paper picker counterpart of bind: 10 rows per page, filtered by DropDownList1, DropDownList2
    /// and paper_name, ordered by Pap_id DESC. It writes the same recordcount, page_count,
    /// page_indexpage and lb_pageid controls as bind, so whichever method ran last sets them.
    /// </summary>
    protected void bind1()
    {
        pagesize = 10;
        DataBase.FastPaging a = new DataBase.FastPaging();
        string sql = "";
        sql = OnLineTest_quanxian.quanxian.GetSql_test_tbl_paper(DropDownList1.SelectedValue, DropDownList2.SelectedValue, paper_name.Text);
        string myCountsql = "select count(Pap_id) as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sql;
        recordnum = int.Parse(a.GetrecordCount(myCountsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Visible = true;
        }
        // Same ceiling division as bind, with 10 per page. For example, 23 papers give 23 / 10 + 1
        // = 3 pages.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount) { page_indexpage.Text = pagecount.ToString(); }
        if (int.Parse(page_indexpage.Text) < 1) { page_indexpage.Text = "1"; } pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        // The paper query always uses the fixed Pap_id DESC order. The ViewState sort applies only
        // to GridView1.
        string CmdText = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sql + "", "Pap_id DESC");

        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), System.Data.CommandType.Text, CmdText);
        //设置绑定查询结果
        if (recordnum == 0)
        {
            DataBase.GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
        }
        else
        {
            GridView2.DataSource = ds;
            GridView2.DataBind();
            // Aspnetpager1 is updated only when there are records, just as PagerButtom is in bind.
            Aspnetpager1.RecordCount = recordnum;//指定总的记录数 
            Aspnetpager1.PageSize = pagesize;//指定一页多少个记录值 
            Aspnetpager1.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }

    }



    /// <summary>
    /// Prepares the dialog for a new plan. IsEdit "0" sends LinkButton1_Click into its add branch.
    /// h_value "0" is the no-category value that validation rejects. The hidden backups and h_papid
    /// are cleared so no earlier selection carries over. The script then opens div_win through
    /// UpdatePanel2 and unchecks every checkbox on the client.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        IsEdit.Value = "0";
        Tst_name.Text = "";
        Tst_time.Text = "";
        Tst_cishu.Text = "";
        Tst_score.Text = "";
        Tst_pass.Text = "";
        Tst_timebegin.Text = "";
        Tst_timeend.Text = "";
        Tst_look.Text = "";
        Tst_papermoder.Text = "";
        Tst_papid.Text = "";
        Tst_bk.Text = "";
        IsShow.Value = "1";
        h_value.Value = "0";
        t_value.Text = "";
        t_value_bk.Value = "";
        look1.Checked = false;
        look2.Checked = false;
        papermoder1.Checked = false;
        papermoder2.Checked = false;
        h_papid.Value = "";
        Tst_papid.Text="";
        Tst_papid_bk.Value="";
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
    }


    /// <summary>
    /// Loads the checked GridView1 row into the dialog for editing. c ends as 0 when no row is
    /// checked, 1 when exactly one is checked, or 2 when a second checked row is reached. On the
    /// second row the method alerts, rebinds and returns without opening the dialog. By then the
    /// form fields already hold that second row's values.
    /// </summary>
    protected void btnModify_Click(object sender, EventArgs e)
    {
        int c = 0;
        int dd = 0;
        IsEdit.Value = "1";
        IsShow.Value = "1";

        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox cbx = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Tst_Id = (HiddenField)GridView1.Rows[i].FindControl("Tst_Id");

            // Rows without the checkbox1 or Tst_Id controls are skipped.
            if ((cbx != null) && (Tst_Id != null))
            {
                if (cbx.Checked)
                {
                    //修改第一个选中的记录
                    modify.Value = Tst_Id.Value;
                    model = BLL.GetModel(int.Parse(modify.Value));


                    // Looks up the category name for display. The *_bk hidden copy lets
                    // LinkButton1_Click and Button4_Click put the name back into t_value after a
                    // postback.
                    DataTable dtlegbie = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
                    if (dtlegbie.Rows.Count > 0)
                    {
                        t_value.Text = dtlegbie.Rows[0]["Lid_name"].ToString();
                        t_value_bk.Value = dtlegbie.Rows[0]["Lid_name"].ToString();
                        h_value.Value = model.Tst_type.ToString();
                       
                    }

                    Tst_name.Text = model.Tst_name;
                    Tst_time.Text = model.Tst_time.ToString();
                    Tst_cishu.Text = model.Tst_cishu.ToString();
                    Tst_score.Text = model.Tst_score.ToString();
                    Tst_pass.Text = model.Tst_pass.ToString();
                    // Dates are shown as yyyy-MM-dd, for example 2-digit month and day such as 03
                    // and 09. LinkButton1_Click later reads this same text back with
                    // DateTime.Parse.
                    Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
                    Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
                   
                    // This mirrors the save logic. An empty Tst_look maps to look1, and any other
                    // value maps to look2 with the text shown in Tst_look.
                    if (model.Tst_look == "")
                    {
                        look1.Checked = true;
                        look2.Checked = false;
                        Tst_look.Text = "";
                    }
                    else
                    {
                        look2.Checked = true;
                        look1.Checked = false;
                        Tst_look.Text = model.Tst_look;
                    }

                    // Only the two stored mode strings set a radio button. Any other stored value
                    // leaves both buttons as they were.
                    if (model.Tst_papermoder == "单卷")
                    {
                        papermoder1.Checked = true;
                        papermoder2.Checked = false;
                    }
                    else if (model.Tst_papermoder == "整卷")
                    {
                        papermoder2.Checked = true;
                        papermoder1.Checked = false;
                    }


                    // The paper name goes to the text box and its hidden backup, and the id goes
                    // to h_papid, which validation requires to be non-empty.
                    DataTable dtpaper = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
                    if (dtpaper.Rows.Count > 0)
                    {
                        Tst_papid.Text = dtpaper.Rows[0]["Paper_name"].ToString();
                        Tst_papid_bk.Value = dtpaper.Rows[0]["Paper_name"].ToString();
                        h_papid.Value = model.Tst_papid.ToString();
                      
                    }

                    Tst_bk.Text = model.Tst_bk;






                    c = 1;
                    dd = dd + 1;
                    // dd counts the checked rows seen so far. A second checked row triggers the
                    // multi-select alert and ends the method early.
                    if (dd > 1)
                    {
                        c = 2;
                        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                        this.bind();
                        return;
                    }
                }

            }




        }



        if (c == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
            return;
        }
        // Reached only with exactly one checked row, so the dialog opens already filled with that
        // row.
        if (c == 1)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
            return;

        }
    }

    /// <summary>
    /// Deletes every checked GridView1 row in one BLL.Deletemore call. The locals k and jj hide the
    /// fields of the same names: k flags that at least one row is checked, and jj counts the
    /// checked rows.
    /// </summary>
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        string value;
        int k = 0;
        int jj = 0;

        List<int> Listid = new List<int>();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            CheckBox chk = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
            HiddenField Id = (HiddenField)GridView1.Rows[i].FindControl("Tst_Id");
            // A row counts only when both controls exist and the box is checked.
            if ((chk != null) && (Id != null) && chk.Checked)
            {
                value = Id.Value.ToString();
                Listid.Add(int.Parse(value));
                k = 1;
                jj = jj + 1;
            }
        }

        if (k == 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
            return;
        }
        if (k == 1)
        {
            int r = 0;
            // If Deletemore throws, r stays 0, so after the error alert the failure branch below
            // also runs.
            try
            {
                r = BLL.Deletemore(Listid);
            }
            catch (Exception ex)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (r != 0)
            {
                // The message reports jj, the number of rows checked, not the value returned in r.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + jj.ToString() + "条记录被删除!','提示')");
                GridView1.EditIndex = -1;
                this.bind();

                return;

            }
            if (r == 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
                return;

            }
        }

    }



    /// <summary>
    /// Fills the computed labels of each data row and wires the client highlight handlers. The
    /// recordcount check skips the row shown for an empty result, which has none of these columns.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            Label l1 = (Label)e.Row.FindControl("Label1");
            float dd = 0;
            // Staff who did not answer: dep_renshu minus renshu. For example, 30 staff and 25
            // answering gives 5, printed with no decimals.
            dd = float.Parse(drv["dep_renshu"].ToString()) - float.Parse(drv["renshu"].ToString());
            l1.Text = dd.ToString("F0");

            Label l2 = (Label)e.Row.FindControl("Label2");
            float dd2 = 0;
            // Each of the four percentages divides one question count by Q_ANSWER_number and
            // multiplies by 100. For example, 12 empty answers out of 40 questions gives 30.00%.
            dd2 = float.Parse(drv["Q_ANSWER_NULL"].ToString()) / float.Parse(drv["Q_ANSWER_number"].ToString()) * 100;
            l2.Text = dd2.ToString("F2") + "%";

            Label l3 = (Label)e.Row.FindControl("Label3");
            float dd3 = 0;
            dd3 = float.Parse(drv["Q_ANSWER_NUM"].ToString()) / float.Parse(drv["Q_ANSWER_number"].ToString()) * 100;
            l3.Text = dd3.ToString("F2") + "%";


            Label l4 = (Label)e.Row.FindControl("Label4");
            float dd4 = 0;
            dd4 = float.Parse(drv["Q_ANSWER_CORRECT"].ToString()) / float.Parse(drv["Q_ANSWER_number"].ToString()) * 100;
            l4.Text = dd4.ToString("F2") + "%";


            Label l5 = (Label)e.Row.FindControl("Label5");
            float dd5 = 0;
            dd5 = float.Parse(drv["Q_ANSWER_ERROR"].ToString()) / float.Parse(drv["Q_ANSWER_number"].ToString()) * 100;
            l5.Text = dd5.ToString("F2") + "%";




            kk = kk + 1;
            // kk is passed to l_in and l_out so the client can tell which row it is handling. Even
            // values of kk get AlterColor and odd values get NormalColor.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            if (kk % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
           
        }
    }



    /// <summary>
    /// Same row wiring as GridView1, using the separate counter jj and the l_in2 and l_out2 client
    /// functions.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow  && recordcount.Text != "0")
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            jj = jj + 1;
            e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            if (jj % 2 == 1)
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            else
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");

           
        }
    }

    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Pager_PageChanged(Object sender, EventArgs e)
    {
        // The pager's 1-based index is copied into page_indexpage, which bind reads and clamps.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        this.bind();
    }

    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Pager_PageChanged1(Object sender, EventArgs e)
    {
        // Same as Pager_PageChanged, for the paper grid through bind1.
        page_indexpage.Text = Aspnetpager1.CurrentPageIndex.ToString();
        this.bind1();
    }

    /// <summary>
    /// Saves the dialog. IsEdit "1" (set by btnModify_Click) updates the plan in modify; any other
    /// value adds a new plan. Both branches collect every validation message into str, separated by
    /// &lt;br&gt;, and save only when str is still empty.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // t_value and Tst_papid are refilled from their hidden copies, which btnModify_Click sets
        // and LinkButton2_Click clears.
        t_value.Text = t_value_bk.Value;
        Tst_papid.Text = Tst_papid_bk.Value;




        if (IsEdit.Value != "1")
        {
            string str = "";

            //添加
            if (h_value.Value == "0")
            {
                str = str + "请选安排分类!<br>";
            }
            if (Tst_name.Text == "")
            {
                str = str + "请输入安排名称!<br>";
            }
            // The TryParse checks here are what allow the int.Parse calls in the save block to run
            // on these four fields. The two date fields are checked only for being non-empty.
            if (!int.TryParse(Tst_time.Text, out _))
            {
                str = str + "请输入考试时间!<br>";
            }
            if (!int.TryParse(Tst_cishu.Text, out _))
            {
                str = str + "请输入参加次数!<br>";
            }
            if (!int.TryParse(Tst_score.Text, out _))
            {
                str = str + "请输入试卷分数!<br>";
            }
            if (!int.TryParse(Tst_pass.Text, out _))
            {


                str = str + "请输入通过分数!<br>";

            }
            if (Tst_timebegin.Text == "")
            {

                str = str + "请输入考试有效时间起!<br>";

            }
            if (Tst_timeend.Text == "")
            {
                str = str + "请输入考试有效时间至!<br>";
            }


            // Either look option must be chosen, and look2 also needs the release time text.
            if (!look1.Checked && !look2.Checked)
            {
                str = str + "请选择安排选项!<br>";

            }
            else if (look2.Checked && Tst_look.Text == "")
            {
                str = str + "请输入成绩发布时间!<br>";
            }

            if (!papermoder1.Checked && !papermoder2.Checked)
            {
                str = str + "请选择试卷模式!<br>";

            }
           
           

            if (h_papid.Value == "")
            {
                str = str + "请选择试卷!<br>";
            }
            if (str == "")
            {
                model.Tst_type = int.Parse(h_value.Value);
                model.Tst_name = Tst_name.Text;
                model.Tst_time = int.Parse(Tst_time.Text);
                model.Tst_cishu = int.Parse(Tst_cishu.Text);
                model.Tst_score = int.Parse(Tst_score.Text);
                model.Tst_pass = int.Parse(Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);

                // look1 stores an empty string and look2 stores the typed text. btnModify_Click
                // reads these values back the same way.
                string ht = "";
                if (look1.Checked)
                {
                    ht = "";
                }
                else if (look2.Checked)
                {
                    ht = Tst_look.Text;
                }
                model.Tst_look = ht;

                // Stores one of the two mode strings that btnModify_Click and the jointest command
                // compare against.
                string st = "";
                if (papermoder1.Checked)
                {
                    st = "单卷";
                }
                if (papermoder2.Checked)
                {
                    st = "整卷";
                }
                model.Tst_papermoder = st;
                model.Tst_papid = int.Parse(h_papid.Value);




                model.Tst_bk = Tst_bk.Text;

                int r = 0;
                try
                {
                    // A nonzero result counts as success. If Add throws, r stays 0 and the failure
                    // alert follows the error alert.
                    r = BLL.Add(model);
                }
                catch (Exception ex)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                }

                if (r != 0)
                {
                    // On success the dialog is closed and GridView1 is rebound so the list
                    // reflects the change.
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");

                    this.bind();
                    return;
                }

                if (r == 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");

                    return;
                }

            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str + "','提示')");
                return;
            }
        }


        //修改
        else
        {
            // Edit branch. The checks are the same as in the add branch, and only the final call
            // differs.
            string str = "";

            if (h_value.Value == "0")
            {
                str = str + "请选安排分类!<br>";
            }
            if (Tst_name.Text == "")
            {
                str = str + "请输入安排名称!<br>";
            }
            if (!int.TryParse(Tst_time.Text, out _))
            {
                str = str + "请输入考试时间!<br>";
            }
            if (!int.TryParse(Tst_cishu.Text, out _))
            {
                str = str + "请输入参加次数!<br>";
            }
            if (!int.TryParse(Tst_score.Text, out _))
            {
                str = str + "请输入试卷分数!<br>";
            }
            if (!int.TryParse(Tst_pass.Text, out _))
            {
                str = str + "请输入通过分数!<br>";
            }
            if (Tst_timebegin.Text == "")
            {
                str = str + "请输入考试有效时间起!<br>";
            }
            if (Tst_timeend.Text == "")
            {
                str = str + "请输入考试有效时间至!<br>";
            }
            if (!look1.Checked && !look2.Checked)
            {
                str = str + "请选择安排选项!<br>";

            }
            else if (look2.Checked && Tst_look.Text == "")
            {
                str = str + "请输入成绩发布时间!<br>";
            }

            if (!papermoder1.Checked && !papermoder2.Checked)
            {
                str = str + "请选择试卷模式!<br>";

            }

            if (h_papid.Value == "")
            {
                str = str + "请选择试卷!<br>";
            }

            if (str == "")
            {
                // The id comes from the modify hidden field that btnModify_Click filled for the
                // checked row.
                model.Tst_Id = int.Parse(modify.Value);
                model.Tst_type = int.Parse(h_value.Value);
                model.Tst_name = Tst_name.Text;
                model.Tst_time = int.Parse(Tst_time.Text);
                model.Tst_cishu = int.Parse(Tst_cishu.Text);
                model.Tst_score = int.Parse(Tst_score.Text);
                model.Tst_pass = int.Parse(Tst_pass.Text);
                model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
                model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);
                string ht = "";
                if (look1.Checked)
                {
                    ht = "";
                }
                else if (look2.Checked)
                {
                    ht = Tst_look.Text;
                }
                model.Tst_look = ht;

                string st = "";
                if (papermoder1.Checked)
                {
                    st = "单卷";
                }
                if (papermoder2.Checked)
                {
                    st = "整卷";
                }
                model.Tst_papermoder = st;
                model.Tst_papid = int.Parse(h_papid.Value);
                model.Tst_bk = Tst_bk.Text;

                int r = 0;
                try
                {
                    // As with Add, a throw leaves r at 0, so the failure alert also runs.
                    r = BLL.Update(model);
                }
                catch (Exception ex)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                }

                if (r != 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                    this.bind();
                    return;
                }

                if (r == 0)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                    return;
                }

            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + str + "','提示')");
                return;
            }
        }
    }


    /// <summary>
    /// Cancels the dialog. IsShow "0" is set, the hidden name copies are cleared so the next open
    /// starts empty, and the client script closes div_win and unchecks every checkbox.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        IsShow.Value = "0";
        t_value_bk.Value = "";
        Tst_papid_bk.Value = "";
        FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
        return;
    }

    /// <summary>
    /// Handles the per-row commands. jointest prepares an exam start link, dell deletes one answer
    /// session, look shows a past session in a popup, and ping redirects to the marking page. The
    /// last three use the command argument as an ans_cishu value.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "jointest")
        {
            // Reads the plan joined with its paper. Nothing happens if the plan id has no row.
            DataTable dt = db.DataTable("select top 1 * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid where Tst_Id='" + SqlText(e.CommandArgument) + "'");
            if (dt.Rows.Count > 0)
            {
                // Counts this user's earlier sessions for the plan and paper. The new attempt
                // number is that count plus one; for example, two earlier sessions give attempt 3.
                DataTable dtans = db.DataTable("select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + SqlText(ViewState["userid"]) + "' and Ans_PlanId='" + SqlText(e.CommandArgument) + "' and Ans_PaperId='" + SqlText(dt.Rows[0]["Tst_papid"]) + "';");
                int countid ;
                countid = int.Parse(dtans.Rows[0][0].ToString());
                countid++;

                // The exam key is "Exm_", then the attempt number, "_", the current seconds and
                // four fractional digits from the "ssffff" format, and then the session id's hash
                // code. For example, attempt 3 at 07.1234 seconds gives "Exm_3_071234" followed by
                // the hash.
                string keyid = "Exm_" + countid.ToString() + "_" + (System.DateTime.Now.ToString("ssffff")) + HttpContext.Current.Session.SessionID.GetHashCode().ToString();
                uplanname.Text = dt.Rows[0]["Tst_name"].ToString();
                upoint.Text = dt.Rows[0]["Tst_score"].ToString();
                upasspoint.Text = dt.Rows[0]["Tst_pass"].ToString();
                utime.Text = dt.Rows[0]["Tst_time"].ToString();
                umodule.Text = dt.Rows[0]["Tst_papermoder"].ToString();
                Literal p = (Literal)this.Page.FindControl("Literal1");
              // The stored paper mode decides the target page: User_Exam_bk.aspx for one mode
              // string and User_Exam_sing.aspx for the other. The plan name and the look value are
              // URL-encoded; the other values are appended as they are.
              if (dt.Rows[0]["Tst_papermoder"].ToString()=="整卷")
              {
                   p.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_bk.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()) + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()) + "&examkey=" + keyid + "   \")' />";

              }
              else if (dt.Rows[0]["Tst_papermoder"].ToString() == "单卷")
              {
                  p.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_sing.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()) + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()) + "&examkey=" + keyid + "   \")' />";

              }
              

                


                // Passes the same keyid that the link carries, so the exam page and this call
                // refer to one key.
                ff.Get_Exam_paper(ViewState["userid"].ToString(), e.CommandArgument.ToString(), dt.Rows[0]["Tst_papid"].ToString(), dt.Rows[0]["Pap_chuti"].ToString(), keyid, this.Page,UpdatePanel5);
            }
        }

        if (e.CommandName == "dell")
        {
            string userid = "";
            // Finds the user who owns the answer session, then deletes only that user's rows with
            // the same ans_cishu.
            DataTable dtuser = db.DataTable("select * from N25_user_Answer where ans_cishu='" + SqlText(e.CommandArgument) + "'");
            if (dtuser.Rows.Count > 0)
            {
                userid = dtuser.Rows[0]["Ans_User_id"].ToString();
            }
            string cmdText = "delete from N25_user_Answer where Ans_User_id='" + SqlText(userid) + "' and Ans_cishu='" + SqlText(e.CommandArgument) + "' ";

            if (!db.ExecuteSql(cmdText))
            {
                bind();
            }
        }

        if (e.CommandName == "look")
        {
            
            // Fills the summary labels and points the openExam link at User_Exam_histry.aspx, with
            // ans_cishu as the exam key. opendiv() then shows the popup on the client.
            DataTable dt = db.DataTable("select * from N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper on Pap_id=Tst_papid inner join N25_Teachar_Basic on  TeaId=Ans_User_id  where ans_cishu='" + SqlText(e.CommandArgument) + "'");
            if (dt.Rows.Count > 0)
            {
                up_user.Text = dt.Rows[0]["TeaName"].ToString();
                uplanname.Text = dt.Rows[0]["Tst_name"].ToString();
                upoint.Text = dt.Rows[0]["Tst_score"].ToString();
                upasspoint.Text = dt.Rows[0]["Tst_pass"].ToString();
                utime.Text = dt.Rows[0]["Tst_time"].ToString();
                umodule.Text = dt.Rows[0]["Tst_papermoder"].ToString();
                openExam.ImageUrl = "~/images/btn.gif";
                openExam.NavigateUrl = "User_Exam_histry.aspx?user=" + dt.Rows[0]["Ans_User_id"].ToString() + "&planid=" + dt.Rows[0]["Ans_PlanId"].ToString() + "&planname=" + dt.Rows[0]["Tst_name"].ToString() + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer='不显示'&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + dt.Rows[0]["Tst_look"].ToString() + "&examkey=" + e.CommandArgument.ToString();

               FastPaging.ExeScript(this.Page,UpdatePanel1,"opendiv();"); }
            
        }
        if (e.CommandName == "ping")
        {
           
            DataTable dt = db.DataTable("select * from N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper on Pap_id=Tst_papid inner join N25_Teachar_Basic on  TeaId=Ans_User_id  where ans_cishu='" + SqlText(e.CommandArgument) + "'");
            if (dt.Rows.Count > 0)
            {
                // Response.Redirect ends processing of this page, so nothing after it runs for
                // this command.
                Response.Redirect("User_Exam_Ping.aspx?user=" + dt.Rows[0]["Ans_User_id"].ToString() + "&planid=" + dt.Rows[0]["Ans_PlanId"].ToString() + "&planname=" + dt.Rows[0]["Tst_name"].ToString() + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer='不显示'&return=tbl_test_ping.aspx&page=" + page_indexpage.Text + "&look=" + dt.Rows[0]["Tst_look"].ToString() + "&examkey=" + e.CommandArgument.ToString() );
               
            }

        }
    }

    /// <summary>
    /// Doubles every single quote so the value can be placed inside a quoted SQL literal. For
    /// example, O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlText(object value)
    {
        return value.ToString().Replace("'", "''");
    }

    /// <summary>
    /// Runs only when GridView1 has records. The first loop removes both arrow images from every
    /// header, and the second loop adds one arrow to the clicked column and stores the new sort in
    /// ViewState.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
      



        string sortImageUp = FastPaging.ImgUp;
        string sortImageDown = FastPaging.ImgDown;
        if (int.Parse(recordcount.Text) > 0)
        {
           
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {

                if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
                }
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(sortImageUp, "");
                ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(sortImageDown, "");
            }
            for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
                {

                    string aa = e.SortExpression.ToUpper();
                    // The direction is one value for the whole grid, starting at Descending. So
                    // the first click on any column switches it to Ascending and sorts ASC, and
                    // each later click on any column flips it again.
                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        GridViewSortDirection = SortDirection.Descending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + sortImageDown;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "DESC";
                        bindData(aa, "DESC");

                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        GridViewSortDirection = SortDirection.Ascending;
                        ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + sortImageUp;
                        this.ViewState["sort"] = e.SortExpression.ToString();
                        this.ViewState["sort_type"] = "ASC";
                        bindData(aa, "ASC");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stored in ViewState so the toggle survives postbacks. When no value is stored yet,
    /// Descending is written and returned.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
            {
                ViewState["sortDirection"] = SortDirection.Descending;
            }

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    /// <summary>
    /// Sets dv.Sort, then calls bind, which replaces dv with a new view. The order that reaches
    /// GridView1 comes from the ViewState sort and sort_type that bind passes to CreatePagingSql.
    /// </summary>
    protected void bindData(string sortExpression, string sortDirection)
    {

        dv.Sort = sortExpression;
        if (sortDirection != string.Empty)
        {
            dv.Sort = sortExpression + " " + sortDirection;
        }
        this.bind();
    }
    /// <summary>
    /// The backing view is static, so every request and user of this page shares it.
    /// </summary>
    static DataView dvValue = new DataView();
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
    /// <summary>
    /// Runs the paper search from page 1. The two text boxes are restored from their hidden copies
    /// first, so the dialog keeps showing the chosen category and paper.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        t_value.Text = t_value_bk.Value;
        Tst_papid.Text = Tst_papid_bk.Value;
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        Aspnetpager1.CurrentPageIndex = 1;
        this.bind1();
    }

    /// <summary>
    /// Runs the result search from page 1 with the current filter controls, resetting the page text
    /// and PagerButtom before bind reads them.
    /// </summary>
    protected void Serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        this.bind();
    }
}
