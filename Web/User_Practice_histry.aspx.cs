/*
 * Shows a student's practice history for one paper (the pid request value) and saves re-scored
 * answers when the student edits them. Page_Load reads the paper's kind ("固定试卷", "随机试卷" or "固定随机")
 * and keeps it in ViewState. It then calls bind, bind1 or bind2 to page through the paper's
 * question groups in paper_list. For each group, paper_list_ItemDataBound loads the student's
 * answered questions into a nested DataList1, and DataList1_ItemDataBound renders each question
 * with its stored answer and score. The change handlers find their nested item again through
 * NamingContainer, re-score the answer against hidden fields filled during binding, and write it
 * to tbl_User_Exam. Pager_PageChanged picks the bind method again from the ViewState kind.
 */
using DataBase;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using OnLineTest_quanxian;

public partial class _User_Practice_histry : System.Web.UI.Page
{
    /// <summary>
    /// Used for the direct queries in this page: the teacher row, the paper summary, the Sub_Choice
    /// options and every tbl_User_Exam update. Paging queries go through FastPaging and SqlHelper
    /// instead.
    /// </summary>
    private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Shared quanxian instance whose Get_panduan and Get_Practice_histry calls feed option labels
    /// and the per-group history rows.
    /// </summary>
    private quanxian ff = new quanxian();
    /// <summary>
    /// Paging state. The bind methods rebuild it on every call, so it lives only for the current
    /// request.
    /// </summary>
    int pagesize = 0;
    int pagecount = 0;
    int pageIndex;
    int k;
    /// <summary>
    /// Left at "0" unless the request carries a time value. It is public, so page markup
    /// expressions can reach it.
    /// </summary>
    public string minute = "0";
    /// <summary>
    /// Total question groups for the paper. The bind method that runs sets it and also pushes it
    /// into PagerButtom.
    /// </summary>
    int recordnum;
    /// <summary>
    /// Running counter for the numbering label of each nested question. It starts at 0 on every
    /// request, so numbering is continuous across all groups rendered in one response.
    /// </summary>
    int topid;

    //SQL字符串转义
    private static string SqlText(string value)
    {
        // Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
        // becomes it''s. A null input is returned as null.
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Runs on every request, but all loading happens only on the first GET. Postbacks rely on
    /// ViewState and on the bind call made by the paging handlers.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Picked up on postbacks too, because this check sits outside the IsPostBack block.
        if (Request["time"] != null)
        {
            minute = Request["time"].ToString();

        }
        // First request only: resolves the user, reads the paper kind and binds the first page.
        // Every path without a paper stops the response.
        if (!IsPostBack)
        {
            l2.Text = outstr.tt.ToString();
            //session判断学生是否登录
            quanxian.start_index_subpage1();

            //登陆学生ID
            OnLineTest_quanxian.GetUser getuser = new OnLineTest_quanxian.GetUser();
            // Every later query and update filters by this user id, so it must be stored before
            // any bind method or change handler runs.
            this.ViewState["userid"] = getuser._UserId;

            //排序模式初始值均为空
            this.ViewState["sort"] = "";

            //试卷id
            if (Request["pid"] != null)
            {
                // The logged-in id is looked up as a TeaId. The name and item number go into
                // ViewState as xm and name, and nothing in this page reads them back.
                DataTable dt = db.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" + SqlText(ViewState["userid"].ToString()) + "'");
                if (dt.Rows.Count > 0)
                {
                    this.ViewState["xm"] = dt.Rows[0]["TeaName"].ToString();
                    this.ViewState["name"] = dt.Rows[0]["TeaItemNo"].ToString();

                }

                //获取赋值信息
                DataTable dt1 = db.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + SqlText(Request["pid"].ToString()) + "' ");
                // The summary query returns one row with several totals, but only Pap_chuti, kk,
                // suiji_tishu and DS_count are read. A SUM over no rows comes back as DBNull, and
                // DBNull.ToString() gives "", which is why the random checks test for "" rather
                // than "0".
                if (dt1.Rows.Count > 0)
                {
                    this.ViewState["Pap_chuti"] = dt1.Rows[0]["Pap_chuti"].ToString();
                    // Pap_chuti decides both the emptiness test and the bind method.
                    // Pager_PageChanged later reads the ViewState copy to pick the same method
                    // again.
                    if (dt1.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                    {
                        // kk counts the rows in tbl_paper_ChooseTopic for this paper. A count of 0
                        // queues the alert-and-close script, and bind still runs on the server.
                        if (dt1.Rows[0]["kk"].ToString() == "0")
                        {
                            // Registered before the page renders, so the browser shows the alert
                            // and then calls window.close() when it loads the page.
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        // With a fixed paper, each group's count column comes from its chosen
                        // topics, and bind shows up to 100 groups per page.
                        this.bind();
                    }
                    else if (dt1.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                    {
                        // suiji_tishu is SUM(Tid_Count) for the paper. It is "" only when the
                        // paper has no tbl_paper_make rows at all.
                        if (dt1.Rows[0]["suiji_tishu"].ToString() == "")
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        this.bind1();
                    }
                    else if (dt1.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                    {
                        // DS_count adds the random counts to the joined GS topic count. In SQL, if
                        // either part is NULL the sum is NULL, so the page is treated as empty
                        // when either side is missing.
                        if (dt1.Rows[0]["DS_count"].ToString() == "")
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        this.bind2();
                    }

                }
                else
                {
                    // Unknown paper id: the response ends and nothing is rendered.
                    Response.End();
                }
            }
            else
            {
                // No pid in the request: the response ends before any binding.
                Response.End();
            }



        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Reads the return value and the page value from the request. Missing values make ToString
        // throw here or in the redirect below.
        string ret = Request["return"].ToString();
        // Redirects only to a well-formed relative URI that does not start with "//" and contains
        // no backslash. Any other value ends the click with no response change.
        if (!Uri.IsWellFormedUriString(ret, UriKind.Relative) || ret.StartsWith("//") || ret.Contains("\\"))
        {
            return;
        }
        // Appends the current page number as the only query string. A return value that already
        // has a query string would get a second '?'.
        Response.Redirect(ret + "?page=" + Request["page"].ToString());
    }


    /// <summary>
    /// Binds the paper_list page for a fixed paper. The count query and the data query share the
    /// same filter fragment, so recordnum matches the rows that CreatePagingSql pages over.
    /// </summary>
    protected void bind()
    {


        // Fixed papers use 100 groups per page, while bind1 and bind2 use 20.
        pagesize=100;
        FastPaging sql = new FastPaging(); //定义sql

        //将查询条件组合成sql语句
        string str = "";

        // The fragment from GetSql_tbl_paperview is appended right after the joins in both the
        // count query and the data query, so it must carry its own leading keyword.
        str = quanxian.GetSql_tbl_paperview(Request["pid"].ToString());

        // Counts Tid over tbl_paper_make joined to tbl_Topic_type only. The data query also joins
        // tbl_MoBan, so a group without a tbl_MoBan match is counted but not listed.
        string strSqlForCount = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + str;
        // GetrecordCount returns a string. int.Parse throws if it is not a whole number.
        recordnum = int.Parse(sql.GetrecordCount(strSqlForCount));
        recordcount.Text = recordnum.ToString();
        // Zero records hide Panel1. The "1" written to page_count is replaced by pagecount, which
        // is 0 here, on the next line.
        if (recordnum == 0) { page_count.Text = "1"; Panel1.Visible = false; }
        // Ceiling division, e.g. 45 records with 100 per page gives 45 % 100 = 45, so 0 + 1 = 1
        // page, and 200 records give exactly 2.
        if ((recordnum % pagesize) == 0) pagecount = recordnum / pagesize; else pagecount = recordnum / pagesize + 1;
        page_count.Text = Convert.ToString(pagecount);
        // Clamps the typed page number into 1..pagecount. With 0 records it is first set to "0"
        // and then raised to "1", so pageIndex ends at 0.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // pageIndex is zero-based for lb_pageid. CreatePagingSql below receives the one-based
        // number pageIndex + 1.
        pageIndex = int.Parse(page_indexpage.Text) - 1;  //当前页面设置为 页码-1
        lb_pageid.Text = pageIndex.ToString();


        string pds;
        // ViewState sort is "" after the first load, so the default ordering by Tid_xuhao is used.
        // When sort holds a column, sort_type must also be in ViewState or ToString throws.
        if (this.ViewState["sort"].ToString() == "")
        {
            // tishu counts the tbl_paper_ChooseTopic rows linked to each group. tbl_MoBan is
            // joined on Typ_val so template columns come along with each row.
            pds = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid  " + str + "", "Tid_xuhao ASC");
        }
        else
        {
            // Same query as above, ordered by the stored sort column and direction, which are
            // joined with a space.
            pds = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid " + str + "", (string)this.ViewState["sort"] + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, pds); ;
        // With no records the list is hidden and the method returns before the pager is updated,
        // so PagerButtom keeps its earlier values.
        if (recordnum == 0) { paper_list.Visible = false; return; } else { paper_list.Visible = true; }
        paper_list.DataSource = ds;
        paper_list.DataBind();

        // The pager gets the count and size, and receives the one-based page number that was
        // clamped above.
        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);

    }
    /// <summary>
    /// Binds a page of question groups for a random paper. Paging and clamping follow bind, with 20
    /// groups per page and no tbl_MoBan join.
    /// </summary>
    protected void bind1()
    {

        // 20 per page, e.g. 45 groups give 45 % 20 = 5, so 2 + 1 = 3 pages.
        pagesize = 20;
        FastPaging sql = new FastPaging(); //定义sql

        //将查询条件组合成sql语句
        string str = "";

        str = quanxian.GetSql_tbl_paperview(Request["pid"].ToString());

        string strSqlForCount = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + str;
        recordnum = int.Parse(sql.GetrecordCount(strSqlForCount));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0) { page_count.Text = "1"; Panel1.Visible = false; }
        if ((recordnum % pagesize) == 0) pagecount = recordnum / pagesize; else pagecount = recordnum / pagesize + 1;
        page_count.Text = Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;  //当前页面设置为 页码-1
        lb_pageid.Text = pageIndex.ToString();


        string pds;
        if (this.ViewState["sort"].ToString() == "")
        {
            // For random papers, the number shown per group is its own Tid_Count, with no
            // subquery.
            pds = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + str + "", "Tid_xuhao ASC");
        }
        else
        {
            pds = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + str + "", (string)this.ViewState["sort"] + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, pds); ;
        if (recordnum == 0) { paper_list.Visible = false; return; } else { paper_list.Visible = true; }
        paper_list.DataSource = ds;
        paper_list.DataBind();

        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);

    }
    /// <summary>
    /// Binds a page for a mixed fixed-and-random paper. Paging matches bind1, and only the
    /// per-group count expression differs.
    /// </summary>
    protected void bind2()
    {

        pagesize = 20;
        FastPaging sql = new FastPaging(); //定义sql

        //将查询条件组合成sql语句
        string str = "";

        str = quanxian.GetSql_tbl_paperview(Request["pid"].ToString());

        string strSqlForCount = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + str;
        recordnum = int.Parse(sql.GetrecordCount(strSqlForCount));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0) { page_count.Text = "1"; Panel1.Visible = false; }
        if ((recordnum % pagesize) == 0) pagecount = recordnum / pagesize; else pagecount = recordnum / pagesize + 1;
        page_count.Text = Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;  //当前页面设置为 页码-1
        lb_pageid.Text = pageIndex.ToString();


        string pds;
        if (this.ViewState["sort"].ToString() == "")
        {
            // tishu is Tid_Count plus the GS chosen-topic rows linked to the group, e.g. Tid_Count
            // 5 with 2 GS rows shows 7.
            pds = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + str + "", "Tid_xuhao ASC");
        }
        else
        {
            pds = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + str + "", (string)this.ViewState["sort"] + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();
        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, pds); ;
        if (recordnum == 0) { paper_list.Visible = false; return; } else { paper_list.Visible = true; }
        paper_list.DataSource = ds;
        paper_list.DataBind();

        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);

    }
    //页码更换
    protected void Pager_PageChanged(object sender, EventArgs e)
    {
        // The pager's one-based index is copied into the page box first, because each bind method
        // reads and clamps that box rather than the pager.
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        // Convert.ToString turns a missing ViewState entry into "", which falls through to bind.
        string chuti = Convert.ToString(this.ViewState["Pap_chuti"]);
        if (chuti == "随机试卷")
        {
            bind1();
        }
        else if (chuti == "固定随机")
        {
            bind2();
        }
        else
        {
            bind();
        }
    }

    /// <summary>
    /// Maps 1 to "A" through 18 to "R", e.g. 3 gives "C". Any value outside 1..18 returns "".
    /// </summary>
    protected string ssto(int k)
    {
        string st = "";
        if (k == 1)
        {

            st = "A";
        }
        else if (k == 2)
        {
            st = "B";
        }
        else if (k == 3)
        {
            st = "C";
        }
        else if (k == 4)
        {
            st = "D";
        }
        else if (k == 5)
        {
            st = "E";
        }
        else if (k == 6)
        {
            st = "F";
        }
        else if (k == 7)
        {
            st = "G";
        }
        else if (k == 8)
        {
            st = "H";
        }
        else if (k == 9)
        {
            st = "I";
        }
        else if (k == 10)
        {
            st = "J";
        }
        else if (k == 11)
        {
            st = "K";
        }
        else if (k == 12)
        {
            st = "L";
        }
        else if (k == 13)
        {
            st = "M";
        }
        else if (k == 14)
        {
            st = "N";
        }
        else if (k == 15)
        {
            st = "O";
        }
        else if (k == 16)
        {
            st = "P";
        }
        else if (k == 17)
        {
            st = "Q";
        }
        else if (k == 18)
        {
            st = "R";
        }

        return st;

    }
    /// <summary>
    /// Renders one answered question inside a group. It fills the visible answer controls from the
    /// student's stored answer, shows the stored score, and writes the correct answer, keywords and
    /// blank count into hidden fields that the change handlers read back on postback.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)//事件实现，绑定sql数据库
    {

        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            // Only data items are numbered, so header, footer and separator items do not advance
            // the shared counter.
            topid++;
            Label Label4 = (Label)e.Item.FindControl("Label4");
            Label xuhao1 = (Label)e.Item.FindControl("Label2");
            Label Label5 = (Label)e.Item.FindControl("Label5");
            // The counter never resets between groups, so the first question of the second group
            // continues from the last number of the first.
            Label4.Text = topid.ToString() + ". ";

            DataRowView drv = (DataRowView)e.Item.DataItem;
            Literal Label1 = (Literal)e.Item.FindControl("Label1");

            //试题题目处理：是否有自定义编号标签
            string strQiNeed = "";
            // The theme is HTML-decoded before ParseTags. The parsed text is both shown and, for
            // fill-in questions, split into blanks further down.
            strQiNeed = OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(drv["Top_Theme"].ToString()));
            Label1.Text = strQiNeed;

            //包含的多个题面板 试题题目面板 试题解析面板 试题题目答题面板（不同题面板）
            Panel Panel2 = (Panel)e.Item.FindControl("Panel2");
            Panel Panel3 = (Panel)e.Item.FindControl("Panel3");
            Panel pl_TiMu = (Panel)e.Item.FindControl("Panel4");
            Panel pl_TiJie = (Panel)e.Item.FindControl("Panel5");
            Panel AnswerMark = (Panel)e.Item.FindControl("AnswerMark");

            //试题解析面板
            pl_TiMu.Visible = false;


            //学生抽题解析部分
            if (drv["Pra_Ping"].ToString() == "正确")
            {
                // Pra_Ping takes precedence. Correct and half-right show Ans_static as the points,
                // and wrong always shows 0.
                xuhao1.Text = "正确，得" + drv["Ans_static"].ToString() + "分；";
                xuhao1.ForeColor = System.Drawing.Color.Green;
            }
            else if (drv["Pra_Ping"].ToString() == "错误")
            {
                xuhao1.ForeColor = System.Drawing.Color.Red;
                xuhao1.Text = "错误，得0分；";
            }
            else if (drv["Pra_Ping"].ToString() == "半对")
            {
                xuhao1.ForeColor = System.Drawing.Color.Red;
                xuhao1.Text = "半对，得" + drv["Ans_static"].ToString() + "分；";
            }
            else
            {
                // No verdict stored: any Pra_static other than the string "0" is shown as correct
                // with that value, so a stored "0.0" would still show as correct.
                if (drv["Pra_static"].ToString() != "0")
                {
                    xuhao1.Text = "正确，得" + drv["Pra_static"].ToString() + "分；";
                    xuhao1.ForeColor = System.Drawing.Color.Green;
                }
                else
                {
                    xuhao1.ForeColor = System.Drawing.Color.Red;
                    xuhao1.Text = "错误，得0分；";
                }
            }

            // Label5 shows the stored Pra_Order.
            Label5.Text = drv["Pra_Order"].ToString();

            // A non-empty Top_answer means a fill-in or short-answer question, and those keep the
            // answer in the question row. Choice questions have an empty Top_answer and take their
            // options from Sub_Choice in the else branch.
            if (drv["Top_answer"].ToString() != "") //有简答题和填空题
            {
                pl_TiJie.CssClass = "";
                HiddenField answer1 = (HiddenField)e.Item.FindControl("answer");
                HiddenField guanjianci1 = (HiddenField)e.Item.FindControl("guanjianci");

                // Fill-in: the theme label is hidden and rebuilt as alternating labels l0, l1, ...
                // and textboxes t0, t1, ... inside the Panel4 panel.
                if (drv["tbl_Mbname"].ToString() == "填空题")
                {

                    Label1.Visible = false;
                    pl_TiMu.Visible = true;
                    // The blank count is the number of ')' characters, e.g. "A(_)B(_)C" splits
                    // into "A(_", "B(_" and "C", so length is 2. Text after the last ')' is not
                    // shown.
                    int length = strQiNeed.Split(')').Length - 1;

                    HiddenField fill_count1 = (HiddenField)e.Item.FindControl("fill_count");
                    // Stored so the t0..t9 handlers know how many boxes to read without parsing
                    // the theme again.
                    fill_count1.Value = length.ToString();
                    for (int i = 0; i < length; i++)
                    {
                        Label label1 = (Label)e.Item.FindControl("l" + i.ToString());
                        if (label1 != null)
                        {
                            // Each label gets its piece minus its last character, e.g. "A(_"
                            // becomes "A(". The textbox then stands in for the dropped character
                            // and the ')'.
                            label1.Text = strQiNeed.Split(')')[i].ToString().Substring(0, strQiNeed.Split(')')[i].ToString().Length - 1);
                            label1.Visible = true;
                        }

                        TextBox text1 = (TextBox)e.Item.FindControl("t" + i.ToString());
                        if (text1 != null)
                        {
                            text1.Text = "";
                            // Stored answers are '^'-separated per blank, e.g. "x^y" fills t0 and
                            // t1. Blanks beyond the stored parts stay "".
                            if (i < drv["Pra_answer"].ToString().Split('^').Length)
                            {
                                text1.Text = drv["Pra_answer"].ToString().Split('^')[i];
                            }
                            text1.Visible = true;
                        }
                    }


                    Literal Literal1 = (Literal)e.Item.FindControl("Literal1");
                    Label Label3 = (Label)e.Item.FindControl("Label3");
                    Literal1.Visible = false;
                    // The correct answer is shown in Label3 and also kept in the answer hidden
                    // field. The keywords go to guanjianci for scoring on change.
                    Label3.Text = drv["Top_answer"].ToString();

                    answer1.Value = drv["Top_answer"].ToString();
                    guanjianci1.Value = drv["Top_KeyWord"].ToString();

                    Panel2.Visible = false;
                    Panel3.Visible = false;
                }
                else if (drv["tbl_Mbname"].ToString() == "简答题")
                {
                    // Short answer: the stored text goes into fill1, and fill1_TextChanged scores
                    // against the answer and guanjianci fields set here.
                    Literal Literal1 = (Literal)e.Item.FindControl("Literal1");
                    Label Label3 = (Label)e.Item.FindControl("Label3");
                    TextBox fill1 = (TextBox)e.Item.FindControl("fill1");
                    // The whole stored answer goes into the single box, unsplit.
                    fill1.Text = drv["Pra_answer"].ToString();
                    Literal1.Visible = false;
                    Label3.Text = drv["Top_answer"].ToString();
                    answer1.Value = drv["Top_answer"].ToString();
                    guanjianci1.Value = drv["Top_KeyWord"].ToString();

                    Panel2.Visible = false;
                }

            }
            else//多个选择题
            {
                // Choice questions hide the answer mark and the short-answer panel, and build
                // their options from Sub_Choice.
                AnswerMark.Visible = false;
                Panel3.Visible = false;

                // One Sub_Choice row per option of this topic, in the order the database returns
                // them. If there are no rows, nothing below runs and the option lists stay empty.
                DataTable dt = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + drv["Top_id"] + "';");
                if (dt.Rows.Count > 0)
                {
                    Literal Literal1 = (Literal)e.Item.FindControl("Literal1");
                    Label Label3 = (Label)e.Item.FindControl("Label3");
                    HiddenField answer1 = (HiddenField)e.Item.FindControl("answer");
                    string xihao = "";
                    string xihao1 = "";
                    // True/false options get no HTML table. The other choice types list option
                    // letters and content inside a table that is closed after the loop.
                    if (drv["tbl_Mbname"].ToString() == "判断题")
                    {
                        Literal1.Text = "";
                    }
                    else
                    {
                        Literal1.Text = "<table borde='0' cellpadding='2' cellspacing='0' >";
                    }

                    RadioButtonList singchoose1 = (RadioButtonList)e.Item.FindControl("singchoose");
                    CheckBoxList doubchoose1 = (CheckBoxList)e.Item.FindControl("doubchoose");
                    // Each option row feeds the visible list, the correct-answer text (xihao) and
                    // the correct-answer values (xihao1), all in row order.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (drv["tbl_Mbname"].ToString() == "判断题")
                        {
                            Literal1.Visible = false;
                            if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                // For true/false, the displayed correct answer uses the
                                // Get_panduan label, while xihao1 keeps the raw option value,
                                // because answer comparison is done on values.
                                xihao = xihao + ff.Get_panduan(dt.Rows[i]["SubCho_spareAnswers_no"].ToString()) + ",";
                                xihao1 = xihao1 + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }
                        else
                        {
                            // Option content is HTML-decoded into the table, so stored markup
                            // renders as HTML.
                            Literal1.Text += "<tr><td>" + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dt.Rows[i]["SubCho_Answer_Content"].ToString()) + "</td></tr>"; ;
                            if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                xihao = xihao + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                                xihao1 = xihao1 + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }

                        if (drv["tbl_Mbname"].ToString() == "单项选择题")
                        {
                            // Single choice: radio items use the option value as both text and
                            // value.
                            singchoose1.Items.Add(new ListItem(dt.Rows[i]["SubCho_spareAnswers_no"].ToString(), dt.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (drv["tbl_Mbname"].ToString() == "判断题")
                        {
                            // True/false radio items show the Get_panduan text, while their value
                            // stays the option value, so SelectedValue compares against xihao1.
                            singchoose1.Items.Add(new ListItem(ff.Get_panduan(dt.Rows[i]["SubCho_spareAnswers_no"].ToString()), dt.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (drv["tbl_Mbname"].ToString() == "多项选择题")
                        {
                            // Multiple choice hides the radio list and adds checkbox items in
                            // Sub_Choice row order. doubchoose_SelectedIndexChanged joins them in
                            // that same order.
                            singchoose1.Visible = false;
                            doubchoose1.Items.Add(new ListItem(dt.Rows[i]["SubCho_spareAnswers_no"].ToString(), dt.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                        }


                    }

                    // Restores the student's selection. A multiple-choice answer is stored
                    // comma-separated, e.g. "A,C" checks the A and C items, and values not in the
                    // list are ignored.
                    if (drv["tbl_Mbname"].ToString() == "多项选择题")
                    {
                        for (int i = 0; i < doubchoose1.Items.Count; i++)
                        {
                            // The stored answer is split once per pass for each item. A checkbox
                            // is selected when any part equals its value exactly.
                            for (int j = 0; j < drv["Pra_answer"].ToString().Split(',').Length; j++)
                            {
                                if (doubchoose1.Items[i].Value == drv["Pra_answer"].ToString().Split(',')[j].ToString())
                                {
                                    doubchoose1.Items[i].Selected = true;
                                }
                            }

                        }
                    }
                    else if (drv["tbl_Mbname"].ToString() == "判断题")
                    {
                        // True/false and single choice store one value, which is applied directly
                        // as the radio SelectedValue.
                        singchoose1.SelectedValue = drv["Pra_answer"].ToString();
                    }
                    else if (drv["tbl_Mbname"].ToString() == "单项选择题")
                    {
                        singchoose1.SelectedValue = drv["Pra_answer"].ToString();
                    }

                    // Drops the trailing comma, e.g. "A,C," becomes "A,C".
                    Label3.Text = xihao.Substring(0, xihao.Length - 1);


                    // The value-based correct answer without its trailing comma. The singchoose
                    // and doubchoose handlers compare the student's selection to this string.
                    answer1.Value = xihao1.Substring(0, xihao1.Length - 1);
                    Literal1.Text += "</table>";

                }
            }



        }


    }
    private void tt_TextChanged(object sender, System.EventArgs e)
    {
        // The sender's naming container is the nested question item. Walking four Parent levels
        // and taking that naming container reaches the group item in paper_list.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        // The number of Parent steps depends on how deeply the control sits in the templates. The
        // choice and fill1 handlers use three, and the blank handlers use four.
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");

        TextBox tt = (TextBox)(Control)sender;
        // Only shows an alert with the group index, question index, data key and text. Nothing is
        // written to the database.
        FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!" + index1 + "-" + index + dl.DataKeys[index].ToString() + "-" + tt.Text + "')");


    }
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        // Resets to the first page. Pager_PageChanged then copies PagerButtom's index into
        // page_indexpage and rebinds with the kind stored in ViewState.
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        // Reuses the page-change path so the bind method is chosen from Pap_chuti exactly as
        // during paging.
        Pager_PageChanged(sender, e);
    }


    protected void paper_list_ItemDataBound(Object Sender, DataListItemEventArgs e)
    {
        // Non-short-circuit OR on two bools gives the same result as ||. Headers and footers are
        // skipped.
        if (e.Item.ItemType == ListItemType.AlternatingItem | e.Item.ItemType == ListItemType.Item)
        //是内容项AlternatingItem或者是内容Item项的时候执行以下语句
        {
            DataRowView oItem = (DataRowView)e.Item.DataItem;
            DataList DataList1 = (DataList)e.Item.FindControl("DataList1");

            // Loads this user's history rows for the group's Tid under the current planid, pid and
            // examkey. A missing request value makes ToString throw, which stops binding.
            DataTable tb_select = ff.Get_Practice_histry(ViewState["userid"].ToString(), Request["planid"].ToString(),
                 Request["pid"].ToString(), oItem["Tid"].ToString(), Request["examkey"].ToString());

            // Binding the nested list raises its item events, so the numbering counter and the
            // hidden answer fields are filled during this call.
            DataList1.DataSource = tb_select;
            DataList1.DataBind();


            Literal CForm = (Literal)Page.FindControl("Literal2");
            // Adds one bottom button per group with id btnbottom plus TidType. The onclick passes
            // the type id and name to btnClick, and the text keeps growing across the groups of
            // this request.
            CForm.Text = CForm.Text + "<input type='button' id='btnbottom" + oItem["TidType"] + "' name='btnbottom' value='" + oItem["Typ_name"] + "' onclick=btnClick(" +
               oItem["TidType"] + ",'" + oItem["Typ_name"] + "') " + "class='button_b' />";

            CForm = (Literal)Page.FindControl("Literal3");
            // Adds a matching button with id btn plus TidType to Literal3, so both button strips
            // list the same groups in the same order.
            CForm.Text = CForm.Text + "<input type='button' id='btn" + oItem["TidType"] + "' name='btn' value='" + oItem["Typ_name"] + "' onclick=btnClick(" +
               oItem["TidType"] + ",'" + oItem["Typ_name"] + "') " + "class='button_b' />";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
    }
    //单选
    protected void singchoose_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // The nested question item. Its ItemIndex picks the row in DataList1, and DataKeys at that
        // row gives the question id used in the update.
        DataListItem currentItem = (DataListItem)((System.Web.UI.Control)sender).NamingContainer;
        // Three Parent steps, then the naming container, give the group item in paper_list that
        // owns the score and TidType hidden fields.
        DataListItem di = (DataListItem)((System.Web.UI.Control)sender).Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        // The group's nested list is looked up again by id, so the answer hidden field read below
        // is the one written for this question during binding.
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");

        RadioButtonList singchoose1 = (RadioButtonList)(System.Web.UI.Control)sender;
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");
        // TidType is passed to the client script btnClick1 when the update returns false.
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        int strint = 0;
        // Full marks only if the selected value equals the stored correct value exactly, else 0.
        // The score field must hold an integer for int.Parse.
        if (singchoose1.SelectedValue == answer1.Value)
        {
            HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");
            strint = int.Parse(score1.Value);
        }
        else
        {
            strint = 0;
        }

        string str = "";
        // Overwrites the stored answer and score of the row for this user, question, plan and
        // paper. The question id is inserted into the SQL as it comes from DataKeys.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(singchoose1.SelectedValue) + "',Exa_static=" + strint +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";
        // The client script is queued only when ExecuteSql returns false and ctrl is not "0". A
        // true result produces no client-side call.
        if (!db.ExecuteSql(str))
        {
            // The check compares ctrl's Value with "0" as strings.
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }

        }
    }
    //多选1
    protected void doubchoose_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Same item lookup as the single-choice handler, three Parent levels up for the group.
        DataListItem currentItem = (DataListItem)((System.Web.UI.Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((System.Web.UI.Control)sender).Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        CheckBoxList doubchoose1 = (CheckBoxList)(System.Web.UI.Control)sender;
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        int strint = 0;
        string strSelectBoat = "";//多选选择的值
        // Joins checked values in list order, which is the Sub_Choice row order, e.g. A and C
        // checked gives "A,C,".
        if (doubchoose1.Items.Count > 0)
        {
            for (int i = 0; i < doubchoose1.Items.Count; i++)
            {
                if (doubchoose1.Items[i].Selected == true)
                {
                    strSelectBoat = strSelectBoat + doubchoose1.Items[i].Value + ",";
                }
            }
        }

        string str1 = "";//试题池保存的答案
        if (strSelectBoat.Length > 0)
        {
            // Drops the trailing comma, e.g. "A,C," becomes "A,C". Nothing checked gives "".
            str1 = strSelectBoat.Substring(0, strSelectBoat.Length - 1);
        }
        else
        {
            str1 = "";
        }
        // All or nothing: the joined string must equal the comma-joined correct values, so
        // checking one of two correct options scores 0.
        if (str1 == answer1.Value)
        {
            HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");
            strint = int.Parse(score1.Value);
        }
        else
        {
            strint = 0;
        }
        string str2 = "";
        // The empty string is saved when nothing is checked. The score is written as a whole
        // number.
        str2 = "update tbl_User_Exam set Exa_answer='" + SqlText(str1) + "',Exa_static=" + strint +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";
        if (!db.ExecuteSql(str2))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }

        }


    }


    //填空1选择题
    protected void fill1_TextChanged(object sender, System.EventArgs e)
    {
        // Short-answer handler. It finds fill1's nested item and its group three Parent levels up,
        // the same way the choice handlers do.
        DataListItem currentItem = (DataListItem)((System.Web.UI.Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((System.Web.UI.Control)sender).Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(System.Web.UI.Control)sender;
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        float strint = 0;

        // An exact match with the stored answer earns the full score. Otherwise only the keyword
        // rule below can add points.
        if (answer1.Value == t0.Text)
        {
            HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");
            strint = float.Parse(score1.Value);
        }
        else if (guanjianci.Value != "")//有关键词
        {
            // Keywords are separated by ",,". Each one found anywhere in the text adds an equal
            // share, e.g. score 6 with "a,,b,,c" and text containing a and c gives 2 + 2 = 4.
            for (int i = 0; i < Regex.Split(guanjianci.Value, ",,", RegexOptions.IgnoreCase).Length; i++)
            {
                if (t0.Text.IndexOf(Regex.Split(guanjianci.Value, ",,", RegexOptions.IgnoreCase)[i].ToString()) != -1)
                {
                    HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");
                    // The share is the score divided by the keyword count. A trailing ",," adds an
                    // empty keyword, which IndexOf always finds, and it also counts toward the
                    // division.
                    strint = strint + float.Parse(score1.Value) / Regex.Split(guanjianci.Value, ",,", RegexOptions.IgnoreCase).Length;
                }
            }
        }


        string str = "";
        // The score is written with one decimal, e.g. 6 / 3 * 2 gives "4.0". The raw text is saved
        // as the answer.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(t0.Text) + "',Exa_static=" + strint.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";  //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }
    }
    //填空
    protected void t0_TextChanged(object sender, System.EventArgs e)
    {
        // Fill-in handler for box t0. It re-reads and re-scores every blank of the question, not
        // only the box that changed, so the saved answer always covers the whole question.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        // Four Parent levels here, because the textboxes sit inside the Panel4 panel, one level
        // deeper than the choice lists.
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        // The blank count written during binding. It sets both the loop bound and the per-blank
        // share of the score.
        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            // Reset for each blank, so a keyword hit on one blank is not carried into the next.
            str11 = 0.0f;
            // Boxes missing from the template are skipped entirely, and their part is not added to
            // the saved answer.
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        // Trimmed exact match earns score / length, e.g. score 6 with 3 blanks
                        // gives 2 per blank. An empty answer field or a blank past its parts
                        // scores 0.
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            // Keyword fallback. The keyword field is split by '^' per blank and
                            // then by ",," into alternatives.
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    // Each alternative equal to the trimmed text adds a share, so
                                    // an alternative listed twice adds two shares.
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Adds this blank's points to the question total.
                str22 = str22 + str11;
                // Appends the trimmed text with a '^', e.g. x, y and z become "x^y^z^". The final
                // '^' is removed before saving.
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Saves the whole '^'-joined answer and the total with one decimal, e.g. x, y and z
        // against "x^q^z" at score 6 give 2 + 0 + 2, saved as "4.0".
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        // The client callback runs only on a false result with ctrl not "0", the same as the other
        // handlers.
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }




    //填空
    protected void t1_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t1. Its body matches t0_TextChanged, so editing t1 re-scores and saves
        // every blank of the question.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        // fill_count comes from the nested item. int.Parse throws if the field was never filled,
        // for example on a question that is not a fill-in.
        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        // Trimmed exact match per blank against the '^'-separated answer, worth
                        // score / length.
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Same update as t0_TextChanged: the full '^'-joined answer and the one-decimal total.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t2_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t2. It scores all blanks, not just t2, with the same rules as
        // t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        // Blanks beyond those found by FindControl contribute neither text nor points, but length
        // still divides the score, e.g. 3 blanks with only 2 boxes can earn at most two thirds.
        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Writes the rebuilt answer and total for this user, plan, paper and question id.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";  //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }

    //填空
    protected void t3_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t3. It uses the same whole-question re-scoring as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            // Exact-match share, e.g. score 5 with 4 blanks gives 1.25 per blank,
                            // and two correct blanks are saved as "2.5".
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // The one-decimal format rounds the float total, e.g. 10 / 3 summed twice becomes "6.7".
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t4_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t4. Same whole-question scoring and save as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    // Alternatives for blank i come from the i-th '^' part of the
                                    // keyword field. A blank without a part earns no keyword
                                    // points.
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Same update statement as the other blank handlers.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";  //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t5_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t5. Same behaviour as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        // An answer with fewer '^' parts than blanks scores the extra blanks as 0,
                        // even when they are filled in.
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // The saved answer keeps the trimmed text of every box found, including empty ones, e.g.
        // "x^^z".
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t6_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t6. Same whole-question scoring and save as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            // Exact-match share for this blank.
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Same update statement as the other blank handlers.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t7_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t7. Same whole-question scoring and save as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    // Per-blank alternatives split by ",,". Each exact trimmed hit
                                    // adds one share.
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Same update statement as the other blank handlers.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t8_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t8. Same whole-question scoring and save as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Adds this blank's points to the question total.
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Same update statement as the other blank handlers.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    //填空
    protected void t9_TextChanged(object sender, System.EventArgs e)
    {
        // Handler for box t9, the last of the ten numbered boxes. Same whole-question scoring and
        // save as t0_TextChanged.
        DataListItem currentItem = (DataListItem)((Control)sender).NamingContainer;
        DataListItem di = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int index = currentItem.ItemIndex;
        int index1 = di.ItemIndex;


        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox t0 = (TextBox)(Control)sender;//当前文本框
        HiddenField fill_count1 = (HiddenField)dl.Items[index].FindControl("fill_count");//当前文本框
        HiddenField answer1 = (HiddenField)dl.Items[index].FindControl("answer");//答案
        HiddenField guanjianci = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField score1 = (HiddenField)paper_list.Items[index1].FindControl("score");//分值
        HiddenField TidType1 = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        string str1 = ""; //考生作答内容
        float str11 = 0.0f;//每个填空得分
        float str22 = 0.0f;

        int length = int.Parse(fill_count1.Value);
        // Blanks are counted from fill_count, so boxes named beyond t9 are only read if they exist
        // in the template.
        for (int i = 0; i < length; i++)//循环个数等于有多少个填空
        {
            str11 = 0.0f;
            TextBox text1 = (TextBox)dl.Items[index].FindControl("t" + i.ToString());
            if (text1 != null)
            {
                if (answer1.Value != "")
                {
                    if (i <= answer1.Value.Split('^').Length - 1)
                    {
                        if (text1.Text.Trim() == answer1.Value.Split('^')[i].ToString().Trim())
                        {
                            str11 = float.Parse(score1.Value) / length;
                        }
                        else
                        {
                            if (guanjianci.Value != "")
                            {
                                if (i <= guanjianci.Value.Split('^').Length - 1)
                                {
                                    for (int j = 0; j < Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        if (text1.Text.Trim() == Regex.Split(guanjianci.Value.Split('^')[i].ToString(), ",,", RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            str11 = str11 + float.Parse(score1.Value) / length;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                str22 = str22 + str11;
                str1 = str1 + text1.Text.Trim() + "^";
            }
        }



        string str = "";
        // Same update statement as the other blank handlers, with the client callback below on a
        // false result.
        str = "update tbl_User_Exam set Exa_answer='" + SqlText(str1.Substring(0, str1.Length - 1)) + "',Exa_static=" + str22.ToString("F1") +
         " where Exa_User_id='" + SqlText(ViewState["userid"].ToString()) + "' and Exa_Topid='" + dl.DataKeys[index].ToString() +
         "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';"; //更新考试记录表
        if (!db.ExecuteSql(str))
        {
            if (ctrl.Value != "0")
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType1.Value + ",'选择题');");//生成按钮判断操作方法
            }
        }

    }
    protected void Button1_Click1(object sender, EventArgs e)
    {

    }
}
