/*
 * Shows one user's saved answers to an exam paper, grouped by topic type and paged, marks each
 * answer right or wrong against the stored key, and re-scores and writes back answers that are
 * changed. Page_Load reads the user id and the paper id, looks up the paper's kind, and calls
 * bind, bind1 or bind2. Each of those pages the paper's topic-type rows into paper_list. Binding
 * paper_list fills one inner DataList1 per type through paper_list_ItemDataBound, and
 * DataList1_ItemDataBound draws each inner row according to its question kind. The selection and
 * text-changed handlers find their row by walking up the control tree, recompute the score from
 * hidden fields written at bind time, and update tbl_User_Exam, while ViewState carries the user
 * id, sort settings and paper kind from the first load to later postbacks.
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
using System.Text.RegularExpressions;
using DataBase;
using OnLineTest_quanxian;

public partial class _User_Exam_histry_errors : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    quanxian ff = new quanxian();
    /// <summary>
    /// Rows per page, set by whichever binder runs: 100 in bind for fixed papers, 20 in bind1 and
    /// bind2.
    /// </summary>
    int pagesize;
    /// <summary>
    /// Page total from the binders' ceiling division of recordnum by pagesize; for example, 45 rows
    /// at 20 per page give 3 pages.
    /// </summary>
    int pagecount;
    /// <summary>
    /// Public and reset to "0" on every request, since each request builds a new page instance; it
    /// takes the time query value only on the first, non-postback load, so on postbacks it reads
    /// "0" again.
    /// </summary>
    public string minute = "0";
    /// <summary>
    /// Zero-based page number, one less than the page number held in page_indexpage; the binders
    /// copy it to lb_pageid.
    /// </summary>
    int pageIndex;
    /// <summary>
    /// recordnum holds the row count from the binders' count query and drives the page total, the
    /// empty-paper branch and the pager's RecordCount.
    /// </summary>
    int k; int recordnum;
    /// <summary>
    /// Running question number, starting at zero on each request and raised once per bound question
    /// in DataList1_ItemDataBound, so numbering continues from one type group into the next on the
    /// same page.
    /// </summary>
    int topid;

    /// <summary>
    /// Setup happens only on the first request. Postbacks rely on the control tree and ViewState
    /// built by that load, and on the binders called from the paging handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = outstr.tt.ToString();
            quanxian.start_index_subpage1();
            GetUser gu = new GetUser();
            // The user id is kept in ViewState because each handler that updates tbl_User_Exam
            // filters its update by it, and those handlers run on postbacks, where this branch is
            // skipped.
            this.ViewState["userid"] = gu._UserId;
            // An empty sort makes each binder order rows by Tid_xuhao ascending; a non-empty value
            // would be joined with ViewState sort_type to form the order clause.
            this.ViewState["sort"] = "";
            if (Request["time"] != null)
            {
                // Taken as text, with no parsing or range check, into the public minute field.
                minute = Request["time"].ToString();
            }
            // Without a pid the response ends with no content; paper_list_ItemDataBound and the
            // answer handlers also read pid and planid from the query string.
            if (Request["pid"] != null)
            {
                // Looks up the user in the teacher table; xm and name go into ViewState only when
                // a row comes back, so otherwise they stay unset.
                DataTable dt = db.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" + SqlSafe(this.ViewState["userid"].ToString()) + "'");
                if (dt.Rows.Count > 0)
                {
                    this.ViewState["xm"] = dt.Rows[0]["TeaName"].ToString();
                    this.ViewState["name"] = dt.Rows[0]["TeaItemNo"].ToString();
                }
                // One query returns the paper's kind and its question totals. kk counts the fixed
                // chosen topics, suiji_tishu sums the random draw counts, and DS_count adds those
                // draw counts to the number of topics linked through tbl_paper_GSChooseTopic; the
                // score columns follow the same pattern. Below, only the kind and the three counts
                // are read.
                DataTable dttt = db.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + SqlSafe(Request["pid"].ToString()) + "' ");
                if (dttt.Rows.Count > 0)
                {
                    // Stored so that Pager_PageChanged picks the same binder on later postbacks.
                    this.ViewState["Pap_chuti"] = dttt.Rows[0]["Pap_chuti"].ToString();

                    // The three labels compared here are the fixed, random and fixed-plus-random
                    // paper kinds; for any other value nothing is bound.
                    if (dttt.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                    {
                        // With no chosen topics, the browser is told to show an alert and close
                        // the window, yet bind still runs, so the page renders behind the alert.
                        if (dttt.Rows[0]["kk"].ToString() == "0")
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind();
                    }
                    else if (dttt.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                    {
                        // SQL SUM over no rows gives NULL, and the resulting DBNull becomes an
                        // empty string, which is how a random paper with no rule rows shows up
                        // here.
                        if (dttt.Rows[0]["suiji_tishu"].ToString() == "")
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind1();
                    }
                    else if (dttt.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                    {
                        // DS_count is the sum of two subqueries, so it becomes NULL, and therefore
                        // empty here, when either part has no rows.
                        if (dttt.Rows[0]["DS_count"].ToString() == "")
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind2();
                    }
                }
                else
                {
                    // No paper has that id, so the response ends without output.
                    Response.End();
                }
            }
            else
            {
                Response.End();
            }
        }
    }
    /// <summary>
    /// Sends the user back to the page named by the return query value, adding the page query value
    /// as a page parameter.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ret = Request["return"];
        // The redirect happens only for a well-formed relative URI that does not start with two
        // slashes, a slash followed by a backslash, or a backslash; any other value leaves the
        // response unchanged.
        if (ret != null && Uri.IsWellFormedUriString(ret, UriKind.Relative) && !ret.StartsWith("//") && !ret.StartsWith("/\\") && !ret.StartsWith("\\"))
            Response.Redirect(ret + "?page=" + Request["page"]);
    }


 

    /// <summary>
    /// 静态绑定固定试卷
    /// </summary>
    protected void bind()
    {
        // Fixed papers use 100 topic-type rows per page, five times the page size of the other two
        // kinds.
        pagesize = 100;
        FastPaging fp = new FastPaging();
        string tjs = "";
        // quanxian supplies this paper's filter clause, which is appended unchanged to both the
        // count query and the page query, so the two agree on which rows exist.
        tjs = quanxian.GetSql_tbl_paperview(Request["pid"].ToString());

        // Counts tbl_paper_make rows that match the filter, one per topic-type rule of the paper,
        // not individual questions.
        string sqlrecord = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + tjs;
        recordnum = int.Parse(fp.GetrecordCount(sqlrecord));
        recordcount.Text = recordnum.ToString();
        // An empty paper hides Panel1. The "1" written to page_count here is then replaced by the
        // computed page count that follows.
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        // Ceiling division: 40 rows at 100 per page give 1 page, 100 rows give 1, 101 rows give 2,
        // and 0 rows give 0.
        if (recordnum % pagesize == 0)
            pagecount = recordnum / pagesize;
        else
            pagecount = recordnum / pagesize + 1;
        page_count.Text = Convert.ToString(pagecount);
        // The requested page is clamped first to the last page and then to at least 1, in that
        // order, so with zero pages the page number ends at 1.
        if (int.Parse(page_indexpage.Text) > pagecount)
            page_indexpage.Text = pagecount.ToString();


        if (int.Parse(page_indexpage.Text) < 1)
            page_indexpage.Text = "1";


        // pageIndex is zero-based; adding one turns it back into the one-based page number handed
        // to CreatePagingSql.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        string sql1 = "";
        // tishu counts the questions chosen per type row from tbl_paper_ChooseTopic;
        // paper_list_ItemDataBound later reads Tid, TidType and Typ_name from these rows.
        if (this.ViewState["sort"].ToString() == "")
            sql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid  " + tjs + "", "Tid_xuhao ASC");
        else
            sql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid " + tjs + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());

        DataSet ds = new DataSet();
        // The page query runs even for an empty paper, and the early return that follows drops its
        // result.
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sql1);
        // With no rows, the list is hidden and the method returns before the pager is configured.
        if (recordnum == 0)
        {
            paper_list.Visible = false;
            return;
        }
        else
        {
            paper_list.Visible = true;
        }
        // DataBind raises paper_list_ItemDataBound for each type row, which in turn binds that
        // row's inner question list.
        paper_list.DataSource = ds;
        paper_list.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        // The pager gets the one-based, clamped page number, which Pager_PageChanged later copies
        // back into page_indexpage.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);


    }
    /// <summary>
    /// 静态绑定随机试卷
    /// </summary>
    protected void bind1()
    {
        // Random papers use the same paging and clamping as bind but 20 rows per page; with 45
        // rows that gives 3 pages, the last one holding 5 rows.
        pagesize = 20;
        FastPaging fp = new FastPaging();
        string tjs = "";
        tjs = quanxian.GetSql_tbl_paperview(Request["pid"].ToString());

        string sqlrecord = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + tjs;
        recordnum = int.Parse(fp.GetrecordCount(sqlrecord));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            // Panel1 is hidden here, and paper_list is hidden further down before the method
            // returns.
            Panel1.Visible = false;
        }
        if (recordnum % pagesize == 0)
            pagecount = recordnum / pagesize;
        else
            pagecount = recordnum / pagesize + 1;
        page_count.Text = Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
            page_indexpage.Text = pagecount.ToString();


        if (int.Parse(page_indexpage.Text) < 1)
            page_indexpage.Text = "1";


        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        string sql1 = "";
        // For random papers, tishu is taken straight from Tid_Count, the number of questions drawn
        // for each type row, and no template table is joined.
        if (this.ViewState["sort"].ToString() == "")
            sql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + tjs + "", "Tid_xuhao ASC");
        else
            sql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + tjs + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());

        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sql1);
        if (recordnum == 0)
        {
            paper_list.Visible = false;
            return;
        }
        else
        {
            paper_list.Visible = true;
        }
        // Binding raises paper_list_ItemDataBound once per type row on this page.
        paper_list.DataSource = ds;
        paper_list.DataBind();
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);


    }
    /// <summary>
    /// 静态绑定固定加随机试卷
    /// </summary>
    protected void bind2()
    {
        // Fixed-plus-random papers use 20 rows per page, as bind1 does, and the same count query
        // and clamping.
        pagesize = 20;
        FastPaging fp = new FastPaging();
        string tjs = "";
        tjs = quanxian.GetSql_tbl_paperview(Request["pid"].ToString());

        string sqlrecord = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + tjs;
        recordnum = int.Parse(fp.GetrecordCount(sqlrecord));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        if (recordnum % pagesize == 0)
            pagecount = recordnum / pagesize;
        else
            pagecount = recordnum / pagesize + 1;
        page_count.Text = Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
            page_indexpage.Text = pagecount.ToString();


        if (int.Parse(page_indexpage.Text) < 1)
            page_indexpage.Text = "1";


        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        string sql1 = "";
        // tishu adds the random draw count Tid_Count to the number of fixed topics linked to this
        // type row through tbl_paper_GSChooseTopic; for example, Tid_Count 5 with 2 linked topics
        // gives 7.
        if (this.ViewState["sort"].ToString() == "")
            sql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + tjs + "", "Tid_xuhao ASC");
        else
            sql1 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + tjs + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());


        DataSet ds = new DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sql1);
        // An empty paper hides the list and skips the pager, as in the other two binders.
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
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Rebinds the current page after the pager moves. It copies the pager's one-based page into
    /// page_indexpage, then dispatches on the paper kind kept in ViewState. The random and
    /// fixed-plus-random kinds go to bind1 and bind2; anything else, including the fixed kind or a
    /// missing value, goes to bind.
    /// </summary>
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        string chuti = Convert.ToString(this.ViewState["Pap_chuti"]);
        if (chuti == "随机试卷")
            bind1();
        else if (chuti == "固定随机")
            bind2();
        else
            bind();
    }
    /// <summary>
    /// Turns a one-based option position into its letter: 1 gives A, 3 gives C and 18 gives R. Any
    /// value outside 1 to 18, including 0 and negatives, yields an empty string.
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
    /// Fills one question row of an inner DataList1 from its DataRowView: the number, the question
    /// text, a right-or-wrong label, and the saved answer placed back into the control that fits
    /// the question kind. Rows with a Top_answer are treated as fill-in-blank or short-answer; rows
    /// without one load their options from Sub_Choice. It also writes the hidden answer, keyword
    /// and blank-count fields that the text and selection handlers read on postback.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items carry no data and are skipped.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            // Numbering continues across all inner lists bound in this request, so the fifth
            // question bound reads "5. ".
            topid = topid + 1;
            Label lp = (Label)e.Item.FindControl("Label4");
            Label lb11 = (Label)e.Item.FindControl("Label2");
            Label lb2 = (Label)e.Item.FindControl("Label5");
            lp.Text = topid.ToString() + ". ";
            DataRowView rowv = (DataRowView)e.Item.DataItem;
            Literal Literal = (Literal)e.Item.FindControl("Label1");
            string ss = "";


            // The theme is HTML-decoded before quanxian.ParseTags, and the result is also the text
            // that the blank splitting below works on.
            ss = quanxian.ParseTags(Server.HtmlDecode(rowv["Top_Theme"].ToString()));

            Literal.Text = ss;
            Panel p1 = (Panel)e.Item.FindControl("Panel2");
            Panel p12 = (Panel)e.Item.FindControl("Panel3");
            Panel p2 = (Panel)e.Item.FindControl("Panel4");
            Panel p4 = (Panel)e.Item.FindControl("Panel5");
            Panel AM = (Panel)e.Item.FindControl("AnswerMark");
            // Panel4 holds the blank boxes and stays hidden unless the row turns out to be
            // fill-in-blank.
            p2.Visible = false;
            //设置分数到显示要用
            if (rowv["Ans_static"].ToString() != "0")
            {
                // Any stored score other than the exact text "0" counts as correct, so a partial
                // score such as 2.5 also shows in green with its value.
                lb11.Text = "正确，得" + rowv["Ans_static"].ToString() + "分；";
                lb11.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                lb11.ForeColor = System.Drawing.Color.Red;
                lb11.Text = "错误，得0分；";

            }
            lb2.Text = rowv["Ans_Order"].ToString();
            // A non-empty Top_answer marks a typed-answer question; an empty one sends the row to
            // the option branch.
            if (rowv["Top_answer"].ToString() != "")
            {
                p4.CssClass = "";
                HiddenField ha = (HiddenField)e.Item.FindControl("answer");
                HiddenField hgjc = (HiddenField)e.Item.FindControl("guanjianci");

                if (rowv["tbl_Mbname"].ToString() == "填空题")
                {
                    string Qustion = ss;
                    // Each ')' closes a blank, so the blank count is the number of pieces minus
                    // one. For "Sky is (), grass is ()", Split gives "Sky is (", ", grass is ("
                    // and an empty tail, so the count is 2.
                    int count = Qustion.Split(')').Length - 1;
                    HiddenField hf_count = (HiddenField)e.Item.FindControl("fill_count");
                    // The count goes into fill_count so that t0_TextChanged to t9_TextChanged know
                    // how many boxes to score.
                    hf_count.Value = count.ToString();

                    Literal.Visible = false;
                    p2.Visible = true;

                    // Labels and boxes are looked up as l0, t0, l1, t1 and so on; a control that
                    // isn't found is skipped, so the markup decides how many blanks can show.
                    for (int i = 0; i < count; i++)
                    {
                        Label la = (Label)e.Item.FindControl("l" + i.ToString());
                        if (la != null)
                        {
                            // Each label gets its piece without the last character, which drops
                            // the opening bracket: "Sky is (" becomes "Sky is ".
                            la.Text = Qustion.Split(')')[i].ToString().Substring(0, Qustion.Split(')')[i].ToString().Length - 1);
                            la.Visible = true;
                        }
                        TextBox txt = (TextBox)e.Item.FindControl("t" + i.ToString());
                        if (txt != null)
                        {
                            txt.Text = "";
                            // The saved answer holds one '^'-joined part per blank; blanks past
                            // the last part stay empty, so a saved "blue" for two blanks fills t0
                            // with blue and leaves t1 empty.
                            if (i <= rowv["Ans_answer"].ToString().Split('^').Length - 1)
                                txt.Text = rowv["Ans_answer"].ToString().Split('^')[i].ToString();
                            txt.Visible = true;
                        }

                    }
                    Literal LLL = (Literal)e.Item.FindControl("Literal1");
                    Label l2 = (Label)e.Item.FindControl("Label3");
                    LLL.Visible = false;
                    // The reference answer goes both to Label3 for display and to the hidden
                    // answer field, and Top_KeyWord goes to the guanjianci field, which the blank
                    // handlers split by '^' per blank.
                    l2.Text = rowv["Top_answer"].ToString();
                    ha.Value = rowv["Top_answer"].ToString();
                    hgjc.Value = rowv["Top_KeyWord"].ToString();
                    p1.Visible = false;
                    p12.Visible = false;
                }
                else if (rowv["tbl_Mbname"].ToString() == "简答题")
                {
                    Literal LLL = (Literal)e.Item.FindControl("Literal1");
                    Label l2 = (Label)e.Item.FindControl("Label3");
                    TextBox lb1 = (TextBox)e.Item.FindControl("fill1");
                    // fill1 shows the saved short answer; fill1_TextChanged later compares new
                    // text in it with the hidden answer and keywords filled here.
                    lb1.Text = rowv["Ans_answer"].ToString();
                    LLL.Visible = false;
                    l2.Text = rowv["Top_answer"].ToString();
                    ha.Value = rowv["Top_answer"].ToString();
                    hgjc.Value = rowv["Top_KeyWord"].ToString();
                    p1.Visible = false;
                }
            }
            else
            {
                // Option questions hide the answer-mark panel and Panel3.
                AM.Visible = false;
                p12.Visible = false;

                // Options are read per question id; when none come back, the answer label and
                // hidden answer field are left untouched.
                DataTable dtt = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + rowv["Top_id"].ToString() + "';");
                if (dtt.Rows.Count > 0)
                {
                    Literal LLL = (Literal)e.Item.FindControl("Literal1");
                    Label l2 = (Label)e.Item.FindControl("Label3");
                    HiddenField ha = (HiddenField)e.Item.FindControl("answer");
                    // daan collects the correct options for display and daan1 collects their raw
                    // option values for the hidden answer field; each entry is followed by a
                    // comma, and the trailing comma is cut off after the loop.
                    string daan = "", daan1 = "";

                    // True/false questions show their choices only through the radio list, so the
                    // options table is not built for them.
                    if (rowv["tbl_Mbname"].ToString() == "判断题")
                    {
                        LLL.Text = "";
                    }
                    else
                    {
                        // For the other option kinds, an HTML table is started here, and the loop
                        // adds one row per option showing its value and decoded content.
                        LLL.Text = "<table borde='0' cellpadding='2' cellspacing='0' >";
                    }
                    RadioButtonList radio = (RadioButtonList)e.Item.FindControl("singchoose");
                    CheckBoxList radio1 = (CheckBoxList)e.Item.FindControl("doubchoose");
                    for (int j = 0; j < dtt.Rows.Count; j++)
                    {
                        if (rowv["tbl_Mbname"].ToString() == "判断题")
                        {
                            LLL.Visible = false;

                            // For true/false, the display text is whatever ff.Get_panduan returns
                            // for the option value, while the hidden answer keeps the raw option
                            // value.
                            if (dtt.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                daan += ff.Get_panduan(dtt.Rows[j]["SubCho_spareAnswers_no"].ToString()) + ",";
                                daan1 += dtt.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }
                        else
                        {
                            LLL.Text += "<tr><td>" + dtt.Rows[j]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dtt.Rows[j]["SubCho_Answer_Content"].ToString()) + "</td></tr>";
                            if (dtt.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                daan += dtt.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                                daan1 += dtt.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }
                        // Single choice and true/false fill the radio list, one item per option in
                        // Sub_Choice row order.
                        if (rowv["tbl_Mbname"].ToString() == "单项选择题")
                        {

                            radio.Items.Add(new ListItem(dtt.Rows[j]["SubCho_spareAnswers_no"].ToString(), dtt.Rows[j]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (rowv["tbl_Mbname"].ToString() == "判断题")
                        {

                            radio.Items.Add(new ListItem(ff.Get_panduan(dtt.Rows[j]["SubCho_spareAnswers_no"].ToString()), dtt.Rows[j]["SubCho_spareAnswers_no"].ToString()));

                        }
                        else if (rowv["tbl_Mbname"].ToString() == "多项选择题")
                        {

                            // For multiple choice, the radio list is hidden and the check list
                            // gets the items instead, in the same row order.
                            radio.Visible = false;
                            radio1.Items.Add(new ListItem(dtt.Rows[j]["SubCho_spareAnswers_no"].ToString(), dtt.Rows[j]["SubCho_spareAnswers_no"].ToString()));
                        }

                    }
                    // Multiple choice: each option is ticked when its value equals any
                    // comma-separated part of the saved answer, so "A,C" ticks A and C.
                    if (rowv["tbl_Mbname"].ToString() == "多项选择题")
                    {
                        for (int i = 0; i < radio1.Items.Count; i++)
                        {
                            int iu = 0;
                            while (iu < rowv["Ans_answer"].ToString().Split(',').Length)
                            {
                                if (radio1.Items[i].Value == rowv["Ans_answer"].ToString().Split(',')[iu].ToString())
                                {
                                    radio1.Items[i].Selected = true;
                                }
                                iu++;
                            }

                        }
                    }
                    else if (rowv["tbl_Mbname"].ToString() == "判断题")
                    {
                        // Single choice and true/false select the saved value directly by its raw
                        // option value.
                        radio.SelectedValue = rowv["Ans_answer"].ToString();
                    }
                    else if (rowv["tbl_Mbname"].ToString() == "单项选择题")
                    {
                        radio.SelectedValue = rowv["Ans_answer"].ToString();
                    }
                    // Trimming the trailing comma: with options A and C correct, daan1 reads
                    // "A,C," and the hidden value becomes "A,C", which
                    // doubchoose_SelectedIndexChanged compares against.
                    l2.Text = daan.Substring(0, daan.Length - 1);
                    ha.Value = daan1.Substring(0, daan1.Length - 1);
                    // Closes the options table; for true/false this is appended to a literal that
                    // is empty and hidden.
                    LLL.Text += "</table>";
                }

            }




        }
    }

    /// <summary>
    /// Reads the blank box that raised the event and queues an alert naming its outer and inner
    /// item indexes, the inner row's data key and the typed text; nothing is stored. The outer item
    /// is reached four Parent steps up, which ties this handler to how deeply the box is nested in
    /// the markup.
    /// </summary>
    private void tt_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!" + index_main.ToString() + "-" + index.ToString() + dl1.DataKeys[index].ToString() + "-" + txt.Text + "')");
    }
    /// <summary>
    /// Starts again from page one: resets the zero-based and one-based page fields and the pager,
    /// then rebinds through Pager_PageChanged with the current paper kind.
    /// </summary>
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        Pager_PageChanged(sender, e);
    }
    /// <summary>
    /// Runs once per topic-type row of paper_list. It binds that row's inner DataList1 to the
    /// DataTable that ff.Get_Exam_histry_errors returns for the user id, plan, paper, this row's
    /// Tid and examkey, and that binding runs DataList1_ItemDataBound for each question. It then
    /// appends two buttons for the type, with ids btnbottom plus the type id and btn plus the type
    /// id, both calling btnClick with the type id and name.
    /// </summary>
    protected void paper_list_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView rv = (DataRowView)e.Item.DataItem;
            DataList dl1 = (DataList)e.Item.FindControl("DataList1");
            DataTable dt3 = ff.Get_Exam_histry_errors(this.ViewState["userid"].ToString(), Request["planid"].ToString(), Request["pid"].ToString(), rv["Tid"].ToString(), Request["examkey"].ToString());
            dl1.DataSource = dt3;
            dl1.DataBind();
            // Literal2 and Literal3 are found on the page rather than in the item, so their text
            // grows by one button per type row across the whole bind.
            Literal l21 = (Literal)this.Page.FindControl("Literal2");
            l21.Text = l21.Text + "<input type='button' id='btnbottom" + rv["TidType"].ToString() + "' name='btnbottom' value='" + rv["Typ_name"].ToString() + "' onclick=btnClick(" + rv["TidType"].ToString() + ",'" + rv["Typ_name"].ToString() + "') class='button_b' />";
            Literal l31 = (Literal)this.Page.FindControl("Literal3");
            l31.Text = l31.Text + "<input type='button' id='btn" + rv["TidType"].ToString() + "' name='btn' value='" + rv["Typ_name"].ToString() + "' onclick=btnClick(" + rv["TidType"].ToString() + ",'" + rv["Typ_name"].ToString() + "') class='button_b' />";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Re-scores a single-choice or true/false answer when the selection changes. The inner item
    /// comes from the list's own naming container and the outer item from three Parent steps up;
    /// the two indexes pick the hidden answer, score and type fields written at bind time. A match
    /// earns the type row's whole score and anything else earns 0, and the tbl_User_Exam row for
    /// this user, topic key, plan and paper is updated.
    /// </summary>
    protected void singchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((RadioButtonList)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        RadioButtonList rd = (RadioButtonList)sender;
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        int score = 0;
        // Comparison is exact string equality against the raw option value stored by
        // DataList1_ItemDataBound.
        if (rd.SelectedValue == ans.Value)
        {
            HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");

            // int.Parse here requires a whole-number score in the hidden field.
            score = int.Parse(h1.Value);
        }
        else
        {
            score = 0;
        }
        string sql = "";
        // The topic key comes from the inner list's DataKeys at the same index, so the update
        // targets the question shown in that item.
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(rd.SelectedValue) + "',Exa_static=" + score + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        // When ExecuteSql returns false and the hidden ctrl field is not "0", a client call to
        // btnClick1 with the type id is queued through UpdatePanel1.
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Multiple-choice counterpart of singchoose_SelectedIndexChanged: ticked values are joined
    /// with commas in list order and compared as one string with the hidden answer. Both were built
    /// in Sub_Choice row order, so ticking C and then A still yields "A,C" and matches. A partial
    /// set such as "A" scores 0, with no partial credit.
    /// </summary>
    protected void doubchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((CheckBoxList)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        CheckBoxList cl = (CheckBoxList)sender;
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        int score = 0;
        string daan = "";
        if (cl.Items.Count > 0)
        {
            for (int i = 0; i < cl.Items.Count; i++)
            {
                if (cl.Items[i].Selected)
                {
                    daan += cl.Items[i].Value + ",";
                }
            }
        }
        string ss = "";
        // No ticks give an empty answer, which is saved as such and scores only if the hidden
        // answer is also empty.
        if (daan.Length > 0)
        {
            ss = daan.Substring(0, daan.Length - 1);
        }
        else
        {
            ss = "";
        }
        if (ss == ans.Value)
        {
            HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
            score = int.Parse(h1.Value);
        }
        else
        {
            score = 0;
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(ss) + "',Exa_static=" + score + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Re-scores a short answer. Text equal to the hidden answer earns the full score; otherwise,
    /// each keyword from guanjianci, split on ",,", found anywhere in the text adds an equal share.
    /// With a score of 10 and keywords "heat,,light", text mentioning only heat earns 5.
    /// </summary>
    protected void fill1_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        float score = 0;
        // The full-match test is exact and case-sensitive, with no trimming; IgnoreCase on the
        // ",," split pattern changes nothing, since commas have no case.
        if (ans.Value == txt.Text)
        {
            HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");

            // The type score is parsed as a float here, unlike the int parse in the choice
            // handlers, so a value such as 2.5 is accepted.
            score = float.Parse(h1.Value);
        }
        else if (hfgjc.Value != "")
        {
            for (int i = 0; i < System.Text.RegularExpressions.Regex.Split(hfgjc.Value, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; i++)
            {
                if (txt.Text.IndexOf(System.Text.RegularExpressions.Regex.Split(hfgjc.Value, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[i].ToString()) != -1)
                {
                    HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");

                    // Each share is the type score divided by the keyword count, so three keywords
                    // on a 10-point question give 3.333 each.
                    score += float.Parse(h1.Value) / System.Text.RegularExpressions.Regex.Split(hfgjc.Value, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length;
                }
            }
        }
        string sql = "";
        // F1 writes the score with one decimal, so 6.6666 becomes 6.7.
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(txt.Text) + "',Exa_static=" + score.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Re-scores a whole fill-in-blank question when box t0 changes. It reads every box from t0 up
    /// to the blank count in that item, not just the sender, so any blank handler gives the same
    /// result. The outer item sits four Parent steps up, one more than for the option lists. Each
    /// blank is worth the type score divided by fill_count: a box equal, after trimming, to its '^'
    /// part of the answer earns one share; otherwise, each ",," alternative in the matching '^'
    /// part of the keywords that equals the box adds a share.
    /// </summary>
    protected void t0_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        // fill_count was set at bind time from the ')' count and must parse as an integer.
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            // score holds the current blank's share and is reset for each blank, while score1
            // accumulates the total.
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    // Blanks beyond the number of '^' parts in the answer earn nothing.
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            // Example: a type score of 6 and 3 blanks give 2 per blank, so getting
                            // blanks 1 and 3 right totals 4.0.
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                // The keyword string is split by '^' per blank and then by ",,"
                                // into alternatives: "blue,,azure^green" accepts blue or azure for
                                // the first blank and green for the second.
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                // Each box found adds its trimmed text followed by '^', and the last '^' is
                // removed before saving, so boxes holding "a" and " b " save as "a^b".
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Same as t0_TextChanged, wired to box t1; it rescans every blank of the item, so a change in
    /// t1 also re-scores t0 and the others.
    /// </summary>
    protected void t1_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < Regex.Split(tempp, ",,", RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Same scoring as t0_TextChanged, for box t2. With a 5-point type and 2 blanks, each correct
    /// blank adds 2.5, and the total is saved as 2.5 or 5.0.
    /// </summary>
    protected void t2_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Same as t0_TextChanged, for box t3; a blank whose answer part is empty, as the middle part
    /// of "a^^c" is, matches only a box that is empty after trimming.
    /// </summary>
    protected void t3_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Handler for box t4, with the logic of t0_TextChanged; a blank that equals neither its answer
    /// part nor any keyword alternative adds 0 but is still saved in its '^' slot.
    /// </summary>
    protected void t4_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < Regex.Split(tempp, ",,", RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Handler for box t5, with the logic of t0_TextChanged; keywords are compared with the whole
    /// trimmed box rather than searched for inside it, as fill1_TextChanged does.
    /// </summary>
    protected void t5_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < Regex.Split(tempp, ",,", RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Handler for box t6, using the same rescoring; boxes are found by the names t0, t1 and so on,
    /// so a box that isn't found is skipped and leaves no slot in the saved answer.
    /// </summary>
    protected void t6_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Handler for box t7, with the logic of t0_TextChanged; with 8 blanks on a 4-point type, each
    /// blank is worth 0.5.
    /// </summary>
    protected void t7_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Handler for box t8, with the same logic; the saved score is rounded to one decimal, so 3
    /// correct out of 9 blanks on a 10-point type saves 3.3.
    /// </summary>
    protected void t8_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < Regex.Split(tempp, ",,", RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Handler for box t9, the highest box name that has its own handler here; it shares the full
    /// rescan of t0_TextChanged.
    /// </summary>
    protected void t9_TextChanged(object sender, EventArgs e)
    {
        DataListItem dli = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem dli_main = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = dli.ItemIndex;
        int index_main = dli_main.ItemIndex;
        DataList dl1 = (DataList)paper_list.Items[index_main].FindControl("DataList1");
        TextBox txt = (TextBox)sender;
        HiddenField txtcount = (HiddenField)dl1.Items[index].FindControl("fill_count");
        HiddenField ans = (HiddenField)dl1.Items[index].FindControl("answer");
        HiddenField hfgjc = (HiddenField)dl1.Items[index].FindControl("guanjianci");
        HiddenField h1 = (HiddenField)paper_list.Items[index_main].FindControl("score");
        HiddenField hf = (HiddenField)paper_list.Items[index_main].FindControl("TidType");
        string htxt = "";
        float score = 0;
        float score1 = 0;
        int txtcount1 = int.Parse(txtcount.Value);
        for (int i = 0; i < txtcount1; i++)
        {
            score = 0;
            TextBox tt = (TextBox)dl1.Items[index].FindControl("t" + i);
            if (tt != null)
            {
                if (ans.Value != "")
                {
                    if (i <= ans.Value.Split('^').Length - 1)
                    {
                        if (tt.Text.Trim() == ans.Value.Split('^')[i].ToString().Trim())
                        {
                            score = float.Parse(h1.Value) / txtcount1;
                        }
                        else if (hfgjc.Value != "")
                        {
                            string tempp = "";
                            if (i <= hfgjc.Value.Split('^').Length - 1)
                            {
                                tempp = hfgjc.Value.Split('^')[i].ToString();
                                for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                {
                                    if (tt.Text.Trim() == System.Text.RegularExpressions.Regex.Split(tempp, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                    {
                                        score += float.Parse(h1.Value) / txtcount1;
                                    }
                                }
                            }
                        }
                    }
                }
                score1 += score;
                htxt += tt.Text.Trim() + "^";
            }
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlSafe(htxt.Substring(0, htxt.Length - 1)) + "',Exa_static=" + score1.ToString("F1") + " where Exa_User_id='" + SqlSafe(this.ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl1.DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlSafe(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlSafe(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(sql))
        {
            if (ctrl.Value != "0")
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + hf.Value + ",'选择题');");
        }
    }
    protected void Button1_Click1(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a quoted SQL string literal: O'Neil
    /// becomes O''Neil. A null value comes back null, and nothing else is changed.
    /// </summary>
    private static string SqlSafe(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
