/*
 * Shows a read-only preview of one exam paper chosen by the pid query value, with its section rows
 * paged twenty at a time and each section's topics, options and answers nested inside. Page_Load
 * reads the paper once, keeps its id and its Pap_chuti mode in ViewState, sets title and total
 * score, and calls the bind method for that mode. Pager_PageChanged and btn_serch_Click later
 * choose the same method from the stored mode. paper_list_ItemDataBound then fills each section's
 * inner DataList1 by mode, and DataList1_ItemDataBound renders each topic in it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_BLL;
using OnLineTest_Model;
using OnLineTest_quanxian;
using Wuqi.Webdiyer;
public partial class _tbl_paperview : System.Web.UI.Page
{
    /// <summary>
    /// Serves the paper header query and the per-item nested queries; the bind methods instead run
    /// their page query through SqlHelper.Getconnstr().
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Static, so pagesize and pagecount are shared by every instance of this page class in the
    /// process, not kept per request.
    /// </summary>
    private static int pagesize;
    private static int pagecount;
    /// <summary>
    /// Zero-based page number, one less than the value shown in page_indexpage.
    /// </summary>
    private int pageIndex;
    private OnLineTest_Model.tbl_Topic model = new OnLineTest_Model.tbl_Topic();
    private OnLineTest_BLL.tbl_Topic BLL = new OnLineTest_BLL.tbl_Topic();
    
    private int k;
    /// <summary>
    /// Supplies the topic tables for the two random modes in paper_list_ItemDataBound.
    /// </summary>
    private quanxian ff = new quanxian();
    /// <summary>
    /// Section row count from the latest bind call; it is also handed to the pager and to the
    /// paging SQL builder.
    /// </summary>
    int recordnum;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; later postbacks rely on the pid and Pap_chuti values
        // stored in ViewState below.
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            // An empty sort makes every bind method order by Tid_xuhao ASC; a non-empty sort also
            // needs ViewState["sort_type"], or its ToString call throws.
            this.ViewState["sort"] = "";
            if (Request["pid"] != null)
            {
                // Returns at most one row with precomputed totals: kk counts the fixed-chosen
                // topics, suiji_tishu and suiji_sc sum Tid_Count and Tid_Count*Tid_Score, and
                // DS_count and DS_score add the GS-chosen topics to those sums. A sum over no rows
                // is NULL, and NULL plus anything stays NULL, so an empty paper gives empty
                // strings in those columns. Single quotes in pid are doubled before the value is
                // placed in the literal.
                DataTable dt = db.DataTable("select top 1 Pap_id,Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + Request["pid"].ToString().Replace("'", "''") + "' ");
                if (dt.Rows.Count > 0)
                {
                    ViewState["pid"] = dt.Rows[0]["Pap_id"].ToString();
                    ViewState["Pap_chuti"] = dt.Rows[0]["Pap_chuti"].ToString();
                    // The three Pap_chuti values matched below pick bind, bind1 or bind2; a paper
                    // with any other value gets no title and no list.
                    if (dt.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                    {
                        if (dt.Rows[0]["kk"].ToString() != "0")
                        {
                            paper_title.Text = dt.Rows[0]["Paper_name"].ToString();
                            paper_score.Text = "(共" + dt.Rows[0]["guding_sc"].ToString() + " 分)";
                        }
                        else
                        {
                            // The alert closes the window in the browser, but bind() below still
                            // runs on the server.
                            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind();
                    }
                    else if (dt.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                    {
                        // DBNull.ToString() returns an empty string, so this tests whether the
                        // paper has any sections at all.
                        if (dt.Rows[0]["suiji_tishu"].ToString() != "")
                        {

                            paper_title.Text = dt.Rows[0]["Paper_name"].ToString();
                            paper_score.Text = "(共" + dt.Rows[0]["suiji_sc"].ToString() + " 分)";
                        }
                        else
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind1();
                    }
                    else if (dt.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                    {

                        // DS_count is empty whenever either of its two sums is NULL, so this
                        // branch needs both parts to have rows.
                        if (dt.Rows[0]["DS_count"].ToString() != "")
                        {
                            paper_title.Text = dt.Rows[0]["Paper_name"].ToString();
                            paper_score.Text = "(共" + dt.Rows[0]["DS_score"].ToString() + " 分)";

                        }
                        else
                        {
                            this.Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        bind2();
                    }


                }
                else
                {
                    // An unknown pid ends the response here, so no paper is rendered.
                    Response.End();
                    
                }
            }
            else
            {
                // A request without pid also ends with no paper rendered.
                Response.End();
            }
           
        }
    }

    /// <summary>
    /// Binds the section list for the fixed mode; bind1 and bind2 repeat these steps and differ
    /// only in how the tishu column is computed.
    /// </summary>
    protected void bind()
    {
        pagesize = 20;
        FastPaging count = new FastPaging();
        string wheresql = "";
        // The same filter text is appended to the count query and the page query, so both see the
        // same set of section rows.
        wheresql = quanxian.GetSql_tbl_paperview(this.ViewState["pid"].ToString());

        string sqlnum = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + wheresql;
        // int.Parse throws if the count helper returns anything that is not a number.
        recordnum = int.Parse(count.GetrecordCount(sqlnum));

        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            // The later page_count assignment overwrites this "1" with the computed count, which
            // is 0 when there are no rows.
            page_count.Text = "1";
            Panel1.Visible = false;

        }

        // Ceiling division: 45 rows give 45 / 20 = 2 with remainder 5, so pagecount is 3; 40 rows
        // give exactly 2.
        if ((recordnum % pagesize) == 0)
        {
            pagecount = (recordnum / pagesize);

        }
        else
        {
            pagecount = (recordnum / pagesize) + 1;

        }
        page_count.Text = Convert.ToString(pagecount);

        // Clamps the requested page to 1..pagecount, so a request for page 5 of 3 shows page 3.
        // With zero rows the page first drops to 0 and the next check raises it back to 1.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";

        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string sql2;
        if (this.ViewState["sort"].ToString() == "")
        {
            // Here tishu is the number of fixed-chosen topics linked to each section row; the
            // builder receives the one-based page number.
            sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + wheresql + "", "Tid_xuhao ASC");
        }
        else
        {
            sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + wheresql + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();

        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql2);
        // With no rows the list is hidden and the pager keeps its previous settings.
        if (recordnum == 0)
        {
            paper_list.Visible = false;
        }
        else
        {
            paper_list.Visible = true;
            paper_list.DataSource = ds;
            paper_list.DataBind();

            PagerButtom.RecordCount = recordnum;

            PagerButtom.PageSize = pagesize;
            // The pager is given the one-based page text, the same value Pager_PageChanged reads
            // back.
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    /// <summary>
    /// Random mode: tishu is the section's own Tid_Count.
    /// </summary>
    protected void bind1()
    {

        pagesize = 20;
        FastPaging count = new FastPaging();
        string wheresql = "";
        wheresql = quanxian.GetSql_tbl_paperview(this.ViewState["pid"].ToString());

        string sqlnum = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + wheresql;
        recordnum = int.Parse(count.GetrecordCount(sqlnum));

        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;

        }

        if ((recordnum % pagesize) == 0)
        {
            pagecount = (recordnum / pagesize);

        }
        else
        {
            pagecount = (recordnum / pagesize) + 1;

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
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string sql2;
        if (this.ViewState["sort"].ToString() == "")
        {
            sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + wheresql + "", "Tid_xuhao ASC");
        }
        else
        {
            sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + wheresql + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();

        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql2);
        if (recordnum == 0)
        {
            paper_list.Visible = false;
        }
        else
        {
            paper_list.Visible = true;
            paper_list.DataSource = ds;
            paper_list.DataBind();

            PagerButtom.RecordCount = recordnum;

            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }

    }
    /// <summary>
    /// Mixed mode: tishu is Tid_Count plus the number of GS-chosen topics linked to the section.
    /// </summary>
    protected void bind2()
    {
        pagesize = 20;
        FastPaging count = new FastPaging();
        string wheresql = "";
        wheresql = quanxian.GetSql_tbl_paperview(this.ViewState["pid"].ToString());

        string sqlnum = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + wheresql;
        recordnum = int.Parse(count.GetrecordCount(sqlnum));

        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;

        }

        if ((recordnum % pagesize) == 0)
        {
            pagecount = (recordnum / pagesize);

        }
        else
        {
            pagecount = (recordnum / pagesize) + 1;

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
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        lb_pageid.Text = pageIndex.ToString();

        string sql2;
        if (this.ViewState["sort"].ToString() == "")
        {
            sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + wheresql + "", "Tid_xuhao ASC");
        }
        else
        {
            sql2 = PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + wheresql + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }
        DataSet ds = new DataSet();

        ds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql2);
        if (recordnum == 0)
        {
            paper_list.Visible = false;
        }
        else
        {
            paper_list.Visible = true;
            paper_list.DataSource = ds;
            paper_list.DataBind();

            PagerButtom.RecordCount = recordnum;

            PagerButtom.PageSize = pagesize;
            PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
        }
    }
    /// <summary>
    /// Copies the pager's page into page_indexpage before rebinding, because every bind method
    /// reads and clamps that text. A missing or unmatched mode falls through to the fixed-mode
    /// bind().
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
    /// Maps 1 through 18 to one letter string each; any other value, including 0 or a negative,
    /// returns an empty string.
    /// </summary>
    protected string ssto(int k)
    {
        string w = "";
        if (k == 1)
        {
            w = "A";
        }
        else if (k == 2)
        {
            w = "B";
        }
        else if (k == 3)
        {
            w = "C";
        }
        else if (k == 4)
        {
            w = "D";
        }
        else if (k == 5)
        {
            w = "E";
        }
        else if (k == 6)
        {
            w = "F";
        }
        else if (k == 7)
        {
            w = "G";
        }
        else if (k == 8)
        {
            w = "H";
        }
        else if (k == 9)
        {
            w = "I";
        }
        else if (k == 10)
        {
            w = "J";
        }
        else if (k == 11)
        {
            w = "K";
        }
        else if (k == 12)
        {
            w = "L";
        }
        else if (k == 13)
        {
            w = "N";
        }
        else if (k == 14)
        {
            w = "M";
        }
        else if (k == 15)
        {
            w = "O";
        }
        else if (k == 16)
        {
            w = "P";
        }
        else if (k == 17)
        {
            w = "Q";
        }
        else if (k == 18)
        {
            w = "R";
        }
        return w;
    }
    protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items carry no data row and are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView dr = (DataRowView)e.Item.DataItem;
            Label Label1 = (Label)e.Item.FindControl("Label1");
            // The topic text is HTML-decoded first, then passed through quanxian.ParseTags before
            // display.
            Label1.Text = quanxian.ParseTags(Server.HtmlDecode(dr["Top_Theme"].ToString()));

            // A topic with stored answer text shows that text and hides the options literal; only
            // topics without it are rendered as choices.
            if (dr["Top_answer"].ToString() != "")
            {
                Literal liter = (Literal)e.Item.FindControl("Literal1");
                Label lb = (Label)e.Item.FindControl("Label3");
                liter.Visible = false;
                lb.Text = dr["Top_answer"].ToString();
            }
            else
            {
                // Without matching Sub_Choice rows, Literal1 and Label3 keep their markup
                // defaults.
                DataTable dt = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dr["Top_id"].ToString().Replace("'", "''") + "';");
                if (dt.Rows.Count > 0)
                {
                    Literal liter = (Literal)e.Item.FindControl("Literal1");
                    Label lb = (Label)e.Item.FindControl("Label3");
                    string w = "";
                    liter.Text = " <hr  size=\"1\" style=\"border: darkgray 1px dotted; width: 98%\" /><table borde='0' cellpadding='2' cellspacing='0' >";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        liter.Text += "<tr><td>" + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dt.Rows[i]["SubCho_Answer_Content"].ToString()) + "</td></tr>";
                        // Each option flagged "1" adds its label and a comma: options A and C
                        // flagged give "A,C,", trimmed below to "A,C".
                        if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                        {
                            w += dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                        }

                    }

                    // If no option is flagged, Label3 keeps its existing text.
                    if (w.Length > 0)
                    {
                        lb.Text = w.Substring(0, w.Length - 1);
                    }
                    liter.Text += "</table>";
                }
            }


        }
    }
    /// <summary>
    /// Resets to the first page and rebinds through Pager_PageChanged, which copies
    /// PagerButtom.CurrentPageIndex (now 1) into page_indexpage.
    /// </summary>
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        lb_pageid.Text = "0";
        page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;

        Pager_PageChanged(sender, e);
    }
    /// <summary>
    /// Fills each section's inner DataList1 with its topics according to the paper's stored mode;
    /// that inner list's own ItemDataBound then renders every topic.
    /// </summary>
    protected void paper_list_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView dr = (DataRowView)e.Item.DataItem;
            if (this.ViewState["Pap_chuti"].ToString() == "固定试卷")
            {
                // Only topics whose Top_state is '可用' are listed, joined to their type and
                // knowledge rows.
                DataTable dta = db.DataTable("select * from tbl_paper_ChooseTopic inner join tbl_Topic on Top_id=Gtopid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id     where Gtid=" + dr["Tid"].ToString() + " and Top_state='可用' ");
                // When no topics are found, DataList1 is not bound and the section shows no
                // topics.
                if (dta.Rows.Count > 0)
                {
                    DataList DataList1 = (DataList)e.Item.FindControl("DataList1");
                    DataList1.DataSource = dta;
                    DataList1.DataBind();
                }
            }
            else if (this.ViewState["Pap_chuti"].ToString() == "随机试卷")
            {
                // Random mode passes the section's Tid_easy, Tid_middle, Tid_high, TidType and
                // Tid_chouti values, plus the page, to the quanxian helper to build the topic
                // table.
                DataTable dta = ff.Get_paper_suijitable(dr["Tid_easy"].ToString(), dr["Tid_middle"].ToString(), dr["Tid_high"].ToString(), dr["TidType"].ToString(), dr["Tid_chouti"].ToString(), Page);
                if (dta.Rows.Count > 0)
                {
                    DataList DataList1 = (DataList)e.Item.FindControl("DataList1");
                    DataList1.DataSource = dta;
                    DataList1.DataBind();
                }
            }
            else if (this.ViewState["Pap_chuti"].ToString() == "固定随机")
            {
                // Mixed mode passes the same values plus the section's Tid, which the helper also
                // receives for this mode.
                DataTable dta = ff.Get_paper_Gsuijitable(dr["Tid_easy"].ToString(), dr["Tid_middle"].ToString(), dr["Tid_high"].ToString(), dr["TidType"].ToString(), dr["Tid_chouti"].ToString(), Page, dr["Tid"].ToString());
                if (dta.Rows.Count > 0)
                {
                    DataList DataList1 = (DataList)e.Item.FindControl("DataList1");
                    DataList1.DataSource = dta;
                    DataList1.DataBind();
                }
            }
        }
    }
}
