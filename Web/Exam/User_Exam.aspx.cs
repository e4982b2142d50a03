/*
 * Renders an online exam paper for the signed-in user and saves each answer as soon as it is
 * given. Page_Load reads the paper id from the query string, loads the paper's name, type and
 * total score, and stores the type in ViewState. The type decides which of bind, bind1 or bind2
 * pages the paper's sections into paper_list, twenty per page. Binding each section fills a nested
 * DataList of questions, whose item handler builds the choice lists, blank boxes and hidden
 * correct answers. Change handlers on those inputs score the answer at once and update
 * tbl_User_Exam, and Button2_Click checks that every question is answered before copying the rows
 * into N25_user_Answer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Exam_User_Exam : System.Web.UI.Page
{
    /// <summary>
    /// Rows per page. Each binder sets it to 20 before using it. Like every field here, it lives
    /// for one request only, because each request gets a new page instance.
    /// </summary>
    private int pagesize;
    /// <summary>
    /// Page count, found by rounding recordnum / pagesize up; with no records it is 0.
    /// </summary>
    private int pagecount;
    /// <summary>
    /// Zero-based page index, always one less than the number held in page_indexpage.
    /// </summary>
    private int pageIndex;
    private int k = 0;
    /// <summary>
    /// Number of sections returned by the active binder's count query. It drives the pager and the
    /// empty-list check.
    /// </summary>
    private int recordnum;
    /// <summary>
    /// Running question number shared by every inner DataList bound in one request, so numbering
    /// continues across sections instead of restarting at 1. It is back at 0 on each request
    /// because the page object is rebuilt.
    /// </summary>
    private int topid = 0;
   
    /// <summary>
    /// Database wrapper built from the named connection entry. It serves the paper summary, the
    /// choice lookups, the answer updates and the final copy, while the paging queries run through
    /// DataBase.SqlHelper with its own connection string.
    /// </summary>
    private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Instance used for the Get_panduan labels on true/false questions and for Get_Exam, which
    /// fetches a section's questions.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    /// <summary>
    /// Doubles every single quote so the value can be placed inside a quoted SQL literal; for
    /// example O'Neil becomes O''Neil. A null value is returned as null. Only the values passed
    /// through this method are treated this way.
    /// </summary>
    private static string SafeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// URL-encodes one query value, then turns any apostrophe left in the result into %27. The
    /// value is placed inside the single-quoted JavaScript location string built in Button2_Click,
    /// and an apostrophe would end that string early.
    /// </summary>
    private static string UrlArg(string value)
    {
        return HttpUtility.UrlEncode(value).Replace("'", "%27");
    }

    /// <summary>
    /// Re-runs the binder that matches the paper type Page_Load stored in ViewState: "随机试卷" goes to
    /// bind1 and "固定随机" goes to bind2. Any other value, including a missing entry (read as ""),
    /// falls back to bind. Paging and search postbacks call this because Page_Load binds nothing on
    /// a postback.
    /// </summary>
    private void bindByType()
    {
        string chuti = ViewState["Pap_chuti"] == null ? "" : ViewState["Pap_chuti"].ToString();
        if (chuti == "随机试卷")
            bind1();
        else if (chuti == "固定随机")
            bind2();
        else
            bind();
    }

    /// <summary>
    /// Does all its setup on the first request only. Postbacks rely on ViewState and on the
    /// controls the framework restores.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            this.l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index1();
            OnLineTest_quanxian.GetUser acc = new OnLineTest_quanxian.GetUser();
            // Kept in ViewState because the change handlers and Button2_Click build their SQL from
            // it on later postbacks.
            ViewState["userid"] = acc._UserId;
            // An empty sort makes the binders order by Tid_xuhao ASC. Any non-empty value is
            // joined with ViewState["sort_type"], so that entry must also be set.
            ViewState["sort"] = "";
            // If pid is missing, the else branch ends the response at once and nothing is
            // rendered.
            if (Request["pid"] != null)
            {
                // One query returns the paper name, its type and the totals for all three paper
                // types; only the columns for the paper's own type are read below. SUM over no
                // rows yields NULL, which ToString turns into "", and that is what the random and
                // mixed checks test for. In the mixed columns, NULL plus a number is NULL, so
                // DS_count and DS_score are empty whenever the paper has no tbl_paper_make rows.
                DataTable dt_paper = db.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + SafeSql(Request["pid"].ToString()) + "' ");
                if (dt_paper.Rows.Count > 0)
                {
                    // Stored so that bindByType picks the same binder on every postback.
                    ViewState["Pap_chuti"] = dt_paper.Rows[0]["Pap_chuti"].ToString();
                    // Fixed paper: its questions are the rows picked in tbl_paper_ChooseTopic, and
                    // its total is the sum of Tid_Score over them.
                    if (dt_paper.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                    {
                        // kk counts the picked questions; "0" means the fixed paper has nothing in
                        // it.
                        if (dt_paper.Rows[0]["kk"].ToString() != "0")
                        {
                            this.paper_title.Text = dt_paper.Rows[0]["Paper_name"].ToString();
                            this.paper_score.Text = "(共" + dt_paper.Rows[0]["guding_sc"].ToString() + " 分)";
                        }
                        else
                        {
                            // The alert closes the browser window, but bind() below still runs and
                            // renders the empty list. The script block is registered under an
                            // empty key.
                            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind();
                    }
                    else if (dt_paper.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                    {
                        // Random paper: the total is the sum of Tid_Count * Tid_Score, and an
                        // empty suiji_tishu means it has no sections.
                        if (dt_paper.Rows[0]["suiji_tishu"].ToString() != "")
                        {
                            this.paper_title.Text = dt_paper.Rows[0]["Paper_name"].ToString();
                            this.paper_score.Text = "(共" + dt_paper.Rows[0]["suiji_sc"].ToString() + " 分)";
                        }
                        else
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        // Binding runs whether or not the empty-paper alert was registered above.
                        bind1();
                    }
                    else if (dt_paper.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                    {
                        // Mixed paper: the count and score add the random sections to the
                        // questions picked in tbl_paper_GSChooseTopic.
                        if (dt_paper.Rows[0]["DS_count"].ToString() != "")
                        {
                            this.paper_title.Text = dt_paper.Rows[0]["Paper_name"].ToString();
                            this.paper_score.Text = "(共" + dt_paper.Rows[0]["DS_score"].ToString() + " 分)";
                        }
                        else
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        // A type that matches none of the three branches binds nothing, but
                        // ViewState still keeps it, and later postbacks then go through bind().
                        bind2();
                    }

                }
                else
                {
                    // A pid that matches no paper ends the response with an empty page.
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
    /// Redirects back only when "return" is a well-formed relative URI. Values that start with
    /// "//", "/\" or "\" are refused, as are absolute URLs, which fail the relative check. The
    /// current "page" value is appended, so "tbl_mytest.aspx" with page 3 becomes
    /// "tbl_mytest.aspx?page=3". When the test fails, the click does nothing.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ret = Request["return"];
        if (ret != null && Uri.IsWellFormedUriString(ret, UriKind.Relative) && !ret.StartsWith("//") && !ret.StartsWith("/\\") && !ret.StartsWith("\\"))
            Response.Redirect(ret + "?page=" + Request["page"]);
    }
    
    /// <summary>
    /// Binder for fixed papers. It counts the sections, clamps the current page, fetches one page
    /// of sections in the chosen order and binds paper_list, whose item handler then binds each
    /// section's questions. bind1 and bind2 follow the same steps and differ only in how the tishu
    /// column is computed.
    /// </summary>
    protected void bind()
    {
        pagesize =20;
        DataBase.FastPaging MyPaging = new DataBase.FastPaging();
        string whe = "";
        // Builds the WHERE clause for this paper id; the same clause is used by both the count
        // query and the page query, so the two stay in step.
        whe = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        string strCountsql = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + whe + "";
        // GetrecordCount returns text, so it must parse as an integer.
        recordnum = int.Parse(MyPaging.GetrecordCount(strCountsql));
        recordcount.Text = recordnum.ToString();
        // With no sections, the page count label starts at "1" and Panel1 is hidden.
        if (recordnum == 0)
        {
            this.page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        //总页数
        if (recordnum % pagesize == 0)
        {
            // Ceiling division: 45 records give 45 / 20 = 2 with remainder 5, so 3 pages; 40
            // records give exactly 2; 0 records give 0.
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;

        }
        page_count.Text = System.Convert.ToString(pagecount);
        //当前页数大于总页数
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            // Clamps to the last page, so page 5 of 3 becomes 3. With 0 pages this writes "0", and
            // the next check raises it to "1". page_indexpage must always hold an integer, or
            // int.Parse throws.
            page_indexpage.Text = pagecount.ToString();
        }
        //当前页数小于1
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        // For example, page 2 gives pageIndex 1, which lb_pageid shows; the paging helper below
        // receives the 1-based number again.
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        
        string sqlpageindex;
        if (ViewState["sort"].ToString() == "")
        {
            // tishu is the number of tbl_paper_ChooseTopic rows whose Gtid is this section's Tid,
            // that is, how many fixed questions the section holds.
            sqlpageindex = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make "+
                "a inner join tbl_Topic_type on TypId=TidType "+whe+"", "Tid_xuhao ASC");
        }
        else
        {
            // The ORDER BY text is the sort column, a space and the sort direction, both taken
            // from ViewState.
            sqlpageindex = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,
              "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make " +
                "a inner join tbl_Topic_type on TypId=TidType " + whe + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
            
        }
        DataSet ds_paperlist = new DataSet();
        // The page query runs even when there are no records; in that case its result is dropped
        // below.
        ds_paperlist = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sqlpageindex);

        // Hides the list and returns before the pager is set up, so an empty paper leaves the
        // pager as it was.
        if (recordnum == 0)
        {
            this.paper_list.Visible = false;
            return;
        }
        else
            this.paper_list.Visible = true;
        this.paper_list.DataSource = ds_paperlist;
        this.paper_list.DataBind();
        this.PagerButtom.RecordCount = recordnum;
        this.PagerButtom.PageSize = pagesize;
        // The pager takes the 1-based number from page_indexpage, not the zero-based pageIndex.
        this.PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Binder for random papers: same count, clamp and paging steps as bind, but tishu is the
    /// section's own Tid_Count.
    /// </summary>
    protected void bind1()
    {
        pagesize = 20;
        DataBase.FastPaging MyPaging = new DataBase.FastPaging();
        string whe = "";
        whe = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        string strCountsql = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + whe + "";
        // Same count query as in bind, so all three binders page the same tbl_paper_make sections
        // and differ only in the tishu column.
        recordnum = int.Parse(MyPaging.GetrecordCount(strCountsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        //总页数
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;

        }
        page_count.Text = System.Convert.ToString(pagecount);
        //当前页数大于总页数
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        //当前页数小于1
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        
        string sqlpageindex;
        if (ViewState["sort"].ToString() == "")
        {
            // tishu here is the stored Tid_Count of each section.
            sqlpageindex = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make "+
                "a inner join tbl_Topic_type on TypId=TidType "+whe+"", "Tid_xuhao ASC");
        }
        else
        {
            sqlpageindex = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,
                "select *,Tid_Count as tishu from tbl_paper_make " +
                "a inner join tbl_Topic_type on TypId=TidType " + whe + "", ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds_paperlist = new DataSet();
        // Executed even for an empty paper; the empty case returns just below.
        ds_paperlist = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sqlpageindex);

        if (recordnum == 0)
        {
            this.paper_list.Visible = false;
            return;
        }
        else
            this.paper_list.Visible = true;
        this.paper_list.DataSource = ds_paperlist;
        this.paper_list.DataBind();
        this.PagerButtom.RecordCount = recordnum;
        this.PagerButtom.PageSize = pagesize;
        // As in bind, the pager gets the 1-based page number.
        this.PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Binder for mixed papers: same steps as bind, but tishu adds the section's Tid_Count to the
    /// number of tbl_paper_GSChooseTopic rows linked to it.
    /// </summary>
    protected void bind2()
    {
        pagesize = 20;
        DataBase.FastPaging MyPaging = new DataBase.FastPaging();
        string whe = "";
        whe = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        string strCountsql = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + whe + "";
        // Count of sections, not of questions; the question count per section is carried in tishu.
        recordnum = int.Parse(MyPaging.GetrecordCount(strCountsql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            this.Panel1.Visible = false;
        }
        //总页数
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;

        }
        page_count.Text = System.Convert.ToString(pagecount);
        //当前页数大于总页数
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        //当前页数小于1
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();
        
        string sqlpageindex;
        if (ViewState["sort"].ToString() == "")
        {
            // For example, Tid_Count 5 with 2 linked GS rows gives tishu 7.
            sqlpageindex = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make " +
                "a inner join tbl_Topic_type on TypId=TidType " + whe + "", "Tid_xuhao ASC");
        }
        else
        {
            sqlpageindex = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1,
             "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make " +
                "a inner join tbl_Topic_type on TypId=TidType " + whe + "", ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds_paperlist = new DataSet();
        // Same data call as the other binders, issued before the empty check.
        ds_paperlist = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), CommandType.Text, sqlpageindex);

        if (recordnum == 0)
        {
            this.paper_list.Visible = false;
            return;
        }
        else
            this.paper_list.Visible = true;
        this.paper_list.DataSource = ds_paperlist;
        this.paper_list.DataBind();
        this.PagerButtom.RecordCount = recordnum;
        this.PagerButtom.PageSize = pagesize;
        // 1-based page number for the pager, as in the other binders.
        this.PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Copies the page the pager moved to into page_indexpage before rebinding, because the binders
    /// read the current page only from that text box.
    /// </summary>
    protected void Pager_PageChanged(object sender, System.EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        this.bindByType();
    }

    /// <summary>
    /// Maps 1 to "A" up to 18 to "R" by plain comparison. Any other number, including 0 and
    /// negatives, gives "".
    /// </summary>
    protected string ssto(int k)
    {
        string s = "";
        if (k == 1)
            s = "A";
        else if (k == 2)
            s = "B";
        else if (k == 3)
            s = "C";
        else if (k == 4)
            s = "D";
        else if (k == 5)
            s = "E";
        else if (k == 6)
            s = "F";
        else if (k == 7)
            s = "G";
        else if (k == 8)
            s = "H";
        else if (k == 9)
            s = "I";
        else if (k == 10)
            s = "J";
        else if (k == 11)
            s = "K";
        else if (k == 12)
            s = "L";
        else if (k == 13)
            s = "M";
        else if (k == 14)
            s = "N";
        else if (k == 15)
            s = "O";
        else if (k == 16)
            s = "P";
        else if (k == 17)
            s = "Q";
        else if (k == 18)
            s = "R";
        return s;
    }
    /// <summary>
    /// Runs once for each question in a section's nested list. Using the row's type name
    /// (tbl_Mbname) and whether Top_answer is filled, it shows and fills one of three layouts:
    /// blank boxes for fill-in questions, an answer label for short answers, or a radio or
    /// check-box list built from Sub_Choice. In each case the correct answer goes into the hidden
    /// "answer" field, which the change handlers later compare against.
    /// </summary>
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            // Counts only data items, never headers or footers, so numbers run 1, 2, 3 across
            // every section on the page.
            topid++;
            Label lbl_Top_xuhao = (Label)e.Item.FindControl("Label4");
            lbl_Top_xuhao.Text = topid.ToString() + ". ";
            DataRowView drv1 = (DataRowView)e.Item.DataItem;
            HtmlTableCell kk = (HtmlTableCell)e.Item.FindControl("kk");
            Label Top_Theme = (Label)e.Item.FindControl("Label1");
            string s = "";
            // The stored text is HTML-decoded and then passed through ParseTags; s is reused below
            // to find the blanks.
            s = OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(drv1["Top_Theme"].ToString()));
            Top_Theme.Text = s;
            Panel singlepanel = (Panel)e.Item.FindControl("Panel2");
            Panel double1pan = (Panel)e.Item.FindControl("Panel3");
            Panel fillpan = (Panel)e.Item.FindControl("Panel4");
            // Hidden by default; only the fill-in branch shows it.
            fillpan.Visible = false;
            // Subjective questions carry their answer text in Top_answer; choice questions leave
            // it empty and keep their answers in Sub_Choice.
            if (drv1["Top_answer"].ToString() != "")
            {
                kk.Style.Clear();
                HiddenField answer = (HiddenField)e.Item.FindControl("answer");
                HiddenField guanjianci = (HiddenField)e.Item.FindControl("guanjianci");
                
                // Fill-in question ("填空题"): the text is split at each ')' into prompt labels l0,
                // l1, … with a box t0, t1, … after each one.
                if (drv1["tbl_Mbname"].ToString() == "填空题")
                {
                    Top_Theme.Visible = false;
                    fillpan.Visible = true;
                    // b is the number of ')' characters. For example, "x(_)y(_)" splits into
                    // "x(_", "y(_" and "", so b = 2.
                    int b=s.Split(')').Length-1;
                    HiddenField fill_count = (HiddenField)e.Item.FindControl("fill_count");
                    // Stored in the item so Button2_Click and the t0–t9 handlers know how many
                    // boxes to read.
                    fill_count.Value = b.ToString();
                    for (int i = 0; i < b; i++)
                    {
                        // Controls that the item template lacks come back null and are skipped, so
                        // extra blanks get no label or box.
                        Label item = (Label)e.Item.FindControl("l" + i.ToString());
                        if (item != null)
                        {
                            // Drops the last character of each piece, the one before ')'; "x(_"
                            // becomes the label "x(".
                            item.Text = s.Split(')')[i].ToString().Substring(0,s.Split(')')[i].ToString().Length-1);
                            item.Visible = true;
                        }
                        TextBox fill = (TextBox)e.Item.FindControl("t" + i.ToString());
                        if(fill!=null)
                        {
                            // Cleared on every bind, so the boxes show empty after a rebind even
                            // when an answer is already saved.
                            fill.Text="";
                            fill.Visible=true;
                        }
                    }
                    Literal l=(Literal)e.Item.FindControl("Literal1");
                    Label fillanswer=(Label)e.Item.FindControl("Label3");
                    l.Visible = false;
                    // The answer label and both hidden fields take the stored answer; for fill-in
                    // questions the answer and keywords hold one part per blank, separated by '^'.
                    fillanswer.Text = drv1["Top_answer"].ToString();
                    answer.Value = drv1["Top_answer"].ToString();
                    guanjianci.Value = drv1["Top_KeyWord"].ToString();
                    singlepanel.Visible = false;
                    double1pan.Visible = false;
                    // Returns here so the short-answer branch below is not reached.
                    return;
                }
                
                // Short-answer question ("简答题"): the answer and keywords are stored for
                // fill1_TextChanged, and the single-choice panel is hidden.
                if (drv1["tbl_Mbname"].ToString() == "简答题")
                {
                    Literal l = (Literal)e.Item.FindControl("Literal1");
                    Label fillanswer = (Label)e.Item.FindControl("Label3");
                    l.Visible = false;
                    fillanswer.Text = drv1["Top_answer"].ToString();
                    answer.Value = drv1["Top_answer"].ToString();
                    guanjianci.Value = drv1["Top_KeyWord"].ToString();
                    singlepanel.Visible = false;
                    return;
                }
                
            }
            else
            {
                // Choice-type question: Panel3 is hidden and the options come from Sub_Choice.
                double1pan.Visible = false;
                // The question id passes through SafeSql before being placed in the literal. With
                // no rows, the item is left as the template made it.
                DataTable dt_choice = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + SafeSql(drv1["Top_id"].ToString()) + "';");
                if (dt_choice.Rows.Count > 0)
                {
                    Literal l = (Literal)e.Item.FindControl("Literal1");
                    Label l1 = (Label)e.Item.FindControl("Label3");
                    HiddenField Choice = (HiddenField)e.Item.FindControl("answer");
                    string answer = "";
                    string anss = "";
                    // True/false questions ("判断题") show no option table, only the radio list
                    // labelled by Get_panduan.
                    if (drv1["tbl_Mbname"].ToString() == "判断题")
                    {
                        l.Text = "";
                    }
                    else
                    {
                        l.Text = " <hr  size=\"1\" style=\"border: darkgray 1px dotted; width: 98%\" /><table borde='0' cellpadding='2' cellspacing='0' >";
                    }


                    RadioButtonList rad = (RadioButtonList)e.Item.FindControl("singchoose");
                    CheckBoxList doub = (CheckBoxList)e.Item.FindControl("doubchoose");
                    // One pass per option: it adds a table row (except for true/false), collects
                    // the correct options, and adds a list item of the right kind.
                    for (int j = 0; j < dt_choice.Rows.Count; j++)
                    {
                        if (drv1["tbl_Mbname"].ToString() == "判断题")
                        {
                            l.Visible = false;
                            // Each option marked "1" counts as correct; several may be.
                            if (dt_choice.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                // answer collects the shown labels, while anss collects the raw
                                // option numbers that the hidden field stores for comparison.
                                answer += this.ff.Get_panduan(dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()) + ",";
                                anss = anss + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }
                        else
                        {
                            // Option number followed by its HTML-decoded content.
                            l.Text += "<tr><td>" + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dt_choice.Rows[j]["SubCho_Answer_Content"].ToString()) + "</td></tr>";
                            if (dt_choice.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                answer += dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                                anss = anss + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                            }

                        }
                        // Single choice ("单项选择题") uses the radio list, with the option number as
                        // both text and value.
                        if (drv1["tbl_Mbname"].ToString() == "单项选择题")
                        {
                            rad.Items.Add(new ListItem(dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString(), dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()));

                        }
                        else if (drv1["tbl_Mbname"].ToString() == "判断题")
                        {
                            // True/false uses the radio list too, showing the Get_panduan text but
                            // keeping the option number as the value, so comparisons use the same
                            // form as anss.
                            rad.Items.Add(new ListItem(this.ff.Get_panduan(dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()), dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (drv1["tbl_Mbname"].ToString() == "多项选择题")
                        {
                            // Multiple choice ("多项选择题") hides the radio list and fills the
                            // check-box list instead.
                            rad.Visible = false;
                            doub.Items.Add(new ListItem(dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString(), dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()));
                        }
                    }
                    // Strips the trailing comma. For example, options B and D correct gives "B,D,"
                    // and then "B,D" in both the label and the hidden answer.
                    l1.Text = answer.Substring(0, answer.Length - 1);
                    Choice.Value = anss.Substring(0, anss.Length - 1);
                    l.Text += "</table>";
                }
            }
        }
    }

    /// <summary>
    /// Finds the outer section index and the inner question index of the box that changed and shows
    /// them in an alert, together with the question key and the typed text.
    /// </summary>
    private void tt_TextChanged(System.Object sender, System.EventArgs e)
    {
        DataListItem item2 = (DataListItem)((Control)sender).NamingContainer;
        // The outer DataListItem is found by climbing four parents from the box and taking that
        // control's naming container, so the count depends on how deeply the template nests the
        // box.
        DataListItem item1 = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;  //1级内嵌
        int item = item2.ItemIndex;//得到2级内嵌数据集的索引
        int index = item1.ItemIndex;//得到1级内嵌数据集的索引
        DataList dl = (DataList)paper_list.Items[index].FindControl("DataList1");
        TextBox tt = (TextBox)(Control)sender;
        // The script is sent through UpdatePanel1, so it also runs after a partial postback.
        DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "alert('添加成功!!" + index + "-" + item + dl.DataKeys[item].ToString() + "-" + tt.Text + "')");
    }
    /// <summary>
    /// Resets to the first page (text box, label and pager together) and rebinds with the current
    /// paper type.
    /// </summary>
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;//把Pager控件中的大页码移动到第一位。
        bindByType();

    }
    /// <summary>
    /// Runs for each section row on the current page and binds that section's questions into its
    /// nested DataList1; that binding is what fires DataList1_ItemDataBound for each question.
    /// </summary>
    protected void paper_list_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {

            DataRowView drv = (DataRowView)e.Item.DataItem;
            DataList dl = (DataList)e.Item.FindControl("DataList1");
            // Fetches questions for this user, plan, paper and section. The "planid" and "pid"
            // query values must be present, because ToString is called on them.
            DataTable dt = ff.Get_Exam(ViewState["userid"].ToString(), Request["planid"].ToString(), Request["pid"].ToString(), drv["Tid"].ToString());
            dl.DataSource = dt;
            dl.DataBind();
        }
    }

    /// <summary>
    /// Submit handler. It walks every question in page order, and if none is unanswered it copies
    /// the user's working answers into N25_user_Answer; otherwise it alerts with the numbers of the
    /// unanswered questions. Only the questions on the current page are checked.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        string ss = "";
        // jd counts questions in the same order DataList1_ItemDataBound numbered them, so the
        // numbers in the alert match what is on screen.
        int jd = 0;
        string answer = "";
        System.Text.StringBuilder anss = new System.Text.StringBuilder ();
        for (int j = 0; j < paper_list.Items.Count; j++)
        {

            DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集

            for (int i = 0; i < dl.Items.Count; i++)
            {
                jd++;
                CheckBoxList doub = (CheckBoxList)dl.Items[i].FindControl("doubchoose");//多选
                // A check-box list counts as unanswered only when it is visible, has options and
                // none is ticked.
                if (doub.Visible == true)
                {
                    // A visible but empty list is not reported, which is why the item count is
                    // checked.
                    if (doub.SelectedIndex == -1 && doub.Items.Count != 0)
                    {
                        ss = ss + jd + ",";
                    }
                    else
                    {
                        answer = "";
                        for (int x = 0; x < doub.Items.Count; x++)
                        {
                            if (doub.Items[x].Selected == true)
                            {
                                answer = answer+doub.Items[x].Value ;
                                
                            }
                        }
                    }
                }
                RadioButtonList sing = (RadioButtonList)dl.Items[i].FindControl("singchoose");//单选或判断
                // The same rule applies to the radio list used for single-choice and true/false
                // questions.
                if (sing.Visible == true)
                {
                    if (sing.Items.Count != 0 && sing.SelectedIndex == -1)
                    {
                        ss = ss + jd + ",";
                    }
                    else
                    {
                        answer = sing.SelectedValue;
                    }

                }
                // The short-answer box counts as unanswered when its text is empty; whitespace
                // alone passes.
                TextBox fiil = (TextBox)dl.Items[i].FindControl("fill1");//简答
                if (fiil.Visible == true)
                {
                    if (fiil.Text == "")
                    {
                        ss = ss + jd + ",";
                    }
                    else
                    {
                        answer = fiil.Text;
                    }
                }
 
                // For fill-in questions, the stored blank count says how many t boxes to check;
                // the field's value must parse as an integer.
                HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");//获取填空的个数
                
                    int cishu = 0;
                    cishu = int.Parse(fill_count.Value);
                    // The first empty box marks the question and stops, so a question with several
                    // empty blanks is listed once.
                    for (int k = 0; k < cishu; k++)
                    {
                        TextBox fillb = (TextBox)dl.Items[i].FindControl("t" + k);
                        if (fillb != null)
                        {
                            if (fillb.Text == "")
                            {
                                ss = ss + jd + ",";
                                break;
                            }

                        }
                    }
                

            }
        }
        // ss is empty only when no question on the page was reported.
        if (ss == "")
        {
            string sql;
            // Copies every tbl_User_Exam row for this user, plan and paper into N25_user_Answer in
            // one INSERT … SELECT. The change handlers must already have written the answers and
            // scores, because the copy reads the rows as they are.
            sql = "insert into N25_user_Answer(Ans_User_id,Ans_Topid,Ans_Order,Ans_PlanId,Ans_PaperId,Ans_tid,Ans_answer,Ans_static,Ans_cishu) "+
                "select Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu from tbl_User_Exam where Exa_User_id='" +
                ViewState["userid"].ToString() + "' and Exa_PlanId='" +
                SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
            // The alert and navigation are sent only when ExecuteSql returns false.
            if (!db.ExecuteSql(sql))
            {
                // Each query value goes through UrlArg; time, planid, point, passpoint, examkey
                // and page must all be in the query string, because ToString is called on each.
                DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "alert('添加成功!!');location.href='tbl_answer_result.aspx?time="+
                    UrlArg(Request["time"].ToString())+"&planid="+UrlArg(Request["planid"].ToString())+"&point="+UrlArg(Request["point"].ToString())+"&passpoint="+
                    UrlArg(Request["passpoint"].ToString())+"&examkey="+UrlArg(Request["examkey"].ToString())+"&return=tbl_mytest.aspx&page=" + UrlArg(Request["page"].ToString()) + "'");
            }
        }
        else
        {
            // For example, if questions 2 and 5 are unanswered, ss is "2,5," and the alert shows
            // those numbers with the trailing comma.
            DataBase.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "alert('第" + ss + "题未作答');");
        }
    }

    /// <summary>
    /// Saves a radio choice the moment it changes: the chosen value is compared with the hidden
    /// correct answer, and the row in tbl_User_Exam gets the value together with either the full
    /// score or 0.
    /// </summary>
    protected void singchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The sender's naming container is the question item; four Parent steps up and then its
        // naming container is the section item, as in tt_TextChanged.
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        RadioButtonList rad = (RadioButtonList)(Control)sender;
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        int f = 0;
        // Exact string match, so a single-choice question scores only when its hidden answer is
        // one option number.
        if (rad.SelectedValue == answer.Value)
        {
            // The score comes from the section's hidden "score" field, so every question in a
            // section carries the same value; it must parse as an integer.
            HiddenField score1 = (HiddenField)paper_list.Items[j].FindControl("score");
            f = int.Parse(score1.Value);
        }
        else
            f = 0;
        string sql = "";
        // The row is identified by user, question key (the inner list's DataKeys), plan and paper.
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(rad.SelectedValue) + "',Exa_static=" + f + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);


    }
    /// <summary>
    /// Saves a multiple-choice selection on every change, giving all or nothing: the ticked values
    /// joined by commas must equal the hidden answer exactly.
    /// </summary>
    protected void doubchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        CheckBoxList cbl = (CheckBoxList)(Control)sender;
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        int f = 0;
        string s = "";
        if (cbl.Items.Count > 0)
        {
            // Items are read in list order, which is the order the options were added from
            // Sub_Choice, so the joined string lines up with the order of the hidden answer.
            for (int y = 0; y < cbl.Items.Count; y++)
            {
                if (cbl.Items[y].Selected == true)
                {
                    s = s + cbl.Items[y].Value + ",";

                }
            }
        }
        string an = "";
        if (s.Length > 0)
        {
            // Drops the trailing comma; with nothing ticked, an empty string is saved.
            an = s.Substring(0, s.Length - 1);
        }
        else
            an = "";
        // For example, with answer "B,D", ticking B and D gives "B,D" and the full score, while
        // ticking only B gives "B" and 0.
        if (an == answer.Value)
        {
            
            HiddenField score1 = (HiddenField)paper_list.Items[j].FindControl("score");
            f = int.Parse(score1.Value);
        }
        else
            f = 0;
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(an) + "',Exa_static=" + f + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        // The saved answer uses the same comma-joined form as the hidden answer.
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Scores a short answer when its text changes. An exact match with the stored answer earns the
    /// full score; otherwise each keyword found in the text earns an equal share.
    /// </summary>
    protected void fill1_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        float f = 0f;
        // The comparison is exact, including case and surrounding spaces.
        if (answer.Value == fill.Text)
        {
            HiddenField score1 = (HiddenField)paper_list.Items[j].FindControl("score");
            f = float.Parse(score1.Value);
        }
        else if (guanjianci.Value != "")
        {
            // Keywords are separated by ",,". For example, "a,,b,,c,,d" gives four keywords. An
            // empty piece, such as the one after a trailing ",,", is found in any text and so
            // always earns its share.
            for (int tem = 0; tem < System.Text.RegularExpressions.Regex.Split(guanjianci.Value, ",,",System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem++)
            {
                if (fill.Text.IndexOf(System.Text.RegularExpressions.Regex.Split(guanjianci.Value, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem].ToString()) != -1)
                {
                    HiddenField score1 = (HiddenField)paper_list.Items[j].FindControl("score");
                    // With score 10 and four keywords, each keyword found adds 2.5, so two found
                    // give 5.0.
                    f = f + float.Parse(score1.Value) / System.Text.RegularExpressions.Regex.Split(guanjianci.Value, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length;
                }
            }
        }
            
        string sql = "";
        // The score is written with one decimal place, for example 5.0.
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(fill.Text) + "',Exa_static=" + f.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    
    /// <summary>
    /// Rescores a whole fill-in question when blank box t0 changes. Every box t0 … t(n-1) is
    /// reread, each is compared with its part of the '^'-separated answer, and the total is saved
    /// together with the joined text. The handlers t1 to t9 repeat this body, so a change in any
    /// box rewrites the full question row.
    /// </summary>
    protected void t0_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        // Fill-in boxes sit one level shallower than the choice controls, so only three Parent
        // steps are taken before the naming container gives the section item.
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        // n comes from the fill_count field set during binding; each blank is worth score / n.
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            // f is reset for each blank, while fen builds up the total for the question.
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    // Blanks beyond the last part of the answer earn nothing, but their text is
                    // still saved.
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        // Both sides are trimmed and must match exactly. For example, score 6 with
                        // 3 blanks and answer "x^y^z": typing x, q, z gives 2 + 0 + 2 = 4.0.
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            // The keywords are also split per blank by '^', and the alternatives
                            // for one blank by ",,".
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split (gu,",,",System.Text.RegularExpressions.RegexOptions.IgnoreCase ).Length; tem2++)
                            {
                                // Alternatives must match the trimmed text exactly, not just
                                // appear in it, unlike the short-answer rule; each matching
                                // alternative adds score / n.
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f=f+ float.Parse(score.Value) / a;
                                    

                                }
                            }
                        }
                        
                    }
                }
                // Only boxes that exist add to the total and to the saved text.
                fen=fen+f;
                // The saved answer keeps one part per blank, joined by '^', in the same form as
                // the stored answer.
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        // The Substring drops the final '^' before saving, so "x^q^z^" becomes "x^q^z".
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0,s.Length-1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, triggered by box t1; all blanks of the question are
    /// reread, not just this one.
    /// </summary>
    protected void t1_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        // The blank count comes from the item's fill_count, whichever box raised the event.
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        // Writes the joined answer and total score, just as the t0 handler does.
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t2.
    /// </summary>
    protected void t2_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        // Per-blank exact match against the '^'-separated answer, worth score / n.
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        // The saved row holds every blank's text, so the latest change to any box wins.
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t3.
    /// </summary>
    protected void t3_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        // Blank fg is matched against answer part fg, so boxes and answer parts
                        // pair by position.
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t4.
    /// </summary>
    protected void t4_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                // The total adds the score of every blank, reread on each change.
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t5.
    /// </summary>
    protected void t5_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                // Keyword alternatives are compared for equality after trimming.
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t6.
    /// </summary>
    protected void t6_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                // The total is written with one decimal place by ToString("F1").
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t7.
    /// </summary>
    protected void t7_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        // When an answer part matches exactly, the keyword alternatives for that
                        // blank are not checked.
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t8.
    /// </summary>
    protected void t8_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                // Each alternative that matches adds another score / n to this
                                // blank.
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
    /// <summary>
    /// Same rescoring as t0_TextChanged, raised by box t9, the last box with a handler here.
    /// </summary>
    protected void t9_TextChanged(object sender, EventArgs e)
    {
        DataListItem s1 = (DataListItem)((Control)sender).NamingContainer;
        DataListItem s2 = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
        int i = s1.ItemIndex;//得到2级内嵌数据集的索引
        int j = s2.ItemIndex;
        DataList dl = (DataList)paper_list.Items[j].FindControl("DataList1");//内嵌数据集
        TextBox fill = (TextBox)(Control)sender;
        HiddenField fill_count = (HiddenField)dl.Items[i].FindControl("fill_count");
        HiddenField answer = (HiddenField)dl.Items[i].FindControl("answer");
        HiddenField guanjianci = (HiddenField)dl.Items[i].FindControl("guanjianci");
        HiddenField score = (HiddenField)paper_list.Items[j].FindControl("score");
        string s="";
        float f = 0f,fen=0f;
        int a = int.Parse(fill_count.Value);
        
        for(int fg=0;fg<a;fg++)
        {
            f = 0f;
            TextBox t=(TextBox)dl.Items[i].FindControl("t"+fg);
            if(t!=null)
            {
                if (answer.Value != "")
                {
                    if (fg <= answer.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == answer.Value.Split('^')[fg].ToString().Trim())
                        {
                            f = float.Parse(score.Value) / a;
                            
                        }
                        else if (guanjianci.Value != "" && fg <= guanjianci.Value.Split('^').Length - 1)
                        {
                            string gu = guanjianci.Value.Split('^')[fg].ToString();
                            for (int tem2 = 0; tem2 < System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; tem2++)
                            {
                                if (t.Text.Trim() == System.Text.RegularExpressions.Regex.Split(gu, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[tem2].ToString().Trim())
                                {
                                    f = f + float.Parse(score.Value) / a;
                                    
                                }
                            }
                        }

                    }
                }
                fen = fen + f;
                s = s +t.Text.Trim() + "^";
            }
                
            
        }
        string sql = "";
        // Updates the same user, question, plan and paper row as the other blank handlers.
        sql = "update tbl_User_Exam set Exa_answer='" + SafeSql(s.Substring(0, s.Length - 1)) + "',Exa_static=" + fen.ToString("F1") + " where Exa_User_id='" + ViewState["userid"].ToString() + "' and Exa_Topid='" + dl.DataKeys[i].ToString() + "' and Exa_PlanId='" +
            SafeSql(Request["planid"].ToString()) + "' and Exa_PaperId='" + SafeSql(Request["pid"].ToString()) + "';";
        db.ExecuteSql(sql);
    }
}
