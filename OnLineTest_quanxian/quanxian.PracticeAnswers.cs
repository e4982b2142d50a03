/*
 * Scores practice and exam answers, finds the numbered items of a paper that are still unanswered,
 * and builds the HTML header of a paper before adding the body from Practice_Exam_maketest_sing.
 * Fill-in answers travel as '^'-separated blanks with a trailing '^', and keyword lists as
 * ',,'-separated alternatives. The scorers read Top_answer and Top_KeyWord for the item. The
 * practice scorers update the tbl_User_Practice row matched by user, item, plan, attempt and
 * paper, and the exam scorer hands its score to Answer_save. The checking methods walk a paper's
 * items in Tid_xuhao order and number every answer row in that order.
 */
using System;
using System.Data;
using System.Text;
using System.Timers;
using System.Web;
using System.Web.Security;
using System.Web.UI;

using DataBase;


namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        #region 练习在线考试
        #region 填单张
        /// <summary>
        /// Scores one fill-in item blank by blank and writes the answer and the score to
        /// tbl_User_Practice. It returns "0" when the update succeeds and "1" when ExecuteSql
        /// reports failure. fcount is the blank count, and each blank is worth score / fcount.
        /// </summary>
        public string Practice_fill_answer1(string pageid, string userid, string exa_cishu, string answer,string topid,string planid,string score,string fcount)
        {
            string result = "0";
            string codes = "";
            string KeyWord = "";
            float scoress = 0;
            float grade = 0;
            string zfc = "";
            // Correct answers (Top_answer) and accepted alternatives (Top_KeyWord) are
            // '^'-separated per blank. Both stay empty when the item is not found, which leaves
            // every blank at 0.
            DataTable checkeds = database.DataTable("select top 1 Top_answer,Top_KeyWord from tbl_Topic  where Top_id='" + EscapeSql(topid) + "' ");
            if (checkeds.Rows.Count > 0)
            {
                // The query returns at most one row, so this loop reads row 0 once.
                for (int j = 0; j < checkeds.Rows.Count; j++)
                {
                    codes = checkeds.Rows[0]["Top_answer"].ToString();
                    KeyWord = checkeds.Rows[0]["Top_KeyWord"].ToString();
                }
            }
            // fc is the divisor for each blank's value: with score "6" and fcount "3", a correct
            // blank earns 2.
            int fc = int.Parse(fcount);
            int xuhao = 0;
            // The answer ends with '^', so its last split piece is empty and the - 1 skips it:
            // "a^b^c^" gives pieces a, b, c and an empty one, and only the first three are scored.
            for (int k = 0; k < answer.Split('^').Length - 1; k++)
            {
                // grade is reset for each blank so that one blank's keyword matches do not carry
                // over to the next.
                grade = 0;
                xuhao = xuhao + 1;
                if (codes != "")
                {                   
                    // Blanks beyond the pieces of Top_answer score nothing.
                    if (k <= codes.Split('^').Length - 1)
                    {
                        // The comparison trims both sides and is case-sensitive.
                        if (answer.Split('^')[k].ToString().Trim() == codes.Split('^')[k].ToString().Trim())
                        {
                            grade = float.Parse(score) / fc;                           
                        }
                        else
                        {
                            // A wrong blank can still score through its keyword piece, where the
                            // piece for blank k holds alternatives separated by ",,", for example
                            // "cat,,kitten".
                            if (KeyWord != "")
                            {
                                if (k <= KeyWord.Split('^').Length - 1)
                                {
                                    string aa = KeyWord.Split('^')[k].ToString();
                                    for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(aa, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                                    {
                                        // Each alternative equal to the trimmed answer piece adds
                                        // score / fc, so a value listed twice in the piece adds
                                        // twice.
                                        if (answer.Split('^')[k].ToString().Trim() == System.Text.RegularExpressions.Regex.Split(aa, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString().Trim())
                                        {
                                            grade = grade + float.Parse(score) / fc;
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                   
                    
                   
                }
                scoress = scoress + grade;
            }


            zfc = "";
            // Builds fcount - 1 carets. An answer equal to that string, or an empty answer, is
            // stored as blank with score 0.
            for (int k = 0; k < int.Parse(fcount) - 1; k++)
            {
                zfc = zfc + "^";
            }
            if (answer != "" && answer != zfc)
            {
                // Substring drops the trailing '^' before storing, and Exa_static gets the score
                // with one decimal, so 4 becomes "4.0".
                zfc = "update tbl_User_Practice set Exa_answer='" + EscapeSql(answer.Substring(0, answer.Length - 1)) + "',Exa_static=" + scoress.ToString("F1") + " where Exa_User_id='" + EscapeSql(userid) + "' and Exa_Topid='" + EscapeSql(topid) + "' and Exa_PlanId='" + EscapeSql(planid) + "' and Exa_Cishu='" + EscapeSql(exa_cishu) + "' and Exa_PaperId='" + EscapeSql(pageid) + "' ";

            }
            else
            {
                zfc = "update tbl_User_Practice set Exa_answer='',Exa_static=0 where Exa_User_id='" + EscapeSql(userid) + "' and Exa_Topid='" + EscapeSql(topid) + "' and Exa_PlanId='" + EscapeSql(planid) + "' and Exa_Cishu='" + EscapeSql(exa_cishu) + "' and Exa_PaperId='" + EscapeSql(pageid) + "' ";
                
            }


            // A false result from ExecuteSql maps to "1", and "0" means the row was updated.
            if (!database.ExecuteSql(zfc))
            {
                result = "1";
            }
            else
            {

                result = "0";
            }

            return result;
        }
        #endregion

        #region 简答题
        /// <summary>
        /// Scores a short-answer practice item and updates its tbl_User_Practice row. It returns
        /// "0" on a successful update and "1" otherwise.
        /// </summary>
        public string Practice_jianda_answer1(string pageid, string userid, string exa_cishu, string answer, string topid, string planid,string score)
        {
            string result = "0";
            string codes = "";
           string KeyWord="";
            string sql="";
            float scoress = 0;
            DataTable checkeds = database.DataTable("select top 1 Top_answer,Top_KeyWord from tbl_Topic  where Top_id='" + EscapeSql(topid) + "' ");
            if (checkeds.Rows.Count > 0)
            {
                for (int j = 0; j < checkeds.Rows.Count; j++)
                {
                    codes = checkeds.Rows[0]["Top_answer"].ToString();
                    KeyWord = checkeds.Rows[0]["Top_KeyWord"].ToString();
                }
            }


            // An exact match with a non-empty reference answer, both trimmed, earns the full
            // score. The keyword scoring below runs only when this test fails.
            if (codes.Trim() != "" && answer.Trim() == codes.Trim())
            {
                scoress = float.Parse(score);                              
            }
            else
            {
                if (KeyWord != "")
                {                   
                        // Each ",," keyword found anywhere in the answer earns an equal share:
                        // with score 10, KeyWord "A,,B,,C,,D" and an answer containing A and C,
                        // scoress is 10/4 + 10/4 = 5.
                        for (int j = 0; j < System.Text.RegularExpressions.Regex.Split(KeyWord, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; j++)
                        {
                            // An empty keyword piece, such as one left by a trailing ",,", makes
                            // IndexOf return 0 and so always counts as found.
                            if (answer.IndexOf(System.Text.RegularExpressions.Regex.Split(KeyWord, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[j].ToString()) != -1)
                            {
                                scoress = scoress + float.Parse(score) / System.Text.RegularExpressions.Regex.Split(KeyWord, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length;
                            }
                        }                   
                }
            }

            // Unlike the fill-in scorer, this stores the answer whole, without dropping a final
            // character.
            sql = "update tbl_User_Practice set Exa_answer='" + EscapeSql(answer) + "',Exa_static=" + scoress.ToString("F1") + " where Exa_User_id='" + EscapeSql(userid) + "' and Exa_Topid='" + EscapeSql(topid) + "' and Exa_PlanId='" + EscapeSql(planid) + "' and Exa_Cishu='" + EscapeSql(exa_cishu) + "' and Exa_PaperId='" + EscapeSql(pageid) + "' ";
  


            if (!database.ExecuteSql(sql))
            {
                result = "1";
            }
            else
            {

                result = "0";
            }

            return result;
        }
        #endregion

        #region 考试 简答题
        /// <summary>
        /// The exam's short answer, scored as Practice_jianda_answer1 scores it (the whole answer, else each ",,"
        /// keyword found in it), saved to the candidate's tbl_User_Exam row.
        /// </summary>
        public string jianda_answer1(string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string score)
        {
            string codes = "";
            string KeyWord = "";
            float scoress = 0;
            // Parameterised form of the lookup in Practice_jianda_answer1, and only row 0 is read.
            DataTable checkeds = database.DataTable(new SqlServerPara2("select top 1 Top_answer,Top_KeyWord from tbl_Topic where Top_id=@topid", Para("@topid", topid)));
            if (checkeds.Rows.Count > 0)
            {
                codes = checkeds.Rows[0]["Top_answer"].ToString();
                KeyWord = checkeds.Rows[0]["Top_KeyWord"].ToString();
            }
            // Splitting once keeps the divisor and the tested keywords on the same array. An empty
            // KeyWord yields one empty piece, but the else-if below skips scoring in that case.
            string[] keys = System.Text.RegularExpressions.Regex.Split(KeyWord, ",,");
            if (codes.Trim() != "" && answer.Trim() == codes.Trim())
            {
                scoress = float.Parse(score);
            }
            else if (KeyWord != "")
            {
                foreach (string key in keys)
                {
                    if (answer.IndexOf(key) != -1)
                    {
                        scoress = scoress + float.Parse(score) / keys.Length;
                    }
                }
            }
            // The score goes to Answer_save already formatted with one decimal, and its return
            // value is passed straight back.
            return Answer_save("tbl_User_Exam", pageid, userid, exa_cishu, answer, topid, planid, scoress.ToString("F1"));
        }
        #endregion


        #region 在线考试提交考卷
        /// <summary>
        /// Lists the numbers of the items the user left unanswered in a practice attempt, reading
        /// tbl_User_Practice for the paper's items. planid is not read.
        /// </summary>
        public string Practice_check_answer(string plan_pageid, string userid, string Exa_Cishu, string planid)
        {
            string kkk = "";
            StringBuilder TitleInfo = new StringBuilder();
            Page page = HttpContext.Current.Handler as Page;

            // Items come in Tid_xuhao order, and the join to tbl_MoBan supplies tbl_Mbname, the
            // template name that selects the fill-in rule.
            DataTable Topic = database.DataTable("select * from tbl_paper_make  inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid where TidPaperid='" + EscapeSql(plan_pageid) + "' order by Tid_xuhao ASC ");
            if (Topic.Rows.Count > 0)
            {
                // sumbz runs across all items rather than restarting per item, so each answer row
                // gets its position in the whole paper.
                int sumbz = 0;


                for (int i = 0; i < Topic.Rows.Count; i++)
                {

                    // One item (Tid) can have several answer rows for the attempt, and each row
                    // gets its own number.
                    kkk = "select * from tbl_User_Practice inner join tbl_Topic on Top_id=exa_topid  where Exa_User_id='" + EscapeSql(userid) + "'   and  Exa_tid=" + Topic.Rows[i]["Tid"].ToString() + " and Exa_Cishu='" + EscapeSql(Exa_Cishu) + "' ";

                    DataTable Top_list = database.DataTable(kkk);

                    if (Top_list.Rows.Count > 0)
                    {

                        for (int j = 0; j < Top_list.Rows.Count; j++)
                        {
                            sumbz = sumbz + 1;


                            if (Topic.Rows[i]["tbl_Mbname"].ToString() == "填空题")
                            {
                                string Top_againT = Top_list.Rows[j]["Top_Theme"].ToString();
                                // The blank count is the number of ')' in the question text, so
                                // "a( )b( )" gives C_C = 2.
                                int C_C = Top_againT.Split(')').Length - 1;
                                string flag = "1";
                                if (Top_list.Rows[j]["Exa_answer"].ToString() == "")
                                {
                                    TitleInfo.Append(sumbz + ",");
                                }
                                else
                                {
                                    // Only the first C_C - 1 '^' pieces are checked: with C_C = 3
                                    // and answer "x^^", pieces 0 and 1 are x and empty, so the
                                    // item is listed.
                                    for (int k = 0; k < C_C - 1; k++)
                                    {
                                        if (Top_list.Rows[j]["Exa_answer"].ToString().Split('^')[k] == "")
                                        {
                                            flag = "0";
                                        }
                                    }
                                    if (flag == "0")
                                    {
                                        TitleInfo.Append(sumbz + ",");
                                    }
                                }

                            }
                            else
                            {
                                // Other item types count as unanswered only when Exa_answer is
                                // empty.
                                if (Top_list.Rows[j]["Exa_answer"].ToString() == "")
                                {
                                    TitleInfo.Append(sumbz + ",");
                                }
                            }


                        }

                    }

                }
            }

            string errcode = "";            
            if (TitleInfo.Length == 0)
            {
                errcode = "所有题目作答完毕!!";
            }
            else
            {
                // TitleInfo ends with a comma, which is removed here: rows 1 and 3 unanswered give
                // "第1,3题未作答?".
                errcode = "第" + TitleInfo.ToString().Substring(0, TitleInfo.Length - 1) + "题未作答?";
            }

            return errcode;

        }
        #endregion

        #region 在线考试检测答卷
        /// <summary>
        /// The exam's 检测答卷: numbers the candidate's tbl_User_Exam rows as Practice_check_answer numbers the practice
        /// rows (a fill-in counts as unanswered when one of its first C_C - 1 blanks is empty) and answers the same message.
        /// </summary>
        public string check_answer(string plan_pageid, string userid, string Exa_Cishu, string planid)
        {
            StringBuilder TitleInfo = new StringBuilder();
            int sumbz = 0;
            DataTable Topic = database.DataTable(new SqlServerPara2("select * from tbl_paper_make inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid where TidPaperid=@pageid order by Tid_xuhao ASC", Para("@pageid", plan_pageid)));
            foreach (DataRow t in Topic.Rows)
            {
                // One query per paper item, keyed by user, Tid and attempt number in
                // tbl_User_Exam.
                foreach (DataRow r in database.DataTable(new SqlServerPara2("select * from tbl_User_Exam inner join tbl_Topic on Top_id=exa_topid where Exa_User_id=@userid and Exa_tid=@tid and Exa_Cishu=@cishu", Para("@userid", userid, "@tid", t["Tid"].ToString(), "@cishu", Exa_Cishu))).Rows)
                {
                    sumbz = sumbz + 1;
                    string[] pieces = r["Exa_answer"].ToString().Split('^');
                    // C_C is capped at pieces.Length + 1 so that the search over the first C_C - 1
                    // pieces stays within the array.
                    int C_C = Math.Min(r["Top_Theme"].ToString().Split(')').Length - 1, pieces.Length + 1);
                    // && binds tighter than ||, so an empty answer is listed for any type, while
                    // the blank test applies to fill-ins only. C_C > 1 keeps the search count C_C
                    // - 1 at one or more. Example: three ')' and answer "x^^" give C_C = 3 and
                    // pieces x, "" and "", with an empty piece among the first two.
                    if (r["Exa_answer"].ToString() == "" || t["tbl_Mbname"].ToString() == "填空题" && C_C > 1 && Array.IndexOf(pieces, "", 0, C_C - 1) != -1)
                    {
                        TitleInfo.Append(sumbz + ",");
                    }
                }
            }
            // Same message as Practice_check_answer, built from the buffer without its final
            // comma.
            return TitleInfo.Length == 0 ? "所有题目作答完毕!!" : "第" + TitleInfo.ToString(0, TitleInfo.Length - 1) + "题未作答?";
        }
        #endregion





        #region 在线考试提交考卷
        /// <summary>
        /// Repeats Practice_check_answer's scan of tbl_User_Practice and returns the same message.
        /// It writes nothing to the database and does not read planid.
        /// </summary>
        public string Practice_sub_answer(string plan_pageid, string userid, string Exa_Cishu, string planid)
        {
            string kkk = "";
            StringBuilder TitleInfo = new StringBuilder();
            Page page = HttpContext.Current.Handler as Page;


            DataTable Topic = database.DataTable("select * from tbl_paper_make  inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid where TidPaperid='" + EscapeSql(plan_pageid) + "' order by Tid_xuhao ASC ");
            if (Topic.Rows.Count > 0)
            {
                int sumbz = 0;


                for (int i = 0; i < Topic.Rows.Count; i++)
                {

                    // Rows are matched by user, item Tid and attempt; the paper ties in only
                    // through the Tid taken from its items.
                    kkk = "select * from tbl_User_Practice inner join tbl_Topic on Top_id=exa_topid  where Exa_User_id='" + EscapeSql(userid) + "'   and  Exa_tid=" + Topic.Rows[i]["Tid"].ToString() + " and Exa_Cishu='" + EscapeSql(Exa_Cishu) + "' ";

                    DataTable Top_list = database.DataTable(kkk);

                    if (Top_list.Rows.Count > 0)
                    {

                        for (int j = 0; j < Top_list.Rows.Count; j++)
                        {
                            sumbz = sumbz + 1;


                            if (Topic.Rows[i]["tbl_Mbname"].ToString() == "填空题")
                            {
                                string Top_againT = Top_list.Rows[j]["Top_Theme"].ToString();
                                // Fill-in items use the same rule as Practice_check_answer: count
                                // the ')' characters, then check the first C_C - 1 '^' pieces.
                                int C_C = Top_againT.Split(')').Length - 1;
                                string flag = "1";
                                if (Top_list.Rows[j]["Exa_answer"].ToString() == "")
                                {
                                    TitleInfo.Append(sumbz + ",");
                                }
                                else
                                {
                                    for (int k = 0; k < C_C - 1; k++)
                                    {
                                        if (Top_list.Rows[j]["Exa_answer"].ToString().Split('^')[k] == "")
                                        {
                                            flag = "0";
                                        }
                                    }
                                    if (flag == "0")
                                    {
                                        TitleInfo.Append(sumbz + ",");
                                    }
                                }

                            }
                            else
                            {
                                if (Top_list.Rows[j]["Exa_answer"].ToString() == "")
                                {
                                    TitleInfo.Append(sumbz + ",");
                                }
                            }


                        }

                    }

                }
            }


            string errcode = "";
          
            if (TitleInfo.Length == 0)
            {
                errcode = "所有题目作答完毕!!";
            }
            else
            {
                errcode = "第" + TitleInfo.ToString().Substring(0, TitleInfo.Length - 1) + "题未作答?";
            }

            return errcode;

        }
        #endregion


        #region 生成文件

        /// <summary>
        /// 生成练习试卷
        /// </summary>
        /// <param name="plan_pageid">试卷ID</param>
        /// <param name="userid">操作人ID</param>
        /// <param name="Exa_Cishu">操作考试次数</param>
        /// <param name="planid">操作计划ID</param>
        /// <param name="show_answer">显示答案状态</param>       
        #region 在线考试生成试卷
        public string Practice_Exam_pager_sing(string plan_pageid, string userid, string Exa_Cishu, string planid, string time, string score,string pass_score,string planname,string show_answer)
        {
            // Returns the paper's HTML: a header with time, candidate number, name, total and pass
            // score, then the plan name, then the body from Practice_Exam_maketest_sing. It
            // returns an empty string when the paper is missing, when its Pap_chuti is none of the
            // three kinds, or when it has no content.
            string kkk = "";
            StringBuilder TitleInfo = new StringBuilder();
            // page is used only to register the alert script in the empty-paper branches.
            Page page = HttpContext.Current.Handler as Page;



            string TeaName = "";
            string TeaItemNo = "";
            // The name and number come from N25_Teachar_Basic by userid, and both stay empty when
            // no row matches.
            DataTable Teacher = database.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" + EscapeSql(userid) + "'");
            if (Teacher.Rows.Count > 0)
            {
                TeaName = Teacher.Rows[0]["TeaName"].ToString();
                TeaItemNo = Teacher.Rows[0]["TeaItemNo"].ToString();

            }
            // Every caller-supplied or database text placed in the header is HTML-encoded first,
            // while the fixed markup and the body text are appended as they are.
            TeaName = HttpUtility.HtmlEncode(TeaName);
            TeaItemNo = HttpUtility.HtmlEncode(TeaItemNo);
            time = HttpUtility.HtmlEncode(time);
            score = HttpUtility.HtmlEncode(score);
            pass_score = HttpUtility.HtmlEncode(pass_score);
            planname = HttpUtility.HtmlEncode(planname);


            // kk counts tbl_paper_ChooseTopic rows for the paper, suiji_tishu sums Tid_Count, and
            // DS_count adds that sum to the count of tbl_paper_GSChooseTopic links. A SUM over no
            // rows is NULL, and so is any addition that includes it. ToString turns that NULL into
            // an empty string, which the branches below test for.
            DataTable pepaper = database.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + EscapeSql(plan_pageid) + "' ");
            if (pepaper.Rows.Count > 0)
            {
                //固定题型的试卷
                if (pepaper.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                {
                    // A fixed paper needs at least one chosen topic; kk comes from COUNT, so it is
                    // never NULL.
                    if (pepaper.Rows[0]["kk"].ToString() != "0")
                    {
                        TitleInfo.Append("<div id=\"ExamTop\">");
                        TitleInfo.Append("<div class=\"l\">");
                        TitleInfo.Append("&nbsp;</div>");
                        TitleInfo.Append("<div class=\"m\">");
                        TitleInfo.Append("<span>考试时间：" + time + " 分钟</span> <span>考生：" + TeaItemNo + "</span><span>姓名：" + TeaName + "</span><span>总分 ：" + score + " 分</span><span>通过分：" + pass_score + " 分</span>");
                        TitleInfo.Append("</div>");
                        TitleInfo.Append("<div class=\"r\">");
                        TitleInfo.Append("&nbsp;</div>");
                        TitleInfo.Append("</div>");

                        TitleInfo.Append("<div id=\"ExamName\">");
                        TitleInfo.Append(planname);
                        TitleInfo.Append("<img id=\"viewHelp\" alt=\"\" src=\"../images/help.gif\" title=\"查看【考试帮助】\">");
                        TitleInfo.Append("</div>");


                        TitleInfo.Append(Practice_Exam_maketest_sing(plan_pageid, userid, Exa_Cishu, planid, pepaper.Rows[0]["Pap_chuti"].ToString(), show_answer));
                    }
                    else
                    {
                        // With no content, the browser gets an alert and the window is closed, and
                        // the method still returns an empty string.
                        page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                    }
                }
                else if (pepaper.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                {
                    //如果随机试卷没有题目不能考试
                    if (pepaper.Rows[0]["suiji_tishu"].ToString() != "")
                    {
                        // The header markup is the same in all three branches, and only the
                        // emptiness test differs.
                        TitleInfo.Append("<div id=\"ExamTop\">");
                        TitleInfo.Append("<div class=\"l\">");
                        TitleInfo.Append("&nbsp;</div>");
                        TitleInfo.Append("<div class=\"m\">");
                        TitleInfo.Append("<span>考试时间：" + time + " 分钟</span> <span>考生：" + TeaItemNo + "</span><span>姓名：" + TeaName + "</span><span>总分 ：" + score + " 分</span><span>通过分：" + pass_score + " 分</span>");
                        TitleInfo.Append("</div>");
                        TitleInfo.Append("<div class=\"r\">");
                        TitleInfo.Append("&nbsp;</div>");
                        TitleInfo.Append("</div>");

                        TitleInfo.Append("<div id=\"ExamName\">");
                        TitleInfo.Append(planname);
                        TitleInfo.Append("<img id=\"viewHelp\" alt=\"\" src=\"../images/help.gif\" title=\"查看【考试帮助】\">");
                        TitleInfo.Append("</div>");

                        TitleInfo.Append(Practice_Exam_maketest_sing(plan_pageid, userid, Exa_Cishu, planid, pepaper.Rows[0]["Pap_chuti"].ToString(), show_answer));
                    }
                    else
                    {
                        page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                    }
                  
                    
                }
                else if (pepaper.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                {
                    //如果固定随机没有题目不能考试
                    if (pepaper.Rows[0]["DS_count"].ToString() != "")
                    {
                        // DS_count is empty when the paper has no tbl_paper_make rows, because the
                        // SUM is then NULL and so is the addition.
                        TitleInfo.Append("<div id=\"ExamTop\">");
                        TitleInfo.Append("<div class=\"l\">");
                        TitleInfo.Append("&nbsp;</div>");
                        TitleInfo.Append("<div class=\"m\">");
                        TitleInfo.Append("<span>考试时间：" + time + " 分钟</span> <span>考生：" + TeaItemNo + "</span><span>姓名：" + TeaName + "</span><span>总分 ：" + score + " 分</span><span>通过分：" + pass_score + " 分</span>");
                        TitleInfo.Append("</div>");
                        TitleInfo.Append("<div class=\"r\">");
                        TitleInfo.Append("&nbsp;</div>");
                        TitleInfo.Append("</div>");

                        TitleInfo.Append("<div id=\"ExamName\">");
                        TitleInfo.Append(planname);
                        TitleInfo.Append("<img id=\"viewHelp\" alt=\"\" src=\"../images/help.gif\" title=\"查看【考试帮助】\">");
                        TitleInfo.Append("</div>");

                        TitleInfo.Append(Practice_Exam_maketest_sing(plan_pageid, userid, Exa_Cishu, planid, pepaper.Rows[0]["Pap_chuti"].ToString(), show_answer));
                    }
                    else
                    {
                        page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                    }
                    
                }
            }







            // A missing paper or an unknown Pap_chuti reaches this point with an empty builder.
            return TitleInfo.ToString();
        }






        #endregion







        #endregion

        #endregion





    }




}
