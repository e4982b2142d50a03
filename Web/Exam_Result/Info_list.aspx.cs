/*
 * Lists the attempts recorded in N25_user_Answer for one exam plan, taken from the planid query
 * value and joined with plan, category, person, department and post tables. It shows twenty
 * attempts per page with filters, pass/fail labels and sortable columns, and a second grid shows
 * ten papers per page. Page_Load needs planid, keeps the user id in view state, fills the filter
 * lists and trees, and then calls bind. bind and bind1 both count rows first, clamp page_indexpage
 * into range and then fetch one page through PagingHelper, sharing page_indexpage, recordcount,
 * page_count and the static paging fields. A dialog adds or edits tbl_test plans through BLL, and
 * GridView1 row commands start, delete, view or grade single attempts.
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
using System.Data.SqlTypes; 
using System.Data.SqlClient;
using DataBase; 

public partial class _Exam_Result_Info_list : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
     /// <summary>
     /// Static, so one value is shared by every request in the application domain; bind sets it to
     /// 20 and bind1 to 10 just before they use it.
     /// </summary>
     static int pagesize;
    /// <summary>
    /// Static like pagesize; holds the page total from the most recent bind or bind1 call.
    /// </summary>
    static  int pagecount;
    /// <summary>
    /// Zero-based page number, while page_indexpage and both pagers hold the one-based number.
    /// </summary>
    int pageIndex;
    int k;
   /// <summary>
   /// Row total from the latest count query; bind and bind1 each overwrite it.
   /// </summary>
   int recordnum;
  /// <summary>
  /// Runs the inline lookup, delete and count queries in this page, while the paged grid queries go
  /// through SqlHelper.
  /// </summary>
  DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// A new instance is made on each request, so an edit posted back relies on modify.Value for
    /// the plan id and not on state left from btnModify.
    /// </summary>
    OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
    OnLineTest_BLL.tbl_test BLL = new OnLineTest_BLL.tbl_test();
    /// <summary>
    /// Local variables named ff in several methods hide this field; only GridView1_RowCommand and
    /// Page_Load use the field itself.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// Row counter for GridView1 striping; it is raised before each use, so the first data row gets
    /// 2 and the AlterColor background, and the second gets 3 and NormalColor.
    /// </summary>
    int kk = 1;//表格行数
    /// <summary>
    /// These four colours go into the style attribute and are passed as arguments to the l_in/l_out
    /// and l_in2/l_out2 client functions.
    /// </summary>
    string NormalColor = "#fff";
    string AlterColor = "#eee";
    string HoverColor = "#bce774";
    string SelectColor = "#ffff99";

    /// <summary>
    /// 就像一个水盒子
    /// </summary>
   static  DataView dvValue = new DataView();
    /// <summary>
    /// Same striping counter as kk, used for GridView2 rows.
    /// </summary>
    int jj = 1;
/// <summary>
/// Runs on every request; the grid reset and RowDataBound handlers are attached before the postback
/// check, so postbacks that rebind also get row styling and pass/fail labels.
/// </summary>
protected void Page_Load(object sender, EventArgs e)
{
    
    GridviewControl.ResetGridView(GridView1);
    GridviewControl.ResetGridView(GridView2);
    GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
    GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
    // First load only; on postbacks the filters, trees and grid keep their state and are rebound
    // only by event handlers.
    if (!IsPostBack)
    {
        l2.Text = OnLineTest_quanxian.outstr.tt.ToString();

        OnLineTest_quanxian.GetUser gets = new OnLineTest_quanxian.GetUser();//取用户账号
        // Without planid the response stops here; bind reads Request["planid"].ToString(), so
        // later postbacks rely on the query string still being in the posted URL.
        if (Request["planid"] == null)
        {

            Response.End();
        }
        // Kept in view state so the jointest command can count this user's earlier attempts and
        // build the exam link.
        this.ViewState["userid"] = gets._UserId;//用户账号

        // Restores the page number when another page links back with a page value, such as the
        // links built in GridView1_RowCommand.
        if (Request["page"] != null)
        {
            page_indexpage.Text = Request["page"].ToString();
        }
        // An empty sort makes bind order by ans_cishu DESC until GridView1_Sorting stores a
        // column.
        this.ViewState["sort"] = "";//初始化状态为空
        ff.dlist_PaperType(DropDownList1);
        // Both trees are built from the full department and post tables starting at parent 0, and
        // the same DataTable variable is reused for the second query.
        DataTable dt_dep = db.DataTable("select * from N25_User_Dep");
        ff.CreateTree_N25_User_Dep(0, null, dt_dep, TreeView1, this.Page);//部门查询树 
        dt_dep = db.DataTable("select * from N25_User_GangWei");
        ff.CreateTree_N25_User_GangWei1(0, null, dt_dep, TreeView2, this.Page);
        bind();
    }
}
//数据绑定
protected void bind()
{
    // The result grid uses 20 rows per page; this overwrites the static value that bind1 may have
    // set to 10.
    pagesize = 20;
    DataBase.FastPaging ff = new DataBase.FastPaging();
    string sql = "";
   // The same filter text from the hidden tree values, sex, name and planid is appended to both
   // the count query and the page query so that the total matches the listed rows.
   sql= OnLineTest_quanxian.quanxian.GetSql_tbl_Result(h_2.Value, G_value_2.Value, sex.SelectedValue, name.Text, Request["planid"].ToString());
    // Counts distinct ans_cishu because one attempt has one answer row per question; the page
    // query also uses distinct so each attempt lists once.
    string sql_num = "select count(distinct ans_cishu ) as TopicID from  N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type inner join N25_Teachar_Basic on TeaId=Ans_User_id  " + sql;
    // GetrecordCount returns text, and int.Parse throws if that text is not a whole number.
    recordnum = int.Parse(ff.GetrecordCount(sql_num));
    recordcount.Text = recordnum.ToString();
    if (recordnum == 0)//无数据	
    {
        page_count.Text = "1";
        Panel1.Visible = false;
    }
    else
    {

        Panel1.Visible = true;
    }
    // Rounds up. For example, 45 records at 20 per page gives 2 with remainder 5, so 3 pages,
    // while 40 records gives exactly 2.
    if (recordnum % pagesize == 0)
    {

        pagecount = recordnum / pagesize;

    }
    else
    {
        pagecount = recordnum / pagesize + 1;

    }//显示总页数
    // With zero records pagecount is 0, so this replaces the "1" set above with "0".
    page_count.Text = Convert.ToString(pagecount);
    // Keeps the requested page in range. With 3 pages a request for page 7 becomes 3, and with
    // zero records the page goes to "0" and then to "1" on the next check.
    if (int.Parse(page_indexpage.Text) > pagecount)
    {
        page_indexpage.Text = pagecount.ToString();
    }
    if (int.Parse(page_indexpage.Text) < 1) page_indexpage.Text = "1";
    // lb_pageid keeps the zero-based index, while CreatePagingSql receives the one-based number
    // pageIndex + 1.
    pageIndex = int.Parse(page_indexpage.Text) - 1;
    lb_pageid.Text = pageIndex.ToString();
  
    string pageSql = "";
    // ViewState["sort"] is set only by GridView1_Sorting, together with sort_type ASC or DESC.
    if (this.ViewState["sort"].ToString() == "")
    {
        // For each attempt the correlated subqueries compute the counts where ans_static > 0 and
        // where it is 0, the answered and blank counts, the total count and sum(ans_static) as
        // Q_ANSWER_Score; GridView1_RowDataBound compares that score with Tst_pass.
        pageSql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select  distinct  ans_cishu,Ans_PlanId,Ans_User_id,Tst_name, Lid_name,Tst_score,Tst_time,Tst_papermoder,Tst_Id,Tst_pass,TeaItemNo,TeaName,Tea_Englishname,TeaSex,TeaDepId,Tea_GangWeiid,Dep_Name,Gw_Name,Ans_begintime,Ans_endtime,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.ans_cishu and ans_static>0) as Q_ANSWER_CORRECT,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and ans_static=0) as Q_ANSWER_ERROR,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and Ans_answer!='') as Q_ANSWER_NUM, (select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and Ans_answer='') as Q_ANSWER_NULL,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu ) as Q_ANSWER_number,(select sum(ans_static) from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu   ) as Q_ANSWER_Score from N25_user_Answer a inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type inner join N25_Teachar_Basic on TeaId=Ans_User_id  inner join N25_User_Dep on Dep_id=TeaDepId inner join N25_User_GangWei on GwID=Tea_GangWeiid     " + sql, "ans_cishu DESC");

    }
    else
    {
        // Same column list as the default branch; only the ORDER BY differs, built as stored
        // column name plus sort_type, e.g. "Tst_name ASC".
        pageSql = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select  distinct  ans_cishu,Ans_PlanId,Ans_User_id,Tst_name, Lid_name,Tst_score,Tst_time,Tst_papermoder,Tst_Id,Tst_pass,TeaItemNo,TeaName,Tea_Englishname,TeaSex,TeaDepId,Tea_GangWeiid,Dep_Name,Gw_Name,Ans_begintime,Ans_endtime,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.ans_cishu and ans_static>0) as Q_ANSWER_CORRECT,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and ans_static=0) as Q_ANSWER_ERROR,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and Ans_answer!='') as Q_ANSWER_NUM, (select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and Ans_answer='') as Q_ANSWER_NULL,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu ) as Q_ANSWER_number,(select sum(ans_static) from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu   ) as Q_ANSWER_Score from N25_user_Answer a inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type inner join N25_Teachar_Basic on TeaId=Ans_User_id  inner join N25_User_Dep on Dep_id=TeaDepId inner join N25_User_GangWei on GwID=Tea_GangWeiid    " + sql, this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());

    }
    DataSet ds = new DataSet();
    ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, pageSql);
    // bindData sets a sort on dv before calling bind, but this line replaces dv with a new view,
    // so the grid order comes from the ORDER BY in pageSql.
    dv = new DataView(ds.Tables[0]);
    // With no rows the empty table goes to GridviewControl.GridViewDataBind and the pager keeps
    // its earlier settings.
    if (recordnum == 0)
    {
        GridviewControl.GridViewDataBind(GridView1, ds.Tables[0]);
    }
    else
    {
        GridView1.DataSource = ds;
        GridView1.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        // The pager takes the one-based page number, which is already clamped into 1..pagecount.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    OnLineTest_quanxian.quanxian.start_index_subpage1();//激活管理子菜单
}
/// <summary>
/// Pages the paper list for the paper picker with the same count, round-up and clamp steps as bind,
/// but 10 per page and a fixed Pap_id DESC order. It writes to the same recordcount, page_count,
/// page_indexpage and lb_pageid controls that bind uses.
/// </summary>
protected void bind1()
{
      pagesize = 10;
    DataBase.FastPaging ff = new DataBase.FastPaging();
    string sql = "";
    // The filter text is built from the two dropdowns and the paper_name box and added to both the
    // count and the page query.
    sql = OnLineTest_quanxian.quanxian.GetSql_test_tbl_paper(DropDownList1.SelectedValue, DropDownList2.SelectedValue, paper_name.Text);
    string sql_num = "select count(Pap_id) as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sql;
    recordnum = int.Parse(ff.GetrecordCount(sql_num));
    recordcount.Text = recordnum.ToString();
    if (recordnum == 0)//无数据	
    {
        page_count.Text = "1";
        Panel2.Visible = false;
    }
    else
    {

        Panel2.Visible = true;
    }
    if (recordnum % pagesize == 0)
    {

        pagecount = recordnum / pagesize;

    }
    else
    {
        // For example, 23 papers at 10 per page gives 3 pages.
        pagecount = recordnum / pagesize + 1;

    }//显示总页数
    page_count.Text = Convert.ToString(pagecount);
    if (int.Parse(page_indexpage.Text) > pagecount)
    {
        page_indexpage.Text = pagecount.ToString();
    }
    if (int.Parse(page_indexpage.Text) < 1) page_indexpage.Text = "1";
    pageIndex = int.Parse(page_indexpage.Text) - 1;
    lb_pageid.Text = pageIndex.ToString();

    // Sorting in GridView1 has no effect on this query; papers always come newest id first.
    string pageSql=PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + sql, "Pap_id DESC");

    DataSet ds = new DataSet();
    ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, pageSql);
    // With no papers the empty table goes to GridviewControl.GridViewDataBind and Aspnetpager1
    // keeps its earlier settings.
    if (recordnum == 0)
    {
        GridviewControl.GridViewDataBind(GridView2, ds.Tables[0]);
    }
    else
    {
        GridView2.DataSource = ds;
        GridView2.DataBind();
        Aspnetpager1.RecordCount = recordnum;
        Aspnetpager1.PageSize = pagesize;
        Aspnetpager1.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
  
}

/// <summary>
/// Prepares the dialog for a new plan: IsEdit "0" sends LinkButton1 to Add, and h_value "0" marks
/// no category chosen, which the validation rejects.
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
    // The _bk fields hold the last saved display text that LinkButton1, LinkButton2 and Button4
    // restore; clearing them stops an earlier edit's names from returning.
    t_value_bk.Value = "";
    look1.Checked = false;
    look2.Checked = false;
    papermoder1.Checked = false;
    papermoder2.Checked = false;
    h_papid.Value = "";
    Tst_papid.Text = "";
    Tst_papid_bk.Value = "";
    // Opens the dialog in the browser and clears every checkbox on the page, including the row
    // selections.
    string ff = "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');";
    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, ff);
}

//修改按钮
protected void btnModify_Click(object sender, EventArgs e)
{
    int k = 0;
    int ischeck = 0;
    IsEdit.Value = "1";
                IsShow.Value = "1";
    // Rows are checked in order, and each checked row refills the fields before the count is
    // tested. With rows A and B both checked, the fields end with B's values, the alert is sent
    // and the dialog stays closed.
    for (int i = 0; i < GridView1.Rows.Count; i++)
    {
        CheckBox ckb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
        HiddenField Tst_Id = (HiddenField)GridView1.Rows[i].FindControl("Tst_Id");
        if (ckb != null && Tst_Id != null)
        {
            if (ckb.Checked == true)
            {
                modify.Value = Tst_Id.Value;
                // modify is a hidden field, so the id survives the postbacks between opening the
                // dialog and saving it.
                model = BLL.GetModel(int.Parse(modify.Value));
                //安排分类
                DataTable dt = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
                if (dt.Rows.Count > 0)
                {
                    t_value.Text = dt.Rows[0]["Lid_name"].ToString();
                    t_value_bk.Value = dt.Rows[0]["Lid_name"].ToString();//历史传值
                    h_value.Value = model.Tst_type.ToString();
                }
                Tst_name.Text = model.Tst_name;
                Tst_time.Text = model.Tst_time.ToString();
                Tst_cishu.Text = model.Tst_cishu.ToString();
                Tst_score.Text = model.Tst_score.ToString();
                Tst_pass.Text = model.Tst_pass.ToString();
                Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
                Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
                // An empty Tst_look maps to look1, and any text maps to look2 with that text;
                // LinkButton1 saves look1 back as an empty string.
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
                // A mode other than the two literals leaves both radio buttons as they were
                // before.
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

            // Looks up the paper name for display, while h_papid keeps the id that LinkButton1
            // saves.
            dt = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
            if (dt.Rows.Count > 0)
            {
                Tst_papid.Text = dt.Rows[0]["Paper_name"].ToString();
                Tst_papid_bk.Value = dt.Rows[0]["Paper_name"].ToString();//历史传值
                h_papid.Value = model.Tst_papid.ToString();
            }
            Tst_bk.Text = model.Tst_bk;
                ischeck = 1;
                k = k + 1;
                if (k > 1)
                {
                    ischeck = 2;
                    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                    bind();
                    break;
                }
            }

        }
    }
    // ischeck is 0 when nothing was checked and 1 for exactly one row; the value 2 for several
    // rows was already handled inside the loop.
    if (ischeck == 0)
    {
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
    }
    else if (ischeck == 1)
    {
        string ff = "$('#div_win').dialog('open');";
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, ff);
    }
   
}
//删除记录
protected void LinkButton6_Click(object sender, EventArgs e)
{
    string str_id;
    int Flag = 0;
    int k = 0;
    List<int> list = new List<int>();
    for (int i = 0; i < GridView1.Rows.Count; i++)
    {
        CheckBox ckb = (CheckBox)GridView1.Rows[i].FindControl("checkbox1");
        HiddenField Tst_Id = (HiddenField)GridView1.Rows[i].FindControl("Tst_Id");
        if (ckb != null && Tst_Id != null)
        {
            if (ckb.Checked == true)
            {
                str_id = Tst_Id.Value.ToString();
                // The hidden value must parse as an int, or int.Parse throws before anything is
                // deleted.
                list.Add(int.Parse(str_id));
                Flag = 1;
                k++;
            }
        }
    }
    if (Flag == 0)
    {
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
    }
    else if (Flag == 1)
    {
        int result = 0;
        try
        {
            // If Deletemore throws, result stays 0, so the failure alert below is sent as well as
            // the error alert.
            result = BLL.Deletemore(list);
        }
        catch (Exception)
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
           
        }
        if (result != 0)
        {
            // k counts the checked rows sent for deletion, not the count returned by Deletemore.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + k.ToString() + "条记录被删除!','提示')");
            GridView1.EditIndex = -1;
            bind();
        }
        else
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
        }
       
    }
}
    /// <summary>
    /// Sets the pass label and the row colours and events; a recordcount of "0" means only the
    /// empty placeholder table was bound, so its rows are skipped.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && (recordcount.Text != "0"))
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;
            Label lb4 = (Label)(e.Row.FindControl("Label2"));
            // A pass needs score at least Tst_pass; for example a score of 60 against a pass mark
            // of 60 gives 通过 and 59 gives 未通过. float.Parse throws when the score is null, because
            // its text is then empty.
            if (float.Parse(rowView["Q_ANSWER_Score"].ToString()) >= float.Parse(rowView["Tst_pass"].ToString()))
            {
                lb4.Text = "通过";
            }
            else
            {
                lb4.Text = "未通过";
            }
            kk++;
            // kk is passed as the row number so the client scripts can choose the matching stripe
            // colour when the pointer leaves.
            e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            
            // Odd kk values get NormalColor and even values AlterColor, so the stripes alternate
            // starting with AlterColor on the first data row.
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

    /// <summary>
    /// Same striping and client events as GridView1 but with the l_in2/l_out2 functions and the jj
    /// counter; no pass label is set here.
    /// </summary>
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && (recordcount.Text != "0"))
        {
            DataRowView rowView = (DataRowView)e.Row.DataItem;
            jj++;
            e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
            e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");

            if (jj % 2 == 1)
            {
                e.Row.Attributes.Add("style", "background-color:" + NormalColor + "");
            }
            else
            {
                e.Row.Attributes.Add("style", "background-color:" + AlterColor + "");
            }



        }
    }


/// <summary>
/// The pager raises this event after a page change; its one-based index is copied into
/// page_indexpage, which bind reads and clamps.
/// </summary>
protected void Pager_PageChanged(object sender, EventArgs e)//翻页
{
   page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
   bind();
}
/// <summary>
/// Same as Pager_PageChanged but for the paper grid, rebuilt by bind1.
/// </summary>
protected void Pager_PageChanged1(object sender, EventArgs e)//翻页
{
    page_indexpage.Text = Aspnetpager1.CurrentPageIndex.ToString();
    bind1();
}

/// <summary>
/// Saves the dialog: IsEdit "1" updates the plan in modify.Value, and any other value adds a new
/// plan. Both branches run the same checks and join the messages with &lt;br&gt; into one alert.
/// </summary>
protected void LinkButton1_Click(object sender, EventArgs e)//确实添加
{
    // The display boxes go back to their last saved values first, so a name typed without a
    // matching id is not kept.
    t_value.Text = t_value_bk.Value;//如果未保存，则还原正常
    Tst_papid.Text = Tst_papid_bk.Value;//如果未保存，则还原正常
    if (IsEdit.Value == "1")//修改
    {
        string ff = "";
        if (h_value.Value == "0")
        {
            ff += "请选安排分类!<br>";
        }
        if (Tst_name.Text == "")
        {
            ff += "请输入安排名称!<br>";
        }
        // TryParse here makes sure the later int.Parse calls on these four fields cannot throw.
        if (!int.TryParse(Tst_time.Text, out _))
        {
            ff += "请输入考试时间!<br>";
        }
        if (!int.TryParse(Tst_cishu.Text, out _))
        {
            ff += "请输入参加次数!<br>";
        }
        if (!int.TryParse(Tst_score.Text, out _))
        {
            ff += "请输入试卷分数!<br>";
        }
        if (!int.TryParse(Tst_pass.Text, out _))
        {
            ff += "请输入通过分数!<br>";
        }
        // The two dates are only checked for non-empty text, so they must be in a format
        // DateTime.Parse accepts or the save throws.
        if (Tst_timebegin.Text == "")
        {
            ff += "请输入考试有效时间起!<br>";
        }
        if (Tst_timeend.Text == "")
        {
            ff += "请输入考试有效时间至!<br>";
        }
        // A release time is required only when look2 is chosen.
        if ((look1.Checked == false) && (look2.Checked == false))
        {
            ff += "请选择安排选项!<br>";
        }
        else if (look2.Checked == true)
        {
            if (Tst_look.Text == "")
            {
                ff += "请输入成绩发布时间!<br>";
            }
        }
        if ((papermoder1.Checked == false) && (papermoder2.Checked == false))
        {
            ff += "请选择试卷模式!<br>";
        }
        if (h_papid.Value == "")
        {
            ff += "请选择试卷!<br>";
        }
        if (ff == "")
        {
            // Uses the id that btnModify stored, so saving an edit needs btnModify to have run
            // first.
            model.Tst_Id = int.Parse(modify.Value);
            model.Tst_type = int.Parse(h_value.Value);
            model.Tst_name = Tst_name.Text;
            model.Tst_time = int.Parse(Tst_time.Text);
            model.Tst_cishu = int.Parse(Tst_cishu.Text);
            model.Tst_score = int.Parse(Tst_score.Text);
            model.Tst_pass = int.Parse(Tst_pass.Text);
            model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
            model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);
            string ppp = "";
            if (look1.Checked == true)
            {
                ppp = "";
            }
            else if (look2.Checked == true)
            {
                ppp = Tst_look.Text;
            }
            model.Tst_look = ppp;
            string papmo = "";
            // If both mode boxes were checked, the second test wins and 整卷 is saved.
            if (papermoder1.Checked == true)
            {
                papmo = "单卷";
            }
            if (papermoder2.Checked == true)
            {
                papmo = "整卷";
            }
            model.Tst_papermoder = papmo;
            model.Tst_papid = int.Parse(h_papid.Value);
            model.Tst_bk = Tst_bk.Text;
            int result = 0;
            try
            {
                // If Update throws, result stays 0 and the failure alert is also queued.
                result = BLL.Update(model);
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
            }
            if (result != 0)
            {
                // Closes the dialog and rebinds only on success; on failure the dialog stays open
                // for correction.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                bind();
            }
            else
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
            }
        }
        else
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ff + "','提示')");
        }
    }
    else//增加
    {
        // New plan branch: the same checks as the edit branch, but no Tst_Id is set and BLL.Add
        // creates the row.
        string ff = "";
        if (h_value.Value == "0")
        {
            ff += "请选安排分类!<br>";
        }
        if (Tst_name.Text == "")
        {
            ff += "请输入安排名称!<br>";
        }
        if (!int.TryParse(Tst_time.Text, out _))
        {
            ff += "请输入考试时间!<br>";
        }
        if (!int.TryParse(Tst_cishu.Text, out _))
        {
            ff += "请输入参加次数!<br>";
        }
        if (!int.TryParse(Tst_score.Text, out _))
        {
            ff += "请输入试卷分数!<br>";
        }
        if (!int.TryParse(Tst_pass.Text, out _))
        {
            ff += "请输入通过分数!<br>";
        }
        if (Tst_timebegin.Text == "")
        {
            ff += "请输入考试有效时间起!<br>";
        }
        if (Tst_timeend.Text == "")
        {
            ff += "请输入考试有效时间至!<br>";
        }
        if ((look1.Checked == false) && (look2.Checked == false))
        {
            ff += "请选择安排选项!<br>";
        }
        else if (look2.Checked == true)
        {
            if (Tst_look.Text == "")
            {
                ff += "请输入成绩发布时间!<br>";
            }
        }
        if ((papermoder1.Checked == false) && (papermoder2.Checked == false))
        {
            ff += "请选择试卷模式!<br>";
        }
        if (h_papid.Value == "")
        {
            ff += "请选择试卷!<br>";
        }
        if (ff == "")
        {
            model.Tst_type = int.Parse(h_value.Value);
            model.Tst_name = Tst_name.Text;
            model.Tst_time = int.Parse(Tst_time.Text);
            model.Tst_cishu = int.Parse(Tst_cishu.Text);
            model.Tst_score = int.Parse(Tst_score.Text);
            model.Tst_pass = int.Parse(Tst_pass.Text);
            model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
            model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);

            string ppp = "";
            if (look1.Checked == true)
            {
                ppp = "";
            }
            else if (look2.Checked == true)
            {
                ppp = Tst_look.Text;
            }
            model.Tst_look = ppp;

            string papmo = "";
            if (papermoder1.Checked == true)
            {
                papmo = "单卷";
            }
            if (papermoder2.Checked == true)
            {
                papmo = "整卷";
            }
            model.Tst_papermoder = papmo;
            model.Tst_papid = int.Parse(h_papid.Value);
            model.Tst_bk = Tst_bk.Text;
            int result = 0;
            try
            {
                // If Add throws, result stays 0 and the failure alert is also queued.
                result = BLL.Add(model);
            }
            catch (Exception)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
            }
            if (result != 0)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                bind();
            }
            else
            {
                // Unlike a failed update, a failed add also closes the dialog.
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
            }
        }
        else
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ff + "','提示')");
          
        }


    }
}

/// <summary>
/// Cancels the dialog; clearing the _bk values stops LinkButton1 or Button4 from putting old names
/// back later.
/// </summary>
protected void LinkButton2_Click(object sender, EventArgs e)//返回
{
    IsShow.Value = "0";
    t_value_bk.Value = "";
    Tst_papid_bk.Value = "";
    DataBase.FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
}
//盒子
static public DataView dv
{
    // dv reads and writes the static field, so every request and every user shares the same view.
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
/// CommandArgument is the plan id (Tst_Id) for jointest and an attempt key (ans_cishu) for dell,
/// look and ping.
/// </summary>
protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
{
   
        if (e.CommandName == "jointest")
        {
            DataTable dts;
            
            // Single quotes in the argument are doubled before it goes into the SQL literal.
            dts = db.DataTable("select top 1 * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid where Tst_Id='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
            if (dts.Rows.Count > 0)
            {
                // Counts this user's earlier attempts at the plan and paper, so the new attempt
                // number is that count plus one.
                DataTable dt = db.DataTable("select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + this.ViewState["userid"].ToString().Replace("'", "''") + "' and Ans_PlanId='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Ans_PaperId='" + dts.Rows[0]["Tst_papid"].ToString().Replace("'", "''") + "';");
                int j = 0;
                j = int.Parse(dt.Rows[0][0].ToString());
                j = j + 1;
                // For example, with 2 earlier attempts the key starts "Exm_3_", then six digits of
                // seconds and ten-thousandths of a second, then the session id hash, which may
                // carry a minus sign.
                string str_viewKey_New = "Exm_" + j.ToString() + "_" + DateTime.Now.ToString("ssffff") + System.Web.HttpContext.Current.Session.SessionID.GetHashCode().ToString();

                uplanname.Text = dts.Rows[0]["Tst_name"].ToString();
                upoint.Text = dts.Rows[0]["Tst_score"].ToString();
                upasspoint.Text = dts.Rows[0]["Tst_pass"].ToString();
                utime.Text = dts.Rows[0]["Tst_time"].ToString();
                umodule.Text = dts.Rows[0]["Tst_papermoder"].ToString();

                // The literal is looked up on the page; with neither mode value its text is left
                // unchanged.
                Literal ltl = (Literal)this.Page.FindControl("Literal1");
                if (dts.Rows[0]["Tst_papermoder"].ToString() == "整卷")
                 {
                     // The 整卷 mode goes to User_Exam_bk.aspx and 单卷 to User_Exam_sing.aspx. The
                     // plan name and look text are URL-encoded, with ' turned into %27 so they
                     // cannot end the single-quoted onclick value.
                     ltl.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_bk.aspx?user=" + this.ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dts.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dts.Rows[0]["Tst_time"].ToString() + "&point=" + dts.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dts.Rows[0]["Tst_pass"].ToString() + "&module=" + dts.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dts.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dts.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + str_viewKey_New + "   \")' />";
                 }
                else if (dts.Rows[0]["Tst_papermoder"].ToString() == "单卷")
                {
                    ltl.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_sing.aspx?user=" + this.ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dts.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dts.Rows[0]["Tst_time"].ToString() + "&point=" + dts.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dts.Rows[0]["Tst_pass"].ToString() + "&module=" + dts.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dts.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dts.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + str_viewKey_New + "   \")' />";
                }
                // Passes the user, plan, paper, Pap_chuti value, the new exam key, the page and
                // UpdatePanel5 to quanxian.Get_Exam_paper.
                ff.Get_Exam_paper(this.ViewState["userid"].ToString(), e.CommandArgument.ToString(), dts.Rows[0]["Tst_papid"].ToString(), dts.Rows[0]["Pap_chuti"].ToString(), str_viewKey_New, this.Page, UpdatePanel5);

            }
        }
        else if (e.CommandName == "dell")
        {
            string UserId="";
            DataTable dts;
            // Finds the user of the attempt from its first answer row; with no rows UserId stays
            // empty and the delete matches only rows with an empty user id.
            dts = db.DataTable("select * from N25_user_Answer where ans_cishu='"+e.CommandArgument.ToString().Replace("'", "''")+"'");
            if (dts.Rows.Count > 0)
            {
                UserId = dts.Rows[0]["Ans_User_id"].ToString();
            }
            // Deletes every answer row of that user with this ans_cishu, which removes the whole
            // attempt.
            string sql = "delete from N25_user_Answer where Ans_User_id='" + UserId.Replace("'", "''") + "' and Ans_Cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "' ";

            if (db.ExecuteSql(sql) == false)
            {
                this.bind();
            }
        }
        else if (e.CommandName == "look")
        {
        DataTable dts;
        // Loads the attempt with its plan, paper and person; the first row gives the values for
        // the labels and the history link.
        dts = db.DataTable("select * from N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper on Pap_id=Tst_papid inner join N25_Teachar_Basic on  TeaId=Ans_User_id  where ans_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
        if (dts.Rows.Count > 0)
        {
            up_user.Text = dts.Rows[0]["TeaName"].ToString();
            uplanname.Text = dts.Rows[0]["Tst_name"].ToString();
            upoint.Text = dts.Rows[0]["Tst_score"].ToString();
            upasspoint.Text = dts.Rows[0]["Tst_pass"].ToString();
            utime.Text = dts.Rows[0]["Tst_time"].ToString();
            umodule.Text = dts.Rows[0]["Tst_papermoder"].ToString();
            
            openExam.ImageUrl = "~/images/btn.gif";
            // The history link passes the attempt key as examkey so User_Exam_histry.aspx can open
            // that attempt.
            openExam.NavigateUrl = "User_Exam_histry.aspx?user=" + dts.Rows[0]["Ans_User_id"].ToString() + "&planid=" + dts.Rows[0]["Ans_PlanId"].ToString() + "&planname=" + dts.Rows[0]["Tst_name"].ToString() + "&time=" + dts.Rows[0]["Tst_time"].ToString() + "&point=" + dts.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dts.Rows[0]["Tst_pass"].ToString() + "&module=" + dts.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dts.Rows[0]["Tst_papid"].ToString() + "&isanswer='不显示'&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + dts.Rows[0]["Tst_look"].ToString() + "&examkey=" + e.CommandArgument.ToString()+"";

            // opendiv is a client function run after the partial postback to show the detail
            // panel.
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "opendiv();");

        }
      }
        else if (e.CommandName == "ping")
        {
            DataTable dts;
            // Same lookup as the look command, but it sends the browser to the grading page.
            dts = db.DataTable("select * from N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper on Pap_id=Tst_papid inner join N25_Teachar_Basic on  TeaId=Ans_User_id  where ans_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
            if (dts.Rows.Count > 0)
            {

            // Response.Redirect with one argument ends the current response, so nothing after it
            // runs for this request.
            Response.Redirect("User_Exam_Ping.aspx?user=" + dts.Rows[0]["Ans_User_id"].ToString() + "&planid=" + dts.Rows[0]["Ans_PlanId"].ToString() + "&planname=" + dts.Rows[0]["Tst_name"].ToString() + "&time=" + dts.Rows[0]["Tst_time"].ToString() + "&point=" + dts.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dts.Rows[0]["Tst_pass"].ToString() + "&module=" + dts.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dts.Rows[0]["Tst_papid"].ToString() + "&isanswer='不显示'&return=tbl_test_ping.aspx&page=" + page_indexpage.Text + "&look=" + dts.Rows[0]["Tst_look"].ToString() + "&examkey=" + e.CommandArgument.ToString() + "");

            }
        }
}
#region 表格排序
/// <summary>
/// Only runs with rows listed. It removes the arrow image from every header, then for the clicked
/// column flips the stored direction, adds the matching arrow and saves the column and ASC/DESC in
/// view state for bind.
/// </summary>
protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
{
    string imgup = DataBase.FastPaging.ImgUp;
    string imgdown = DataBase.FastPaging.ImgDown;
    if (int.Parse(recordcount.Text) > 0)
    {
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (((GridView)sender).Columns[i].GetType() == typeof(BoundField))
            {
               ((BoundField)((GridView)sender).Columns[i]).HtmlEncode = true;
            }
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(imgup, "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace(imgdown, "");
        }
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                string sortField = e.SortExpression.ToUpper();
                // The direction is one value for the whole grid, starting at Descending, so the
                // first click on any column gives ASC and each later click flips it again, even
                // when the column changes.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgdown;//下箭头
                    // ViewState keeps the original column text for bind's ORDER BY; the upper-case
                    // copy goes only to bindData.
                    this.ViewState["sort"] = e.SortExpression.ToString();
                    this.ViewState["sort_type"] = "DESC";
                    bindData(sortField, "DESC");
                }
                else if(GridViewSortDirection == SortDirection.Descending)
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + imgup;//上
                    this.ViewState["sort"] = e.SortExpression.ToString();
                    this.ViewState["sort_type"] = "ASC";
                    bindData(sortField, "ASC");
                }
            }
        }
    }
}
/// <summary>
/// 记住表格的排序方向
/// </summary>
public SortDirection GridViewSortDirection
{
    // Keeps the direction in view state so it survives postbacks; when nothing is stored yet it
    // writes and returns Descending.
    get
    {
        if (this.ViewState["sortDirection"] == null)
            this.ViewState["sortDirection"] = SortDirection.Descending;//默认降序
        return (SortDirection)this.ViewState["sortDirection"];
    }
    set { this.ViewState["sortDirection"] = value; }
}
/// <summary>
/// Sets the sort on dv and then rebinds; bind builds the order from ViewState and replaces dv, so
/// the rows come back from the database already sorted.
/// </summary>
protected void bindData(string sortExpression, string sortDirection)
{
    dv.Sort = sortExpression;//设置排序规则
    if (sortDirection != string.Empty)
    {
        dv.Sort = sortExpression + " " + sortDirection;
    }
    bind();//调用之前的列表绑定数据的方法
}
#endregion
 /// <summary>
 /// Runs the paper search. The dialog's display boxes go back to their saved names, and the search
 /// restarts at page 1 of the paper grid.
 /// </summary>
 protected void Button4_Click(object sender, EventArgs e)//确定
{
    t_value.Text = t_value_bk.Value;//如果未保存，则还原正常
     Tst_papid.Text = Tst_papid_bk.Value;//如果未保存，则还原正常
    
    lb_pageid.Text = "0";
    page_indexpage.Text = "1";
     Aspnetpager1.CurrentPageIndex =1;
     bind1();
}
/// <summary>
/// Runs the result search from page 1, so the filters apply to the whole result set and not only to
/// the current page.
/// </summary>
protected void Serch_Click(object sender, EventArgs e)
{
    lb_pageid.Text = "0";
    page_indexpage.Text = "1";
    PagerButtom.CurrentPageIndex = 1;
    bind();
}

}
