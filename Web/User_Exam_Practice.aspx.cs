/*
 * Shows one paper as a practice exam, grouped by question type, and saves each answer with its
 * score as soon as the user changes it. On the first request Page_Load stores the user id and
 * reads a summary of the paper named by the pid query value. It then uses the paper kind, which it
 * keeps in ViewState, to call bind, bind1 or bind2, which page the type rows into paper_list. Each
 * type row binds its own DataList1 of questions, and that list's item handler builds the choice
 * lists or blanks and fills hidden answer fields. The change handlers grade input against those
 * fields and update tbl_User_Practice, and two buttons list the numbers of unanswered questions.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.Expressions;
using DataBase;
using System.Data.SqlClient;
using Wuqi.Webdiyer;
using System.Text.RegularExpressions;



    public partial class _User_Exam_Practice : System.Web.UI.Page
    {
        /// <summary>
        /// Used for the direct queries in Page_Load and DataList1_ItemDataBound and for every
        /// answer update. The paged type lists go through SqlHelper.Getconnstr instead.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// Shared instance through which Get_panduan supplies the display text of judgement options
        /// and Get_Practice loads the questions of one type row.
        /// </summary>
        OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
        /// <summary>
        /// Paging values are recomputed by each bind call. As plain fields they are lost between
        /// requests, so the current page is carried by the page_indexpage text box instead.
        /// </summary>
        int pagesize;
        int pagecount;//总页数
        int pageIndex;
        int k;
        int recordnum;

        /// <summary>
        /// Running question number, raised once per bound question in DataList1_ItemDataBound. It
        /// starts at 0 on each request, so numbers continue across all type rows of one render.
        /// </summary>
        private int topid;

        /// <summary>
        /// Public field set from the time query value on the first request only. On postbacks it
        /// stays "0" because it is not kept in ViewState.
        /// </summary>
        public string minute = "0";

        /// <summary>
        /// Doubles every single quote so a value can sit between the quotes of the hand-built SQL
        /// in this page; O'Neil becomes O''Neil. A null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Does all its work on the first request only. Later postbacks rely on the ViewState
        /// entries and control state saved here, so nothing below is repeated when a handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            {
                if (!IsPostBack)
                {

                    l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
                    OnLineTest_quanxian.quanxian.start_index_subpage1();

                    OnLineTest_quanxian.GetUser user = new OnLineTest_quanxian.GetUser();
                    // The user id goes into ViewState because the later postback handlers need it,
                    // both for Get_Practice and in the WHERE clause of each answer update.
                    ViewState["userid"] = user._UserId;
                    // An empty sort makes each bind method order by Tid_xuhao ascending. A
                    // non-empty value would be combined with ViewState["sort_type"] instead.
                    ViewState["sort"] = "";
                    if (Request["time"] != null)
                    {
                        minute = Request["time"].ToString();
                    }


                    // Every query below keys on pid, so a request without it ends with nothing
                    // bound.
                    if (Request["pid"] != null)
                    {
                        //检查用户
                        DataTable dtuser = db.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" + SqlText(ViewState["userid"].ToString()) + "'");
                        // A matching teacher row fills ViewState xm and name. With no match they
                        // stay unset and loading continues anyway.
                        if (dtuser.Rows.Count > 0)
                        {
                            ViewState["xm"] = dtuser.Rows[0]["TeaName"].ToString();
                            ViewState["name"] = dtuser.Rows[0]["TeaItemNo"].ToString();
                        }
                        // Reads one summary row of the paper with computed columns. kk counts the
                        // chosen topics of a fixed paper, suiji_tishu sums Tid_Count over the make
                        // rows, and DS_count adds to that the count of make rows joined to
                        // tbl_paper_GSChooseTopic. The score columns sum scores in the same ways.
                        // Of these, only Pap_chuti, kk, suiji_tishu and DS_count are read below.
                        // For example, two make rows with Tid_Count 5 and 3 give suiji_tishu 8.
                        DataTable dt = db.DataTable("select top 1 Paper_name,Pap_chuti,"
                         + "(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,"
                         + "(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,"
                         + "(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,"
                         + "(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,"
                         + "((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,"
                         + "((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score"
                           + " from tbl_paper a where Pap_id='" + SqlText(Request["pid"].ToString()) + "' ");
                        if (dt.Rows.Count > 0)
                        {
                            // Stored so Pager_PageChanged can pick the same bind method on later
                            // postbacks. A Pap_chuti matching none of the three kinds tested below
                            // binds nothing.
                            ViewState["Pap_chuti"] = dt.Rows[0]["Pap_chuti"].ToString();
                            //固定试卷
                            if (dt.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                            {
                                // kk comes from count(*), which is 0 rather than NULL when nothing
                                // matches, so an empty fixed paper shows as "0".
                                if (dt.Rows[0]["kk"].ToString() == "0")
                                {
                                    // The script alerts and closes the window in the browser, but
                                    // the server still goes on to bind the list on the next line.
                                    Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                                }

                                bind();
                            }
                            //随机试卷
                            else if (dt.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                            {
                                // SUM over no rows gives NULL, and a DBNull turns into an empty
                                // string. So an empty random paper is detected by "" rather than
                                // by "0".
                                if (dt.Rows[0]["suiji_tishu"].ToString() == "")
                                {
                                    Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                                }
                                bind1();
                            }
                            //固定随机
                            else if (dt.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                            {
                                // DS_count adds two subqueries. If the SUM part has no rows, the
                                // whole addition is NULL and reads as "".
                                if (dt.Rows[0]["DS_count"].ToString() == "")
                                {
                                    Page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                                }
                                bind2();
                            }
                        }
                        else
                        {
                            // A pid with no tbl_paper row ends the response before any list is
                            // bound.
                            Response.End();
                        }
                    }
                    else
                        Response.End();

                }
            }
        }

        /// <summary>
        /// Redirects to the return query value with "?page=" and the page query value appended.
        /// This happens only when return is a well-formed relative URI that does not begin with
        /// "//", "/\" or "\"; in every other case the click does nothing. Example: return=List.aspx
        /// and page=3 give List.aspx?page=3.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string ret = Request["return"];
            if (ret != null && Uri.IsWellFormedUriString(ret, UriKind.Relative) && !ret.StartsWith("//") && !ret.StartsWith("/\\") && !ret.StartsWith("\\"))
                Response.Redirect(ret + "?page=" + Request["page"]);
        }

        /// <summary>
        /// Binds the type rows of a fixed paper, 100 per page. It counts the rows using the where
        /// text from GetSql_tbl_paperview and works out the page count. It then clamps
        /// page_indexpage into range, asks PagingHelper for the paged select and binds paper_list,
        /// whose item handler loads each row's questions.
        /// </summary>
        protected void bind()
        {
            pagesize = 100;

            // This FastPaging instance is used here only for GetrecordCount.
            DataBase.FastPaging paging = new DataBase.FastPaging();

            string searchstring1 = "";
            // The returned text is appended after the joins of both the count query and the list
            // query, so both apply the same filter for this pid.
            searchstring1 = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
            string searchstring = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + searchstring1 + "";
            // GetrecordCount returns text that must parse as an integer, otherwise Int32.Parse
            // throws.
            recordnum = Int32.Parse(paging.GetrecordCount(searchstring));
            recordcount.Text = recordnum.ToString();
            if (recordnum == 0)
            { page_count.Text = "1"; this.Panel1.Visible = false; }

            // Ceiling division: 250 rows at 100 per page give 3 pages, while 200 give exactly 2.
            if (recordnum % pagesize == 0)
                pagecount = recordnum / pagesize;
            else
                pagecount = (recordnum / pagesize) + 1;
            page_count.Text = Convert.ToString(pagecount);

            // The upper clamp runs before the lower one. A request for page 5 of 3 becomes 3. With
            // no rows pagecount is 0, so the text becomes "0" and then "1", and pageIndex never
            // drops below 0.
            if (Int32.Parse(this.page_indexpage.Text) > pagecount) { page_indexpage.Text = pagecount.ToString(); }
            if (Int32.Parse(this.page_indexpage.Text) < 1) { page_indexpage.Text = "1"; }
            pageIndex = Int32.Parse(this.page_indexpage.Text) - 1;
            // lb_pageid shows the zero-based index, while page_indexpage and the pager use
            // one-based numbers.
            lb_pageid.Text = pageIndex.ToString();

            string strQuery;
            if (ViewState["sort"].ToString() == "")
            {
                // PagingHelper gets the total, the page size, the one-based page number, the base
                // select and the order clause. Here tishu counts the tbl_paper_ChooseTopic rows
                // chosen for each make row.
                strQuery = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid  " + searchstring1 + "", "Tid_xuhao ASC");
            }
            else
            {
                // With a sort set, the order clause is ViewState sort followed by a space and
                // sort_type.
                strQuery = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid " + searchstring1 + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
            }

            DataSet resultds = new DataSet();
            // This select runs through SqlHelper with its own connection string, not through db.
            resultds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strQuery);


            if (recordnum == 0)
            {
                // With no rows the list is hidden and the pager keeps its previous settings.
                this.paper_list.Visible = false;
            }
            else
            {
                this.paper_list.Visible = true;
                // Binding paper_list fires paper_list_ItemDataBound once per type row, which in
                // turn binds the nested question lists.
                this.paper_list.DataSource = resultds;
                this.paper_list.DataBind();

                // The pager takes the same one-based page number that page_indexpage now holds, so
                // the two stay in step.
                PagerButtom.RecordCount = recordnum;
                PagerButtom.PageSize = pagesize;
                PagerButtom.CurrentPageIndex = Int32.Parse(this.page_indexpage.Text);
            }
        }




        /// <summary>
        /// Binds the type rows of a random paper in pages of 20. The flow matches bind, but there
        /// is no tbl_MoBan join and tishu is the row's own Tid_Count.
        /// </summary>
        protected void bind1()
        {

            pagesize = 20;

            DataBase.FastPaging paging = new DataBase.FastPaging();

            string searchstring1 = "";
            searchstring1 = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
            // As in bind, the count is of type rows, so paging moves whole type groups, not single
            // questions.
            string searchstring = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + searchstring1 + "";
            recordnum = Int32.Parse(paging.GetrecordCount(searchstring));
            recordcount.Text = recordnum.ToString();
            if (recordnum == 0)
            { page_count.Text = "1"; this.Panel1.Visible = false; }

            if (recordnum % pagesize == 0)
                pagecount = recordnum / pagesize;
            else
                pagecount = (recordnum / pagesize) + 1;
            page_count.Text = Convert.ToString(pagecount);

            // With pagesize 20, 45 rows give pagecount 3. A page text of 4 is pulled back to 3,
            // and pageIndex becomes 2.
            if (Int32.Parse(this.page_indexpage.Text) > pagecount) { page_indexpage.Text = pagecount.ToString(); }
            if (Int32.Parse(this.page_indexpage.Text) < 1) { page_indexpage.Text = "1"; }
            pageIndex = Int32.Parse(this.page_indexpage.Text) - 1;
            lb_pageid.Text = pageIndex.ToString();

            string strQuery;
            if (ViewState["sort"].ToString() == "")
            {
                // Tid_Count is read straight from the make row, so no subquery runs per row.
                strQuery = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + searchstring1 + "", "Tid_xuhao ASC");
            }
            else
            {
                strQuery = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + searchstring1 + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
            }

            DataSet resultds = new DataSet();
            resultds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strQuery);


            if (recordnum == 0)
            {
                this.paper_list.Visible = false;
            }
            else
            {
                this.paper_list.Visible = true;
                this.paper_list.DataSource = resultds;
                this.paper_list.DataBind();

                PagerButtom.RecordCount = recordnum;
                PagerButtom.PageSize = pagesize;
                PagerButtom.CurrentPageIndex = Int32.Parse(this.page_indexpage.Text);
            }
        }


        /// <summary>
        /// Binds the type rows of a fixed-random paper in pages of 20. Here tishu adds the row's
        /// Tid_Count to the number of tbl_paper_GSChooseTopic rows linked to the same Tid;
        /// Tid_Count 4 with 2 linked rows gives 6.
        /// </summary>
        protected void bind2()
        {

            pagesize = 20;

            DataBase.FastPaging paging = new DataBase.FastPaging();

            string searchstring1 = "";
            searchstring1 = OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"].ToString());
            string searchstring = "select count(Tid) as TopicID  from tbl_paper_make inner join tbl_Topic_type on TypId=TidType   " + searchstring1 + "";
            recordnum = Int32.Parse(paging.GetrecordCount(searchstring));
            recordcount.Text = recordnum.ToString();
            if (recordnum == 0)
            { page_count.Text = "1"; this.Panel1.Visible = false; }

            // With 41 rows at 20 per page, 41 % 20 is 1, so pagecount is 41 / 20 + 1 = 3.
            if (recordnum % pagesize == 0)
                pagecount = recordnum / pagesize;
            else
                pagecount = (recordnum / pagesize) + 1;
            page_count.Text = Convert.ToString(pagecount);

            if (Int32.Parse(this.page_indexpage.Text) > pagecount) { page_indexpage.Text = pagecount.ToString(); }
            if (Int32.Parse(this.page_indexpage.Text) < 1) { page_indexpage.Text = "1"; }
            pageIndex = Int32.Parse(this.page_indexpage.Text) - 1;
            lb_pageid.Text = pageIndex.ToString();

            string strQuery;
            if (ViewState["sort"].ToString() == "")
            {
                strQuery = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + searchstring1 + "", "Tid_xuhao ASC");
            }
            else
            {
                strQuery = PagingHelper.CreatePagingSql(recordnum, pagesize, (pageIndex + 1), "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType " + searchstring1 + "", ViewState["sort"].ToString() + " " + ViewState["sort_type"].ToString());
            }

            DataSet resultds = new DataSet();
            resultds = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, strQuery);


            if (recordnum == 0)
            {
                this.paper_list.Visible = false;
            }
            else
            {
                this.paper_list.Visible = true;
                this.paper_list.DataSource = resultds;
                this.paper_list.DataBind();

                PagerButtom.RecordCount = recordnum;
                PagerButtom.PageSize = pagesize;
                PagerButtom.CurrentPageIndex = Int32.Parse(this.page_indexpage.Text);
            }
        }



        /// <summary>
        /// Copies the pager's one-based page into page_indexpage and rebinds with the method that
        /// matches the stored paper kind. Any other kind, including a missing entry, falls through
        /// to bind.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            page_indexpage.Text = PagerButtom.CurrentPageIndex.ToString();
            // The cast yields null for a missing ViewState entry, and null matches neither kind,
            // so no exception is raised here.
            if ((string)ViewState["Pap_chuti"] == "随机试卷")
                bind1();
            else if ((string)ViewState["Pap_chuti"] == "固定随机")
                bind2();
            else
                bind();

        }
        /// <summary>
        /// Turns an option number from 1 to 18 into a letter. Any other value, such as 0 or 19,
        /// gives an empty string.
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
                ss = "N";
            }
            else if (k == 14)
            {
                ss = "M";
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
        /// Runs for each question row in a nested DataList1. It numbers the question and renders
        /// the parsed stem. A filled Top_answer gets text inputs for fill-in and short-answer
        /// questions; an empty one gets choice lists. In both cases the expected answer goes into
        /// the hidden fields that the change handlers later grade against.
        /// </summary>
        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                // topid is shared across all nested lists of the render, so the second type row
                // continues numbering where the first stopped.
                topid = topid + 1;
                Label k = (Label)e.Item.FindControl("Label4");
                k.Text = topid.ToString() + ". ";

                DataRowView view = (DataRowView)e.Item.DataItem;
                Literal l = (Literal)e.Item.FindControl("Label1");
                string v3 = "";
                // The stem is HTML-decoded before ParseTags. v3 is kept because the fill-in branch
                // splits it again.
                v3 = OnLineTest_quanxian.quanxian.ParseTags(HttpUtility.HtmlDecode(view["Top_Theme"].ToString()));
                l.Text = v3;
                Panel TianKong = (Panel)e.Item.FindControl("Panel2");
                Panel XuanZe = (Panel)e.Item.FindControl("Panel3");
                Panel PanDuan = (Panel)e.Item.FindControl("Panel4");
                Panel JianDa = (Panel)e.Item.FindControl("Panel5");
                Panel mark = (Panel)e.Item.FindControl("AnswerMark");
                Panel admin = (Panel)e.Item.FindControl("AnswerAdmin");
                // The isanswer query value must be present, since ToString on a missing value
                // throws. "不显示" hides AnswerAdmin, "显示" shows it, and any other value leaves it as
                // the markup sets it.
                if (Request["isanswer"].ToString() == "不显示")
                {
                    admin.Visible = false;
                }
                else if (Request["isanswer"].ToString() == "显示")
                {
                    admin.Visible = true;
                }
                // Panel4 starts hidden and is shown only by the fill-in branch.
                PanDuan.Visible = false;

                // A filled Top_answer marks a text-answer question. An empty one means the answer
                // comes from the Sub_Choice option rows.
                if (view["Top_answer"].ToString() != "")//是否存在主观答案
                {
                    JianDa.CssClass = "";
                    // These hidden fields are looked up again by index in the text-change
                    // handlers, which read them as the grading reference.
                    HiddenField answer = (HiddenField)e.Item.FindControl("answer");
                    HiddenField guanjianci = (HiddenField)e.Item.FindControl("guanjianci");
                    //填空
                    if (view["tbl_Mbname"].ToString() == "填空题")
                    {
                        // For fill-in the whole stem literal is hidden, because the stem is shown
                        // piece by piece in labels next to the blanks.
                        l.Visible = false;
                        PanDuan.Visible = true;
                        int fill_count = 0;
                        // Blanks are counted by closing brackets: a stem "A()B()C" splits into
                        // "A(", "B(" and "C", giving 2.
                        fill_count = v3.Split(')').Length - 1;//计算括号数量
                        HiddenField fill_count_lb = (HiddenField)e.Item.FindControl("fill_count");
                        fill_count_lb.Value = fill_count.ToString();

                        // For each blank j, label lj gets the text before the j-th bracket, and
                        // box tj is cleared and shown. Missing controls are skipped, so only as
                        // many blanks as the markup holds are shown.
                        for (int j = 0; j < fill_count; j++)
                        {
                            Label ltt = (Label)e.Item.FindControl(("l" + j.ToString()));
                            if (ltt != null)
                            {
                                // The last character of each piece, the opening bracket, is
                                // dropped, so "A(" becomes "A".
                                ltt.Text = v3.Split(')')[j].ToString().Substring(0, (v3.Split(')')[j].ToString().Length - 1));
                                ltt.Visible = true;
                            }
                            TextBox ttk = (TextBox)e.Item.FindControl(("t" + j));
                            if (ttk != null)
                            {
                                ttk.Text = "";
                                ttk.Visible = true;
                            }
                        }

                        // Literal1 holds the option table for choice questions, so a text question
                        // hides it.
                        Literal hh = (Literal)e.Item.FindControl("Literal1");
                        Label anshw = (Label)e.Item.FindControl("Label3");
                        hh.Visible = false;
                        // Label3 shows the answer, while answer and guanjianci keep Top_answer and
                        // Top_KeyWord for grading. For blanks, both are split on '^', one part per
                        // blank.
                        anshw.Text = view["Top_answer"].ToString(); ;
                        answer.Value = view["Top_answer"].ToString();
                        guanjianci.Value = view["Top_KeyWord"].ToString();
                        // Both Panel2 and Panel3 are hidden for fill-in, leaving Panel4 with the
                        // blanks.
                        TianKong.Visible = false;
                        XuanZe.Visible = false;

                    }
                    //简答
                    else if (view["tbl_Mbname"].ToString() == "简答题")
                    {
                        // Short answers get the same answer fields but keep Panel3 visible and
                        // skip the blank set-up. So fill_count is left as the markup sets it.
                        Literal hh = (Literal)e.Item.FindControl("Literal1");
                        Label anshw = (Label)e.Item.FindControl("Label3");
                        hh.Visible = false;
                        anshw.Text = view["Top_answer"].ToString(); ;
                        answer.Value = view["Top_answer"].ToString();
                        guanjianci.Value = view["Top_KeyWord"].ToString();
                        TianKong.Visible = false;
                    }
                }
                else//无主观答案
                {
                    // Choice questions hide AnswerMark and Panel3 and load their options from
                    // Sub_Choice by the question's Top_id.
                    mark.Visible = false;
                    XuanZe.Visible = false;
                    String ss = "select * from Sub_Choice where SubCho_Topic_id='" + SqlText(view["Top_id"].ToString()) + "';";
                    DataTable dt = db.DataTable(ss);//查出该题目的答案
                    // With no option rows the question keeps empty lists, and its answer fields
                    // stay as the markup sets them.
                    if (dt.Rows.Count > 0)
                    {
                        Literal hh = (Literal)e.Item.FindControl("Literal1");
                        Label anshw = (Label)e.Item.FindControl("Label3");
                        HiddenField answer = (HiddenField)e.Item.FindControl("answer");
                        string hehe = "";
                        string ok = "";
                        // Judgement questions get no option table. For the other kinds, hh
                        // collects an HTML table of option texts.
                        if (view["tbl_Mbname"].ToString() == "判断题")
                        {
                            hh.Text = "";
                        }
                        else
                        {
                            hh.Text = "<table borde='0' cellpadding='2' cellspacing='0' >";
                        }
                        // Both lists are looked up for every choice question, and the question
                        // kind below decides which one receives items.
                        RadioButtonList chdan = (RadioButtonList)e.Item.FindControl("singchoose");

                        CheckBoxList chduo = (CheckBoxList)e.Item.FindControl("doubchoose");
                        // Each option row is visited once, in the order Sub_Choice returns them.
                        // hehe gathers the display text of correct options and ok gathers their
                        // raw numbers, both ending in a comma.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (view["tbl_Mbname"].ToString() == "判断题")
                            {
                                hh.Visible = false;
                                if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                                {
                                    // For judgement questions the display text comes from
                                    // Get_panduan, while ok keeps the raw number. That raw number
                                    // is also the radio item value, so grading compares raw
                                    // numbers.
                                    hehe = hehe + ff.Get_panduan(dt.Rows[i]["SubCho_spareAnswers_no"].ToString()) + ",";
                                    ok = ok + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                                }
                            }
                            else
                            {
                                // Each option becomes a table row of its number followed by its
                                // HTML-decoded content.
                                hh.Text = hh.Text +
                                    "<tr><td>" + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + HttpUtility.HtmlDecode(dt.Rows[i]["SubCho_Answer_Content"].ToString()) + "</td></tr>";
                                // Correct options are kept in row order, so options A and C marked
                                // correct give "A,C,".
                                if (dt.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                                {
                                    hehe = hehe + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                                    ok = ok + dt.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                                }
                            }
                            // The question kind picks the control. Single choice adds to the radio
                            // list, and multiple choice hides the radio list and adds to the
                            // checkbox list; other kinds add to neither.
                            if (view["tbl_Mbname"].ToString() == "单项选择题")
                            {
                                chdan.Items.Add(new ListItem(dt.Rows[i]["SubCho_spareAnswers_no"].ToString(), dt.Rows[i]["SubCho_spareAnswers_no"].ToString()));

                            }
                            else if (view["tbl_Mbname"].ToString() == "判断题")
                            {
                                // The item shows the Get_panduan text but carries the raw option
                                // number as its value, matching the answer field.
                                chdan.Items.Add(new ListItem(ff.Get_panduan(dt.Rows[i]["SubCho_spareAnswers_no"].ToString()), dt.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                            }
                            else if (view["tbl_Mbname"].ToString() == "多项选择题")
                            {
                                chdan.Visible = false;
                                chduo.Items.Add(new ListItem(dt.Rows[i]["SubCho_spareAnswers_no"].ToString(), dt.Rows[i]["SubCho_spareAnswers_no"].ToString()));
                            }
                        }
                        // The trailing comma is cut, so "A,C," becomes "A,C". This needs at least
                        // one option with SubCho_IsTrueAnswer equal to 1, since cutting an empty
                        // string throws.
                        anshw.Text = hehe.Substring(0, (hehe.Length - 1));
                        // doubchoose_SelectedIndexChanged joins checked items in list order, which
                        // is this same row order. So a fully correct selection matches this string
                        // exactly.
                        answer.Value = ok.Substring(0, (ok.Length - 1));
                        // The closing tag is added for judgement questions too, where hh is hidden
                        // and renders nothing.
                        hh.Text = hh.Text + "</table>";

                    }



                }

            }



        }

        /// <summary>
        /// Finds the inner question item through the sender's naming container and the outer type
        /// row four parents up. It then alerts the indexes, the question key and the entered text,
        /// and writes nothing to the database.
        /// </summary>
        void tt_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;
            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            // The outer row's index selects which nested DataList1 holds the question, because
            // each type row has its own list.
            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");

            TextBox tt = (TextBox)sender;
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!" + v1 + "-" + itemindex + v2.DataKeys[itemindex].ToString() + "-" + tt.Text + "')");
        }


        /// <summary>
        /// Returns to page 1 and rebinds. The pager is reset before the call because
        /// Pager_PageChanged copies its page into page_indexpage.
        /// </summary>
        protected void btn_serch_Click(object sender, EventArgs e)
        {
            lb_pageid.Text = "0";
            page_indexpage.Text = "1";
            PagerButtom.CurrentPageIndex = 1;
            Pager_PageChanged(sender, e);
        }

        /// <summary>
        /// For each type row, loads that type's questions from Get_Practice using the user id, the
        /// planid and pid query values and the row's Tid, and binds them into the row's DataList1.
        /// That binding is what fires DataList1_ItemDataBound for every question. It also appends
        /// one button per type to both Literal2 and Literal3, each calling btnClick with the
        /// TidType and the type name.
        /// </summary>
        protected void paper_list_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRowView view = (DataRowView)e.Item.DataItem;
                DataList dlsongs = (DataList)e.Item.FindControl("DataList1");

                // planid must be present in the query string, since ToString on a missing value
                // throws.
                DataTable dt = ff.Get_Practice(ViewState["userid"].ToString(), Request["planid"].ToString(), Request["pid"].ToString(), view["Tid"].ToString());
                dlsongs.DataSource = dt;
                dlsongs.DataBind();


                Literal aa = (Literal)this.Page.FindControl("Literal2");
                // Literal text accumulates, so the buttons appear in the same order as the bound
                // type rows.
                aa.Text = aa.Text + "<input type='button' id='btnbottom" + view["TidType"].ToString() + "' name='btnbottom' value='" + view["Typ_name"].ToString() + "' onclick=btnClick(" + view["TidType"].ToString() + ",'" + view["Typ_name"].ToString() + "') class='button_b' />";

                Literal bb = (Literal)this.Page.FindControl("Literal3");
                bb.Text = bb.Text + "<input type='button' id='btn" + view["TidType"].ToString() + "' name='btn' value='" + view["Typ_name"].ToString() + "' onclick=btnClick(" + view["TidType"].ToString() + ",'" + view["Typ_name"].ToString() + "') class='button_b' />";
            }

        }

        /// <summary>
        /// Walks every question on the current page in display order, numbering them from 1 as the
        /// binding did, and collects the numbers of unanswered ones. It then asks the browser to
        /// confirm submitting, even when every question is answered.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            //判断是否有未完成的题目
            String it = ""; int ii = 0;
            string gg = "";
            for (int c = 0; c < paper_list.Items.Count; c++)
            {
                // Each type row is visited in list order and its own nested list is scanned, so
                // numbering follows the page layout.
                DataList v2 = (DataList)this.paper_list.Items[c].FindControl("DataList1");


                for (int cc = 0; cc < v2.Items.Count; cc++)
                {

                    // ii follows the same order as topid in the binding, so the numbers in the
                    // message match the numbers shown beside the questions.
                    ii = ii + 1;
                    //多选
                    CheckBoxList v0 = (CheckBoxList)v2.Items[cc].FindControl("doubchoose");
                    // Visible reads false when the control or any parent is hidden, so only inputs
                    // the binding left showing are checked.
                    if (v0.Visible == true)
                    {
                        // A list with no items counts as answered, so questions without options
                        // never appear in the message.
                        if ((v0.SelectedIndex == -1) && (v0.Items.Count != 0))//未作答
                        {
                            it = it + ii + ",";
                        }
                        else
                        {

                            gg = "";
                            for (int kk = 0; kk < v0.Items.Count; kk++)
                            {
                                if (v0.Items[kk].Selected == true)
                                {
                                    gg = gg + v0.Items[kk].Value;
                                }
                            }
                        }
                    }
                    //单选
                    RadioButtonList v1 = (RadioButtonList)v2.Items[cc].FindControl("singchoose");
                    if (v1.Visible == true)
                    {
                        // The same rule holds for the radio list: it counts as unanswered only
                        // when it has items and none is selected.
                        if (v1.Items.Count != 0 && (v1.SelectedIndex == -1))
                        {
                            it = it + ii + ",";
                        }
                        else
                        {
                            gg = v1.SelectedValue;
                        }
                    }
                    //简答和填空
                    TextBox v3 = (TextBox)v2.Items[cc].FindControl("fill1");
                    // fill1 is the short-answer box, and empty text counts as unanswered.
                    if (v3.Visible == true)
                    {
                        if (v3.Text == "")
                        {
                            it = it + ii + ",";
                        }
                        else
                        {
                            gg = v3.Text;
                        }
                    }

                    HiddenField v4 = (HiddenField)v2.Items[cc].FindControl("fill_count");
                    int XX = 0;
                    // Every question's fill_count must parse as an integer. Only the fill-in
                    // branch sets it, so other questions rely on its value from the markup.
                    XX = int.Parse(v4.Value);

                    // Because of the break, a question with several empty blanks is listed once.
                    // It can still be listed twice if one of the checks above already added it.
                    for (int j = 0; j < XX; j++)
                    {
                        TextBox ttk = (TextBox)v2.Items[cc].FindControl("t" + j);
                        if (ttk != null)
                        {
                            if (ttk.Text == "")
                            {
                                it = it + ii + ",";
                                break;
                            }

                        }
                    }



                }



            }
            // While ctrl holds "0", the answer handlers send no btnClick1 script after an update
            // that returns false.
            ctrl.Value = "0";
            // The message lists numbers ending in commas; questions 2 and 5 give "2,5,". Choosing
            // OK in the jConfirm dialog calls submitExam_Practice in the browser.
            FastPaging.ExeScript(Page, UpdatePanel1, "clear_choose();jConfirm('第" + it + "题未作答,是否要交卷?', '确认对话框', function(r){ if (r==true){submitExam_Practice(); };});");

        }








        /// <summary>
        /// Grades a single-choice or judgement answer when the selection changes. The question item
        /// is the sender's naming container, and the type row is found three parents up, a depth
        /// that ties this handler to the markup nesting. A selection equal to the hidden answer
        /// earns the type row's full score, and anything else earns 0. Both the selected value and
        /// the score are written to the user's tbl_User_Practice row.
        /// </summary>
        protected void singchoose_SelectedIndexChanged(object sender, EventArgs e)
        {

            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            RadioButtonList tt = (RadioButtonList)sender;
            // The hidden answer is read from the same inner item, so it is the value the binding
            // stored for this question.
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");


            //更新分数
            HiddenField TidType = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            int s = 0;
            if (tt.SelectedValue == g.Value)
            {
                HiddenField yy = (HiddenField)this.paper_list.Items[v1].FindControl("score");
                // score must be an integer here because int.Parse is used. The text handlers
                // accept decimals through float.Parse.
                s = int.Parse(yy.Value);
            }
            else
            {
                s = 0;
            }
            string ttx = "";
            // The update matches user, question key, planid and pid, and if no such row exists
            // nothing is written. Example: answer "B", selection "B" and score "2" store
            // Exa_answer B with Exa_static 2.
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tt.SelectedValue) + "',Exa_static=" + s + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            // A false result from ExecuteSql triggers btnClick1 for the type row, but only while
            // ctrl is not "0".
            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + TidType.Value + ",'选择题');");
                }
            }

        }
        /// <summary>
        /// Grades a multiple-choice answer. There is no partial credit: only an exact match of the
        /// whole selection earns the score.
        /// </summary>
        protected void doubchoose_SelectedIndexChanged(object sender, EventArgs e)
        {


            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");

            CheckBoxList tt = (CheckBoxList)sender;
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");

            HiddenField TidType = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");

            int s = 0;
            string gg = "";
            if (tt.Items.Count > 0)
            {
                // Checked values are joined in list order, so with A and C checked gg becomes
                // "A,C," and gg2 becomes "A,C".
                for (int c = 0; c < tt.Items.Count; c++)
                {
                    if (tt.Items[c].Selected == true)
                    {
                        gg = gg + tt.Items[c].Value + ",";
                    }
                }
            }
            // With nothing checked gg2 is empty. That cannot equal a non-empty answer, so the row
            // is stored with an empty answer and 0.
            string gg2 = ""; if (gg.Length > 0) { gg2 = gg.Substring(0, gg.Length - 1); }
            else { gg2 = ""; }


            // "A,C" against the answer "A,C" earns the full score, while "A" alone or "A,B,C"
            // earns 0.
            if (gg2 == g.Value)
            {
                HiddenField yy = (HiddenField)this.paper_list.Items[v1].FindControl("score");
                s = int.Parse(yy.Value);
            }
            else
            {
                s = 0;
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(gg2) + "',Exa_static=" + s + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + TidType.Value + ",'选择题');");
                }
            }

        }
        /// <summary>
        /// Grades a short answer in fill1 when its text changes. An exact, case-sensitive match
        /// with the hidden answer earns the full score. Otherwise, each keyword from guanjianci
        /// (split on ",,") that appears anywhere in the text earns an equal share.
        /// </summary>
        protected void fill1_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");


            HiddenField TidType = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            float s = 0;
            // The comparison is not trimmed, so an extra space makes it fall through to keyword
            // scoring.
            if (g.Value == tt.Text)
            {
                HiddenField yy = (HiddenField)this.paper_list.Items[v1].FindControl("score");
                s = float.Parse(yy.Value);
            }
            else
            {
                // With no keywords, any text other than the exact answer scores 0.
                if (gg.Value != "")
                {
                    for (int i = 0; i < Regex.Split(gg.Value, ",,", RegexOptions.IgnoreCase).Length; i++)
                    {
                        // IndexOf finds a keyword anywhere in the text, so it also counts when
                        // embedded inside a longer word.
                        if (tt.Text.IndexOf(Regex.Split(gg.Value, ",,", RegexOptions.IgnoreCase)[i].ToString()) != -1)
                        {
                            HiddenField yy = (HiddenField)this.paper_list.Items[v1].FindControl("score");
                            // With score 10 and keywords "heat,,light,,sound", a text containing
                            // heat and sound earns 10/3 twice, about 6.67.
                            s = s + (float.Parse(yy.Value) / Regex.Split(gg.Value, ",,", RegexOptions.IgnoreCase).Length);
                        }
                    }
                }
            }
            string ttx = "";
            // F1 rounds the score to one decimal, so 6.67 is written as 6.7.
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tt.Text) + "',Exa_static=" + s.ToString("F1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + TidType.Value + ",'选择题');");
                }
            }
        }


        /// <summary>
        /// Grades a fill-in question when blank t0 changes. It rescans every blank of the same
        /// question, not only the sender, so the stored answer and score always cover all blanks
        /// together. The type row is found four parents up, one level deeper than for the choice
        /// handlers.
        /// </summary>
        protected void t0_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            // fill_count was set by the binding from the number of closing brackets in the stem
            // and bounds the loop below.
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");

            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");

            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");

            string tits = ""; float s = 0; float tfs = 0;

            // Each blank i is compared with part i of the answer split on '^'.
            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        // Blanks beyond the answer parts score 0; with answer "a^b" and three
                        // blanks, the third never earns anything.
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                // Each blank is worth score / fill_count, so score 6 with 3 blanks
                                // gives 2 per blank.
                                s = float.Parse(v0.Value) / int.Parse(dd.Value);
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    // The keyword text is split on '^' per blank and then on ",,"
                                    // into accepted alternatives, so "x,,y^z" allows x or y in
                                    // blank 0 and z in blank 1.
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            // Alternatives are trimmed and compared as whole
                                            // values, unlike the substring test used for short
                                            // answers.
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    // s is reset at the top of each pass, so a blank's share never carries over to
                    // the next.
                    tfs = tfs + s;
                    // Inputs are trimmed and joined with '^' in blank order, matching the answer
                    // format. A missing box adds nothing here and earns nothing.
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }

            string ttx = "";
            // The trailing '^' is cut and the total is written with one decimal. Inputs a, x, c
            // against "a^b^c" with score 6 store "a^x^c" and 4.0.
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }


        /// <summary>
        /// Same grading as t0_TextChanged, raised by blank t1. Because every blank is rescanned,
        /// editing t1 also rewrites the stored text of all other blanks.
        /// </summary>
        protected void t1_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = "";
            float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t2 and graded like t0_TextChanged. The loop reads only boxes t0 up to
        /// fill_count minus one, so with two blanks the text of t2 is neither graded nor stored.
        /// </summary>
        protected void t2_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t3 and graded like t0_TextChanged. The trimmed comparison makes " a "
        /// count the same as "a".
        /// </summary>
        protected void t3_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t4 and graded like t0_TextChanged with float shares, so score 5 over 2
        /// blanks gives 2.5 per blank, and a single correct blank is stored as 2.5.
        /// </summary>
        protected void t4_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t5 and graded like t0_TextChanged. The question key in the WHERE clause
        /// is the inner list's DataKeys entry at the sender's item index.
        /// </summary>
        protected void t5_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }

            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t6 and graded like t0_TextChanged. When the answer field is empty no
        /// blank scores, but the entered texts are still stored with 0.0.
        /// </summary>
        protected void t6_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t7 and graded like t0_TextChanged. An exact match is checked first, and
        /// alternatives are tried only when it fails.
        /// </summary>
        protected void t7_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t8 and graded like t0_TextChanged, with the score and TidType read from
        /// the enclosing type row's hidden fields.
        /// </summary>
        protected void t8_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }
            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }
        /// <summary>
        /// Raised by blank t9, the last of the numbered box handlers. It is graded like
        /// t0_TextChanged and updates the same tbl_User_Practice row as the other blank handlers.
        /// </summary>
        protected void t9_TextChanged(object sender, EventArgs e)
        {
            DataListItem item = (DataListItem)((Control)sender).NamingContainer;

            DataListItem v = (DataListItem)((Control)sender).Parent.Parent.Parent.Parent.NamingContainer;
            int itemindex = item.ItemIndex;
            int v1 = v.ItemIndex;

            DataList v2 = (DataList)this.paper_list.Items[v1].FindControl("DataList1");
            TextBox tt = (TextBox)sender;
            HiddenField dd = (HiddenField)v2.Items[itemindex].FindControl("fill_count");
            HiddenField g = (HiddenField)v2.Items[itemindex].FindControl("answer");
            HiddenField gg = (HiddenField)v2.Items[itemindex].FindControl("guanjianci");
            HiddenField v0 = (HiddenField)this.paper_list.Items[v1].FindControl("score");
            HiddenField v9 = (HiddenField)this.paper_list.Items[v1].FindControl("TidType");
            string tits = ""; float s = 0; float tfs = 0;

            for (int i = 0; i < int.Parse(dd.Value); i++)
            {
                s = 0;
                TextBox tt0 = (TextBox)v2.Items[itemindex].FindControl("t" + i);
                if (tt0 != null)
                {
                    if (g.Value != "")
                    {
                        if (i <= g.Value.Split('^').Length - 1)
                        {
                            if (tt0.Text.Trim() == g.Value.Split('^')[i].ToString().Trim())
                            {
                                s = (float.Parse(v0.Value) / int.Parse(dd.Value));
                            }
                            else
                            {
                                if (gg.Value != "")
                                {
                                    if (i <= gg.Value.Split('^').Length - 1)
                                    {
                                        string hh = gg.Value.Split('^')[i].ToString();
                                        for (int k = 0; k < Regex.Split(hh, ",,", RegexOptions.IgnoreCase).Length; k++)
                                        {
                                            if (tt0.Text.Trim() == Regex.Split(hh, ",,", RegexOptions.IgnoreCase)[k].ToString().Trim())
                                            {
                                                s = s + (float.Parse(v0.Value) / int.Parse(dd.Value));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    tfs = tfs + s;
                    tits = tits + tt0.Text.Trim() + "^";
                }
            }

            string ttx = "";
            ttx = "update tbl_User_Practice set Exa_answer='" + SqlText(tits.Substring(0, tits.Length - 1)) + "',Exa_static=" + tfs.ToString("f1") + " where Exa_User_id='" + SqlText(ViewState["userid"].ToString())
                + "' and Exa_Topid='" + SqlText(v2.DataKeys[itemindex].ToString()) + "' and Exa_PlanId='" + SqlText(Request["planid"].ToString()) + "' and Exa_PaperId='" + SqlText(Request["pid"].ToString()) + "';";

            if (!db.ExecuteSql(ttx))
            {
                if (ctrl.Value != "0")
                {
                    FastPaging.ExeScript(Page, UpdatePanel1, "btnClick1(" + v9.Value + ",'选择题');");
                }
            }
        }

        /// <summary>
        /// Runs the same unanswered-question scan as Button2_Click but only reports the result. It
        /// shows an alert that all questions are answered when none is missing, and otherwise lists
        /// the missing numbers. It never submits.
        /// </summary>
        protected void Button1_Click1(object sender, EventArgs e)
        {
            //判断是否有未完成的题目
            String it = ""; int ii = 0;
            string gg = "";
            for (int c = 0; c < paper_list.Items.Count; c++)
            {
                DataList v2 = (DataList)this.paper_list.Items[c].FindControl("DataList1");


                for (int cc = 0; cc < v2.Items.Count; cc++)
                {

                    ii = ii + 1;
                    //多选
                    CheckBoxList v0 = (CheckBoxList)v2.Items[cc].FindControl("doubchoose");
                    if (v0.Visible == true)
                    {
                        // As in Button2_Click, an empty checkbox list counts as answered.
                        if ((v0.SelectedIndex == -1) && (v0.Items.Count != 0))//未作答
                        {
                            it = it + ii + ",";
                        }
                        else
                        {

                            gg = "";
                            for (int kk = 0; kk < v0.Items.Count; kk++)
                            {
                                if (v0.Items[kk].Selected == true)
                                {
                                    gg = gg + v0.Items[kk].Value;
                                }
                            }
                        }
                    }
                    //单选
                    RadioButtonList v1 = (RadioButtonList)v2.Items[cc].FindControl("singchoose");
                    if (v1.Visible == true)
                    {
                        if (v1.Items.Count != 0 && (v1.SelectedIndex == -1))
                        {
                            it = it + ii + ",";
                        }
                        else
                        {
                            gg = v1.SelectedValue;
                        }
                    }
                    //简答和填空
                    TextBox v3 = (TextBox)v2.Items[cc].FindControl("fill1");
                    if (v3.Visible == true)
                    {
                        if (v3.Text == "")
                        {
                            it = it + ii + ",";
                        }
                        else
                        {
                            gg = v3.Text;
                        }
                    }

                    HiddenField v4 = (HiddenField)v2.Items[cc].FindControl("fill_count");
                    int XX = 0;
                    XX = int.Parse(v4.Value);

                    // Each question with at least one empty blank adds its number once, because of
                    // the break.
                    for (int j = 0; j < XX; j++)
                    {
                        TextBox ttk = (TextBox)v2.Items[cc].FindControl("t" + j);
                        if (ttk != null)
                        {
                            if (ttk.Text == "")
                            {
                                it = it + ii + ",";
                                break;
                            }

                        }
                    }



                }



            }
            // it stays empty only when every visible list has a selection, every visible fill1 has
            // text and no blank box is empty.
            if (it == "")
            {
                // ctrl is set to "0" on both paths, as in Button2_Click.
                ctrl.Value = "0";
                FastPaging.ExeScript(Page, UpdatePanel1, "alert('所有题目均以作答完毕!!');clear_choose();");
            }
            else
            {
                ctrl.Value = "0";
                // The numbers end in commas, so questions 3 and 7 give "3,7,".
                FastPaging.ExeScript(Page, UpdatePanel1, "alert('第" + it + "题未作答');clear_choose();");
            }
        }

    }
