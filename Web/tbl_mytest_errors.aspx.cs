/*
 * Lists the signed-in user's past exam attempts, one row per distinct attempt number (ans_cishu),
 * with answer counts, score and pass state, paged by SQL built through PagingHelper. The same page
 * hosts an add/edit dialog for test arrangements, a paged paper grid (bind1), bulk delete, sorting
 * and row commands that start an exam, delete an attempt or open its history. Page_Load stores the
 * user id in ViewState, and every query and row command reads it from there. bind and bind1 share
 * the static pagesize and pagecount and the same count, page-number and page-index controls, so
 * the last one run sets them. Sorting stores the column and direction in ViewState, and bind reads
 * them back when it builds the ORDER BY.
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
using DataBase;
using OnLineTest_BLL;
using OnLineTest_Model;
public partial class _tbl_mytest_errors : System.Web.UI.Page 
{
/// <summary>
/// Static, so one view is shared by every request in the application domain. Each run of bind
/// replaces it with a new view over that run's result table.
/// </summary>
public static DataView dv
{
  get { return _tbl_mytest_errors.dvValue; }
  set { _tbl_mytest_errors.dvValue = value; }
}
 private static DataView dvValue = new DataView();

/// <summary>
/// Static and shared across requests. bind sets it to 20 and bind1 to 10 just before use, so its
/// value belongs to whichever ran last.
/// </summary>
static int pagesize;
/// <summary>
/// Number of pages from the ceiling division in bind or bind1. It is used to clamp the requested
/// page number.
/// </summary>
static int pagecount;
/// <summary>
/// Zero-based page index. It is shown in lb_pageid and passed to PagingHelper as pageIndex + 1.
/// </summary>
int pageIndex;
int k;
/// <summary>
/// Row count returned by the count query. It drives the page count, panel visibility and pager
/// settings.
/// </summary>
int recordnum;

SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
/// <summary>
/// Shared by btnModify_Click, which fills it from BLL.GetModel, and LinkButton1_Click, which fills
/// it from the form. A new page object, and so a new model, is created for each request.
/// </summary>
OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
OnLineTest_BLL.tbl_test BLL = new OnLineTest_BLL.tbl_test();

OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    int kk = 1;    //GridView1判断是否鼠标放在行上  
    string NormalColor = "#fff";  //GridView1  正常情况下行的颜色  
    string AlterColor = "#eee"; //GridView1  正常交替行的颜色  
    string HoverColor = "#bce774";  //GridView1  鼠标停留时行的颜色  
    string SelectColor = "#ffff99";  //GridView1  鼠标点击时行的颜色  
    int jj = 1;    //GridView2判断是否鼠标放在行上  
  
protected void Page_Load(object sender, EventArgs e)
{
    // Runs on every request, postbacks included. The RowDataBound handlers are attached here each
    // time because event subscriptions made in code last only for the current page instance.
    GridviewControl.ResetGridView(this.GridView1);
    GridviewControl.ResetGridView(this.GridView2);
    GridView1.RowDataBound += new GridViewRowEventHandler(GridView1_RowDataBound);
    GridView2.RowDataBound += new GridViewRowEventHandler(GridView2_RowDataBound);
    
    // Everything below runs on the first load only. Postbacks depend on the ViewState values set
    // here.
    if (!IsPostBack)
    {
        l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
        OnLineTest_quanxian.GetUser gt = new OnLineTest_quanxian.GetUser();
        // bind, the sort path and the row commands all read ViewState["userid"], so this must be
        // set before the first bind.
        ViewState["userid"]  = gt._UserId;
        // A page query value restores the page number. The exam links built in
        // GridView1_RowCommand carry &page= with the current page number.
        if (Request["page"] != null)
        {
            page_indexpage.Text = Request["page"].ToString();
        }
        // An empty sort makes bind fall back to ordering by ans_cishu DESC.
        ViewState["sort"] = "";
        ff.dlist_PaperType(DropDownList1);
        // Every category row is loaded and handed to CreateTree_paperleibie to fill TreeView1.
        DataTable tb_PaperType = db.DataTable("select * from tbl_paper_leibei");
        ff.CreateTree_paperleibie(0, null, tb_PaperType, TreeView1, this.Page);   
       this.bind();
    }
}    
    
/// <summary>
/// Counts the filtered attempts, computes and clamps the page number, fetches one page and binds
/// GridView1 and PagerButtom. Example: 45 attempts with pagesize 20 gives 45 % 20 = 5, so pagecount
/// = 45 / 20 + 1 = 3; 40 attempts gives exactly 2.
/// </summary>
protected void bind()
{
        pagesize = 20;
        FastPaging fp = new FastPaging();
        string strwhere = "";
        // The WHERE clause comes from the category hidden value h_2, the test name box and the
        // user id. The same clause feeds both the count query and the page query, so the count and
        // the rows match.
        strwhere = OnLineTest_quanxian.quanxian.GetSql_tbl_mytest_errors(h_2.Value, test_name.Text, ViewState["userid"].ToString());
    // Counting distinct ans_cishu makes each attempt number count once, however many answer rows
    // it has.
    string sql = "select count(distinct ans_cishu ) as TopicID from  N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type  " + strwhere;
    recordnum = int.Parse(fp.GetrecordCount(sql));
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
    // Ceiling division. With zero records pagecount becomes 0, and the assignment below replaces
    // the "1" written above, so page_count shows 0.
    if (recordnum % pagesize == 0)
    {
        pagecount = recordnum / pagesize;
    }
    else
    {
        pagecount = recordnum / pagesize + 1;
    }
    page_count.Text = Convert.ToString(pagecount);

    // page_indexpage must hold an integer, because int.Parse throws otherwise. With pagecount 0
    // the first check sets it to "0" and the next check raises it to "1".
    if (int.Parse(page_indexpage.Text) > pagecount)
    {
        page_indexpage.Text = pagecount.ToString();
    }
    if (int.Parse(page_indexpage.Text) < 1)
    {
        page_indexpage.Text = "1";
    }
    this.pageIndex = (int.Parse(this.page_indexpage.Text) - 1);
    this.lb_pageid.Text = this.pageIndex.ToString();

    string sql2;
    // Returns one row per distinct attempt. Correlated subqueries, each keyed on user, plan and
    // attempt, count correct answers (ans_static > 0), wrong answers (= 0), non-empty answers,
    // empty answers and all answers. Q_ANSWER_Score sums ans_static, and isnull turns a missing
    // sum into 0. GridView1_RowDataBound compares that score with Tst_pass.
    string answers = "select  distinct  ans_cishu,Ans_PlanId,Ans_User_id,Tst_name, Lid_name,Tst_score,Tst_time,Tst_papermoder,Tst_Id,Tst_pass,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.ans_cishu and ans_static>0) as Q_ANSWER_CORRECT,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and ans_static=0) as Q_ANSWER_ERROR,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and Ans_answer!='') as Q_ANSWER_NUM, (select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu and Ans_answer='') as Q_ANSWER_NULL,(select count(Ans_id)   from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu ) as Q_ANSWER_number,(select isnull(sum(ans_static),0) from N25_user_Answer where Ans_User_id=a.Ans_User_id and Ans_PlanId=a.Ans_PlanId and Ans_cishu=a.Ans_cishu   ) as Q_ANSWER_Score from N25_user_Answer a inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper_leibei on Lid=Tst_type   " + strwhere + "";

    if (ViewState["sort"].ToString() == "")
    {
        sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, answers, "ans_cishu DESC");
    }
    else
    {
        // The sort string is the column plus direction, for example "Tst_score DESC".
        // GridView1_Sorting always writes sort and sort_type together, so a non-empty sort comes
        // with a direction.
        sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, answers,
            ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
    }

    DataSet ds = new DataSet();

    ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql2);
    dv = new DataView(ds.Tables[0]);

    // With no rows the empty table goes through GridViewDataBind and the pager is left unchanged.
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
        // The pager takes the clamped one-based page number from the text box.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    OnLineTest_quanxian.quanxian.start_index1();
}

/// <summary>
/// Same count, clamp, page and bind sequence as bind, but for papers: ten per page, ordered by
/// Pap_id DESC, shown in GridView2 and Aspnetpager1. It writes to the same recordcount, page_count,
/// page_indexpage and lb_pageid controls as bind.
/// </summary>
protected void bind1()
{
    pagesize = 10;
    FastPaging fp = new FastPaging();
    string strwhere = "";
    // The filter comes from the two dropdowns and the paper name box.
    strwhere = OnLineTest_quanxian.quanxian.GetSql_test_tbl_paper(DropDownList1.SelectedValue, DropDownList2.SelectedValue, paper_name.Text);
    string sql = "select count(Pap_id) as TopicID  from  tbl_paper inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + strwhere;
    recordnum = int.Parse(fp.GetrecordCount(sql));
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
    if (recordnum % pagesize == 0)
    {
        pagecount = recordnum / pagesize;
    }
    else
    {
        pagecount = recordnum / pagesize + 1;
    }
    page_count.Text = Convert.ToString(pagecount);

    if (int.Parse(page_indexpage.Text) > pagecount)
    {
        page_indexpage.Text = pagecount.ToString();
    }
    if (int.Parse(page_indexpage.Text) < 1)
    {
        page_indexpage.Text = "1";
    }
    this.pageIndex = (int.Parse(this.page_indexpage.Text) - 1);
    this.lb_pageid.Text = this.pageIndex.ToString();

    string sql2;
        sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *  from   tbl_paper  inner join tbl_paper_leibei on Lid=Paper_leibie inner join tbl_paper_type on Paptypeid=Pap_type " + strwhere + "", "Pap_id DESC");

    DataSet ds = new DataSet();

    ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql2);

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
/// Clears the dialog for a new arrangement. IsEdit "0" sends LinkButton1_Click into its add branch,
/// and h_value "0" is the value its validation treats as no category chosen.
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
        papermoder1.Checked =false;
        papermoder2.Checked = false;
        h_papid.Value = "";
        Tst_papid.Text = "";
        Tst_papid_bk.Value = "";
    // The client script opens the dialog and clears every checkbox on the page.
    FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('open');$(':checkbox').attr('checked', '');");
}

/// <summary>
/// Loads the checked GridView1 row into the dialog for editing. i ends as 0 when no row is checked,
/// 1 for exactly one, and 2 for more than one. Example: with two rows checked, the first fills the
/// form and sets j = 1. The second also fills the form, then j = 2 sets i = 2, shows the
/// multi-select alert, rebinds and stops, so the dialog never opens.
/// </summary>
protected void btnModify_Click(object sender, EventArgs e)
{
    //是否编辑状态
    int i = 0;
    int j = 0;
    IsEdit.Value = "1";
    IsShow.Value = "1";
    for (int k = 0; k < GridView1.Rows.Count; k++)
    {
        CheckBox cb = (CheckBox)GridView1.Rows[k].FindControl("checkbox1");
        //取得表格中Id号对应的HiddenFild值
        HiddenField hdfid = (HiddenField)GridView1.Rows[k].FindControl("Tst_Id");
        //如果该行被选中
        if (cb != null && hdfid != null && cb.Checked == true)
        {
            //获取编号对应的id值，并存储到modify用于修改处理操作  
            modify.Value = hdfid.Value;
            //数据库查询操作
            model = BLL.GetModel(int.Parse(modify.Value));
            // The category name goes into t_value and into the hidden t_value_bk.
            // LinkButton1_Click and Button4_Click copy the hidden value back into t_value.
            DataTable dt = db.DataTable("select top 1 Lid_name from tbl_paper_leibei where Lid='" + model.Tst_type.ToString() + "'");
            if (dt.Rows.Count > 0)
            {
                t_value.Text = dt.Rows[0]["Lid_name"].ToString();
                t_value_bk.Value = dt.Rows[0]["Lid_name"].ToString();
                // h_value holds the category id that the save validation checks against "0".
                h_value.Value = model.Tst_type.ToString();
            }
            Tst_name.Text = model.Tst_name;
            Tst_time.Text = model.Tst_time.ToString();
            Tst_cishu.Text = model.Tst_cishu.ToString();
            Tst_score.Text = model.Tst_score.ToString();
            Tst_pass.Text = model.Tst_pass.ToString();
            // The yyyy-MM-dd text is what the save handler reads back with DateTime.Parse.
            Tst_timebegin.Text = model.Tst_timebegin.ToString("yyyy-MM-dd");
            Tst_timeend.Text = model.Tst_timeend.ToString("yyyy-MM-dd");
             // An empty Tst_look maps to look1 and any other text maps to look2 with that text.
             // The save handler writes "" for look1, so the pair round-trips.
             if (model.Tst_look == "")
             {
                 look1.Checked = true;
                 look2.Checked = false;
                 Tst_look.Text = "";

             }
             else
             {
                 look2.Checked = true;
                 look1.Checked =false;
                 Tst_look.Text = model.Tst_look;
             }
             // Only these two stored values set the radio pair. Any other value leaves both boxes
             // as they were.
             if (model.Tst_papermoder == "单卷")
             {
                 papermoder1.Checked = true;
                 papermoder2.Checked = false;
             }
             else  if (model.Tst_papermoder == "整卷")
             {
                 papermoder2.Checked = true;
                 papermoder1.Checked = false;
             }
             // The paper name is shown and backed up in the same way as the category, and h_papid
             // keeps the paper id for saving.
             dt = db.DataTable("select top 1 Paper_name from tbl_paper where Pap_id='" + model.Tst_papid.ToString() + "'");
             if (dt.Rows.Count > 0)
             {
                 Tst_papid.Text = dt.Rows[0]["Paper_name"].ToString();
                 Tst_papid_bk.Value = dt.Rows[0]["Paper_name"].ToString();
                 h_papid.Value = model.Tst_papid.ToString();
             }

             Tst_bk.Text = model.Tst_bk;
               
            i = 1;
            j=j+1;
            if (j > 1)
            {
                i = 2;
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请不要多选','提示')");
                this.bind();
                break;
            }
        }
    }
    // When i is 2 the multi-select alert has already been sent, so nothing more is shown.
    if (i == 0)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请选择修改项目','提示')");
    }
    else if (i == 1)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "$('#div_win').dialog('open');");
    }
}

/// <summary>
/// Collects the Tst_Id of every checked GridView1 row and deletes them in one Deletemore call. j
/// counts the checked rows, and that count is reported in the success message.
/// </summary>
protected void LinkButton6_Click(object sender, EventArgs e)
{
    string id;
    int i = 0;
    int j = 0;
    List<int> idlist = new List<int>();
    for (int k = 0; k < GridView1.Rows.Count; k++)
    {
        CheckBox cb = (CheckBox)GridView1.Rows[k].FindControl("checkbox1");

        HiddenField hdfid = (HiddenField)GridView1.Rows[k].FindControl("Tst_Id");

        if (cb != null && hdfid != null && cb.Checked == true)
        {
            id = hdfid.Value.ToString();

            // The hidden field must hold an integer, because int.Parse throws otherwise.
            idlist.Add(int.Parse(id));
            i = 1;
            j = j + 1;
        }
    }
    if (i == 0)
    {
        FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('请先选择要删除的序号!!','提示')");
   
    }
    else if (i == 1)
    {
        int returnvalue=0;
        // If Deletemore throws, returnvalue stays 0, so the failure alert is sent after the
        // system-error alert.
        try
        {
            returnvalue = BLL.Deletemore(idlist);
        }
        catch(Exception ex)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
         
        }
        if (returnvalue != 0)
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('共有" + j.ToString() + "条记录被删除!','提示')");
            GridView1.EditIndex = -1;
            this.bind();
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录删除失败!!','提示')");
         
        }
    }
}
/// <summary>
/// Sets the pass label and the row-colour scripts for each data row. Rows are skipped while the
/// count label reads "0", which is the empty-result binding from bind.
/// </summary>
protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
{
    if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
    {
        DataRowView d = (DataRowView)e.Row.DataItem;
        Label Label1 = (Label)e.Row.FindControl("Label2");
        // Q_ANSWER_Score is never null because the query wraps the sum in isnull. A score equal to
        // the pass mark counts as passing, for example 60 against 60.
        float ss=float.Parse(d["Q_ANSWER_Score"].ToString());
        float sss=float.Parse(d["Tst_pass"].ToString());
        if (ss >= sss)
        {
            Label1.Text = "通过";
        }
        else
        {
            Label1.Text = "未通过";
        }
        
        
        //色泽设置  
        kk = kk + 1;
        // l_in and l_out are page scripts. They receive the row, its counter value and all four
        // colours.
        e.Row.Attributes.Add("onmouseover", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");            //鼠标位于GridView1行上的颜色设置  
        e.Row.Attributes.Add("onmouseout", "l_out(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");              //鼠标离开GridView1行上的颜色设置  
        e.Row.Attributes.Add("onclick", "l_in(this," + kk + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");                  //鼠标点击GridView1行上的颜色设置  
        // kk starts at 1 and is raised before each row, so the first data row gets 2 and
        // AlterColor, and the second gets 3 and NormalColor.
        if (kk % 2 == 1)            //这个是设置奇偶行在读取后的正常行颜色  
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
/// Same colouring scheme as GridView1 but with its own counter jj and the l_in2 and l_out2 scripts,
/// and without a pass label.
/// </summary>
protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
{
    if (e.Row.RowType == DataControlRowType.DataRow && recordcount.Text != "0")
    {
        DataRowView d = (DataRowView)e.Row.DataItem;

        jj = jj + 1;
        e.Row.Attributes.Add("onmouseover", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
        e.Row.Attributes.Add("onmouseout", "l_out2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
        e.Row.Attributes.Add("onclick", "l_in2(this," + jj + ",'" + NormalColor + "','" + AlterColor + "','" + HoverColor + "','" + SelectColor + "')");
        if (jj % 2 == 1)            //这个是设置奇偶行在读取后的正常行颜色  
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
            // The pager's new one-based page goes into the text box, and bind then clamps it and
            // fetches that page.
            page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
            bind();
        }
protected void Pager_PageChanged1(object sender, EventArgs e)
{
    // Same as Pager_PageChanged but for the paper grid, and it calls bind1.
    page_indexpage.Text = Aspnetpager1.CurrentPageIndex.ToString();
    bind1();
}
/// <summary>
/// Saves the dialog. IsEdit "1" updates the record whose id is in modify.Value, and any other value
/// adds a new one. Both branches collect every failed check into one message string separated by
/// &lt;br&gt;, and they touch the model only when the string is empty.
/// </summary>
protected void LinkButton1_Click(object sender, EventArgs e)
{
    // Restores the displayed category and paper names from their hidden backups before anything
    // else runs.
    t_value.Text = t_value_bk.Value;
    Tst_papid.Text = Tst_papid_bk.Value;

    if (IsEdit.Value != "1")
    {
        string ss = "";
        if (h_value.Value == "0" )
        {
            ss = ss + "请选安排分类!<br>";
        }
        if (Tst_name.Text == "" )
        {
            ss = ss + "请输入安排名称!<br>";
        }
        // The four numeric fields are checked with int.TryParse, so the int.Parse calls below do
        // not fail. The date boxes are only checked for non-empty text, so they must hold text
        // DateTime.Parse accepts.
        if (!int.TryParse(Tst_time.Text, out _))
        {
            ss = ss + "请输入考试时间!<br>";
        }
        if (!int.TryParse(Tst_cishu.Text, out _))
        {
            ss = ss + "请输入参加次数!<br>";
        }
        if (!int.TryParse(Tst_score.Text, out _))
        {
            ss = ss + "请输入试卷分数!<br>";
        }
        if (!int.TryParse(Tst_pass.Text, out _))
        {
            ss = ss + "请输入通过分数!<br>";
        }
        if (Tst_timebegin.Text == "")
        {
            ss = ss + "请输入考试有效时间起!<br>";
        }
        if (Tst_timeend.Text == "")
        {
            ss = ss + "请输入考试有效时间至!<br>";
        }
        // At least one look option is required, and look2 also requires its text box.
        if (look1.Checked ==false && look2.Checked ==false)
        {
            ss = ss + "请选择安排选项!<br>";
        }
        else if (look2.Checked == true && Tst_look.Text == "")
        {
            ss = ss + "请输入成绩发布时间!<br>";
        }
        if (papermoder1.Checked == false && papermoder2.Checked == false)
        {
            ss = ss + "请选择试卷模式!<br>";
        }
        if (h_papid.Value == "")
        {
            ss = ss + "请选择试卷!<br>";
        }
        int returnvalue = 0;
        if (ss == "")
        {

            model.Tst_type = int.Parse(h_value.Value);
            model.Tst_name = Tst_name.Text;
            model.Tst_time = int.Parse(Tst_time.Text);
            model.Tst_cishu =int.Parse(Tst_cishu.Text);
            model.Tst_score = int.Parse(Tst_score.Text);
            model.Tst_pass = int.Parse(Tst_pass.Text);

            model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
            model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);
            string look = "";
            if (look1.Checked==true)
            {
                look = "";
            }
              else  if (look2.Checked==true)
            {
                look = Tst_look.Text;
            }
            model.Tst_look = look;
            string papermoder = "";
            // If both mode boxes are checked, the second test runs last, so "整卷" is saved.
            if (papermoder1.Checked == true)
            {
                papermoder = "单卷";
            }
            if (papermoder2.Checked == true)
            {
                papermoder = "整卷";
            }
            model.Tst_papermoder = papermoder;
            model.Tst_papid = int.Parse(h_papid.Value);

            model.Tst_bk = Tst_bk.Text;
            //添加到数据库

            try
            {
                // If Add throws, returnvalue stays 0, so the failure alert follows the error
                // alert.
                returnvalue = BLL.Add(model);
            }
            catch (Exception ex)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误!!','提示')");
                
            }
            if (returnvalue != 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加成功!!!','提示');$('#div_win').dialog('close');");
                this.bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('添加失败!!!','提示');$('#div_win').dialog('close');");
            }
        }
        else
        {
           // The collected messages go into one single-quoted alert call.
           FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ss + "','提示')");
        }
    }
    //更新信息的代码-------------
    else
    {
        string ss = "";
        if (h_value.Value == "0")
        {
            ss = ss + "请选安排分类!<br>";
        }
        if (Tst_name.Text == "")
        {
            ss = ss + "请输入安排名称!<br>";
        }
        if (!int.TryParse(Tst_time.Text, out _))
        {
            ss = ss + "请输入考试时间!<br>";
        }
        if (!int.TryParse(Tst_cishu.Text, out _))
        {
            ss = ss + "请输入参加次数!<br>";
        }
        if (!int.TryParse(Tst_score.Text, out _))
        {
            ss = ss + "请输入试卷分数!<br>";
        }
        if (!int.TryParse(Tst_pass.Text, out _))
        {
            ss = ss + "请输入通过分数!<br>";
        }
        if (Tst_timebegin.Text == "")
        {
            ss = ss + "请输入考试有效时间起!<br>";
        }
        if (Tst_timeend.Text == "")
        {
            ss = ss + "请输入考试有效时间至!<br>";
        }
        if (look1.Checked == false && look2.Checked == false)
        {
            ss = ss + "请选择安排选项!<br>";
        }
        else if (look2.Checked == true && Tst_look.Text == "")
        {
            ss = ss + "请输入成绩发布时间!<br>";
        }
        if (papermoder1.Checked == false && papermoder2.Checked == false)
        {
            ss = ss + "请选择试卷模式!<br>";
        }
        if (h_papid.Value == "")
        {
            ss = ss + "请选择试卷!<br>";
        }
        if (ss == "")
        {

            // modify.Value is set by btnModify_Click, so this branch depends on an edit having
            // been loaded first.
            model.Tst_Id = int.Parse(modify.Value.ToString());
            model.Tst_type = int.Parse(h_value.Value);

            model.Tst_name = Tst_name.Text;
            model.Tst_time = int.Parse(Tst_time.Text);
            model.Tst_cishu = int.Parse(Tst_cishu.Text);
            model.Tst_score = int.Parse(Tst_score.Text);
            model.Tst_pass = int.Parse(Tst_pass.Text);

            model.Tst_timebegin = DateTime.Parse(Tst_timebegin.Text);
            model.Tst_timeend = DateTime.Parse(Tst_timeend.Text);
            string look = "";
            if (look1.Checked == true)
            {
                look = "";
            }
            else if (look2.Checked == true)
            {
                look = Tst_look.Text;
            }
            model.Tst_look = look;
            string papermoder = "";
            if (papermoder1.Checked == true)
            {
                papermoder = "单卷";
            }
            if (papermoder2.Checked == true)
            {
                papermoder = "整卷";
            }
            model.Tst_papermoder = papermoder;
            model.Tst_papid = int.Parse(h_papid.Value);

            model.Tst_bk = Tst_bk.Text;

                     
            int returnvalue = 0;
            try
            {
                // Same error and failure handling as the add branch: an exception leaves
                // returnvalue at 0.
                returnvalue = BLL.Update(model);
            }
            catch (Exception ex)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('系统错误','提示')");
                
            }
            if (returnvalue != 0)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改成功!!','提示');$('#div_win').dialog('close');");
                this.bind();
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('记录修改失败','提示')");
                
            }  
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + ss + "','提示')");
        }
    }
}
/// <summary>
/// Cancels the dialog. It clears the hidden name backups so the next save or search does not
/// restore stale names.
/// </summary>
protected void LinkButton2_Click(object sender, EventArgs e)
{
    IsShow.Value = "0";
    t_value_bk.Value = "";
    Tst_papid_bk.Value = "";
    FastPaging.ExeScript(this.Page, UpdatePanel2, "$('#div_win').dialog('close');$(':checkbox').attr('checked', '');");
}



/// <summary>
/// Handles three commands. jointest prepares an exam start, dell deletes one attempt's answers, and
/// look opens an attempt's history.
/// </summary>
protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
{
    if (e.CommandName == "jointest")
    {
        DataTable dt = db.DataTable("select top 1 * from  tbl_test inner join tbl_paper on Pap_id=Tst_papid where Tst_Id='" + e.CommandArgument.ToString().Replace("'", "''") + "'");
        if (dt.Rows.Count > 0)
        {
               // Counts this user's distinct attempt numbers for this plan and paper. The next
               // attempt number is that count plus one.
               DataTable dt3 = db.DataTable("select count(distinct Ans_cishu) from N25_user_Answer where Ans_User_id='" + ViewState["userid"].ToString() + "' and Ans_PlanId='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Ans_PaperId='" + dt.Rows[0]["Tst_papid"].ToString() + "';");
               int k = int.Parse(dt3.Rows[0][0].ToString());
               k++;
               // Example: with two earlier attempts at second 07.1234, the key starts
               // "Exm_3_071234", followed by the hash of the session id.
               string Nx_id = "Exm_" + k.ToString() + "_" + DateTime.Now.ToString("ssffff") + HttpContext.Current.Session.SessionID.GetHashCode().ToString();
               uplanname.Text = dt.Rows[0]["Tst_name"].ToString();
               upoint.Text = dt.Rows[0]["Tst_score"].ToString();
               upasspoint.Text = dt.Rows[0]["Tst_pass"].ToString();
               utime.Text = dt.Rows[0]["Tst_time"].ToString();
               umodule.Text = dt.Rows[0]["Tst_papermoder"].ToString();

               Literal l = (Literal)this.Page.FindControl("Literal1");
               //打开开始考试
               if (dt.Rows[0]["Tst_papermoder"].ToString() == "整卷")
               {


                   // URL-encoding and then replacing ' with %27 keeps the text from ending the
                   // single-quoted onclick attribute. The link carries the current page number so
                   // the exam page can send the user back to it.
                   l.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_bk.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + Nx_id + "   \")' />";

               }
               else if (dt.Rows[0]["Tst_papermoder"].ToString() == "单卷")
               {


                   // The same link as above but pointing to the single-paper exam page. Any mode
                   // other than these two leaves Literal1 unchanged.
                   l.Text = "<img  src=\"../images/btn.gif\"  alt='开始考试' onclick='window.location.replace(location.href=\"User_Exam_sing.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + e.CommandArgument.ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer=不显示&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + Nx_id + "   \")' />";

               }

               // Receives the same exam key that the start link carries, together with the paper's
               // Pap_chuti value.
               ff.Get_Exam_paper(ViewState["userid"].ToString(), e.CommandArgument.ToString(), dt.Rows[0]["Tst_papid"].ToString(), dt.Rows[0]["Pap_chuti"].ToString(), Nx_id, this.Page, UpdatePanel5);
            
            
        }
    }
    else if (e.CommandName == "dell")
    {
        // Deletes every answer row of this user with that attempt number. The delete has no plan
        // filter.
        string sql = "delete from N25_user_Answer where Ans_User_id='" + ViewState["userid"].ToString() + "' and Ans_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "' ";
        if (!db.ExecuteSql(sql))
        {
            this.bind();
        }
    }
    else if (e.CommandName == "look")
    {
        // Loads the attempt's answer rows joined with the arrangement and the paper. The first row
        // supplies the summary labels and the link.
        DataTable dt = db.DataTable("select * from N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId  inner join tbl_paper on Pap_id=Tst_papid where ans_cishu='" + e.CommandArgument.ToString().Replace("'", "''") + "' and Ans_User_id='" + ViewState["userid"].ToString() + "'");
        if (dt.Rows.Count > 0)
        {
            uplanname.Text = dt.Rows[0]["Tst_name"].ToString();
            upoint.Text = dt.Rows[0]["Tst_score"].ToString();
            upasspoint.Text = dt.Rows[0]["Tst_pass"].ToString();
            utime.Text = dt.Rows[0]["Tst_time"].ToString();
            umodule.Text = dt.Rows[0]["Tst_papermoder"].ToString();


            openExam.ImageUrl = "~/images/btn.gif";
            // The examkey here is the attempt number itself, not a generated key.
            openExam.NavigateUrl = "User_Exam_histry_errors.aspx?user=" + ViewState["userid"].ToString() + "&planid=" + dt.Rows[0]["Ans_PlanId"].ToString() + "&planname=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_name"].ToString()).Replace("'", "%27") + "&time=" + dt.Rows[0]["Tst_time"].ToString() + "&point=" + dt.Rows[0]["Tst_score"].ToString() + "&passpoint=" + dt.Rows[0]["Tst_pass"].ToString() + "&module=" + dt.Rows[0]["Tst_papermoder"].ToString() + "&pid=" + dt.Rows[0]["Tst_papid"].ToString() + "&isanswer='不显示'&return=tbl_mytest.aspx&page=" + page_indexpage.Text + "&look=" + HttpUtility.UrlEncode(dt.Rows[0]["Tst_look"].ToString()).Replace("'", "%27") + "&examkey=" + e.CommandArgument.ToString();

            FastPaging.ExeScript(this.Page, UpdatePanel1, "opendiv();");
        }
    }
}

    /// <summary>
    /// 设置排序的方向
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        // Defaults to Descending when unset. GridView1_Sorting flips it on each click, so the
        // first click sorts ASC, the next DESC, and so on. The direction is shared by all columns,
        // so switching columns continues the alternation.
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
/// <summary>
/// Runs only when there are rows. It removes both arrow strings from every header and appends one
/// to the sorted column. It then stores the column and direction in ViewState for bind and calls
/// bindData.
/// </summary>
protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        string imgDown = FastPaging.ImgUp;
        string imgUp = FastPaging.ImgDown;

        if (int.Parse(recordcount.Text) > 0)
        {
            for (int colIndex = 0; colIndex <= ((GridView)sender).Columns.Count - 1; colIndex++)
            {
                //判断，当前程序只能用在字段是BoundField类型，如果换成其它类型如TempaleField类型的话
                //，就要修改了，为了增加通用性，我就不使用BoundField类型来定义字段了
                if (((GridView)sender).Columns[colIndex].GetType() == typeof(BoundField))
                {
                    ((BoundField)((GridView)sender).Columns[colIndex]).HtmlEncode = true;
                }
                //刷新，先去除"上"或"下"图片，再重新赋于表头
                ((GridView)sender).Columns[colIndex].HeaderText = ((GridView)sender).Columns[colIndex].HeaderText.Replace(imgUp, "");
                ((GridView)sender).Columns[colIndex].HeaderText = ((GridView)sender).Columns[colIndex].HeaderText.Replace(imgDown, "");
            }
            for (int colIndex = 0; colIndex <= ((GridView)sender).Columns.Count - 1; colIndex++)
            {
                if (e.SortExpression == ((GridView)sender).Columns[colIndex].SortExpression)
                {
                    //找到,先获取排序字段的
                    string dir = e.SortExpression.ToUpper();

                    if (GridViewSortDirection == SortDirection.Ascending)
                    {
                        //将排序的状态置为降序，以供下一次排序时判断的依据
                        GridViewSortDirection = SortDirection.Descending;
                        //在相应的栏位的表头加上向下的三角符号
                        ((GridView)sender).Columns[colIndex].HeaderText = ((GridView)sender).Columns[colIndex].HeaderText + imgUp;
                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "DESC";



                        // The ascending branch above appends imgUp, which holds
                        // FastPaging.ImgDown, and then sorts DESC.
                        this.bindData(dir, "DESC");
                    }
                    else if (GridViewSortDirection == SortDirection.Descending)
                    {
                        //将排序的状态置为升序，以供下一次排序时判断的依据
                        GridViewSortDirection = SortDirection.Ascending;
                        //在相应的栏位的表头加上向上的三角符号
                        ((GridView)sender).Columns[colIndex].HeaderText = ((GridView)sender).Columns[colIndex].HeaderText + imgDown;

                        ViewState["sort"] = e.SortExpression.ToString();
                        ViewState["sort_type"] = "ASC";
                        this.bindData(dir, "ASC");
                    }


                }
            }
        }
    }



/// <summary>
/// Sets the sort on the shared dv and then calls bind. bind replaces dv and takes its row order
/// from the ORDER BY built from ViewState["sort"] and ViewState["sort_type"].
/// </summary>
protected void bindData(string sortExpression, string sortDirection)
{
    dv.Sort = sortExpression;
    if (sortDirection != string.Empty)
        dv.Sort = sortExpression + " " + sortDirection;
    bind();
}


    /// <summary>
    /// A new paper search restores the displayed names, resets to page 1 and rebinds the paper
    /// grid.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        t_value.Text = t_value_bk.Value;
        Tst_papid.Text = Tst_papid_bk.Value;
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        Aspnetpager1.CurrentPageIndex = 1;
        bind1();
    }
    /// <summary>
    /// A new attempt search resets to page 1 before bind, so the clamp in bind does not keep a page
    /// from the old result.
    /// </summary>
    protected void Serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;

        bind();
    }


}
