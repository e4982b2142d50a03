/*
 * Runs an online exam page. On the first request it reads the paper id from the query string and
 * looks up the paper's kind and question totals. It then binds one of three group queries into
 * paper_list, and each group row binds a nested DataList1 of questions. Question binding builds
 * the inputs for fill-in, short-answer, judgment, single-choice and multiple-choice questions, and
 * stores the standard answer and keywords in hidden fields. Each answer control's change handler
 * finds its group and question by item index, scores the answer against those fields and the
 * group's score field, and writes answer and score to tbl_User_Exam. The ctrl hidden field, set to
 * "0" by the two check buttons, stops the client script those handlers emit when an update call
 * returns false.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Text.RegularExpressions;
using DataBase;
using OnLineTest_quanxian;
public partial class _User_Exam_bk : System.Web.UI.Page
{
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// Holds the raw "time" query value on the first request and stays "0" when it is absent. As an
    /// ordinary field it is not restored on postbacks.
    /// </summary>
    public string minute = "0";
    /// <summary>
    /// Each bind method rebuilds this paging state on every call. pagesize is 100 for bind and 20
    /// for bind1 and bind2, pagecount is the ceiling of recordnum over pagesize, and pageIndex is
    /// the zero-based form of the number in page_indexpage.
    /// </summary>
    private int pagesize = 0;
    private int pagecount = 0;
    private int pageIndex;
    private int k = 0;
    private int recordnum = 0;

    //转义SQL字符串中的单引号
    private static string sqlstr(object value)
    {
        // Doubling each single quote lets the value sit inside a quoted SQL literal; for example,
        // O'Neil becomes O''Neil. Convert.ToString turns null into an empty string, so a null
        // value yields ''. Only quotes are touched, so the result belongs inside single-quoted
        // string literals.
        return Convert.ToString(value).Replace("'", "''");
    }

    /// <summary>
    /// Everything here runs only on the first request; postbacks rely on the controls and ViewState
    /// built now. When there is no pid query value, or pid matches no paper, the response is ended
    /// with nothing bound.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!this.IsPostBack)
        {
            //判断该用户有无此权限
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            OnLineTest_quanxian.GetUser g = new GetUser();
            // The user id goes into ViewState because the teacher lookup, the nested exam binding
            // and every answer update filter by it on later postbacks.
            ViewState["userid"] = g._UserId;


            //排序初始
            ViewState["sort"] = "";//系统默认排序,单击duss列标题时排序
            if (Request["time"] != null)
            {
                minute = Request["time"].ToString();
            }
            if (Request["pid"] != null)
            {

                // top 1 means only the first matching teacher row fills xm and name. If no row
                // matches, both ViewState keys stay unset.
                System.Data.DataTable dt_tea = db.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" + sqlstr(ViewState["userid"].ToString()) + "'");
                if (dt_tea.Rows.Count > 0)
                {
                    ViewState["xm"] = dt_tea.Rows[0]["TeaName"].ToString();
                    ViewState["name"]= dt_tea.Rows[0]["TeaItemNo"].ToString();
                }

                //检查该试卷内有无题目
                DataTable dtpaper = db.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + sqlstr(Request["pid"].ToString()) + "' ");
                // The paper row carries derived totals: kk counts chosen fixed topics, suiji_tishu
                // sums Tid_Count over the paper's make rows, and DS_count adds that sum to the
                // count of joined GSChooseTopic rows. SUM over no rows is NULL, which ToString on
                // DBNull renders as "", while COUNT gives 0. That is why the first branch tests
                // for "0" and the other two test for "".
                if (dtpaper.Rows.Count > 0)
                {
                    // Pap_chuti is saved so Pager_PageChanged can pick the same bind method on
                    // later postbacks.
                    ViewState["Pap_chuti"] = dtpaper.Rows[0]["Pap_chuti"].ToString();
                    // Each of the three paper kinds has its own bind method. A Pap_chuti value
                    // matching none of the three leaves both lists unbound.
                    if (dtpaper.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                    {
                        //如果内容为空则提示并关闭窗口
                        if (dtpaper.Rows[0]["kk"].ToString() == "0")
                        {
                            // The alert and window.close only run in the browser once the page
                            // arrives, so the server still goes on to call bind below.
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");

                        }
                        bind();

                    }
                    else if (dtpaper.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                    {
                        //如果内容为空则提示并关闭窗口
                        if (dtpaper.Rows[0]["suiji_tishu"].ToString() == "")
                        {
                            // An empty random paper shows up as "" because suiji_tishu is a SUM. A
                            // paper whose rows all have Tid_Count 0 gives "0" and passes this
                            // test.
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind1();
                    }
                    else if (dtpaper.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                    {
                        //如果内容为空则提示并关闭窗口
                        if (dtpaper.Rows[0]["DS_count"].ToString() == "")
                        {
                            // DS_count is "" whenever the Tid_Count sum is NULL, even if
                            // GSChooseTopic rows exist, because NULL plus a count stays NULL in
                            // SQL.
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind2();

                    }

                }
                else
                {
                    // A pid that matches no paper ends the request here, so no binding happens.
                    Response.End();
                } 
               
            }
            else
            {
                // A request without a pid is stopped the same way.
                Response.End();
            }
        }
    }



    /// <summary>
    /// Sends the user back to the address in the return query value, with the page query value
    /// appended. Both values must be present, since ToString is called on them directly. An address
    /// that IsLocalUrl rejects leaves the user on this page with no message.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string back = Request["return"].ToString();
        if (IsLocalUrl(back))
        {
            // For example, return=/exam/list.aspx with page=3 redirects to /exam/list.aspx?page=3.
            Response.Redirect(back + "?page=" + Request["page"].ToString());
        }
    }

    //仅允许站内相对地址
    private static bool IsLocalUrl(string url)
    {
        return url != "" && url.IndexOf(':') < 0 && url.IndexOf('\\') < 0 && !url.StartsWith("//") && !url.Any(c => c <= ' ');
    }

    /// <summary>
    /// Binds the groups of a fixed paper. It counts the rows matching the paper filter, clamps the
    /// page number, builds paged SQL through PagingHelper and binds paper_list, whose ItemDataBound
    /// then fills each group's questions. bind1 and bind2 follow the same flow and differ in page
    /// size and in how the tishu column is computed.
    /// </summary>
    protected void bind()
    {
        pagesize =100;
        DataBase.FastPaging sp = new FastPaging();
        string _where = "";
        // _where is built from the current pid and appended to both the count query and the data
        // query, so the two count and fetch the same rows.
        _where = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        //先判断是否为0
        string sql_comb = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + _where;

      
        // GetrecordCount's result must parse as an integer, or Int32.Parse throws here.
        recordnum = Int32.Parse(sp.GetrecordCount(sql_comb));
        recordcount.Text = recordnum.ToString();

        // With no rows the panel is hidden. pagecount then comes out 0 below, so the page number
        // is clamped down to 0 and back up to 1.
        if (recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        // This is ceiling division: 250 rows at 100 per page give 2 with remainder 50, so 3 pages,
        // while exactly 200 rows give 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);

        // page_indexpage must hold an integer. It is clamped to 1..pagecount, and the lower bound
        // is applied last so that an empty result still lands on page 1.
        if (Int32.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (Int32.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based and shown in lb_pageid, while CreatePagingSql and the pager both
        // take the one-based number, hence the +1 below.
        this.pageIndex = int.Parse(this.page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string temp;
        // With no sort column the groups follow Tid_xuhao ascending. Otherwise the order text is
        // sort and sort_type joined by a space, for example "Tid_xuhao DESC".
        if (this.ViewState["sort"].ToString() == "")
        {
            // For fixed papers, tishu is the number of ChooseTopic rows whose Gtid equals the
            // group's tid.
            temp = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid  " + _where + "", "Tid_xuhao ASC");
        }
        else
        {
            temp = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid " + _where + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        System.Data.DataSet ds = new System.Data.DataSet();

        // The page query runs even when the count is 0; its result goes unused because of the
        // early return below.
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, temp);


        // Returning before the pager is set means an empty paper leaves PagerButtom with whatever
        // RecordCount and PageSize it already had.
        if (recordnum == 0)
        {
            paper_list.Visible = false;
            return;
        }
        else
        {
            paper_list.Visible = true;
        }
        paper_list.DataSource = ds;

        // DataBind raises paper_list_ItemDataBound once per group row. That handler binds the
        // group's DataList1, which in turn raises DataList1_ItemDataBound once per question.
        paper_list.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        // The pager gets the one-based page number straight from page_indexpage, which is the
        // value Pager_PageChanged copies back on the next page change.
        PagerButtom.CurrentPageIndex = int.Parse(this.page_indexpage.Text);

        
    }

    /// <summary>
    /// Binds the groups of a random paper in pages of 20, using the same count query and page
    /// clamping as bind.
    /// </summary>
    protected void bind1()
    {
        pagesize =20;
        DataBase.FastPaging sp = new FastPaging();
        string _where = "";
        _where = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        //先判断是否为0
        string sql_comb = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + _where;

        recordnum = Int32.Parse(sp.GetrecordCount(sql_comb));
        recordcount.Text = recordnum.ToString();

        if (recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }

        // At 20 per page, 45 rows give 45/20 = 2 plus one page for the remainder of 5, so 3 pages,
        // while 40 rows give exactly 2.
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);

        if (Int32.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (Int32.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        this.pageIndex = int.Parse(this.page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string temp;
        if (this.ViewState["sort"].ToString() == "")
        {
            // Here tishu is read straight from the group's Tid_Count column rather than counted
            // from ChooseTopic rows as in bind.
            temp = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + _where + "", "Tid_xuhao ASC");
        }
        else
        {
            temp = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + _where + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        System.Data.DataSet ds = new System.Data.DataSet();

        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, temp);


        // As in bind, an empty paper hides paper_list and leaves the pager untouched.
        if (recordnum == 0)
        {
            paper_list.Visible = false;
            return;
        }
        else
        {
            paper_list.Visible = true;
        }
        paper_list.DataSource = ds;

        paper_list.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(this.page_indexpage.Text);
    }

    /// <summary>
    /// Binds the groups of a combined paper, 20 per page, with the same count and clamping steps as
    /// bind and bind1.
    /// </summary>
    protected void bind2()
    {
        pagesize = 20;
        DataBase.FastPaging sp = new FastPaging();
        string _where = "";
        _where = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        //先判断是否为0
        string sql_comb = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + _where;

        recordnum = Int32.Parse(sp.GetrecordCount(sql_comb));
        recordcount.Text = recordnum.ToString();

        if (recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }

        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);

        // If the box holds 9 but only 4 pages exist, it is reset to 4 before the query is built.
        if (Int32.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (Int32.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        this.pageIndex = int.Parse(this.page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string temp;
        if (this.ViewState["sort"].ToString() == "")
        {
            // tishu adds Tid_Count to the number of GSChooseTopic rows whose GStid equals the
            // group's tid; for example, Tid_Count 5 with 3 such rows gives 8.
            temp = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + _where + "", "Tid_xuhao ASC");
        }
        else
        {
            temp = PagingHelper.CreatePagingSql(recordnum, pagesize, this.pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + _where + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        System.Data.DataSet ds = new System.Data.DataSet();

        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, temp);


        if (recordnum == 0)
        {
            paper_list.Visible = false;
            return;
        }
        else
        {
            paper_list.Visible = true;
        }
        paper_list.DataSource = ds;

        paper_list.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(this.page_indexpage.Text);
    }

    /// <summary>
    /// Runs on pager clicks and from btn_serch_Click. It copies the pager's one-based page into
    /// page_indexpage, then rebinds with the method matching the paper kind saved in Page_Load.
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        // Convert.ToString turns a missing ViewState entry into "", which falls through to bind,
        // the same method used for "固定试卷".
        string chuti = Convert.ToString(this.ViewState["Pap_chuti"]);
        if (chuti == "随机试卷")
            bind1();
        else if (chuti == "固定随机")
            bind2();
        else
            bind();
    }

    /// <summary>
    /// Maps an option position to a letter: 1 gives "A", 3 gives "C", and so on up to 18, which
    /// gives "R". Zero, negative numbers and anything above 18 give an empty string.
    /// </summary>
    protected string ssto(int k)
    {
        string ss = "";
        if (k == 1)
        {
            ss = "A";
        }
        else if (k == 2)
        {
            ss = "B";
        }
        else if (k == 3)
        {
            ss = "C";
        }
        else if (k == 4)
        {
            ss = "D";
        }
        else if (k == 5)
        {
            ss = "E";
        }
        else if (k == 6)
        {
            ss = "F";
        }
        else if (k == 7)
        {
            ss = "G";
        }
        else if (k == 8)
        {
            ss = "H";
        }
        else if (k == 9)
        {
            ss = "I";
        }
        else if (k == 10)
        {
            ss = "J";
        }
        else if (k == 11)
        {
            ss = "K";
        }
        else if (k == 12)
        {
            ss = "L";
        }
        else if (k == 13)
        {
            ss = "M";
        }
        else if (k == 14)
        {
            ss = "N";
        }
        else if (k == 15)
        {
            ss = "O";
        }
        else if (k == 16)
        {
            ss = "P";
        }
        else if (k == 17)
        {
            ss = "Q";
        }
        else if (k == 18)
        {
            ss = "R";
        }
        return ss;
    }
    
    /// <summary>
    /// This question number is shared by every DataList1 on the page. As an instance field it
    /// restarts at 0 with each request and keeps climbing across groups, so if the first group
    /// holds 3 questions, the second group's first question is shown as 4.
    /// </summary>
    int topid = 0;
    /// <summary>
    /// Fills one question row with its number, its stem, and a layout chosen by whether Top_answer
    /// is empty and by tbl_Mbname. Text questions get their standard answer and keywords in the
    /// answer and guanjianci hidden fields. Choice questions get option lists from Sub_Choice and
    /// the correct option numbers in answer, which the change handlers later compare against.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)          //如果是绑定项 或者是绑定交替项   
        {
            topid++;
            Label ordno = (Label)e.Item.FindControl("Label4");
            ordno.Text = topid.ToString() + ". ";


            DataRowView rowv = (DataRowView)e.Item.DataItem;

            Literal lb = (Literal)e.Item.FindControl("Label1");
            string ss = "";

            // The stem is HTML-decoded and passed through ParseTags before display. The same text
            // ss is later split to find the blanks of a fill-in question.
            ss = OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(rowv["Top_Theme"].ToString()));
            lb.Text = ss;


            Panel p_fou = (Panel)e.Item.FindControl("Panel2");
            Panel p_fill = (Panel)e.Item.FindControl("Panel3");
            Panel p_answer = (Panel)e.Item.FindControl("Panel4");
            Panel pa_judg = (Panel)e.Item.FindControl("Panel5");
            Panel AnswerMark = (Panel)e.Item.FindControl("AnswerMark"); //点评图片DIV
            // Panel4 holds the fill-in blanks and is shown only when the question turns out to be
            // "填空题".
            p_answer.Visible = false;

            #region 不同类型的题目展示方式
            if (rowv["Top_answer"].ToString() != "")               //如果不为空的话  为填空题或简答题
            {

                pa_judg.CssClass = "";
                HiddenField an_2 = (HiddenField)e.Item.FindControl("answer");
                HiddenField an_fill = (HiddenField)e.Item.FindControl("guanjianci");
                #region 填空题
                if (rowv["tbl_Mbname"].ToString() == "填空题")
                {
                    // The stem literal is hidden because its text is rebuilt piece by piece in the
                    // l labels, with a textbox after each piece.
                    lb.Visible = false;
                    p_answer.Visible = true;                        //true 为显示    
                    // Each ')' ends one blank: ss = "ab()cd()" splits into "ab(", "cd(" and "", so
                    // len is 2, and each label gets its piece minus the last character, here "ab"
                    // and "cd". Each piece before a ')' must hold at least one character for that
                    // Substring.
                    int len = ss.Split(')').Length - 1;

                    HiddenField fill_count = (HiddenField)e.Item.FindControl("fill_count");
                    // fill_count tells Button2_Click and the t handlers how many t boxes to read.
                    // It records len even when fewer l or t controls exist, and the null checks
                    // skip any missing ones.
                    fill_count.Value = len.ToString();
                    for (int i = 0; i < len; i++)
                    {
                        Label lb_so = (Label)e.Item.FindControl("l" + i);
                        if (lb_so != null)
                        {
                            lb_so.Text = ss.Split(')')[i].ToString().Substring(0, ss.Split(')')[i].ToString().Length  - 1);
                            lb_so.Visible = true;
                            
                        }

                        TextBox tt = (TextBox)e.Item.FindControl("t" + i);
                        if (tt != null)
                        {
                            // Each blank textbox is cleared on every bind, so answers saved
                            // earlier are not shown again here.
                            tt.Text = "";
                            tt.Visible = true;
                        }
                    }
                    Literal lt = (Literal)e.Item.FindControl("Literal1");
                    Label label = (Label)e.Item.FindControl("Label3");
                    lt.Visible = false;
                    // Label3 shows the standard answer. The answer hidden field keeps it for
                    // grading, where the t handlers split blanks on '^', and guanjianci keeps the
                    // keywords.
                    label.Text = rowv["Top_answer"].ToString();
                    an_2.Value = rowv["Top_answer"].ToString();
                    an_fill.Value = rowv["Top_KeyWord"].ToString();
                    p_fou.Visible = false;
                    // Both Panel2 and Panel3 are hidden, leaving the blanks panel as the only
                    // input area.
                    p_fill.Visible = false;

                }
                #endregion
                #region 简答中的
                //简答中的
                else if (rowv["tbl_Mbname"].ToString() == "简答题")
                {
                    // Unlike fill-in questions, this branch leaves the stem literal Label1 and
                    // Panel3 visible and keeps Panel4 hidden.
                    Literal lt = (Literal)e.Item.FindControl("Literal1");
                    Label label = (Label)e.Item.FindControl("Label3");
                    lt.Visible = false;
                    label.Text = rowv["Top_answer"].ToString();
                    an_2.Value = rowv["Top_answer"].ToString();
                    an_fill.Value = rowv["Top_KeyWord"].ToString();
                    p_fou.Visible = false;
                }
                #endregion
            }
            else
            {
                // For choice questions the comment mark and Panel3 are hidden, and the options
                // come from the Sub_Choice rows for this Top_id, in the order the query returns
                // them.
                AnswerMark.Visible = false;
                p_fill.Visible = false;
                DataTable dt_jj = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + rowv["Top_id"].ToString() + "';");
                if (dt_jj.Rows.Count > 0)
                {

                    Literal lt = (Literal)e.Item.FindControl("Literal1");
                    Label label = (Label)e.Item.FindControl("Label3");
                    HiddenField an = (HiddenField)e.Item.FindControl("answer");
                    string answer_s = "";
                    string answerno = "";
                    // For "判断题" the option literal is emptied and later hidden, and the choices
                    // appear only as radio items. Other kinds list every option in an HTML table
                    // above the list controls.
                    if (rowv["tbl_Mbname"].ToString() == "判断题")
                    {
                        lt.Text = "";
                    }
                    else
                    {
                        lt.Text = "<table borde='0' cellpadding='2' cellspacing='0' >";

                    }
                    RadioButtonList sins = (RadioButtonList)e.Item.FindControl("singchoose");
                    CheckBoxList doub = (CheckBoxList)e.Item.FindControl("doubchoose");


                    for (int i = 0; i < dt_jj.Rows.Count; i++)
                    {
                        if (rowv["tbl_Mbname"].ToString() == "判断题")
                        {
                            lt.Visible = false;
                            // Only rows whose SubCho_IsTrueAnswer is "1" go into the answer.
                            // answer_s holds display text for Label3 and answerno holds option
                            // numbers for grading, both ending in a comma.
                            if (dt_jj.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                answer_s += ff.Get_panduan(dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString()) + ",";
                                answerno += dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                            }

                        }
                        else
                        {
                            lt.Text += "<tr><td>" + dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dt_jj.Rows[i]["SubCho_Answer_Content"].ToString()) + "</td></tr>";
                            if (dt_jj.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                answer_s += dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                                answerno += dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                            }

                        }

                        // The option number is both the text and the value for single and multiple
                        // choice. For "多项选择题" the radio list is hidden, so only the checkbox list
                        // stays visible for Button2_Click to check.
                        if (rowv["tbl_Mbname"].ToString() == "单项选择题")
                        {
                            sins.Items.Add(new ListItem(dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString(), dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (rowv["tbl_Mbname"].ToString() == "判断题")
                        {
                            sins.Items.Add(new ListItem(ff.Get_panduan(dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString()), dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (rowv["tbl_Mbname"].ToString() == "多项选择题")
                        {
                            sins.Visible = false;
                            doub.Items.Add(new ListItem(dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString(), dt_jj.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                        }
                    }
                    // Trimming the trailing comma needs at least one correct row. Two correct
                    // options A and C give answerno "A,C,", stored as "A,C", which is the exact
                    // form doubchoose_SelectedIndexChanged rebuilds from the checked items.
                    label.Text = answer_s.Substring(0, answer_s.Length - 1);

                    an.Value = answerno.Substring(0, answerno.Length - 1);
                    // The closing tag is added in every case, including judgment questions whose
                    // literal was emptied and hidden.
                    lt.Text += "</table>";
                }

            }

            #endregion
        }
    }

    /// <summary>
    /// Finds the blank's question item one naming container up and its group four parents further
    /// out. It then shows a message with the group index, item index, the question's data key and
    /// the text, and writes nothing to the database.
    /// </summary>
    private void tt_TextChanged(object sender, EventArgs e)
    {

        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        // The length of this Parent chain mirrors how deep the textbox sits in the templates;
        // moving the textbox into another container changes which item is reached.
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        TextBox text = (TextBox)sender;

        FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!" + ii + "-" + i + "" + dl.DataKeys[i].ToString() + "-" + text.Text + "')");
    }
    /// <summary>
    /// Pager_PageChanged reads the page from PagerButtom, so setting CurrentPageIndex to 1 here is
    /// what makes the rebind after a search start on page 1.
    /// </summary>
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        //搜索到后跳转到第一页
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        Pager_PageChanged(sender, e);
    }


    /// <summary>
    /// Runs once per group row during paper_list.DataBind. It binds the nested DataList1 with this
    /// user's rows for the group, then appends the group's buttons to the two answer-card literals.
    /// </summary>
    protected void paper_list_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)          //如果是绑定项 或者是绑定交替项   
        {
            DataRowView rowv = (DataRowView)e.Item.DataItem;

            //绑定子级	
            DataList dl_topic = (DataList)e.Item.FindControl("DataList1");

            // planid and pid come straight from the query string and must be present; Tid ties the
            // nested list to this group.
            DataTable dt = ff.Get_Exam(ViewState["userid"].ToString(),Request["planid"].ToString(), Request["pid"].ToString(), rowv["Tid"].ToString());
            dl_topic.DataSource = dt;
            // This binding raises DataList1_ItemDataBound for each question, which advances the
            // shared topid counter.
            dl_topic.DataBind();

            //添加右侧答题卡
            Literal ss = (Literal)Page.FindControl("Literal2");
            // Literal2 and Literal3 are looked up on the page itself rather than inside the list
            // item. += adds one button per group, so the card lists groups in the order paper_list
            // binds them. Each button calls the client function btnClick with the group's TidType
            // and Typ_name.
            ss.Text += "<input type='button' id='btnbottom" + rowv["TidType"].ToString() + "' name='btnbottom' value='" + rowv["Typ_name"].ToString() + "' onclick=btnClick(" + rowv["TidType"].ToString() + ",'" + rowv["Typ_name"].ToString() + "') class='button_b' />";
            Literal ss1 = (Literal)Page.FindControl("Literal3");
            // Literal3 gets the same button as Literal2, with a "btn" id prefix instead of
            // "btnbottom".
            ss1.Text += "<input type='button' id='btn" + rowv["TidType"].ToString() + "' name='btn' value='" + rowv["Typ_name"].ToString() + "' onclick=btnClick(" + rowv["TidType"].ToString() + ",'" + rowv["Typ_name"].ToString() + "') class='button_b' />";

        }
    }



    /// <summary>
    /// Walks every question of every group in display order and collects the numbers of unanswered
    /// ones. It then sets ctrl to "0" and asks the browser to confirm submission, calling
    /// submitExam only if the user agrees.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)//交卷
    {

        #region 判断题目是否都做过了
        string shijuan = "";

        // i_XU counts questions across groups in the same order that topid numbered them, so the
        // reported numbers match the on-screen labels.
        int i_XU = 0;
        string kk = "";
        System.Text.StringBuilder sb = new StringBuilder();
        for (int a = 0; a < paper_list.Items.Count; a++)
        {

            DataList dd = (DataList)paper_list.Items[a].FindControl("DataList1");
            for (int i = 0; i < dd.Items.Count; i++)
            {
                i_XU++;
                //判断是否为多选题
                CheckBoxList doub = (CheckBoxList)dd.Items[i].FindControl("doubchoose");
                if (doub.Visible == true)
                {
                    // A visible checkbox list counts as unanswered only if it has options and none
                    // is checked; an empty list is never reported.
                    if (doub.SelectedIndex == -1 && doub.Items.Count != 0)
                    {
                        shijuan += i_XU + ",";
                    }
                    else
                    {
                        kk = "";
                        for (int o = 0; o < doub.Items.Count; o++)
                        {
                            if (doub.Items[o].Selected == true)
                            {
                                kk += doub.Items[o].Value;
                            }
                        }
                    }
                }
                //判断是否为选择题
                RadioButtonList sins = (RadioButtonList)dd.Items[i].FindControl("singchoose");
                // DataList1_ItemDataBound hides the radio list only for multiple choice, so a text
                // question's radio list can be visible with no items. The Items.Count test keeps
                // such a row from being reported.
                if (sins.Visible == true)
                {
                    if (sins.Items.Count != 0 && sins.SelectedIndex == -1)
                    {
                        shijuan += i_XU + ",";
                    }
                    else
                    {
                        kk = sins.SelectedValue;
                    }
                }
                //判断是否为简答题
                TextBox fill = (TextBox)dd.Items[i].FindControl("fill1");
                // fill1 counts as unanswered only when it is visible and its text is exactly
                // empty; whitespace counts as an answer.
                if (fill.Visible == true)
                {
                    if (fill.Text == "")
                    {
                        shijuan += i_XU + ",";
                    }
                    else
                    {
                        kk = fill.Text;
                    }
                }
                //判断是否为填空题
                HiddenField fill_count = (HiddenField)dd.Items[i].FindControl("fill_count");
                int count = 0;
                // fill_count is parsed for every question, not just fill-in ones, so its value
                // must be an integer in every row; a row with 0 skips the loop.
                count = Int32.Parse(fill_count.Value);

                for (int d = 0; d < count; d++)
                {
                    TextBox tt = (TextBox)dd.Items[i].FindControl("t" + d);
                    if (tt != null)
                    {
                        if (tt.Text == "")
                        {
                            shijuan += i_XU + ",";
                            // One empty blank is enough to report the question, and break keeps it
                            // from being listed once per empty blank.
                            break;
                        }

                    }
                }
            }
        }
        #endregion

        // Once ctrl holds "0", the change handlers stop emitting btnClick1 after an update call
        // returns false.
        ctrl.Value = "0"; 
        // The list keeps its trailing comma, for example "3,7,". clear_choose runs first, then the
        // confirm dialog calls submitExam only when the user answers yes.
        FastPaging.ExeScript(this.Page, UpdatePanel1, "clear_choose();jConfirm('第" + shijuan + "题未作答,是否要交卷?', '确认对话框', function(r){ if (r==true){submitExam(); };});");
    }
    /// <summary>
    /// Grades a single-choice or judgment answer as soon as the selection changes. An exact value
    /// match earns the full group score and anything else earns 0; the method then updates this
    /// user's row for the question, plan and paper.
    /// </summary>
    protected void singchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((RadioButtonList)sender).NamingContainer;
        // The radio list's own naming container is the question item. Three Parent steps out reach
        // the nested DataList, whose naming container is the group item, so i indexes DataList1
        // and ii indexes paper_list. The blank textboxes sit one container deeper and need four
        // steps.
        DataListItem dlitem1 = (DataListItem)((RadioButtonList)sender).Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");
        //选择的值
        RadioButtonList dbs = (RadioButtonList)sender;
        //标准答案
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");

        // TidType and score live in the group item, so every question in a group shares one score
        // value.
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");



        //存储最终结果
        int d_static = 0;
        if (dbs.SelectedValue == hf_an.Value)                            //如果答案一致
        {
            HiddenField score = (HiddenField)paper_list.Items[ii].FindControl("score"); //得分
            // score must parse as an integer here, whereas fill1_TextChanged and the t handlers
            // parse it as a float.
            d_static = Int32.Parse(score.Value);
        }
        else
        {
            d_static = 0;                                    //分数清零
        }
        

        //将其存入数据库
        string update = "";
        // Each string value is quote-escaped by sqlstr; d_static is an int and goes in bare. The
        // statement only updates an existing row, so if none matches, nothing is stored.
        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(dbs.SelectedValue) + "',Exa_static=" + d_static + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        // btnClick1 is sent only when the update call returns false and ctrl is not "0".
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }

    }
    /// <summary>
    /// Grades a multiple-choice answer only as a whole. The checked values are joined in list order
    /// and must equal the stored answer exactly; there is no partial credit.
    /// </summary>
    protected void doubchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((CheckBoxList)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((CheckBoxList)sender).Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;


        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");
        //选择的值
        CheckBoxList dbs = (CheckBoxList)sender;
        //标准答案
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        int d_static = 0;
        string selects = "";
        if (dbs.Items.Count > 0)
        {
            for (int o = 0; o < dbs.Items.Count; o++)
            {
                if (dbs.Items[o].Selected == true)
                {
                    // Items are scanned in list order, which is the Sub_Choice row order used to
                    // build the answer, so checking C before A still yields "A,C".
                    selects += dbs.Items[o].Value + ",";
                }
            }
        }
        string select1 = "";
        // An empty selection gives "", which never equals a non-empty answer, so clearing every
        // box writes a score of 0.
        if (selects.Length > 0)
        {
            select1 = selects.Substring(0, selects.Length-1);
        }
        else
        {
            select1 = "";
        }
        // For example, with answer "A,C", checking A and C earns the group's full score, while A,
        // B and C gives "A,B,C" and scores 0.
        if (select1 == hf_an.Value)                            //如果答案一致
        {
            HiddenField score = (HiddenField)paper_list.Items[ii].FindControl("score"); //得分
            d_static = Int32.Parse(score.Value);

        }
        else
        {
            d_static = 0;                                    //分数清零
        }


        string update = "";
        // select1 is stored as the answer even when it scores 0, so the row reflects the boxes as
        // they now stand.
        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select1) + "',Exa_static=" + d_static + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";

        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }

    }
    /// <summary>
    /// Grades a short-answer question. An exact match with the standard answer earns the full group
    /// score; otherwise each keyword found anywhere in the text earns an equal share.
    /// </summary>
    protected void fill1_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        // guanjianci holds keywords separated by ",,". Regex.Split treats ",," literally since it
        // has no special characters, and IgnoreCase has no effect on it.
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        float d_static = 0;
        // The exact comparison is case- and space-sensitive, with no trimming.
        if (hf_an.Value == dbs.Text)
        {

            HiddenField score = (HiddenField)paper_list.Items[ii].FindControl("score"); //得分

            d_static = float.Parse(score.Value);                        //增加分数
        }
        else
        {
            if (hf_guan.Value != "")
            {
                // For example, score 10 with keywords "a,,b,,c,,d" gives four pieces worth 2.5
                // each, so text containing a and c scores 5.0. An empty piece, such as one from a
                // trailing ",,", matches every text because IndexOf of an empty string returns 0.
                for (int p = 0; p < Regex.Split(hf_guan.Value, ",,", RegexOptions.IgnoreCase).Length; p++)
                {

                    if (dbs.Text.IndexOf(Regex.Split(hf_guan.Value, ",,", RegexOptions.IgnoreCase)[p].ToString()) != -1)
                    {
                        HiddenField score = (HiddenField)paper_list.Items[ii].FindControl("score"); //得分

                        d_static+=(float.Parse(score.Value)/Regex.Split(hf_guan.Value, ",,", RegexOptions.IgnoreCase).Length);                        //增加分数

                    }
                }
            }
        }
        //存入数据库
        string update = "";
        // F1 keeps one decimal, so a single keyword match out of three on a score of 10 is written
        // as 3.3.
        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(dbs.Text) + "',Exa_static=" + d_static.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }

    }
    /// <summary>
    /// Regrades a whole fill-in question whenever its first blank changes. Every blank is read
    /// again, each correct blank earns the score divided by the blank count, and all blanks are
    /// saved as one '^'-joined answer.
    /// </summary>
    protected void t0_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        // This needs four Parent steps, one more than fill1 and the choice lists, because the
        // blanks sit one container deeper.
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        // g is the blank count from fill_count. The loop variable ff is local and hides the field
        // of the same name inside this loop.
        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    // Blanks beyond the '^' pieces of the standard answer score 0: with answer
                    // "a^b" and three blanks, the third blank is still saved but earns nothing.
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        // For example, with score 6, three blanks and answer "a^b^c", typing a, x,
                        // c scores 2 + 0 + 2 = 4.0. Both sides are trimmed, but the match is
                        // case-sensitive.
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                // The keywords for blank ff are the ff-th '^' piece of guanjianci,
                                // with alternatives split on ",,". Unlike fill1, each alternative
                                // must equal the trimmed text rather than merely occur in it.
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                // sccc is reset at the top of each blank, so f_score gains one blank's share at a
                // time.
                f_score +=sccc;
           
                // Blanks are saved trimmed, and the final Substring drops the trailing '^'. That
                // Substring needs at least one t control to have been found, since select is empty
                // otherwise.
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the second blank with the same full regrade as t0_TextChanged, so whichever blank
    /// changes, the row is rewritten from all blanks.
    /// </summary>
    protected void t1_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        // With two blanks and a score of 5, each correct blank is worth 2.5, and the total is
        // written as 0.0, 2.5 or 5.0.
        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        // Typing " x " and "y" in two blanks stores "x^y", since each blank is trimmed before
        // joining.
        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the third blank with the same regrade as t0_TextChanged.
    /// </summary>
    protected void t2_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        // answer holds the standard blanks joined by '^', as DataList1_ItemDataBound stored them
        // from Top_answer.
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        // An exact match sets the share with = rather than +=, so this path never
                        // gives one blank more than one share.
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        // Keyword alternatives add with +=, so a keyword list such
                                        // as "x,,x" for one blank lets the text x add two shares.
                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the fourth blank, regrading the whole question like the other t handlers.
    /// </summary>
    protected void t3_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        // score is the group's hidden field, so all blanks of every question in a group divide the
        // same total.
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            // With keywords "p^q" and four blanks, blanks three and four have no
                            // keyword piece and can only score by exact match.
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        // Every WHERE value goes through sqlstr, and f_score is written as a number with one
        // decimal.
        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the fifth blank with the same grading as the other t handlers.
    /// </summary>
    protected void t4_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        // Trimming both sides means " 42 " matches a stored "42".
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the sixth blank with the same grading as the other t handlers.
    /// </summary>
    protected void t5_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            // Float division keeps fractions: a score of 10 over 3 blanks gives
                            // about 3.33 per blank, and a single correct blank is saved as 3.3.
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the seventh blank with the same grading as the other t handlers.
    /// </summary>
    protected void t6_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                // An empty standard answer skips scoring for every blank, but the text is still
                // saved with a score of 0.0.
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the eighth blank with the same grading as the other t handlers.
    /// </summary>
    protected void t7_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            // The keyword check runs only after the exact match fails, so a blank
                            // cannot earn shares from both paths.
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the ninth blank with the same grading as the other t handlers.
    /// </summary>
    protected void t8_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            // FindControl returns null for a t index the item does not contain, and such blanks
            // add nothing to the score or the saved text.
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    /// <summary>
    /// Handles the tenth blank with the same grading as the other t handlers.
    /// </summary>
    protected void t9_TextChanged(object sender, EventArgs e)
    {
        DataListItem dlitem = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dlitem1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = dlitem.ItemIndex;
        int ii = dlitem1.ItemIndex;

        DataList dl = (DataList)paper_list.Items[ii].FindControl("DataList1");

        //得到输入的值
        TextBox dbs = (TextBox)sender;
        //标准答案
        HiddenField fill = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField hf_an = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField hf_guan = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField hf_so = (HiddenField)paper_list.Items[ii].FindControl("score");
        //类型
        HiddenField hf_type = (HiddenField)paper_list.Items[ii].FindControl("TidType");


        //存储最终结果
        string select = "";
        float sccc = 0;
        float f_score = 0;

        for (int g = Int32.Parse(fill.Value), ff = 0; ff < g; ff++)
        {
            sccc = 0;
            TextBox tt = (TextBox)dl.Items[i].FindControl("t" + ff);
            if (tt != null)
            {
                if (hf_an.Value != "")
                {
                    if (ff <= hf_an.Value.Split(Convert.ToChar("^")).Length - 1)
                    {
                        if (tt.Text.Trim() == hf_an.Value.Split(Convert.ToChar("^"))[ff].ToString().Trim())
                        {
                            sccc = (float.Parse(hf_so.Value) / g);
                        }
                        else if (hf_guan.Value != "")
                        {
                            if (ff <= hf_guan.Value.Split(Convert.ToChar("^")).Length - 1)
                            {
                                string guan = hf_guan.Value.Split(Convert.ToChar("^"))[ff].ToString();
                                for (int p = 0; p < Regex.Split(guan, ",,", RegexOptions.IgnoreCase).Length; p++)
                                {
                                    if (tt.Text.Trim() == Regex.Split(guan, ",,", RegexOptions.IgnoreCase)[p].ToString().Trim())
                                    {

                                        sccc += (float.Parse(hf_so.Value) / g);                     
                                    }
                                }
                            }
                        }
                        
                    }
                }
                f_score +=sccc;
           
                select = select + tt.Text.Trim() + "^";
            }

        }
        //存入数据库
        string update = "";

        update = "update tbl_User_Exam set Exa_answer='" + sqlstr(select.Substring(0,select.Length-1)) + "',Exa_static=" + f_score.ToString("F1") + " where Exa_User_id='" + sqlstr(ViewState["userid"].ToString()) + "' and Exa_Topid='" + sqlstr(dl.DataKeys[i].ToString()) + "' and Exa_PlanId='" + sqlstr(Request["planid"].ToString()) + "' and Exa_PaperId='" + sqlstr(Request["pid"].ToString()) + "';";
        if (db.ExecuteSql(update) == false)
        {
            // ctrl is read from the posted hidden field, so a "0" set by Button2_Click or
            // Button1_Click1 stays in effect for as long as the field keeps that value.
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf_type.Value + ",'选择题');");
            }
        }
    }
    //测试交试用
    protected void Button1_Click1(object sender, EventArgs e)
    {
        //判断是否有未作答的
        string shijuan = "";

        // Runs the same unanswered-question scan as Button2_Click but only reports the result.
        // Both outcomes set ctrl to "0" and call clear_choose on the client.
        int i_XU = 0;
        string kk = "";
        StringBuilder sb = new StringBuilder();
        for (int a = 0; a < paper_list.Items.Count; a++)
        {

            DataList dd = (DataList)paper_list.Items[a].FindControl("DataList1");
            for (int i = 0; i < dd.Items.Count; i++)
            {
                i_XU++;
                //判断是否为多选题
                CheckBoxList doub = (CheckBoxList)dd.Items[i].FindControl("doubchoose");
                if (doub.Visible == true)
                {
                    if (doub.SelectedIndex == -1 && doub.Items.Count != 0)
                    {
                        shijuan += i_XU + ",";
                    }
                    else
                    {
                        kk = "";
                        for (int o = 0; o < doub.Items.Count; o++)
                        {
                            if (doub.Items[o].Selected == true)
                            {
                                kk += doub.Items[o].Value;
                            }
                        }
                    }
                }
                //判断是否为选择题
                RadioButtonList sins = (RadioButtonList)dd.Items[i].FindControl("singchoose");
                if (sins.Visible == true)
                {
                    if (sins.Items.Count != 0 && sins.SelectedIndex == -1)
                    {
                        shijuan += i_XU + ",";
                    }
                    else
                    {
                        kk = sins.SelectedValue;
                    }
                }
                //判断是否为简答题
                TextBox fill = (TextBox)dd.Items[i].FindControl("fill1");
                if (fill.Visible == true)
                {
                    if (fill.Text == "")
                    {
                        shijuan += i_XU + ",";
                    }
                    else
                    {
                        kk = fill.Text;
                    }
                }
                //判断是否为填空题
                HiddenField fill_count = (HiddenField)dd.Items[i].FindControl("fill_count");
                int count = 0;
                // Every row needs an integer fill_count here as well, since it is parsed before
                // the blank loop.
                count = Int32.Parse(fill_count.Value);

                for (int d = 0; d < count; d++)
                {
                    TextBox tt = (TextBox)dd.Items[i].FindControl("t" + d);
                    if (tt != null)
                    {
                        if (tt.Text == "")
                        {
                            shijuan += i_XU + ",";
                            break;
                        }

                    }
                }
            }
        }


        // shijuan is empty only when no question was reported; otherwise it ends with a comma, for
        // example "2,5,".
        if (shijuan == "")
        {
            ctrl.Value = "0";
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('所有题目均以作答完毕!!');clear_choose();");
        }
        else
        {
            ctrl.Value = "0";
            // The numbers come from i_XU, so they match the topid labels shown on the page.
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('第" + shijuan + "题未作答');clear_choose();");
        }
    }
}
