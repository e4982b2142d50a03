/*
 * Builds the HTML for an online exam paper and scores and stores each answer as the examinee gives
 * it. Exam_pager checks the paper's kind and whether it has content, writes the header, and calls
 * Exam_maketest. Exam_maketest renders one section per part row and, inside each, the questions
 * held in tbl_User_Exam for that user, part and attempt. The rendered controls call client
 * functions with the question id, paper, user, attempt, plan and per-question score, and the
 * scoring methods here take those same values. Each scoring method compares the answer with the
 * stored correct options or answers, updates the answer row, and returns "0" on success or "1" on
 * failure. The Practice_ variants score the same way but write to tbl_User_Practice through
 * parameterised SQL.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using DataBase;

namespace OnLineTest_quanxian
{
    //考试
    public partial class quanxian
    {
        //SQL 字符串字面量转义
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in
            // concatenated SQL, e.g. O'Neil becomes O''Neil; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        //新 SQL 的参数: 名、值依次成对
        private static System.Collections.Generic.List<SqlParameter2> Para(params string[] nameValue)
        {
            System.Collections.Generic.List<SqlParameter2> para = new System.Collections.Generic.List<SqlParameter2>();
            // Reads the array two at a time as name, then value, e.g. ("@topid", "12") gives one
            // parameter @topid = 12, and every parameter is typed NVarChar. An odd-length array
            // makes nameValue[i + 1] run past the end and throw IndexOutOfRangeException.
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                para.Add(new SqlParameter2(nameValue[i], nameValue[i + 1], SqlDbType.NVarChar, "0"));
            }
            return para;
        }

        //选择题的正确答案: 正确选项号以 "," 相连, 如 sing_choose 所求
        private string Right_choice(string topid)
        {
            // Only rows flagged SubCho_IsTrueAnswer = '1' are read, so a topic whose correct
            // options are A and C yields "A,C", in the order the query returns them; a topic with
            // no flagged option yields an empty string.
            DataTable dt_panduan = database.DataTable(new SqlServerPara2("select SubCho_spareAnswers_no from Sub_Choice where SubCho_Topic_id=@topid and SubCho_IsTrueAnswer='1'", Para("@topid", topid)));
            return string.Join(",", dt_panduan.Rows.Cast<DataRow>().Select(dr => dr[0].ToString()));
        }

        //答案和得分存到 table (tbl_User_Exam 或 tbl_User_Practice) 中这一题的行: "0" 成功, "1" 失败
        private string Answer_save(string table, string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string fen)
        {
            // The table name is joined into the text, so only the column values go through
            // parameters. The row is picked by user, topic, plan, attempt and paper together, and
            // if no row matches, no row changes. A true result from ExecuteSql maps to "0" and
            // false maps to "1".
            string con = "update " + table + " set Exa_answer=@answer,Exa_static=@fen where Exa_User_id=@userid and Exa_Topid=@topid and Exa_PlanId=@planid and Exa_Cishu=@cishu and Exa_PaperId=@pageid";
            return database.ExecuteSql(new SqlServerPara2[] { new SqlServerPara2(con, Para("@answer", answer, "@fen", fen, "@userid", userid, "@topid", topid, "@planid", planid, "@cishu", exa_cishu, "@pageid", pageid)) }) ? "0" : "1";
        }

        //生成试卷页面
        public string Exam_pager(string plan_pageid, string userid, string Exa_Cishu, string planid, string time, string score,string pass_score,string planname)
        { 
            string sql = "";
            StringBuilder sb = new StringBuilder();
         
            // The page is used only to register the alert script when the paper has no content.
            Page page = HttpContext.Current.Handler as Page;
     
            string username = "";
            string usernameno = "";
            // Name and number stay empty strings when no teacher row matches userid, and the
            // header is still written with them.
            DataTable dtuser = database.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='"+SqlText(userid)+"'");
            if (dtuser.Rows.Count > 0)
            {
                username = dtuser.Rows[0]["TeaName"].ToString(); 
                usernameno = dtuser.Rows[0]["TeaItemNo"].ToString(); 
            }
            // Reads one row per paper with derived totals: kk counts the fixed chosen questions,
            // suiji_tishu sums Tid_Count over the paper's parts, and DS_count adds that sum to the
            // count of fixed-random picks. A SQL sum over no rows is NULL, and NULL plus a number
            // is NULL. So for a paper with no parts, suiji_tishu and DS_count come back as DBNull,
            // whose ToString() is empty.
            DataTable dtright = database.DataTable("select top 1 Paper_name,Pap_chuti,(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_ChooseTopic on Gtid=Tid where TidPaperid=a.Pap_id group by Gpid) as guding_sc,(select count(*) from tbl_paper_ChooseTopic where Gpid=a.Pap_id  ) as kk,(select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id) as suiji_sc,(select sum(Tid_Count) from tbl_paper_make where TidPaperid=a.Pap_id) as suiji_tishu,((select sum(Tid_Count) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_count,((select sum( Tid_Count*Tid_Score) from  tbl_paper_make where TidPaperid=a.Pap_id)+(select sum(Tid_Score) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where TidPaperid=a.Pap_id)) as DS_score from tbl_paper a where Pap_id='" + SqlText(plan_pageid) + "' ");
            if (dtright.Rows.Count > 0)
            {
                // Each of the three paper kinds uses its own emptiness test. A Pap_chuti matching
                // none of them, or no paper row at all, returns an empty string with no alert.
                if (dtright.Rows[0]["Pap_chuti"].ToString() == "固定试卷")
                {
                    // kk is a count(*), so an empty fixed paper reads "0" rather than an empty
                    // string.
                    if (dtright.Rows[0]["kk"].ToString()!="0")
                    {
                        sb.Append("<div id=\"ExamTop\">");
                        sb.Append("<div class=\"l\">"); 
                        sb.Append("&nbsp;</div>");
                        sb.Append("<div class=\"m\">");
                        // time, score and pass_score are shown exactly as passed in; they are not
                        // read from the paper row.
                        sb.Append("<span>考试时间："+time+" 分钟</span> <span>考生："+usernameno+"</span><span>姓名："+username+"</span><span>总分 ："+score+" 分</span><span>通过分："+pass_score+" 分</span>"); 
                        sb.Append("</div>");
                        sb.Append("<div class=\"r\">");
                        sb.Append("&nbsp;</div>");
                        sb.Append("</div>");
                        sb.Append("<div id=\"ExamName\">");
                        sb.Append(planname);
                        sb.Append("<img id=\"viewHelp\" alt=\"\" src=\"../images/help.gif\" title=\"查看【考试帮助】\">");
                        sb.Append("</div>");
                        // Pap_chuti is passed on as the paper type, which keeps Exam_maketest's
                        // query choice in step with the branch taken here.
                        sb.Append(Exam_maketest(plan_pageid, userid, Exa_Cishu, planid, dtright.Rows[0]["Pap_chuti"].ToString()));
                    }
                    else
                    {
                        // Nothing is appended in this case, so the caller gets an empty string
                        // while the script shows the message and closes the window.
                        page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                    }
                }
                else if (dtright.Rows[0]["Pap_chuti"].ToString() == "随机试卷")
                {
                    // This is empty only when suiji_tishu came back NULL, that is, when the paper
                    // has no tbl_paper_make rows with a count.
                    if (dtright.Rows[0]["suiji_tishu"].ToString() != "")
                    {
                        sb.Append("<div id=\"ExamTop\">");
                        sb.Append("<div class=\"l\">");
                        sb.Append("&nbsp;</div>");
                        sb.Append("<div class=\"m\">");
                        sb.Append("<span>考试时间：" + time + " 分钟</span> <span>考生：" + usernameno + "</span><span>姓名：" + username + "</span><span>总分 ：" + score + " 分</span><span>通过分：" + pass_score + " 分</span>");
                        sb.Append("</div>");
                        sb.Append("<div class=\"r\">");
                        sb.Append("&nbsp;</div>");
                        sb.Append("</div>");
                        sb.Append("<div id=\"ExamName\">");
                        sb.Append(planname);
                        sb.Append("<img id=\"viewHelp\" alt=\"\" src=\"../images/help.gif\" title=\"查看【考试帮助】\">");
                        sb.Append("</div>");
                        sb.Append(Exam_maketest(plan_pageid, userid, Exa_Cishu, planid, dtright.Rows[0]["Pap_chuti"].ToString()));
                    }
                    else
                    {
                        page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                    }
                }
                else if (dtright.Rows[0]["Pap_chuti"].ToString() == "固定随机")
                {
                    // DS_count is NULL, and so empty, when its Tid_Count sum is NULL, e.g. when
                    // the paper has no part rows.
                    if (dtright.Rows[0]["DS_count"].ToString() != "")
                    {
                        sb.Append("<div id=\"ExamTop\">");
                        sb.Append("<div class=\"l\">");
                        sb.Append("&nbsp;</div>");
                        sb.Append("<div class=\"m\">");
                        sb.Append("<span>考试时间：" + time + " 分钟</span> <span>考生：" + usernameno + "</span><span>姓名：" + username + "</span><span>总分 ：" + score + " 分</span><span>通过分：" + pass_score + " 分</span>");
                        sb.Append("</div>");
                        sb.Append("<div class=\"r\">");
                        sb.Append("&nbsp;</div>");
                        sb.Append("</div>");
                        sb.Append("<div id=\"ExamName\">");
                        sb.Append(planname);
                        sb.Append("<img id=\"viewHelp\" alt=\"\" src=\"../images/help.gif\" title=\"查看【考试帮助】\">");
                        sb.Append("</div>");
                        sb.Append(Exam_maketest(plan_pageid, userid, Exa_Cishu, planid, dtright.Rows[0]["Pap_chuti"].ToString()));
                    }
                    else
                    {
                        page.ClientScript.RegisterClientScriptBlock(typeof(string), "", "<script>alert('抱歉，该试卷没有任何内容!!');window.close();</script>");
                    }
                }
            }
            return sb.ToString();
        }


        //生成试卷题目
        public string Exam_maketest(string plan_pageid,string userid,string Exa_Cishu,string planid,string paper_type)
        {
            string sql = "";

            StringBuilder sb = new StringBuilder();

            Page page = HttpContext.Current.Handler as Page;


            DataTable dt11 = null;
            // paper_type must be one of the three kinds below. Any other value leaves dt11 null,
            // and the Rows access after the branches throws NullReferenceException. Exam_pager
            // passes only these three kinds.
            if (paper_type == "固定试卷")
            {
                // Fixed paper: tishu is the number of questions chosen for the part in
                // tbl_paper_ChooseTopic.
                dt11 = database.DataTable("select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid where TidPaperid='" + SqlText(plan_pageid) + "' order by Tid_xuhao ASC ");
            }
            else if (paper_type == "随机试卷")
            {
                // Random paper: tishu is the part's configured Tid_Count.
                dt11 = database.DataTable("select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid where TidPaperid='" + SqlText(plan_pageid) + "' order by Tid_xuhao ASC ");
            }
            else if (paper_type == "固定随机")
            {
                // Fixed-random paper: tishu is Tid_Count plus the questions fixed for the part in
                // tbl_paper_GSChooseTopic, e.g. 5 random plus 2 fixed shows 7.
                dt11 = database.DataTable("select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType inner join tbl_MoBan on Typ_val=tbl_Mbid where TidPaperid='" + SqlText(plan_pageid) + "' order by Tid_xuhao ASC ");
            }
          
            // With no part rows, the method returns an empty string.
            if (dt11.Rows.Count > 0)
            {

                // i_q counts parts, while i_t counts questions across every part. Numbering
                // therefore continues from one part into the next, e.g. a second part after 10
                // questions starts at 11.
                int i_q = 0;//大题类题号
                int i_t = 0;//题号
                //插入题目顶部选择大题按钮
                sb.Append("<div id=\"ExamType\">");
                sb.Append("<span id=\"TypeList\">");
                // Adds one jump button per part row, its id built from TidType; the bottom toolbar
                // repeats the same set.
                for (int j1 = 0; j1 < dt11.Rows.Count; j1++)
                {
                    sb.Append("<input type='button' id='btn" + dt11.Rows[j1]["TidType"].ToString() + "' name='btn' value='" + dt11.Rows[j1]["Typ_name"].ToString() + "' onclick=btnClick(" + dt11.Rows[j1]["TidType"].ToString() + ",'" + dt11.Rows[j1]["Typ_name"].ToString() + "') class='button_b' />");
                }
                sb.Append("</span>");
                sb.Append("</div>");
                sb.Append("<div id=\"exam_div\">");

                sb.Append("<span id=\"ExamBody\">");
                //循环遍历循环出大题类型
                for (int n = 0; n < dt11.Rows.Count; n++)
                {
                    i_q++;
                    // The section id QType<TidType> pairs each section with the button of the same
                    // TidType.
                    sb.Append("<div id=\"QType" + dt11.Rows[n]["TidType"].ToString() + "\"    class=\"QType\" style=\"display: block;\" >");
                    sb.Append("<div class=\"TypeTitle\">");
                    sb.Append("<a name=\"type1\"></a><a id=\"typeaction1\" href=\"#type1\"></a>");
                    sb.Append("第" + i_q + "部分" + dt11.Rows[n]["Typ_name"].ToString() + "(" + dt11.Rows[n]["TidTitle"].ToString() + ") 共" + dt11.Rows[n]["tishu"].ToString() + "小题，每小题" + dt11.Rows[n]["Tid_Score"].ToString() + "分");
                    // Hidden input that holds the part's per-question score under the name
                    // score_<TidType>.
                    sb.Append("<input type=\"hidden\" id=\"score_" + dt11.Rows[n]["TidType"].ToString() + "\" name=\"score_" + dt11.Rows[n]["TidType"].ToString() + "\" value=\"" + dt11.Rows[n]["Tid_Score"].ToString() + "\" />");
                    sb.Append("</div>");

                    // Questions come from the examinee's tbl_User_Exam rows for this part
                    // (Exa_tid) and attempt, joined to the topic, type, knowledge and template
                    // tables. A part with no such rows renders only its title.
                    sql = "select * from tbl_User_Exam inner join tbl_Topic on Top_id=Exa_Topid inner join tbl_Topic_type on TypId=Topic_type  inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val      where Exa_User_id='" + SqlText(userid) + "'   and  Exa_tid=" + dt11.Rows[n]["Tid"].ToString() + " and Exa_Cishu='" + SqlText(Exa_Cishu) + "' ";
                    //循环输出每个大题题目
                    DataTable dt_4 = database.DataTable(sql);
                    if (dt_4.Rows.Count > 0)
                    {

                        for (int n1 = 0; n1 < dt_4.Rows.Count; n1++)
                        {
                            // The template name tbl_Mbname decides the control. A name matching
                            // none of the five branches renders nothing and does not advance i_t.
                            if (dt_4.Rows[n1]["tbl_Mbname"].ToString() == "单项选择题")
                            {
                                string choose = "";//选择 题选项
                                string choose_con = "";//单选题选项内容

                                i_t++;
                                sb.Append("<div class=\"Body\"   >");

                                sb.Append("<div class=\"QName\" >");
                                sb.Append(i_t + "." + ParseTags(page.Server.HtmlDecode(dt_4.Rows[n1]["Top_Theme"].ToString()) ));
                               
                                sb.Append("</div>");

                                // Options are read per question, so each question costs one more
                                // query.
                                DataTable dt_4_sub = database.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dt_4.Rows[n1]["Top_id"].ToString() + "';");
                                if (dt_4_sub.Rows.Count > 0)
                                {
                                    int sub_n = 0;
                                    for (int y = 0; y < dt_4_sub.Rows.Count; y++)
                                    {
                                        sub_n++;
                                        // All radios of a question share the name choose_<Top_id>,
                                        // so only one can be checked. The click passes the
                                        // question id, paper, user, escaped attempt, plan and this
                                        // part's Tid_Score, and the radio's value is the option
                                        // number.
                                        choose = choose + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + "<input type=\"radio\" id=\"choose_" + dt_4.Rows[n1]["Top_id"].ToString() + "_" + sub_n.ToString() + "\"  onclick=\"sing_choose(" + dt_4.Rows[n1]["Top_id"].ToString() + "," + plan_pageid + "," + userid + ",escape('" + Exa_Cishu + "')," + planid + "," + dt11.Rows[n]["Tid_Score"].ToString() + ")\"    value=\"" + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + "\" name=\"choose_" + dt_4.Rows[n1]["Top_id"].ToString() + "\" />";
                                        // The option texts are listed in the question body, while
                                        // the radios go in the separate Answer div below it.
                                        choose_con = choose_con + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + ParseTags(page.Server.HtmlDecode(dt_4_sub.Rows[y]["SubCho_Answer_Content"].ToString())) + "</br>";
                                    }
                                }
                                sb.Append(choose_con);
                                sb.Append("</div>");
                                sb.Append("<div class=\"Answer\" id=\"AnswerDiv" + dt_4.Rows[n1]["Top_id"].ToString() + "\"   >选择答案：" + choose);
                                sb.Append("</div>");
                            }
                            else if (dt_4.Rows[n1]["tbl_Mbname"].ToString() == "多项选择题")
                            {
                                string choose = "";//选择 题选项
                                string choose_con = "";//多选题选项内容

                                i_t++;
                                sb.Append("<div class=\"Body\">");
                                sb.Append("<div class=\"QName\" >");
                                sb.Append(i_t + "." + ParseTags(page.Server.HtmlDecode(dt_4.Rows[n1]["Top_Theme"].ToString())));
                                sb.Append("</div>");
                                DataTable dt_4_sub = database.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dt_4.Rows[n1]["Top_id"].ToString() + "';");
                                if (dt_4_sub.Rows.Count > 0)
                                {
                                    int sub_n = 0;
                                    for (int y = 0; y < dt_4_sub.Rows.Count; y++)
                                    {
                                        sub_n++;
                                        // Checkboxes share the name ck_<Top_id>, so any number can
                                        // be checked; the click passes the same values as for
                                        // single choice.
                                        choose = choose + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + "<input type=\"checkbox\" id=\"ck_" + dt_4.Rows[n1]["Top_id"].ToString() + "_" + sub_n.ToString() + "\"    onclick=\"mulit_choose(" + dt_4.Rows[n1]["Top_id"].ToString() + "," + plan_pageid + "," + userid + ",escape('" + Exa_Cishu + "')," + planid + "," + dt11.Rows[n]["Tid_Score"].ToString() + ")\"       value=\"" + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + "\" name=\"ck_" + dt_4.Rows[n1]["Top_id"].ToString() + "\" />";
                                        choose_con = choose_con + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + ParseTags(page.Server.HtmlDecode(dt_4_sub.Rows[y]["SubCho_Answer_Content"].ToString())) + "</br>";
                                    }
                                }
                                sb.Append(choose_con);
                                sb.Append("</div>");
                                sb.Append("<div class=\"Answer\" id=\"AnswerDiv" + dt_4.Rows[n1]["Top_id"].ToString() + "\"   >选择答案：" + choose);
                                sb.Append("</div>");
                            }
                            else if (dt_4.Rows[n1]["tbl_Mbname"].ToString() == "判断题")
                            {
                                i_t++;

                                string choose = "";//选择 题选项
                                string choose_con = "";

                                sb.Append("<div class=\"Body\">");
                                sb.Append("<div >");
                                sb.Append(i_t + "." + ParseTags(page.Server.HtmlDecode(dt_4.Rows[n1]["Top_Theme"].ToString())));
                                sb.Append("</div>");

                                DataTable dt_4_sub = database.DataTable("select * from Sub_Choice where SubCho_Topic_id='" + dt_4.Rows[n1]["Top_id"].ToString() + "';");
                                if (dt_4_sub.Rows.Count > 0)
                                {
                                    int sub_n = 0;
                                    for (int y = 0; y < dt_4_sub.Rows.Count; y++)
                                    {
                                        sub_n++;
                                        // True/false options go through sing_choose like single
                                        // choice. The radio value is the raw option number, and
                                        // the visible label comes from Get_panduan.
                                        choose = choose + Get_panduan(dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString()) + "<input type=\"radio\" id=\"pd_" + dt_4.Rows[n1]["Top_id"].ToString() + "_" + sub_n.ToString() + "\"   onclick=\"sing_choose(" + dt_4.Rows[n1]["Top_id"].ToString() + "," + plan_pageid + "," + userid + ",escape('" + Exa_Cishu + "')," + planid + "," + dt11.Rows[n]["Tid_Score"].ToString() + ")\"      value=\"" + dt_4_sub.Rows[y]["SubCho_spareAnswers_no"].ToString() + "\" name=\"pd_" + dt_4.Rows[n1]["Top_id"].ToString() + "\" />";
                                    }
                                }
                                sb.Append("</div>");
                                sb.Append("<div class=\"Answer\" id=\"AnswerDiv" + dt_4.Rows[n1]["Top_id"].ToString() + "\"   >选择答案：" + choose);
                                sb.Append("</div>");
                            }
                            else if (dt_4.Rows[n1]["tbl_Mbname"].ToString() == "填空题")
                            {
                                i_t++;

                                sb.Append("<div class=\"Body\">");
                                // The question text itself sits in the AnswerDiv, because the
                                // blanks are inputs placed inside the text.
                                sb.Append("<div id=\"AnswerDiv" + dt_4.Rows[n1]["Top_id"].ToString() + "\"  >");

                                string con1 = ParseTags(page.Server.HtmlDecode(dt_4.Rows[n1]["Top_Theme"].ToString()));

                                //填空题处理
                                int s1 = con1.IndexOf("()");

                                // s counts the ')' characters and is taken as the number of
                                // blanks. For "A()B()C", the split gives "A(", "B(", "C", and s is
                                // 2.
                                int s = con1.Split(')').Length - 1;

                                int stop = 0;
                                sb.Append(i_t + ".");

                                for (int j = 0; j < s; j++)
                                {
                                    stop++;

                                    // Drops the last character of each piece, the '(' of "()", so
                                    // the example prints A, a box, B, a box. A ')' with anything
                                    // other than '(' before it loses that character instead.
                                    sb.Append(con1.Split(')')[j].ToString().Substring(0, con1.Split(')')[j].ToString().Length - 1));

                                    // Boxes are numbered fill_<Top_id>_1 to _s, and every change
                                    // passes s so the score can be split across the blanks.
                                    sb.Append("<input  Style=\"border: none; border-bottom: 1px solid DarkGray;\"   onchange=\"fill_answer(" + dt_4.Rows[n1]["Top_id"].ToString() + "," + plan_pageid + "," + userid + ",escape('" + Exa_Cishu + "')," + planid + "," + dt11.Rows[n]["Tid_Score"].ToString() + "," + s.ToString() + ")\"      id=\"fill_" + dt_4.Rows[n1]["Top_id"].ToString() + "_" + stop.ToString() + "\"  name=\"\"  value=\"\" type=\"text\" />");
                                }
                                // The text after the last ')' ("C" in the example) closes the
                                // question.
                                sb.Append(con1.Split(')')[s]);
                               
                                sb.Append("</div>");
                                sb.Append("</div>");

                            }
                            else if (dt_4.Rows[n1]["tbl_Mbname"].ToString() == "简答题")
                            {
                                i_t++;
                                sb.Append("<div class=\"Body\">");
                                sb.Append("<div  >");
                                sb.Append(i_t+ "." + ParseTags(page.Server.HtmlDecode(dt_4.Rows[n1]["Top_Theme"].ToString())));
                                sb.Append("</div>");
                                // A short answer gets a textarea whose change passes the same
                                // values as the choice questions.
                                sb.Append("<textarea id=\"D_" + dt_4.Rows[n1]["Top_id"].ToString() + "\" name=\"D\"   onchange=\"jianda_answer(" + dt_4.Rows[n1]["Top_id"].ToString() + "," + plan_pageid + "," + userid + ",escape('" + Exa_Cishu + "')," + planid + "," + dt11.Rows[n]["Tid_Score"].ToString() + ")\"       cols=\"100\" rows=\"8\" class=\"text1\"   ></textarea>");
                                sb.Append("</div>");
                            }
                        }
                    }
                    sb.Append("</div>");
                }
                sb.Append("</span>");
                sb.Append("</div>");
                sb.Append("<div style=\"left: 1px; bottom: 0px; position: fixed;\">");
                sb.Append("<div id=\"ExamTool\">");
                sb.Append("<div style=\"float: left; margin-left: 50px; width: 730px;\">");
                sb.Append("<span id=\"TypeListBottom\">");
                for (int j1 = 0; j1 < dt11.Rows.Count; j1++)
                {
                    sb.Append("<input type='button' id='btnbottom" + dt11.Rows[j1]["TidType"].ToString() + "' name='btnbottom' value='" + dt11.Rows[j1]["Typ_name"].ToString() + "' onclick=btnClick(" + dt11.Rows[j1]["TidType"].ToString() + ",'" + dt11.Rows[j1]["Typ_name"].ToString() + "') class='button_b' />");
                }
                sb.Append("</span>");
                // The check and submit buttons carry user, paper, attempt and plan, with the
                // attempt quoted as a string.
                sb.Append("<input type=\"Button\" value=\"检测答卷\" onclick=\"check_answer(" + userid + "," + plan_pageid + ",'" + Exa_Cishu + "'," + planid + ")\"  class=\"button_g\"  />");
                sb.Append("<input type=\"Button\" value=\"提交试卷\" onclick=\"sub_answer(" + userid + "," + plan_pageid + ",'" + Exa_Cishu + "'," + planid + ")\"  class=\"button_b\"  />");
                sb.Append("</div>");
                
                // The timer div is written empty.
                sb.Append("<div id=\"timer\" style=\"float: right; width: auto; color: #ff0000; margin-right: 10px;\">");
                sb.Append("</div>");
                sb.Append("</div>");
                sb.Append("</div>");
            }
            return sb.ToString();
        }

        // 选择一个答案(单选） 保存答案到user_exam表
        //Exa_Topid= @Top_id and Exa_PlanId= @planid and Exa_User_id= @userid and Exa_Cishu= @Exa_Cishu and Exa_PaperId= @Pap_id
        public string sing_choose(string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string score)
        {
            string sql = "0";
            string right_ans = "";//正确答案 SubCho_IsTrueAnswer==1
            float real_fen = 0;//得多少分
            // Reads all options of the topic, joins the flagged ones with ',' and cuts the
            // trailing comma, giving the same value Right_choice builds.
            DataTable dt_panduan = database.DataTable("select * from Sub_Choice  where SubCho_Topic_id='" + SqlText(topid) + "' ");
            if (dt_panduan.Rows.Count > 0)
            {
                for (int i = 0; i < dt_panduan.Rows.Count; i++)
                {
                    if (dt_panduan.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                    {
                        right_ans = right_ans + dt_panduan.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                    }
                }
                if (right_ans.Length > 0)
                {
                    right_ans = right_ans.Substring(0, right_ans.Length - 1);
                }
            }
            // This is an exact string comparison: with correct options A and C, the answer must be
            // "A,C" in that order, and "C,A" scores 0. score must parse as a float, or float.Parse
            // throws.
            if (answer == right_ans)
            {
                real_fen = float.Parse(score);
            }
            else
            {
                real_fen = 0;
            }
            // F0 rounds the score to a whole number in the SQL text, e.g. 2.4 is stored as 2. The
            // values are escaped with SqlText because this statement is concatenated rather than
            // parameterised.
            string con = "update tbl_User_Exam set Exa_answer='" + SqlText(answer) + "',Exa_static=" + real_fen.ToString("F0") + " where Exa_User_id='" + SqlText(userid) + "' and Exa_Topid='" + SqlText(topid) + "' and Exa_PlanId='" + SqlText(planid) + "' and Exa_Cishu='" + SqlText(exa_cishu) + "' and Exa_PaperId='" + SqlText(pageid) + "' ";
            if (!database.ExecuteSql(con))
            {
                sql = "1";
            }
            else
            {
                sql = "0";
            }

            return sql;
        }

        // 练习 选择一个答案(单选、判断): 如 sing_choose, 保存答案到 tbl_User_Practice 表
        public string Practice_sing_choose(string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string score)
        {
            // Uses the same comparison as sing_choose, through Right_choice. The score is either
            // full or zero and, as there, is rounded with F0.
            float real_fen = answer == Right_choice(topid) ? float.Parse(score) : 0;//得多少分
            return Answer_save("tbl_User_Practice", pageid, userid, exa_cishu, answer, topid, planid, real_fen.ToString("F0"));
        }

        //多项选择
        public string mulit_choose1(string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string score)
        {
            string sql = "0";
            string right_ans = "";//正确答案 SubCho_IsTrueAnswer==1
            float real_fen = 0;//得多少分
            string conn = "";
            DataTable dt_panduan = database.DataTable("select * from Sub_Choice  where SubCho_Topic_id='" + SqlText(topid) + "' ");
            if (dt_panduan.Rows.Count > 0)
            {
                for (int i = 0; i < dt_panduan.Rows.Count; i++)
                {
                    if (dt_panduan.Rows[i]["SubCho_IsTrueAnswer"].ToString() == "1")
                    {
                        right_ans = right_ans + dt_panduan.Rows[i]["SubCho_spareAnswers_no"].ToString() + ",";
                    }
                }
                if (right_ans.Length > 0)
                {
                    right_ans = right_ans.Substring(0, right_ans.Length - 1);
                }
            }
            // answer arrives with a separator after each checked option, e.g. "A,C,". The last
            // character is cut to give "A,C" before comparing and storing.
            if (answer != "")
            {
                if (answer.Substring(0, answer.Length - 1) == right_ans)
                {
                    real_fen = float.Parse(score);
                }
                else
                {
                    real_fen = 0;
                }
                 conn = "update tbl_User_Exam set Exa_answer='" + SqlText(answer.Substring(0, answer.Length - 1)) + "',Exa_static=" + real_fen.ToString("F0") + " where Exa_User_id='" + SqlText(userid) + "' and Exa_Topid='" + SqlText(topid) + "' and Exa_PlanId='" + SqlText(planid) + "' and Exa_Cishu='" + SqlText(exa_cishu) + "' and Exa_PaperId='" + SqlText(pageid) + "' ";
            }
            else
            {
                // With nothing checked, the stored answer and the score are both cleared.
                conn = "update tbl_User_Exam set Exa_answer='',Exa_static=0 where Exa_User_id='" + SqlText(userid) + "' and Exa_Topid='" + SqlText(topid) + "' and Exa_PlanId='" + SqlText(planid) + "' and Exa_Cishu='" + SqlText(exa_cishu) + "' and Exa_PaperId='" + SqlText(pageid) + "' ";
            }

            if (!database.ExecuteSql(conn))
            {
                sql = "1";
            }
            else
            {
                sql = "0";
            }

            return sql;
        }

        // 练习 多项选择: 如 mulit_choose1 (answer 每项后跟 ","), 保存答案到 tbl_User_Practice 表
        public string Practice_mulit_choose1(string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string score)
        {
            // Cuts the trailing separator as mulit_choose1 does, so "A,C," becomes "A,C".
            if (answer != "")
            {
                answer = answer.Substring(0, answer.Length - 1);
            }
            // An empty answer always scores 0 here, even when the topic has no flagged option.
            float real_fen = answer != "" && answer == Right_choice(topid) ? float.Parse(score) : 0;//得多少分
            return Answer_save("tbl_User_Practice", pageid, userid, exa_cishu, answer, topid, planid, real_fen.ToString("F0"));
        }

        //填空题保存答案
        public string fill_answer1(string pageid, string userid, string exa_cishu, string answer, string topid, string planid, string score,string fcount)
        {
            string sql = "0";

            string right_ans = "";//正确答案

            string keyword_ans = "";//关键词
         
            float real_fen = 0;//得多少分
            float real_fen1 = 0;//得多少分
            string conn="";

            // Because of top 1, the loop below runs once and reads row 0. Top_answer holds one
            // answer per blank and Top_KeyWord one keyword list per blank, both separated by '^'.
            DataTable dt_panduan = database.DataTable("select top 1 Top_answer,Top_KeyWord from tbl_Topic  where Top_id='" + SqlText(topid) + "' ");//查出每题的正确答案
            if (dt_panduan.Rows.Count > 0)
            {
                for (int i = 0; i < dt_panduan.Rows.Count; i++)
                {
                     right_ans = dt_panduan.Rows[0]["Top_answer"].ToString();
                     keyword_ans = dt_panduan.Rows[0]["Top_KeyWord"].ToString();
                }
              
            }
            // fcount is the number of blanks, and each blank is worth score / fcount, e.g. 6 / 3 =
            // 2.
            int fcount1 = int.Parse(fcount);
            int tt = 0;
            int mm = 0;
            //循环遍历每个填空题中的填空独立答案  并可获取每部分得分，累积加到总分中去
            for (mm = 0; mm < answer.Split('^').Length - 1; mm++)
            {
                // answer has a '^' after each blank, so the last split piece is empty and the loop
                // stops before it. Example: answer "a^q^c^", Top_answer "a^b^c", Top_KeyWord
                // "^b,,bb^", score 6, fcount 3. Blanks 1 and 3 match exactly for 2 each, blank 2
                // matches neither "b" nor "bb", and the total is 4.
                real_fen1 = 0;
                tt = tt + 1;
                // With no stored answers, no blank scores, keywords included.
                if (right_ans != "")
                {
                    // Blanks beyond the number of stored answers score 0.
                    if (mm <= (right_ans.Split('^').Length - 1))
                    {
                        //数据库里查出的正确答案   等于   用户选择保存在数据库里面的答案
                        if (answer.Split('^')[mm].ToString().Trim() == right_ans.Split('^')[mm].ToString().Trim())
                        {
                            real_fen1 = float.Parse(score) / fcount1;
                        }
                        else
                        {
                            // Keywords are tried only when the exact answer misses. A blank's
                            // keywords are separated by ",,", and each keyword equal to the
                            // trimmed answer adds one share.
                            if (keyword_ans != "")
                            {
                                if (mm <= (keyword_ans.Split('^').Length - 1))
                                {
                                    string keyword = keyword_ans.Split('^')[mm].ToString();
                                    for (int t = 0; t < System.Text.RegularExpressions.Regex.Split(keyword, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Length; t++)
                                    {
                                        //查找关键词，有则得分
                                        if (answer.Split('^')[mm].ToString().Trim() == System.Text.RegularExpressions.Regex.Split(keyword, ",,", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[t].ToString().Trim())
                                        {
                                            real_fen1 =real_fen1+ float.Parse(score) / fcount1; 
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                }
                real_fen = real_fen + real_fen1;
            }
            string con1 = "";
            // con1 is fcount − 1 carets, e.g. "^^" for 3 blanks. An answer equal to it, or an
            // empty answer, counts as unanswered and clears the row.
            for (int i = 0; i < int.Parse(fcount) - 1; i++)
            {
                con1 = con1 + "^";
            }
            if (answer != "" && answer != con1)
            {
                // Stores the answer without its final '^' and the score with one decimal place,
                // e.g. 4.0.
                conn = "update tbl_User_Exam set Exa_answer='" + SqlText(answer.Substring(0, answer.Length - 1)) + "',Exa_static=" + real_fen.ToString("F1") + " where Exa_User_id='" + SqlText(userid) + "' and Exa_Topid='" + SqlText(topid) + "' and Exa_PlanId='" + SqlText(planid) + "' and Exa_Cishu='" + SqlText(exa_cishu) + "' and Exa_PaperId='" + SqlText(pageid) + "' ";
            }
            else
            {
                conn = "update tbl_User_Exam set Exa_answer='',Exa_static=0 where Exa_User_id='" + SqlText(userid) + "' and Exa_Topid='" + SqlText(topid) + "' and Exa_PlanId='" + SqlText(planid) + "' and Exa_Cishu='" + SqlText(exa_cishu) + "' and Exa_PaperId='" + SqlText(pageid) + "' ";
            }

            // Returns "0" when the update ran and "1" when ExecuteSql reports failure.
            if (!database.ExecuteSql(conn))
            {
                sql = "1";
            }
            else
            {
                sql = "0";
            }

            return sql;
        }

    }
}
