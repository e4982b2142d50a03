/*
 * Renders one exam attempt so a marker can grade it, and saves the grades. On first load the page
 * reads the paper's kind and totals from tbl_paper and keeps the kind in ViewState. It then calls
 * bind, bind1 or bind2, which page the paper's topic types into paper_list. Each outer item loads
 * the candidate's answer rows into its nested DataList1, whose item handler renders the question,
 * the stored answer, the correct answer and a group of grading radios. Button2_Click reads the
 * posted n_ and v_ grading fields back into N25_user_Answer, while the choice, short-answer and
 * t0–t9 change handlers rescore one answer into tbl_User_Exam. Paging and search postbacks go
 * through BindByType, so they reuse the paper kind chosen on first load.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// The page asks for session state, and it keeps paging, sort and paper-kind values in ViewState so
/// postbacks can rebuild the same listing.
/// </summary>
public class _User_Exam_Ping : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Rows per page. bind sets it to 100 and bind1 and bind2 set it to 20 before they work out the
    /// page count.
    /// </summary>
    private int pagesize;
    /// <summary>
    /// Data access for the lookups this page runs directly: the teacher, the paper summary, the
    /// choice options and the answer rows. The paged listing queries run through DataBase.SqlHelper
    /// with its own connection string instead.
    /// </summary>
    private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Helper instance used for true/false option labels, for loading answer history per topic type
    /// and by Page_Load's startup call.
    /// </summary>
    private OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    /// <summary>
    /// Number of pages, worked out in each bind method as the ceiling of recordnum / pagesize.
    /// </summary>
    private int pagecount;
    /// <summary>
    /// Zero-based page index taken from the one-based page_indexpage label after it has been
    /// clamped.
    /// </summary>
    private int pageIndex;
    private int k;
    /// <summary>
    /// Count of topic-type rows for the paper, filled from the count query and used for the page
    /// count and the pager.
    /// </summary>
    private int recordnum;
    /// <summary>
    /// Running question number shown before each answer row. Because this is an instance field, it
    /// starts at 0 on each request and keeps counting across every nested list bound in that
    /// request, so numbering carries on from one topic type to the next.
    /// </summary>
    private int topid;
    /// <summary>
    /// Public so page markup can read it; it holds the raw time query value, or "0" when that
    /// parameter is absent.
    /// </summary>
    public string minute = "0";
    
    #region Web 窗体设计器生成的代码

protected System.Web.UI.ScriptManager ScriptManager1;

/// <summary>
/// Hidden flag checked by the choice and fill-in handlers; when its value is "0" they skip the
/// client btnClick1 call after saving.
/// </summary>
protected System.Web.UI.WebControls.HiddenField ctrl;

protected System.Web.UI.WebControls.Literal Literal3;

protected System.Web.UI.WebControls.DataList paper_list;

/// <summary>
/// Bottom pager. The bind methods set its record count, page size and one-based current page, and
/// Pager_PageChanged reads that page back.
/// </summary>
protected Wuqi.Webdiyer.AspNetPager PagerButtom;

protected System.Web.UI.WebControls.Panel Panel1;

protected System.Web.UI.WebControls.HiddenField IsEdit;

protected System.Web.UI.WebControls.HiddenField modify;

protected System.Web.UI.UpdatePanel UpdatePanel1;

/// <summary>
/// Receives one navigation button per topic type, added in paper_list_ItemDataBound; Literal3
/// receives a matching set with different ids.
/// </summary>
protected System.Web.UI.WebControls.Literal Literal2;

protected System.Web.UI.WebControls.Button Button2;

protected System.Web.UI.WebControls.Button Button1;

protected global::System.Web.UI.HtmlControls.HtmlForm form1;

/// <summary>
/// Shows the zero-based page index; page_indexpage holds the one-based page that the bind methods
/// clamp and read.
/// </summary>
protected global::System.Web.UI.WebControls.Label lb_pageid;

protected global::System.Web.UI.WebControls.Label recordcount;

protected global::System.Web.UI.WebControls.Label page_indexpage;

protected global::System.Web.UI.WebControls.Label page_count;

protected global::System.Web.UI.WebControls.Label l2;
    #endregion
    
    /// <summary>
    /// Casts Context.Profile to DefaultProfile; any other profile type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)) ;
        }
    }
    
    /// <summary>
    /// Casts Context.ApplicationInstance to ASP.global_asax; an application object of any other
    /// type makes the cast throw InvalidCastException.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance)) ;
        }
    }

    /// <summary>
    /// Prepares a value to sit inside a single-quoted SQL literal by doubling each apostrophe, so
    /// O'Neil becomes O''Neil. A null value becomes the empty string, so a null field is written as
    /// ''.
    /// </summary>
    private static string SqlStr(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url) || char.IsWhiteSpace(url[0]) || char.IsControl(url[0]))
        {
            return false;
        }
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
        {
            return false;
        }
        // Only the part before the first path, query or fragment separator is checked, so a colon
        // later in the query, as in a.aspx?t=1:2, is still allowed.
        int end = url.IndexOfAny(new char[] { '/', '?', '#' });
        string head = end < 0 ? url : url.Substring(0, end);
        return head.IndexOf(':') < 0 && head.IndexOf('\\') < 0;
    }

    /// <summary>
    /// Turns a posted value into a numeric SQL literal with invariant formatting, so "2.5" stays
    /// 2.5 in any server culture. Anything that does not parse becomes the bare word NULL.
    /// NumberStyles.Float permits a sign, a decimal point and an exponent but no thousands
    /// separator, so "1,000" also gives NULL.
    /// </summary>
    private static string SqlNum(string value)
    {
        double d;
        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }
        return "NULL";
    }
    
    /// <summary>
    /// All setup runs only on the first request. Later postbacks rely on ViewState for the user id,
    /// sort and paper kind, and on the bind call made by each event handler.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (! IsPostBack)
        {
            this.l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index_subpage1();



            //创建用户对象
            OnLineTest_quanxian.GetUser grsj = new OnLineTest_quanxian.GetUser();
            // The current user's id is kept for the teacher lookup and for the Exa_User_id filter
            // in every scoring update.
            this.ViewState["userid"] = grsj._UserId;
            // Every bind method calls ViewState["sort"].ToString(), so the key must exist before
            // any bind runs. An empty value selects the default Tid_xuhao ASC order.
            this.ViewState["sort"] = "";
            if (Request["time"] != null)
            {
                minute = Request["time"].ToString();
            }
            if (Request["pid"] != null)
            {
                // Looks up the teacher row for the current user and stores TeaName and TeaItemNo
                // under xm and name. If no row matches, those ViewState keys stay unset.
                System.Data.DataTable dt1 = this.db.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='"+this.ViewState["userid"].ToString()+"'");
                if (dt1.Rows.Count > 0)
                {
                    this.ViewState["xm"] = dt1.Rows[0]["TeaName"].ToString();
                    this.ViewState["name"] = dt1.Rows[0]["TeaItemNo"].ToString();
                }

                // Fetches the paper kind plus totals built from subqueries: kk counts fixed chosen
                // topics, suiji_tishu sums random topic counts, and DS_count and DS_score add the
                // random part to the fixed-in-mixed part. SUM over no rows gives SQL NULL, which
                // arrives as DBNull and turns into "" through ToString; the emptiness checks below
                // rely on this. For example, a paper with no tbl_paper_make rows yields "" for
                // suiji_tishu and DS_count.
                System.Data.DataTable dt = this.db.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + SqlStr(Request["pid"].ToString()) + "' ");
                if (dt.Rows.Count > 0)
                {
                    // Saved so that paging and search postbacks, through BindByType, choose the
                    // same bind method without running this query again.
                    this.ViewState["Pap_chuti"] = dt.Rows[0]["Pap_chuti"].ToString();
                    if (dt.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                    {
                        // kk comes from count(*), so an empty fixed paper gives "0" rather than
                        // "". The registered script alerts and closes the window on the client,
                        // but the server still goes on to bind the page.
                        if (dt.Rows[0]["kk"].ToString() == "0")
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        // Fixed papers are listed 100 rows per page with a per-type count of
                        // chosen topics.
                        bind();
                    }
                    else if (dt.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                    {
                        // For random papers the emptiness test is on the summed topic count, which
                        // is "" when no tbl_paper_make row exists.
                        if ((dt.Rows[0]["suiji_tishu"].ToString() == ""))
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        // Random papers are listed 20 rows per page, using each row's Tid_Count as
                        // its question count.
                        bind1();
                    }
                    else if (dt.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                    {
                        // DS_count adds two subqueries, and if either one is NULL the whole sum is
                        // NULL, so the check catches a paper missing either part.
                        if ((dt.Rows[0]["DS_count"].ToString() == ""))
                        {
                            Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                        }
                        // Mixed papers are listed 20 rows per page, adding the random count to the
                        // fixed chosen count for each type.
                        bind2();
                    }
                }
                else
                {
                    // A pid with no matching paper ends the response, so nothing is bound or
                    // rendered beyond what was already written.
                    Response.End();
                }
            }
            else
            {
                // Without a pid there is nothing to grade, so the response ends at once.
                Response.End();
            }
        }
    }
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // Request["return"] is null when the parameter is missing, and calling ToString on it then
        // throws.
        string returnUrl = Request["return"].ToString();
        // A return target that fails the local-URL test is ignored, and the button simply does
        // nothing.
        if (!IsLocalUrl(returnUrl))
        {
            return;
        }
        // The current list page is carried back, so return=list.aspx with page=3 redirects to
        // list.aspx?page=3.
        Response.Redirect(returnUrl + "?page=" + Request["page"].ToString());
    }
    /// <summary>
    /// Binds one page of topic types for a fixed paper. The count query and the listing query share
    /// the same search clause from GetSql_tbl_paperview, so the record count and the paged rows
    /// cover the same set. The page number is clamped into [1, pagecount] before the zero-based
    /// index is derived.
    /// </summary>
    protected void bind()
    {
        //取每页数
        pagesize = 100;
        //定义一个DataBase.FastPaging对象
        DataBase.FastPaging Pager = new DataBase.FastPaging();
        string sql_search = "";
        // The search clause for this pid comes from the helper and is appended to both the count
        // query and the listing query.
        sql_search = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        string headSql;
        headSql = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + sql_search + "";
        //获取总记录数
        recordnum = int.Parse(Pager.GetrecordCount(headSql));

        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        //取总页数
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        // Clamps a page number above the last page down to the last page, for example 5 becomes 3
        // when pagecount is 3.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        // This check runs after the upper clamp, so with zero records, where pagecount is 0 and
        // the label was just set to 0, it lifts the page back to 1 and pageIndex becomes 0.
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        this.lb_pageid.Text = pageIndex.ToString();

        string strsql;

        if (this.ViewState["sort"].ToString() == "")
        {
            // Without a sort key, rows come back in Tid_xuhao order. The tishu column counts the
            // fixed topics chosen for each row's Tid, and the helper is passed the one-based page
            // number.
            strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid  " + sql_search + "", "Tid_xuhao ASC");

        }
        else
        {
            // With a sort key, the ORDER BY is the stored column name followed by the stored
            // sort_type, which is read only on this path.
            strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid " + sql_search + "", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }

        System.Data.DataSet ds = new System.Data.DataSet();
        // The page's rows are fetched before the zero-record check, so an empty paper still runs
        // the listing query once.
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, strsql);
        // With no records the list is hidden and the pager is left unchanged.
        if (recordnum == 0)
        {
            this.paper_list.Visible = false;
            return;
        }
        else
        {
            this.paper_list.Visible = true;
        }
        this.paper_list.DataSource = ds;
        // DataBind fires paper_list_ItemDataBound for each topic type, which in turn binds that
        // type's answer rows.
        this.paper_list.DataBind();

        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        // The pager takes the one-based page from the clamped label, so it matches the rows just
        // shown.
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Random-paper version of bind. It pages 20 rows at a time, and its tishu column is the row's
    /// own Tid_Count instead of a count of chosen topics.
    /// </summary>
    protected void bind1()
    {
        
        //取每页数
        pagesize = 20;
        //定义一个DataBase.FastPaging对象
        DataBase.FastPaging Pager = new DataBase.FastPaging();
        string sql_search = "";
        sql_search = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        string headSql;
        headSql = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + sql_search + "";
        //获取总记录数
        recordnum = int.Parse(Pager.GetrecordCount(headSql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        //取总页数
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        // The page label is brought into [1, pagecount], in that order, before pageIndex is
        // derived.
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        this.lb_pageid.Text = pageIndex.ToString();

        string strsql;

        if (this.ViewState["sort"].ToString() == "")
        {
            // tishu is Tid_Count, the number of random questions drawn for this type.
            strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "+sql_search+"", "Tid_xuhao ASC");

        }
        else
        {
            strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "+sql_search+"", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }

        System.Data.DataSet ds = new System.Data.DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, strsql);
        // Zero records hide the list. The pager keeps its previous values because the method
        // returns before updating it.
        if (recordnum == 0)
        {
            this.paper_list.Visible = false;
            return;
        }
        else
        {
            this.paper_list.Visible = true;
        }
        this.paper_list.DataSource = ds;
        this.paper_list.DataBind();

        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Mixed-paper version of bind, with the same paging and clamping. Each row's question count
    /// adds the random Tid_Count to the number of fixed-in-mixed topics for that Tid.
    /// </summary>
    protected void bind2()
    {

        //取每页数
        pagesize = 20;
        //定义一个DataBase.FastPaging对象
        DataBase.FastPaging Pager = new DataBase.FastPaging();
        string sql_search = "";
        sql_search = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
        string headSql;
        headSql = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + sql_search + "";
        //获取总记录数
        recordnum = int.Parse(Pager.GetrecordCount(headSql));
        recordcount.Text = recordnum.ToString();
        if (recordnum == 0)
        {
            page_count.Text = "1";
            Panel1.Visible = false;
        }
        //取总页数
        if (recordnum % pagesize == 0)
        {
            pagecount = recordnum / pagesize;
        }
        else
        {
            pagecount = recordnum / pagesize + 1;
        }
        page_count.Text = System.Convert.ToString(pagecount);
        if (int.Parse(page_indexpage.Text) > pagecount)
        {
            page_indexpage.Text = pagecount.ToString();
        }
        if (int.Parse(page_indexpage.Text) < 1)
        {
            page_indexpage.Text = "1";
        }
        pageIndex = int.Parse(page_indexpage.Text) - 1;
        this.lb_pageid.Text = pageIndex.ToString();

        string strsql;

        if (this.ViewState["sort"].ToString() == "")
        {
            // The subquery counts rows of tbl_paper_GSChooseTopic joined to tbl_paper_make for the
            // current Tid, so a type with Tid_Count 5 and 2 fixed picks shows tishu 7.
            strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "+sql_search+"", "Tid_xuhao ASC");

        }
        else
        {
            strsql = DataBase.PagingHelper.CreatePagingSql(recordnum, pagesize, pageIndex + 1, "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "+sql_search+"", this.ViewState["sort"].ToString() + " " + this.ViewState["sort_type"].ToString());
        }

        System.Data.DataSet ds = new System.Data.DataSet();
        ds = DataBase.SqlHelper.ExecuteDataset(DataBase.SqlHelper.Getconnstr(), System.Data.CommandType.Text, strsql);
        // An empty listing hides paper_list and skips the data binding and pager updates.
        if (recordnum == 0)
        {
            this.paper_list.Visible = false;
            return;
        }
        else
        {
            this.paper_list.Visible = true;
        }
        this.paper_list.DataSource = ds;
        this.paper_list.DataBind();

        PagerButtom.RecordCount = recordnum;
        PagerButtom.PageSize = pagesize;
        PagerButtom.CurrentPageIndex = int.Parse(page_indexpage.Text);
    }
    /// <summary>
    /// Copies the pager's one-based page into the label that the bind methods clamp and read, then
    /// rebinds with the method for this paper kind.
    /// </summary>
    protected void Pager_PageChanged(object sender, System.EventArgs e)
    {
        page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
        BindByType();
    }
    /// <summary>
    /// Chooses the bind method from the paper kind saved on first load. Convert.ToString turns a
    /// missing value into "", so any kind other than the two named ones, including a missing one,
    /// falls through to the fixed-paper bind.
    /// </summary>
    private void BindByType()
    {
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
    /// Maps an option position from 1 to 18 to a letter label. Any other value, including 0 or a
    /// negative number, returns "".
    /// </summary>
    protected string ssto(int k)
    {
        string s = "";
        if (k == 1) { s = "A"; }
        else if (k == 2) { s = "B"; }
        else if (k == 3) { s = "C"; }
        else if (k == 4) { s = "D"; }
        else if (k == 5) { s = "E"; }
        else if (k == 6) { s = "F"; }
        else if (k == 7) { s = "G"; }
        else if (k == 8) { s = "H"; }
        else if (k == 9) { s = "I"; }
        else if (k == 10) { s = "J"; }
        else if (k == 11) { s = "K"; }
        else if (k == 12) { s = "L"; }
        else if (k == 13) { s = "N"; }
        else if (k == 14) { s = "M"; }
        else if (k == 15) { s = "O"; }
        else if (k == 16) { s = "P"; }
        else if (k == 17) { s = "Q"; }
        else if (k == 18) { s = "R"; }

        return s;
    }


    /// <summary>
    /// Runs for each answer row of a nested DataList1. It numbers the question, renders the
    /// question text, and builds the grading controls from Ans_Ping. It then fills the answer
    /// widgets by question template: fill-in and short-answer questions when Top_answer is
    /// non-empty, choice and true/false questions from Sub_Choice otherwise. Header, footer and
    /// separator items are skipped.
    /// </summary>
    protected void DataList1_ItemDataBound(Object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            topid++;
            Label lid = (Label)e.Item.FindControl("Label4");
            Label lab = (Label)e.Item.FindControl("Label2");
            Label lab2 = (Label)e.Item.FindControl("Label5");
            // The number shown comes from the page-wide topid counter, not from this item's index
            // inside its own list.
            lid.Text = topid.ToString() + ". ";
            DataRowView rowv = (DataRowView)e.Item.DataItem;
            Literal lt = (Literal)e.Item.FindControl("Label1");
            string title = "";
            // The stored theme is HTML-decoded and then passed through ParseTags before it is
            // shown in a Literal or split into blanks.
            title = OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(rowv["Top_Theme"].ToString()));
            lt.Text = title;
            Panel pan = (Panel)e.Item.FindControl("Panel2");
            Panel pan2 = (Panel)e.Item.FindControl("Panel3");
            Panel pan3 = (Panel)e.Item.FindControl("Panel4");
            Panel pan4 = (Panel)e.Item.FindControl("Panel5");
            Panel ans = (Panel)e.Item.FindControl("AnswerMark");
            // The fill-in panel stays hidden unless the fill-in branch below turns it on.
            pan3.Visible = false;
            Literal llt = (Literal)e.Item.FindControl("Literal4");
            // Each branch writes the same grading markup and differs only in which radio is
            // checked and in the starting score and verdict. The three radios share the name
            // Ans_Topid and call ffx with full score, 0 or half score. The read-only text n_<id>
            // holds the score and the hidden v_<id> holds the verdict, and Button2_Click reads
            // both back. For example, Tid_Score 5 gives a half-credit value of 2.5.
            if (rowv["Ans_Ping"].ToString() == "正确")
            {
                // An answer already marked 正确 starts with the full Tid_Score in n_<id> and 正确 in
                // v_<id>.
                llt.Text = "人工评卷：<input type='radio' onclick=\"ffx(" + rowv["Tid_Score"].ToString() + "," + rowv["Ans_Topid"].ToString() + ",'正确')\"  checked=\"checked\" value='" + rowv["Tid_Score"].ToString() + "'name='" + rowv["Ans_Topid"].ToString() + "'  />正确<input name='" + rowv["Ans_Topid"].ToString() + "' type='radio' value='0'  onclick=\"ffx(0," + rowv["Ans_Topid"].ToString() + ",'错误')\" />错误<input name='" + rowv["Ans_Topid"].ToString() + "' type='radio' onclick=\"ffx(" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "," + rowv["Ans_Topid"].ToString() + ",'半对')\" value='" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "' />半对  得分：<input type='text' id=\"t_" + rowv["Ans_Topid"].ToString() + "\"   readonly=\"readonly\" name=\"n_" + rowv["Ans_Topid"].ToString() + "\"  value=\"" + float.Parse(rowv["Tid_Score"].ToString()) +"\"  /><input name=\"v_" + rowv["Ans_Topid"].ToString() + "\" type=\"hidden\" value='正确'  /> ";
            }
            else if (rowv["Ans_Ping"].ToString() == "错误")
            {
                // An answer already marked 错误 starts with 0 in n_<id> and 错误 in v_<id>.
                llt.Text = "人工评卷：<input type='radio' onclick=\"ffx(" + rowv["Tid_Score"].ToString() + "," + rowv["Ans_Topid"].ToString() + ",'正确')\" value='" + rowv["Tid_Score"].ToString() + "'name='" + rowv["Ans_Topid"].ToString() + "'  />正确<input  checked=\"checked\" name='" + rowv["Ans_Topid"].ToString() + "' type='radio' value='0'  onclick=\"ffx(0," + rowv["Ans_Topid"].ToString() + ",'错误')\" />错误<input name='" + rowv["Ans_Topid"].ToString() + "' type='radio' onclick=\"ffx(" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "," + rowv["Ans_Topid"].ToString() + ",'半对')\" value='" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "' />半对  得分：<input type='text' id=\"t_" + rowv["Ans_Topid"].ToString() + "\"   readonly=\"readonly\" name=\"n_" + rowv["Ans_Topid"].ToString() + "\"  value=\"0\"  /><input name=\"v_" + rowv["Ans_Topid"].ToString() + "\" type=\"hidden\" value='错误'  /> ";
            }
            else if (rowv["Ans_Ping"].ToString() == "半对")
            {
                // An answer already marked 半对 starts with half of Tid_Score, for example 4 for a
                // score of 8, in n_<id>.
                llt.Text = "人工评卷：<input type='radio' onclick=\"ffx(" + rowv["Tid_Score"].ToString() + "," + rowv["Ans_Topid"].ToString() + ",'正确')\" value='" + rowv["Tid_Score"].ToString() + "'name='" + rowv["Ans_Topid"].ToString() + "'  />正确<input name='" + rowv["Ans_Topid"].ToString() + "' type='radio' value='0'  onclick=\"ffx(0," + rowv["Ans_Topid"].ToString() + ",'错误')\" />错误<input   checked=\"checked\"  name='" + rowv["Ans_Topid"].ToString() + "' type='radio' onclick=\"ffx(" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "," + rowv["Ans_Topid"].ToString() + ",'半对')\" value='" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "' />半对  得分：<input type='text' id=\"t_" + rowv["Ans_Topid"].ToString() + "\"   readonly=\"readonly\" name=\"n_" + rowv["Ans_Topid"].ToString() + "\" value=\"" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "\"  /><input name=\"v_" + rowv["Ans_Topid"].ToString() + "\" type=\"hidden\"  value='半对' /> ";
            }
            else
            {
                // An ungraded answer has no checked radio and an empty n_<id>. Button2_Click skips
                // empty n_ fields, so such a row is left unchanged until a radio is chosen on the
                // client.
                llt.Text = "人工评卷：<input type='radio' onclick=\"ffx(" + rowv["Tid_Score"].ToString() + "," + rowv["Ans_Topid"].ToString() + ",'正确')\" value='" + rowv["Tid_Score"].ToString() + "'name='" + rowv["Ans_Topid"].ToString() + "'  />正确<input name='" + rowv["Ans_Topid"].ToString() + "' type='radio' value='0'  onclick=\"ffx(0," + rowv["Ans_Topid"].ToString() + ",'错误')\" />错误<input name='" + rowv["Ans_Topid"].ToString() + "' type='radio' onclick=\"ffx(" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "," + rowv["Ans_Topid"].ToString() + ",'半对')\" value='" + (float.Parse(rowv["Tid_Score"].ToString()) / 2).ToString() + "' />半对  得分：<input type='text' id=\"t_" + rowv["Ans_Topid"].ToString() + "\"   readonly=\"readonly\" name=\"n_" + rowv["Ans_Topid"].ToString() + "\"/><input name=\"v_" + rowv["Ans_Topid"].ToString() + "\" type=\"hidden\" value='' /> ";
            }
            Label tn = (Label)e.Item.FindControl("Label5");
            // Shows the candidate's Ans_Order in Label5, the same control already fetched as lab2.
            tn.Text = rowv["Ans_Order"].ToString();

            // A non-empty reference answer means a subjective question, so the fill-in or
            // short-answer widgets are used. Otherwise the options are loaded from Sub_Choice.
            if (rowv["Top_answer"].ToString() != "")
            {
                pan4.CssClass = "";
                HiddenField hid = (HiddenField)e.Item.FindControl("answer");
                HiddenField hidk = (HiddenField)e.Item.FindControl("guanjianci");
                // Fill-in questions are shown as text segments with an input after each one, and
                // the full title Literal is hidden.
                if (rowv["tbl_Mbname"].ToString() == "填空题")
                {
                    int count = title.IndexOf("()");
                    lt.Visible = false;
                    pan3.Visible = true;
                    // The blank count is the number of ')' characters. For the title A()B()C,
                    // splitting on ')' gives A(, B( and C, so k = 2.
                    int k = title.Split(')').Length - 1;
                    HiddenField hid2 = (HiddenField)e.Item.FindControl("fill_count");
                    // The blank count is stored per item so that the t0–t9 handlers know how many
                    // boxes to read and how to split the score.
                    hid2.Value = k.ToString();
                    for (int j = 0; j < k; j++)
                    {
                        // Only blanks that have a matching l<j>/t<j> control in the template are
                        // shown; FindControl returns null for the rest, and those are skipped.
                        Label lx = (Label)e.Item.FindControl("l" + j.ToString());
                        if (lx != null)
                        {
                            // Each label shows its segment without the last character, which
                            // removes the '(' left by the split, so A( becomes A. Text after the
                            // last ')', such as C, is not placed in any label.
                            lx.Text = title.Split(')')[j].ToString().Substring(0, title.Split(')')[j].ToString().Length - 1).ToString();
                            lx.Visible = true;
                        }
                        TextBox t = (TextBox)e.Item.FindControl("t" + j.ToString());
                        if (t != null)
                        {
                            t.Text = "";
                            // The saved answer holds one value per blank, separated by '^'.
                            // Ans_answer x^y fills t0 with x and t1 with y, and boxes past the
                            // saved values stay empty.
                            if (j < rowv["Ans_answer"].ToString().Split('^').Length)
                            {
                                t.Text = rowv["Ans_answer"].ToString().Split('^')[j].ToString();
                            }
                            t.Visible = true;
                        }
                    }
                    Literal lx1 = (Literal)e.Item.FindControl("Literal1");
                    Label leb = (Label)e.Item.FindControl("Label3");
                    lx1.Visible = false;
                    leb.Text = rowv["Top_answer"].ToString();
                    // The reference answer and keywords go into hidden fields so the t0–t9
                    // handlers can score on postback without querying again.
                    hid.Value = rowv["Top_answer"].ToString();
                    hidk.Value = rowv["Top_KeyWord"].ToString();
                    pan.Visible = false;
                    pan2.Visible = false;
                }
                else if (rowv["tbl_Mbname"].ToString() == "简答题")
                {
                    Literal lx1 = (Literal)e.Item.FindControl("Literal1");
                    Label leb = (Label)e.Item.FindControl("Label3");
                    // Short answers are edited in the single fill1 box. Its handler compares
                    // against the answer and keyword hidden fields set here.
                    TextBox t = (TextBox)e.Item.FindControl("fill1");
                    t.Text = rowv["Ans_answer"].ToString();

                    lx1.Visible = false;
                    leb.Text = rowv["Top_answer"].ToString();
                    hid.Value = rowv["Top_answer"].ToString();
                    hidk.Value = rowv["Top_KeyWord"].ToString();
                    pan.Visible = false;
                }
            }
            else
            {
                // Choice questions use no marker-answer panel, and their correct answer is built
                // from the option rows instead.
                ans.Visible = false;
                pan2.Visible = false;
                System.Data.DataTable dtchoose = db.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + rowv["Top_id"].ToString() + "';");
                //绑定数据
                if (dtchoose.Rows.Count > 0)
                {
                    Literal lit = (Literal)e.Item.FindControl("Literal1");
                    Label leb = (Label)e.Item.FindControl("Label3");
                    HiddenField hid = (HiddenField)e.Item.FindControl("answer");
                    string sss = "";
                    string ssss = "";
                    // True/false questions use radio labels from Get_panduan instead of an option
                    // table, so the table markup starts only for the other choice types.
                    if (rowv["tbl_Mbname"].ToString() == "判断题")
                    {
                        lit.Text = "";
                    }
                    else
                    {
                        lit.Text = "<table borde='0' cellpadding='2' cellspacing='0' >";
                    }
                    RadioButtonList rbl = (RadioButtonList)e.Item.FindControl("singchoose");
                    CheckBoxList cbl = (CheckBoxList)e.Item.FindControl("doubchoose");
                    for (int i1 = 0; i1 < dtchoose.Rows.Count; i1++)
                    {
                        if (rowv["tbl_Mbname"].ToString() == "判断题")
                        {
                            lit.Visible = false;
                            // Options flagged 1 are the correct ones. sss collects the labels
                            // shown to the marker and ssss the raw option numbers, each followed
                            // by a comma.
                            if (dtchoose.Rows[i1]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                sss += ff.Get_panduan(dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString()) + ",";
                                ssss += dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }
                        else
                        {
                            // Non-true/false options are listed as rows that show the option
                            // number followed by the decoded option text.
                            lit.Text += "<tr><td>" + dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString() + Server.HtmlDecode(dtchoose.Rows[i1]["SubCho_Answer_Content"].ToString()) + "</td></tr>";

                            if (dtchoose.Rows[i1]["SubCho_IsTrueAnswer"].ToString() == "1")
                            {
                                sss += dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString() + ",";
                                ssss += dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString() + ",";
                            }
                        }

                        // Single choice and true/false fill the radio list; multiple choice hides
                        // it and fills the checkbox list. Item values are always the raw option
                        // numbers, so they can be compared with Ans_answer and with the answer
                        // hidden field.
                        if (rowv["tbl_Mbname"].ToString() == "单项选择题")
                        {
                            rbl.Items.Add(new ListItem(dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString(), dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (rowv["tbl_Mbname"].ToString() == "判断题")
                        {
                            rbl.Items.Add(new ListItem(ff.Get_panduan(dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString()), dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString()));
                        }
                        else if (rowv["tbl_Mbname"].ToString() == "多项选择题")
                        {
                            rbl.Visible = false;
                            cbl.Items.Add(new ListItem(dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString(), dtchoose.Rows[i1]["SubCho_spareAnswers_no"].ToString()));
                        }
                    }
                    if (rowv["tbl_Mbname"].ToString() == "多项选择题")
                    {
                        // Ans_answer for multiple choice is a comma list, so A,C ticks the items
                        // whose values are A and C.
                        for (int p = 0; p < cbl.Items.Count; p++)
                        {
                            for (int p2 = 0; p2 < rowv["Ans_answer"].ToString().Split(',').Length; p2++)
                            {
                                if (cbl.Items[p].Value == rowv["Ans_answer"].ToString().Split(',')[p2].ToString())
                                {
                                    cbl.Items[p].Selected = true;
                                }
                            }
                        }
                    }
                    else if (rowv["tbl_Mbname"].ToString() == "判断题")
                    {
                        // Setting SelectedValue to a value that is not among the items makes the
                        // list throw when it renders, so the stored answer must be one of the
                        // option numbers.
                        rbl.SelectedValue = rowv["Ans_answer"].ToString();
                    }
                    else if (rowv["tbl_Mbname"].ToString() == "单项选择题")
                    {
                        rbl.SelectedValue = rowv["Ans_answer"].ToString();
                    }
                    // The trailing comma is removed from both strings, so A, becomes A for the
                    // label and for the answer hidden field that the choice handlers compare
                    // against.
                    leb.Text = sss.Substring(0, sss.Length - 1);
                    hid.Value = ssss.Substring(0, ssss.Length - 1);
                    lit.Text += "</table>";
                }
            }
        }
    }
    /// <summary>
    /// Finds the inner item that holds the changed box, then goes up four Parent levels to reach
    /// the outer paper_list item. It uses both indexes to read that answer's data key and shows
    /// them in an alert.
    /// </summary>
    private void tt_TextChanged(object sender, System.EventArgs e)
    {
        // The box's naming container is the inner DataList1 item, whose ItemIndex selects the
        // answer row.
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;
        DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!" + index1 + "-" + index + dl.DataKeys[index].ToString() + "-" + tx.Text + "')");
    }
    /// <summary>
    /// Starting a search always goes back to page 1, resetting both the labels and the pager before
    /// rebinding with the current paper kind.
    /// </summary>
    protected void btn_serch_Click(object sender, EventArgs e)
    {
        this.lb_pageid.Text = "0";
        this.page_indexpage.Text = "1";
        PagerButtom.CurrentPageIndex = 1;
        BindByType();
    }
    /// <summary>
    /// Runs for each topic type on the current page. It loads that type's answer history for the
    /// user, plan, paper and attempt from the query string, binds it to the nested list, and adds a
    /// navigation button for the type to each button Literal.
    /// </summary>
    protected void paper_list_ItemDataBound(Object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView rowv = (DataRowView)e.Item.DataItem;
            DataList dl = (DataList)e.Item.FindControl("DataList1");
            // Each of the user, planid, pid and examkey query parameters must be present, because
            // a missing one is null and ToString throws.
            System.Data.DataTable dt = ff.Get_Exam_histry(Request["user"].ToString(), Request["planid"].ToString(), Request["pid"].ToString(), rowv["Tid"].ToString(), Request["examkey"].ToString());
            dl.DataSource = dt;
            // Binding here fires DataList1_ItemDataBound for each answer row of this type.
            dl.DataBind();
            Literal l1 = (Literal)this.Page.FindControl("Literal2");
            // Each button calls the client btnClick with the type id and name. Its id includes
            // TidType, so ids stay distinct as long as each type appears once.
            l1.Text += "<input type='button' id='btnbottom" + rowv["TidType"].ToString() + "' name='btnbottom' value='" + rowv["Typ_name"].ToString() + "' onclick=btnClick(" + rowv["TidType"].ToString() + ",'" + rowv["Typ_name"].ToString() + "') class='button_b' />";
            Literal l2 = (Literal)this.Page.FindControl("Literal3");
            l2.Text += "<input type='button' id='btn" + rowv["TidType"].ToString() + "' name='btn' value='" + rowv["Typ_name"].ToString() + "' onclick=btnClick(" + rowv["TidType"].ToString() + ",'" + rowv["Typ_name"].ToString() + "') class='button_b' />";
        }
    }
    /// <summary>
    /// Saves the marker's grades for every answer of this user, plan and attempt. For each answer
    /// row it looks for the posted n_&lt;Ans_Topid&gt; score and v_&lt;Ans_Topid&gt; verdict
    /// written by DataList1_ItemDataBound, and it sends all resulting updates as one batch.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        System.Data.DataTable dt = this.db.DataTable("select * from N25_user_Answer where Ans_User_id='" + SqlStr(Request["user"].ToString()) + "' and   Ans_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Ans_cishu='" + SqlStr(Request["examkey"].ToString()) + "'");
        if (dt.Rows.Count > 0)
        {
            string sql = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Only answers whose score box was posted with a value are updated, so ungraded or
                // absent rows keep their stored score and verdict.
                if (Request.Form.Get("n_" + dt.Rows[i]["Ans_Topid"].ToString()) != null)
                {
                    if(Request.Form.Get("n_" + dt.Rows[i]["Ans_Topid"].ToString())!="")
                    {
                    // The score passes through SqlNum, so n_12 = 2.5 becomes Ans_static=2.5 and
                    // non-numeric text becomes NULL. The user id is compared as an unquoted
                    // number, and the statements are joined with spaces into one batch.
                    sql += "update  N25_user_Answer set Ans_static=" + SqlNum(Request.Form.Get("n_" + dt.Rows[i]["Ans_Topid"].ToString())) + ",Ans_Ping='" + SqlStr(Request.Form.Get("v_" + dt.Rows[i]["Ans_Topid"].ToString())) + "' where Ans_User_id=" + SqlNum(Request["user"].ToString()) + " and Ans_Topid=" + dt.Rows[i]["Ans_Topid"].ToString() + " and Ans_cishu='"+SqlStr(Request["examkey"].ToString())+"' ";
                    }
                }
            }
            // The whole batch runs in one ExecuteSql call; if no row qualified, the SQL text is
            // empty. The alert and the rebind with BindByType depend on a false return from
            // ExecuteSql.
            if (this.db.ExecuteSql(sql) == false)
            {
                DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('评分成功!!')");
                BindByType();
            }
        }
    }
    /// <summary>
    /// Rescores a single-choice or true/false answer on the spot. It locates the inner and outer
    /// items, compares the selection with the answer hidden field, and writes the answer and score
    /// to tbl_User_Exam for this user, plan and paper.
    /// </summary>
    protected void singchoose_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataListItem item = (DataListItem)((RadioButtonList)sender).NamingContainer;
        // The outer paper_list item is found three Parent levels up. Its index selects the item
        // that holds the type's score and TidType hidden fields and the nested list whose DataKeys
        // give the topic id.
        DataListItem item1 = (DataListItem)((RadioButtonList)sender).Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");

        RadioButtonList s = (RadioButtonList)sender;
        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        int score = 0;
        // Scoring is all or nothing: a match gives the type's full score from the outer score
        // field, parsed as an integer, and anything else gives 0.
        if (s.SelectedValue == hid.Value)
        {
            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
            score = int.Parse(hids.Value);
        }
        else
        {
            score = 0;
        }
        string sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(s.SelectedValue) + "',Exa_static=" + score + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        // The client btnClick1 refresh for this type is requested only when ExecuteSql returns
        // false and the ctrl field is not "0".
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }

    }

    /// <summary>
    /// Multiple-choice version of the choice handler. It joins the ticked option values with commas
    /// and awards the full score only when the joined text equals the stored correct answer
    /// exactly.
    /// </summary>
    protected void doubchoose_SelectedIndexChanged(object sender, EventArgs e)
    {

        DataListItem item = (DataListItem)((CheckBoxList)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((CheckBoxList)sender).Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");

        CheckBoxList s = (CheckBoxList)sender;
        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");

        int score = 0;
        string ssy = "";
        if (s.Items.Count > 0)
        {
            // Values are joined in list order, the same order used to build the answer field, so
            // ticking A and C gives A,C, which matches an answer of A,C.
            for (int i = 0; i < s.Items.Count; i++)
            {
                if (s.Items[i].Selected == true)
                {
                    ssy += s.Items[i].Value + ",";
                }
            }
        }
        string ssss = "";
        // With nothing ticked the answer saved is "", which matches only an empty answer field.
        if (ssy.Length > 0)
        {
            ssss = ssy.Substring(0, ssy.Length - 1);
        }
        else
        {
            ssss = "";
        }
        if (ssss == hid.Value)
        {
            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
            score = int.Parse(hids.Value);
        }
        else
        {
            score = 0;
        }
        string sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(ssss) + "',Exa_static=" + score + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    /// <summary>
    /// Scores a short answer. An exact match with the reference answer earns the full score;
    /// otherwise each keyword found anywhere in the text earns an equal share. The answer is then
    /// saved with the score to one decimal place.
    /// </summary>
    protected void fill1_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;
        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        float score = 0;
        if (hid.Value == tx.Text)
        {
            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
            score = float.Parse(hids.Value);
        }
        else
        {
            if (hidk.Value != "")
            {
                // Keywords are separated by ",," and each one is matched as a substring. With a
                // score of 10 and keywords x,,y,,z, an answer containing x and z earns 10 / 3 × 2
                // ≈ 6.67, stored as 6.7.
                for (int i = 0; i < Regex.Split(hidk.Value, ",,", RegexOptions.IgnoreCase).Length; i++)
                {
                    if (tx.Text.IndexOf(Regex.Split(hidk.Value, ",,", RegexOptions.IgnoreCase)[i].ToString()) != -1)
                    {
                        HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                        score += float.Parse(hids.Value) / (Regex.Split(hidk.Value, ",,", RegexOptions.IgnoreCase).Length);
                    }
                }
            }
        }
        // The answer text passes through SqlStr and the score is formatted with F1, so 6.666… is
        // written as 6.7.
        string sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(tx.Text) + "',Exa_static=" + score.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #region 多个填空题同单一文本框相对应问题 ^ t0
    /// <summary>
    /// Rescores a whole fill-in question whenever one of its boxes changes. It reads every blank t0
    /// up to fill_count, gives each blank an equal share of the score, and saves the trimmed values
    /// joined by '^' together with their total.
    /// </summary>
    protected void t0_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        // The fill-in boxes sit one container deeper than the choice lists, so four Parent levels
        // are needed to reach the outer item.
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;
        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        // fill_count was written during item binding. It sets both how many boxes are read and the
        // divisor of the score.
        int fillCount = int.Parse(k_count.Value);

        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    // A blank earns credit only when a reference segment exists at its position.
                    // If the answer field a^b has two segments, a third blank scores 0.
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        // An exact trimmed match earns one share: a score of 6 over 3 blanks gives
                        // 2 per correct blank.
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                // The keyword field follows the same '^' layout, one segment per
                                // blank, and each segment lists alternatives separated by ",,". A
                                // blank whose text equals an alternative earns a share.
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    // With keywords ^x,,y^ and answers a^b^c, typing x or y in
                                    // blank 1 earns that blank's share even though b was expected.
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                // Every box that exists is saved, even a blank that scored 0, so positions in
                // Exa_answer line up with the blanks.
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        // The last '^' is removed before saving, so boxes holding a, x and c are stored as a^x^c.
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t1_T
    /// <summary>
    /// Same scoring as t0_TextChanged. Every blank is read again each time, so the saved answer and
    /// total do not depend on which box raised the event.
    /// </summary>
    protected void t1_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        // The divisor is the blank count from binding, not the number of boxes actually found, so
        // a missing box still takes its share of the divisor.
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        // Both sides are trimmed before comparing, so a blank holding " b "
                        // matches the reference b.
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        // The total is saved with one decimal place: a score of 10 over 3 blanks with two correct
        // gives 6.666…, written as 6.7.
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t2_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t2_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    // A blank beyond the number of reference segments gets no credit at all,
                    // because the keyword alternatives are consulted only inside this check.
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        // Each matching alternative adds its own share. If the
                                        // same alternative is listed twice in a segment, its share
                                        // is added twice.
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t3_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t3_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                // With an empty reference answer no blank earns credit, but the typed values are
                // still saved with a total of 0.0.
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                // Values are trimmed before joining, so surrounding spaces are never stored in
                // Exa_answer.
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t4_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t4_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        // int.Parse needs fill_count to hold a whole number, which binding always writes from the
        // count of ')' characters.
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        // Comparison is exact and case sensitive after trimming, so Paris and
                        // paris count as different answers.
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t5_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t5_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            // With a score of 5 over 2 blanks, each correct blank adds 2.5.
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        // The row is picked by user, topic, plan and paper. The topic id is the nested list's data
        // key at this inner item's index.
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t6_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t6_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                // A blank whose position has no keyword segment, such as a third
                                // blank with keywords x^y, falls back to 0 after missing the exact
                                // match.
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        // The client refresh for this type runs only when ExecuteSql returns false and ctrl is not
        // "0".
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t7_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t7_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        // Boxes are looked up as t0 up to t<fill_count − 1> inside the same inner item, so two
        // blanks read only t0 and t1.
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        // Exa_static gets the F1 text of the float total, for example 4 written as 4.0.
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t8_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t8_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            // Scores are floats, so a score of 10 over 3 blanks gives shares of
                            // about 3.333 that add up to about 10.0 when every blank is correct.
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion
    #region t9_T
    /// <summary>
    /// Same fill-in scoring as t0_TextChanged, recomputed over every blank of the item.
    /// </summary>
    protected void t9_TextChanged(object sender, System.EventArgs e)
    {
        DataListItem item = (DataListItem)((TextBox)sender).NamingContainer;
        DataListItem item1 = (DataListItem)((TextBox)sender).Parent.Parent.Parent.Parent.NamingContainer;

        int index = item.ItemIndex;
        int index1 = item1.ItemIndex;
        DataList dl = (DataList)paper_list.Items[index1].FindControl("DataList1");
        TextBox tx = (TextBox)sender;

        HiddenField k_count = (HiddenField)dl.Items[index].FindControl("fill_count");

        HiddenField hid = (HiddenField)dl.Items[index].FindControl("answer");
        HiddenField hidk = (HiddenField)dl.Items[index].FindControl("guanjianci");
        HiddenField TidType_val = (HiddenField)paper_list.Items[index1].FindControl("TidType");
        string sss = "";
        float score = 0;
        float allscore = 0;
        int fillCount = int.Parse(k_count.Value);
        for (Int32 j = 0; j < fillCount; j++)
        {
            score = 0;
            TextBox t = (TextBox)dl.Items[index].FindControl("t" + j.ToString());

            if (t != null)
            {
                // Each blank's score is reset at the top of the loop, so credit from one blank
                // never carries into the next.
                if (hid.Value != "")
                {
                    if (j <= hid.Value.Split('^').Length - 1)
                    {
                        if (t.Text.Trim() == hid.Value.Split('^')[j].ToString().Trim())
                        {
                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                            score = float.Parse(hids.Value) / fillCount;
                        }
                        else
                        {
                            if (hidk.Value != "")
                            {
                                if (j <= hidk.Value.Split('^').Length - 1)
                                {
                                    string s1 = hidk.Value.Split('^')[j].ToString();
                                    for (int i = 0; i < Regex.Split(s1, ",,", RegexOptions.IgnoreCase).Length; i++)
                                    {
                                        if (t.Text.Trim() == Regex.Split(s1, ",,", RegexOptions.IgnoreCase)[i].ToString().Trim())
                                        {
                                            HiddenField hids = (HiddenField)paper_list.Items[index1].FindControl("score");
                                            score += float.Parse(hids.Value) / fillCount;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                allscore += score;
                sss += t.Text.Trim() + "^";
            }

        }
        string sql = "";
        // Exa_answer holds all blanks joined by '^', the same layout DataList1_ItemDataBound
        // splits when it refills the boxes.
        sql = "update tbl_User_Exam set Exa_answer='" + SqlStr(sss.Substring(0, sss.Length - 1)) + "',Exa_static=" + allscore.ToString("F1") + " where Exa_User_id='" + this.ViewState["userid"].ToString() + "' and Exa_Topid='" + ((DataList)paper_list.Items[index1].FindControl("DataList1")).DataKeys[index].ToString() + "' and Exa_PlanId='" + SqlStr(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlStr(Request["pid"].ToString()) + "';";
        if (this.db.ExecuteSql(sql) == false && (ctrl.Value != "0"))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "btnClick1(" + TidType_val.Value + ",'选择题');");
        }
    }
    #endregion

    protected void Button1_Click1(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Returns to the marking list for the same plan and page. A missing planid or page parameter
    /// is null, and ToString on it throws.
    /// </summary>
    protected void Button1_Click2(object sender, EventArgs e)
    {
        Response.Redirect("tbl_test_ping_list.aspx?planid=" + Request["planid"].ToString() + "&page=" + Request["page"].ToString());
    }
}
