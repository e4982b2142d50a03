/*
 * Builds the HTML for a practice paper from database rows, and also offers helpers that query past
 * answers, map true/false letters to labels and shorten strings by display width.
 * Practice_Exam_maketest_sing reads one user's practice rows, joined with paper sections, topics
 * and templates. It writes one div per row and branches on the template name to emit radio
 * buttons, checkboxes, text boxes or a textarea. Each of these calls a client function named in
 * the markup and passes the page, user, attempt and plan values. SqlValue, JsArg and JsText
 * prepare values before they are put into SQL text or inline handler attributes. The four history
 * queries share one join shape; the _errors variants add a status filter of 0.
 */
using System;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;
using System.Text;
using System.Web;
using System.Web.UI;
using DataBase;

namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        /// <summary>
        /// Turns null into an empty string and doubles every single quote, so the value can sit
        /// inside a '...' SQL literal; for example O'Neil becomes O''Neil. Every query built from a
        /// caller's parameter in this class passes through here.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds an argument for an inline script handler that sits inside a double-quoted HTML
        /// attribute. Whole integers are returned as they are, so "42" arrives in script as the
        /// number 42. Any other value is escaped as a JavaScript string, wrapped in single quotes
        /// and then attribute-encoded, so "ab" becomes 'ab' with the quotes encoded for the
        /// attribute.
        /// </summary>
        private static string JsArg(string value)
        {
            long number;
            // Only a leading sign is allowed, so "-7" counts as a number, but "1.5", "1,000" or "
            // 5" are quoted as strings.
            if (long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return HttpUtility.HtmlAttributeEncode("'" + HttpUtility.JavaScriptStringEncode(value) + "'");
        }

        /// <summary>
        /// Same encoding as JsArg but without adding quotes; callers write the quotes themselves,
        /// as in escape('...') in the handlers below.
        /// </summary>
        private static string JsText(string value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value));
        }

        #region 知识意义：根据planid,userid,plan_pageid生成试题并返回html字符串
        /// <summary>
        /// Returns the whole paper as one HTML string. It is empty when paper_type is "" or the
        /// query finds no rows. plan_pageid, userid and planid filter the rows, Exa_Cishu is only
        /// passed through to client handlers, and show_answer equal to "显示" adds the answer key
        /// under each question.
        /// </summary>
        public string Practice_Exam_maketest_sing(string plan_pageid, string userid, string Exa_Cishu, string planid, string paper_type, string show_answer)
        {
            string radio = "";
            string beforeExa_tid = "";
            StringBuilder maketest_paper_html = new StringBuilder();
            // Server.HtmlDecode is reached through the current Page, so this method must run while
            // a Page is handling the request; if the handler is not a Page, ThisPage is null and
            // the first decode throws.
            Page ThisPage = HttpContext.Current.Handler as Page;
            // The ids are encoded once here and reused in every handler string built in the loop.
            string js_pageid = JsArg(plan_pageid);
            string js_userid = JsArg(userid);
            string js_cishu = JsText(Exa_Cishu);
            string js_planid = JsArg(planid);
            DataTable dtExa = null;
            // paper_type only decides whether the query runs. The tishu subquery counts the
            // practice rows that share this row's exa_tid for the same user and plan, which gives
            // the question count shown in the section heading. Rows come back ordered by
            // Tid_xuhao.
            if (paper_type != "") { dtExa = database.DataTable("select *,(select count(*) from tbl_User_Practice where  exa_tid=a.exa_tid and Exa_User_id=a.Exa_User_id and Exa_PlanId=a.Exa_PlanId ) as tishu from tbl_User_Practice a inner join tbl_paper_make on  tid=exa_tid inner join tbl_Topic_type on TypId=TidType  inner join tbl_Topic on Top_id=Exa_Topid   inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val where TidPaperid='" + SqlValue(plan_pageid) + "' and Exa_User_id='" + SqlValue(userid) + "' and Exa_PlanId='" + SqlValue(planid) + "' order by Tid_xuhao asc "); }
            // A null table or zero rows skips everything, so the StringBuilder stays empty.
            if (dtExa != null && dtExa.Rows.Count > 0)
            {
                int n_num_big = 0;
                int n_num = 0;
                maketest_paper_html.Append("<div id=\"exam_div\">");
                maketest_paper_html.Append("<span id=\"ExamBody\">");
                for (int i = 0; i < dtExa.Rows.Count; i++)
                {
                    // A new section number starts each time Exa_tid differs from the previous
                    // row's; Exa_tid values 5,5,8 give part numbers 1,1,2. A section that
                    // reappears after another one gets a new number.
                    if (dtExa.Rows[i]["Exa_tid"].ToString() != beforeExa_tid)
                    {
                        n_num_big += 1;
                    }
                    // Every row gets its own QType div indexed by row position. Only QType0 starts
                    // visible, and the client paging buttons switch between them, so the section
                    // heading is repeated inside each row's div.
                    if (i == 0) { maketest_paper_html.Append("<div id=\"QType" + i + "\"    class=\"QType\" style=\"display:block;\" >"); } else { maketest_paper_html.Append("<div id=\"QType" + i + "\"    class=\"QType\" style=\"display:none;\" >"); }
                    maketest_paper_html.Append("<div class=\"TypeTitle\">");
                    maketest_paper_html.Append("<a name=\"type1\"></a><a id=\"typeaction1\" href=\"#type1\"></a>");
                    maketest_paper_html.Append("第" + n_num_big.ToString() + "部分" + dtExa.Rows[i]["Typ_name"].ToString() + "(" + dtExa.Rows[i]["TidTitle"].ToString() + ") 共" + dtExa.Rows[i]["tishu"].ToString() + "小题，每小题" + dtExa.Rows[i]["Tid_Score"].ToString() + "分");
                    // Exposes the per-question score to client script under an id built from
                    // TidType.
                    maketest_paper_html.Append("<input type=\"hidden\" id=\"score_" + dtExa.Rows[i]["TidType"].ToString() + "\" name=\"score_" + dtExa.Rows[i]["TidType"].ToString() + "\" value=\"" + dtExa.Rows[i]["Tid_Score"].ToString() + "\" />");
                    maketest_paper_html.Append("</div>");
                    //单选题和多选题和判断题
                    if (dtExa.Rows[i]["tbl_Mbname"].ToString() == "单项选择题")
                    {
                        // Single-choice branch. radio collects the input elements, sel_str
                        // collects the option text and answer_str collects the correct option
                        // letters separated by commas.
                        radio = "";
                        string sel_str = "";
                        string answer_str = "";
                        n_num += 1;
                        maketest_paper_html.Append("<div class=\"Body\"    >");
                        maketest_paper_html.Append("<div class=\"QName\" >");
                        // Top_Theme is HTML-decoded and then passed through ParseTags before it is
                        // shown with its running question number.
                        maketest_paper_html.Append(n_num + "." + ParseTags(ThisPage.Server.HtmlDecode(dtExa.Rows[i]["Top_Theme"].ToString())));
                        maketest_paper_html.Append("</div>");
                        //选择题目
                        DataTable dt_choice = database.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dtExa.Rows[i]["Top_id"].ToString() + "';");
                        // Options come from Sub_Choice rows for this topic. With no rows, the
                        // question shows its stem and an empty answer area.
                        if (dt_choice.Rows.Count > 0)
                        {
                            int n_num_dan = 0;
                            for (int j = 0; j < dt_choice.Rows.Count; j++)
                            {
                                n_num_dan += 1;
                                // Every radio of a topic shares the name choose_{Top_id}, so only
                                // one can be checked. Ids number the options from 1. Top_id and
                                // Tid_Score go into the handler unquoted, and the attempt text is
                                // wrapped in escape('...').
                                radio = radio + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + "<input type=\"radio\" id=\"choose_" + dtExa.Rows[i]["Top_id"].ToString() + "_" + n_num_dan.ToString() + "\"  onclick=\"Practice_sing_choose(" + dtExa.Rows[i]["Top_id"].ToString() + "," + js_pageid + "," + js_userid + ",escape('" + js_cishu + "')," + js_planid + "," + dtExa.Rows[i]["Tid_Score"].ToString() + ")\"    value=\"" + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + "\" name=\"choose_" + dtExa.Rows[i]["Top_id"].ToString() + "\" />";
                                sel_str = sel_str + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ParseTags(ThisPage.Server.HtmlDecode(dt_choice.Rows[j]["SubCho_Answer_Content"].ToString())) + "</br>";
                                // An option counts as correct when SubCho_IsTrueAnswer is "1"; if
                                // A and C are correct, answer_str becomes "A,C," and is trimmed to
                                // "A,C" when shown.
                                if (dt_choice.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                                {
                                    answer_str = answer_str + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                                }
                            }
                        }
                        maketest_paper_html.Append(sel_str);
                        maketest_paper_html.Append("</div>");
                        //选择答案
                        maketest_paper_html.Append("<div class=\"Answer\" id=\"AnswerDiv" + dtExa.Rows[i]["Top_id"].ToString() + "\"   >选择答案：" + radio);
                        maketest_paper_html.Append("</div>");
                        //参考答案部分
                        if (show_answer == "显示")
                        {
                            maketest_paper_html.Append("<div ID=\"AnswerAdmin\"  class=\"AnswerAdmin\">");
                            // Without this check, an empty answer_str would make Substring get a
                            // length of -1 and throw.
                            if (answer_str.Length > 0)
                            {
                                maketest_paper_html.Append("<span style=\"color: Red; font-weight: bolder;\">答案：</span>");
                                maketest_paper_html.Append(answer_str.Substring(0, answer_str.Length - 1));
                            }
                            maketest_paper_html.Append("</div>");
                        }
                    }
                    else if (dtExa.Rows[i]["tbl_Mbname"].ToString() == "多项选择题")
                    {
                        // Multi-choice branch. It follows the single-choice layout, but uses
                        // checkboxes named ck_{Top_id} so several can be ticked, and calls
                        // Practice_mulit_choose.
                        radio = "";
                        string sel_str = "";
                        string answer_str = "";
                        n_num += 1;
                        maketest_paper_html.Append("<div class=\"Body\">");
                        maketest_paper_html.Append("<div class=\"QName\" >");
                        maketest_paper_html.Append(n_num + "." + ParseTags(ThisPage.Server.HtmlDecode(dtExa.Rows[i]["Top_Theme"].ToString())));
                        maketest_paper_html.Append("</div>");
                        //选择题目
                        DataTable dt_choice = database.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dtExa.Rows[i]["Top_id"].ToString() + "';");
                        if (dt_choice.Rows.Count > 0)
                        {
                            int n_num_dan = 0;
                            for (int j = 0; j < dt_choice.Rows.Count; j++)
                            {
                                n_num_dan += 1;
                                radio = radio + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + "<input type=\"checkbox\" id=\"ck_" + dtExa.Rows[i]["Top_id"].ToString() + "_" + n_num_dan.ToString() + "\"    onclick=\"Practice_mulit_choose(" + dtExa.Rows[i]["Top_id"].ToString() + "," + js_pageid + "," + js_userid + ",escape('" + js_cishu + "')," + js_planid + "," + dtExa.Rows[i]["Tid_Score"].ToString() + ")\"       value=\"" + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + "\" name=\"ck_" + dtExa.Rows[i]["Top_id"].ToString() + "\" />";
                                sel_str = sel_str + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ParseTags(ThisPage.Server.HtmlDecode(dt_choice.Rows[j]["SubCho_Answer_Content"].ToString())) + "</br>";
                                if (dt_choice.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                                {
                                    answer_str = answer_str + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + ",";
                                }
                            }
                        }
                        maketest_paper_html.Append(sel_str);
                        maketest_paper_html.Append("</div>");
                        //选择答案
                        maketest_paper_html.Append("<div class=\"Answer\" id=\"AnswerDiv" + dtExa.Rows[i]["Top_id"].ToString() + "\"   >选择答案：" + radio);
                        maketest_paper_html.Append("</div>");
                        //参考答案部分
                        if (show_answer == "显示")
                        {
                            maketest_paper_html.Append("<div ID=\"AnswerAdmin\"  class=\"AnswerAdmin\">");
                            if (answer_str.Length > 0)
                            {
                                maketest_paper_html.Append("<span style=\"color: Red; font-weight: bolder;\">答案：</span>");
                                maketest_paper_html.Append(answer_str.Substring(0, answer_str.Length - 1));
                            }
                            maketest_paper_html.Append("</div>");
                        }
                    }
                    else if (dtExa.Rows[i]["tbl_Mbname"].ToString() == "判断题")
                    {
                        // True/false branch. No list of option text is shown; each radio is
                        // labelled through Get_panduan, so only the letters A and B get a visible
                        // label. It uses the same client handler as single choice, with pd_ ids.
                        n_num += 1;
                        radio = "";
                        string answer_str = "";
                        maketest_paper_html.Append("<div class=\"Body\">");
                        maketest_paper_html.Append("<div >");
                        maketest_paper_html.Append(n_num + "." + ParseTags(ThisPage.Server.HtmlDecode(dtExa.Rows[i]["Top_Theme"].ToString())));
                        maketest_paper_html.Append("</div>");
                        //选择题目
                        DataTable dt_choice = database.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dtExa.Rows[i]["Top_id"].ToString() + "';");
                        if (dt_choice.Rows.Count > 0)
                        {
                            int n_num_dan = 0;
                            for (int j = 0; j < dt_choice.Rows.Count; j++)
                            {
                                n_num_dan += 1;
                                radio = radio + Get_panduan(dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()) + "<input type=\"radio\" id=\"pd_" + dtExa.Rows[i]["Top_id"].ToString() + "_" + n_num_dan.ToString() + "\"   onclick=\"Practice_sing_choose(" + dtExa.Rows[i]["Top_id"].ToString() + "," + js_pageid + "," + js_userid + ",escape('" + js_cishu + "')," + js_planid + "," + dtExa.Rows[i]["Tid_Score"].ToString() + ")\"      value=\"" + dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString() + "\" name=\"pd_" + dtExa.Rows[i]["Top_id"].ToString() + "\" />";
                                if (dt_choice.Rows[j]["SubCho_IsTrueAnswer"].ToString() == "1")
                                {
                                    // The answer key uses the mapped labels, not the letters, so a
                                    // correct "A" is shown as 正确.
                                    answer_str = answer_str + Get_panduan(dt_choice.Rows[j]["SubCho_spareAnswers_no"].ToString()) + ",";
                                }
                            }
                        }
                        maketest_paper_html.Append("</div>");
                        //选择答案
                        maketest_paper_html.Append("<div class=\"Answer\" id=\"AnswerDiv" + dtExa.Rows[i]["Top_id"].ToString() + "\"   >选择答案：" + radio);
                        maketest_paper_html.Append("</div>");
                        //参考答案部分
                        if (show_answer == "显示")
                        {
                            maketest_paper_html.Append("<div ID=\"AnswerAdmin\"  class=\"AnswerAdmin\">");
                            if (answer_str.Length > 0)
                            {
                                maketest_paper_html.Append("<span style=\"color: Red; font-weight: bolder;\">答案：</span>");
                                maketest_paper_html.Append(answer_str.Substring(0, answer_str.Length - 1));
                            }
                            maketest_paper_html.Append("</div>");
                        }
                    }
                    else if (dtExa.Rows[i]["tbl_Mbname"].ToString() == "填空题")
                    {
                        // Fill-in branch. Every ')' in the decoded stem marks a blank, and the
                        // character just before each ')' is dropped.
                        n_num += 1;
                        maketest_paper_html.Append("<div class=\"Body\">");
                        maketest_paper_html.Append("<div id=\"AnswerDiv" + dtExa.Rows[i]["Top_id"].ToString() + "\"  >");
                        string str_fill_toString = ParseTags(ThisPage.Server.HtmlDecode(dtExa.Rows[i]["Top_Theme"].ToString()));
                        int str_fill_needle = str_fill_toString.IndexOf("()");
                        // Splitting on ')' gives one more piece than there are ')' characters:
                        // "x()y()z" gives "x(", "y(", "z", so str_fill_num is 2.
                        int str_fill_num = str_fill_toString.Split(')').Length - 1;
                        int str_fill_i = 0;
                        maketest_paper_html.Append(n_num + ".");
                        for (int j = 0; j < str_fill_num; j++)
                        {
                            str_fill_i += 1;
                            // Each piece except the last loses its final character (the '(' in the
                            // example above) before an input is added. A piece of length 0, caused
                            // by a ')' at the start or two ')' in a row, makes Substring throw.
                            maketest_paper_html.Append(str_fill_toString.Split(')')[j].ToString().Substring(0, str_fill_toString.Split(')')[j].ToString().Length - 1));
                            // Blank inputs get ids fill_{Top_id}_1, fill_{Top_id}_2 and so on. The
                            // handler also gets str_fill_num, so client code knows how many boxes
                            // belong to the topic.
                            maketest_paper_html.Append("<input  Style=\"border: none; border-bottom: 1px solid DarkGray;\"   onchange=\"Practice_fill_answer(" + dtExa.Rows[i]["Top_id"].ToString() + "," + js_pageid + "," + js_userid + ",escape('" + js_cishu + "')," + js_planid + "," + dtExa.Rows[i]["Tid_Score"].ToString() + "," + str_fill_num + ")\"      id=\"fill_" + dtExa.Rows[i]["Top_id"].ToString() + "_" + str_fill_i.ToString() + "\"  name=\"\"  value=\"\" type=\"text\" />");
                        }
                        // Appends the text after the last ')', which is the whole stem when there
                        // is no ')'.
                        maketest_paper_html.Append(str_fill_toString.Split(')')[str_fill_num]);
                        maketest_paper_html.Append("</div>");
                        maketest_paper_html.Append("</div>");
                        //参考答案部分
                        if (show_answer == "显示")
                        {
                            maketest_paper_html.Append("<div ID=\"AnswerAdmin\"  class=\"AnswerAdmin\">");
                            maketest_paper_html.Append("<span style=\"color: Red; font-weight: bolder;\">答案：</span>");
                            // For fill-in and short-answer questions, the key is the stored
                            // Top_answer, added without decoding.
                            maketest_paper_html.Append(dtExa.Rows[i]["Top_answer"].ToString());
                            maketest_paper_html.Append("</div>");
                        }
                    }
                    //简答题或者应用题
                    else if (dtExa.Rows[i]["tbl_Mbname"].ToString() == "简答题")
                    {
                        // Short-answer branch: a textarea with id D_{Top_id} sends its text
                        // through Practice_jianda_answer when it changes.
                        n_num += 1;
                        maketest_paper_html.Append("<div class=\"Body\">");
                        maketest_paper_html.Append("<div  >");
                        maketest_paper_html.Append(n_num + "." + ParseTags(ThisPage.Server.HtmlDecode(dtExa.Rows[i]["Top_Theme"].ToString())));
                        maketest_paper_html.Append("</div>");
                        maketest_paper_html.Append("<textarea id=\"D_" + dtExa.Rows[i]["Top_id"].ToString() + "\" name=\"D\"   onchange=\"Practice_jianda_answer(" + dtExa.Rows[i]["Top_id"].ToString() + "," + js_pageid + "," + js_userid + ",escape('" + js_cishu + "')," + js_planid + "," + dtExa.Rows[i]["Tid_Score"].ToString() + ")\"       cols=\"100\" rows=\"8\" class=\"text1\"   ></textarea>");
                        maketest_paper_html.Append("</div>");
                        //参考答案部分
                        if (show_answer == "显示")
                        {
                            maketest_paper_html.Append("<div ID=\"AnswerAdmin\"  class=\"AnswerAdmin\">");
                            maketest_paper_html.Append("<span style=\"color: Red; font-weight: bolder;\">答案：</span>");
                            maketest_paper_html.Append(dtExa.Rows[i]["Top_answer"].ToString());
                            maketest_paper_html.Append("</div>");
                        }
                    }
                    // Closes the row's QType div. A row whose template name matches no branch
                    // still gets its heading, but no question and no number.
                    maketest_paper_html.Append("</div>");
                    // Stored after the row is rendered so the next row can compare section ids.
                    beforeExa_tid = dtExa.Rows[i]["Exa_tid"].ToString();
                }
                maketest_paper_html.Append("</span>");
                maketest_paper_html.Append("</div>\r\n");
                // num holds n_num - 1. With three matched rows, num is 2, which is the highest
                // QType index, but only while every row hit one of the template branches, because
                // n_num counts only those rows.
                maketest_paper_html.Append("<input id=\"num\" type=\"hidden\" value=\"" + (n_num - 1).ToString() + "\" />");
                // index_num starts at 0 to match QType0, the only div that starts visible.
                maketest_paper_html.Append("<input id=\"index_num\" type=\"hidden\" value=\"0\" /> ");
                //底部菜单
                maketest_paper_html.Append("<div style=\"left: 1px; bottom: 0px; position: fixed;\">");
                maketest_paper_html.Append("<div id=\"ExamTool_Single\">");
                maketest_paper_html.Append("<div style=\"float: left; margin-left: 50px; width: 730px;\">");
                // First and previous start disabled because the view opens on the first question.
                maketest_paper_html.Append("<input type=\"button\" id=\"first\" value=\"首题\" class=\"button_h\" disabled=\"disabled\"  onclick=\"page('first')\" />");
                maketest_paper_html.Append("<input type=\"button\" id=\"prent\" value=\"上一题\" class=\"button_h\" disabled=\"disabled\" onclick=\"page('prent')\" />");
                maketest_paper_html.Append("<input type=\"button\" id=\"next\" value=\"下一题\" class=\"button_r\"  onclick=\"page('next')\" />");
                maketest_paper_html.Append("<input type=\"button\" id=\"last\"  value=\"尾题\" class=\"button_g\" onclick=\"page('last')\" />");
                // Check and submit pass the attempt in plain quotes, not through escape() as the
                // per-question handlers do.
                maketest_paper_html.Append("<input type=\"Button\" value=\"检测答卷\" onclick=\"Practice_check_answer(" + js_userid + "," + js_pageid + ",'" + js_cishu + "'," + js_planid + ")\"  class=\"button_g\"  />");
                maketest_paper_html.Append("<input type=\"Button\" value=\"提交试卷\" onclick=\"Practice_sub_answer(" + js_userid + "," + js_pageid + ",'" + js_cishu + "'," + js_planid + ")\"  class=\"button_b\"  />");
                maketest_paper_html.Append("</div>");
                maketest_paper_html.Append("<div id=\"timer\" style=\"float: right; width: auto; color: #ff0000; margin-right: 10px;\">");
                maketest_paper_html.Append("</div>");
                maketest_paper_html.Append("</div>");
                maketest_paper_html.Append("</div>");
                //底部结束
            }
            return maketest_paper_html.ToString();
        }
        #endregion
        #region 错题意义：将答卷历史结果数据填充进元素
        /// <summary>
        /// 将答卷历史结果数据填充进元素
        /// </summary>
        public DataTable Get_Exam_histry(string userid, string planid, string paperid, string tid, string exaid)
        {
            // Returns one attempt's answer rows from N25_user_Answer for a user, plan, paper,
            // section and attempt number, joined with topic, type, knowledge, template and
            // paper-section data. Inner joins drop any answer that lacks a match in a joined
            // table.
            DataTable dt_exam = null;
            dt_exam = database.DataTable("select * from N25_user_Answer inner join tbl_Topic on Top_id=Ans_Topid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val inner join tbl_paper_make on Tid=Ans_tid      where Ans_User_id='" + SqlValue(userid) + "' and Ans_PlanId='" + SqlValue(planid) + "' and Ans_PaperId='" + SqlValue(paperid) + "' and  Ans_tid='" + SqlValue(tid) + "' and Ans_cishu='" + SqlValue(exaid) + "' ");
            return dt_exam;
        }
        public DataTable Get_Exam_histry_errors(string userid, string planid, string paperid, string tid, string exaid)
        {
            DataTable dt_exam = null;
            // Same filters as Get_Exam_histry with Ans_static=0 added, and without the
            // tbl_paper_make join, so those section columns are not in the result.
            dt_exam = database.DataTable("select * from N25_user_Answer inner join tbl_Topic on Top_id=Ans_Topid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val      where Ans_User_id='" + SqlValue(userid) + "' and Ans_PlanId='" + SqlValue(planid) + "' and Ans_PaperId='" + SqlValue(paperid) + "' and  Ans_tid='" + SqlValue(tid) + "' and Ans_cishu='" + SqlValue(exaid) + "' and Ans_static=0 ");
            return dt_exam;
        }
        public DataTable Get_Practice_histry(string userid, string planid, string paperid, string tid, string exaid)
        {
            DataTable dt_exam = null;
            // Practice counterpart of Get_Exam_histry, reading N25_user_Practice through its Pra_
            // columns.
            dt_exam = database.DataTable("select * from N25_user_Practice inner join tbl_Topic on Top_id=Pra_Topid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val inner join tbl_paper_make on Tid=Pra_tid      where Pra_User_id='" + SqlValue(userid) + "' and Pra_PlanId='" + SqlValue(planid) + "' and Pra_PaperId='" + SqlValue(paperid) + "' and  Pra_tid='" + SqlValue(tid) + "' and Pra_cishu='" + SqlValue(exaid) + "' ");
            return dt_exam;
        }
        public DataTable Get_Practice_histry_errors(string userid, string planid, string paperid, string tid, string exaid)
        {
            DataTable dt_exam = null;
            // Practice counterpart of Get_Exam_histry_errors: only rows with Pra_static=0 and no
            // tbl_paper_make join.
            dt_exam = database.DataTable("select * from N25_user_Practice inner join tbl_Topic on Top_id=Pra_Topid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val      where Pra_User_id='" + SqlValue(userid) + "' and Pra_PlanId='" + SqlValue(planid) + "' and Pra_PaperId='" + SqlValue(paperid) + "' and  Pra_tid='" + SqlValue(tid) + "' and Pra_cishu='" + SqlValue(exaid) + "' and Pra_static=0 ");
            return dt_exam;
        }
        public string Get_panduan(string chooseanswer)
        {
            // "A" maps to 正确 and "B" to 错误; any other value, including null, gives an empty
            // string.
            string answer = "";
            if (chooseanswer == "A")
            {
                answer = "正确";
            }
            else if (chooseanswer == "B")
            {
                answer = "错误";
            }
            return answer;
        }
        #endregion
        #region 找规律意义：裁减字符串
        /// <summary>
        /// Shortens str so its width does not exceed length, where characters above 127 count as 2
        /// and others as 1. Example: "ab中c" with length 3 adds widths 1, 2, 4, stops at 中 and
        /// returns "ab". A string whose total width fits is returned unchanged, and a length of 0
        /// turns any non-empty string into "".
        /// </summary>
        public String CutString1(String str, int length)
        {
            int intLeng = 0;
            int intCL = 0;
            foreach (char c in str)
            {
                if (c > 127)
                {
                    intLeng += 2;
                }
                else
                {
                    intLeng += 1;
                }
                if (intLeng > length)
                {
                    // intCL counts the characters already accepted, so the cut keeps exactly those
                    // and drops the one that went over.
                    str = str.Substring(0, intCL) + "";
                    break;
                }
                intCL += 1;
            }
            return str;
        }
        #endregion
    }
}
