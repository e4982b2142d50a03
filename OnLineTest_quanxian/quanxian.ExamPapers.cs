/*
 * Builds the set of questions a learner gets for an exam or a practice run, reads those questions
 * back one section at a time, and copies the finished set into an answer archive on submit.
 * Starting a paper first deletes the learner's earlier staged rows for the plan. It then appends
 * insert-select statements for each section row of the paper, following the paper's selection
 * mode, and runs the whole batch through one ExecuteSql call. The page is told by a client script
 * to open the exam panel or show an alert. The read and save methods only see rows that a start
 * method has already staged under the same user, plan and paper, and every caller value goes
 * through the two private quoting helpers at the end before it is spliced into SQL text.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using DataBase;
//权限类
namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        /// <summary>
        /// 学员参加试卷考试
        /// </summary>
        public void Get_Exam_paper(string userid, string planId, string paperid,string chuti_type,string plan_cishu, System.Web.UI.Page page, System.Web.UI.UpdatePanel up1)
        {
            // The three ids come back already wrapped in single quotes, with any inner quotes
            // doubled, so they are spliced into the SQL below with no quotes added; a user id 42
            // becomes '42', and the delete reads Exa_User_id='42'.
            userid = SqlLiteral(userid);
            planId = SqlLiteral(planId);
            paperid = SqlLiteral(paperid);
            // plan_cishu is only escaped, not wrapped, because every insert below writes its own
            // quotes around it as '...'.
            plan_cishu = EscapeSql(plan_cishu);
            // ksh is never reassigned, so every row staged by this method gets '' in Exa_Order.
            string ksh = "";
            string sql = "";
            System.Text.StringBuilder sqlzf = new System.Text.StringBuilder();
            string nowtime="";
            // One timestamp is taken before any statement is built, so all rows staged in this
            // call share the same Exa_begintime text, which each insert stores inside quotes.
            nowtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The delete leads the batch so that starting the same plan again replaces the
            // learner's earlier staged questions instead of adding to them. It lives only in the
            // StringBuilder, so it runs only when a branch below finds at least one paper row and
            // executes the batch.
            sqlzf.Append("delete from tbl_User_Exam where Exa_User_id=" + userid + "  and Exa_PlanId=" + planId + " ");
            // chuti_type is compared exactly against the three mode strings and is never spliced
            // into SQL; any other value, null included, matches no branch, and the method returns
            // without touching the database or the page.
            if (chuti_type == "固定试卷")
            {
                //固定试卷出试题
                sql="select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu" 
                    +" from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "
                    +" where tidpaperid=" + paperid;
                // Each row is one section of the paper, tbl_paper_make joined to its topic type,
                // and tishu counts the hand-picked topics linked to that section in
                // tbl_paper_ChooseTopic.
                DataTable tmp1dt = database.DataTable(sql);
                // A paper with no section rows leaves the batch unexecuted, the old staged rows in
                // place, and the page without any script.
                if (tmp1dt.Rows.Count > 0)
                {
                    // One insert is appended per section, in the order the rows came back.
                    for (int i = 0; i < tmp1dt.Rows.Count; i++)
                    {
                        // Fixed mode copies every hand-picked topic of this section, keeping only
                        // topics whose state equals the available value; the inner joins also drop
                        // topics whose type row or knowledge point row is missing. Statements are
                        // appended with no separator between them.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select " + userid + ",Gtopid,'" + ksh + "'," + planId + "," + paperid + "," + tmp1dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              "  from tbl_paper_ChooseTopic inner join tbl_Topic on Top_id=Gtopid inner join tbl_Topic_type on TypId=Topic_type " +
                                              " inner join tb_Knowledge on KId=Top_Cha_id " +
                                              "    where Gtid=" + tmp1dt.Rows[i]["Tid"].ToString() + " and Top_state='可用'");
                    }
                    // This branch treats a false result from ExecuteSql as success and opens the
                    // panel with opendiv(); a true result shows the no-permission alert. The
                    // delete and all inserts go through one call, so the whole batch gets a single
                    // outcome.
                    if (!database.ExecuteSql(sqlzf.ToString()))
                        DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
                    else
                        DataBase.FastPaging.ExeScript(page, up1, "jAlert('您无权参加本次考试，请联系管理员!!')");
                }
            }
            else if (chuti_type == "随机试卷")
            {
                //随机试卷出试题
                sql = "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "
                    + " where  tidpaperid=" + paperid;
                // Random mode reads the same section rows, but the counts come from each row:
                // Tid_easy, Tid_middle and Tid_high, with TidType and Tid_chouti choosing the pool
                // of topics.
                DataTable tmp2dt = database.DataTable(sql);
                if (tmp2dt.Rows.Count > 0)
                {
                    // Each section adds three inserts, one for each difficulty level, so a paper
                    // with 4 sections builds 12 inserts after the delete.
                    for (int i = 0; i < tmp2dt.Rows.Count; i++)
                    {
                        // Using select top N with order by newid() draws N random available topics
                        // of the section's type and knowledge point at the easy level. For a
                        // section with Tid_easy=3, Tid_middle=2 and Tid_high=1, up to 3+2+1=6
                        // topics are staged, and a smaller pool gives fewer rows rather than an
                        // error. The count is spliced in as raw text, so the statement only parses
                        // when the column holds a whole number.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select top " + tmp2dt.Rows[i]["Tid_easy"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                              + "" + tmp2dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                              " where Topic_type='" + tmp2dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                              + tmp2dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='容易' and Top_state='可用' " +
                                              " order by newid()");
                        // The same draw is repeated at the middle difficulty, with Tid_middle
                        // giving the count.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select top " + tmp2dt.Rows[i]["Tid_middle"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                              + "" + tmp2dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                              " where Topic_type='" + tmp2dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                              + tmp2dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='中等' and Top_state='可用' " +
                                              " order by newid()");
                        // The same draw is repeated at the hard difficulty, with Tid_high giving
                        // the count.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select top " + tmp2dt.Rows[i]["Tid_high"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                              + "" + tmp2dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                              " where Topic_type='" + tmp2dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                              + tmp2dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='困难' and Top_state='可用' " +
                                              " order by newid()");
                    }
                    // The result is handled the same way as in the fixed branch: false opens the
                    // panel, true shows the alert.
                    if (!database.ExecuteSql(sqlzf.ToString()))
                        DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
                    else
                        DataBase.FastPaging.ExeScript(page, up1, "jAlert('您无权参加本次考试，请联系管理员!!')");
                }
            }
            else if (chuti_type == "固定随机")
            {
                //固定随机
                sql = "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType where  tidpaperid=" + paperid;
                // The combined mode adds each section's random count Tid_Count to its number of
                // pinned topics in tbl_paper_GSChooseTopic to get tishu; for example, Tid_Count 3
                // plus 2 pinned topics gives 5.
                DataTable tmp3dt = database.DataTable(sql);
                // As in the other modes, a paper with no sections sends nothing and leaves the old
                // staged rows untouched.
                if (tmp3dt.Rows.Count > 0)
                {
                    for (int i = 0; i < tmp3dt.Rows.Count; i++)
                    {
                        // The pinned topics of the section are copied first, the same way as in
                        // fixed mode, but they are read from tbl_paper_GSChooseTopic and keyed by
                        // GStid.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                               + " select " + userid + ",GStopid,'" + ksh + "'," + planId + "," + paperid + "," + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                               " from tbl_paper_GSChooseTopic inner join tbl_Topic on Top_id=GStopid inner join tbl_Topic_type on TypId=Topic_type " +
                                               " inner join tb_Knowledge on KId=Top_Cha_id " +
                                               "    where GStid=" + tmp3dt.Rows[i]["tid"].ToString() + " and Top_state='可用'");
                        // The random draws at the three levels are then added on top. A section
                        // with 2 pinned topics and Tid_easy, Tid_middle and Tid_high each set to 1
                        // stages up to 5 rows, and nothing in these queries keeps a drawn topic
                        // from matching a pinned one.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                               + " select top " + tmp3dt.Rows[i]["Tid_easy"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                               + "" + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                               " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                               " where Topic_type='" + tmp3dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                               + tmp3dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='容易' and Top_state='可用' " +
                                               " order by newid()");
                        // This is the middle-level random draw for the combined section, counted
                        // by Tid_middle.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                                   + " select top " + tmp3dt.Rows[i]["Tid_middle"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                                   + "" + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                                   " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                                   " where Topic_type='" + tmp3dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                                   + tmp3dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='中等' and Top_state='可用' " +
                                                   " order by newid()");
                        // This is the hard-level random draw for the combined section, counted by
                        // Tid_high.
                        sqlzf.Append("insert into tbl_User_Exam(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                                   + " select top " + tmp3dt.Rows[i]["Tid_high"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                                   + "" + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                                   " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                                   " where Topic_type='" + tmp3dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                                   + tmp3dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='困难' and Top_state='可用' " +
                                                   " order by newid()");
                    }
                    // The outcome is handled the same way as in the other two modes.
                    if (!database.ExecuteSql(sqlzf.ToString()))
                        DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
                    else
                        DataBase.FastPaging.ExeScript(page, up1, "jAlert('您无权参加本次考试，请联系管理员!!')");
                }
            }
        }
        /// <summary>
        /// 学员参加试卷练习
        /// </summary>
        public void Get_Practice_paper(string userid, string planId, string paperid, string chuti_type, string plan_cishu, System.Web.UI.Page page, System.Web.UI.UpdatePanel up1)
        {
            // Practice start builds the same statements as the exam start, with the same quoting
            // rules, but it stages rows into tbl_User_Practice, which Get_Practice and
            // Practice_save read.
            userid = SqlLiteral(userid);
            planId = SqlLiteral(planId);
            paperid = SqlLiteral(paperid);
            plan_cishu = EscapeSql(plan_cishu);

            string nowtime = "";
            // All practice rows staged in this call share this start time.
            nowtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string ksh = "";
            string sql = "";
            System.Text.StringBuilder sqlzf = new System.Text.StringBuilder();
            // Deleting first makes a repeated practice start replace the previous staged set for
            // this user and plan, and it only runs if a branch executes the batch.
            sqlzf.Append("delete from tbl_User_Practice where Exa_User_id=" + userid + "  and Exa_PlanId=" + planId + " ");
            // The branch choice works as in Get_Exam_paper, and a mode string that matches nothing
            // skips straight to the final opendiv call.
            if (chuti_type == "固定试卷")
            {
                //固定试卷出试题
                sql = "select *,(select count(*) from tbl_paper_ChooseTopic where Gtid=a.tid) as tishu"
                    + " from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "
                    + " where tidpaperid=" + paperid;
                DataTable tmp1dt = database.DataTable(sql);
                if (tmp1dt.Rows.Count > 0)
                {
                    for (int i = 0; i < tmp1dt.Rows.Count; i++)
                    {
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select " + userid + ",Gtopid,'" + ksh + "'," + planId + "," + paperid + "," + tmp1dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              "  from tbl_paper_ChooseTopic inner join tbl_Topic on Top_id=Gtopid inner join tbl_Topic_type on TypId=Topic_type " +
                                              " inner join tb_Knowledge on KId=Top_Cha_id " +
                                              "    where Gtid=" + tmp1dt.Rows[i]["Tid"].ToString() + " and Top_state='可用'");
                    }
                    // On failure the alert is shown here, and the unconditional call at the end of
                    // the method still sends opendiv afterwards.
                    if (!database.ExecuteSql(sqlzf.ToString()))
                        DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
                    else
                        DataBase.FastPaging.ExeScript(page, up1, "jAlert('您无权参加本次考试，请联系管理员!!')");
                }
            }
            else if (chuti_type == "随机试卷")
            {
                //随机试卷出试题
                sql = "select *,Tid_Count as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType "
                    + " where  tidpaperid=" + paperid;
                // Random practice draws its counts from the same Tid_easy, Tid_middle and Tid_high
                // columns as the exam version.
                DataTable tmp2dt = database.DataTable(sql);
                if (tmp2dt.Rows.Count > 0)
                {
                    for (int i = 0; i < tmp2dt.Rows.Count; i++)
                    {
                        // Each of the three inserts picks up to its level's count of random
                        // available topics through order by newid().
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select top " + tmp2dt.Rows[i]["Tid_easy"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                              + "" + tmp2dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                              " where Topic_type='" + tmp2dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                              + tmp2dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='容易' and Top_state='可用' " +
                                              " order by newid()");
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select top " + tmp2dt.Rows[i]["Tid_middle"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                              + "" + tmp2dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                              " where Topic_type='" + tmp2dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                              + tmp2dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='中等' and Top_state='可用' " +
                                              " order by newid()");
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                              + " select top " + tmp2dt.Rows[i]["Tid_high"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                              + "" + tmp2dt.Rows[i]["Tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                              " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                              " where Topic_type='" + tmp2dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                              + tmp2dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='困难' and Top_state='可用' " +
                                              " order by newid()");
                    }
                    if (!database.ExecuteSql(sqlzf.ToString()))
                        DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
                    else
                        DataBase.FastPaging.ExeScript(page, up1, "jAlert('您无权参加本次考试，请联系管理员!!')");
                }
            }
            else if (chuti_type == "固定随机")
            {
                //固定随机
                sql = "select *,(Tid_Count+(select count(*) from tbl_paper_make inner join tbl_paper_GSChooseTopic on GStid=Tid where GStid=a.tid))  as tishu from tbl_paper_make a inner join tbl_Topic_type on TypId=TidType where  tidpaperid=" + paperid;
                // The combined practice mode sums Tid_Count and the pinned count in the same way
                // as the exam version.
                DataTable tmp3dt = database.DataTable(sql);
                if (tmp3dt.Rows.Count > 0)
                {
                    for (int i = 0; i < tmp3dt.Rows.Count; i++)
                    {
                        // Pinned topics are staged before the three random draws for each section.
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                               + " select " + userid + ",GStopid,'" + ksh + "'," + planId + "," + paperid + "," + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                               " from tbl_paper_GSChooseTopic inner join tbl_Topic on Top_id=GStopid inner join tbl_Topic_type on TypId=Topic_type " +
                                               " inner join tb_Knowledge on KId=Top_Cha_id " +
                                               "    where GStid=" + tmp3dt.Rows[i]["tid"].ToString() + " and Top_state='可用'");
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                               + " select top " + tmp3dt.Rows[i]["Tid_easy"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                               + "" + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                               " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                               " where Topic_type='" + tmp3dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                               + tmp3dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='容易' and Top_state='可用' " +
                                               " order by newid()");
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                                   + " select top " + tmp3dt.Rows[i]["Tid_middle"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                                   + "" + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                                   " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                                   " where Topic_type='" + tmp3dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                                   + tmp3dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='中等' and Top_state='可用' " +
                                                   " order by newid()");
                        sqlzf.Append("insert into tbl_User_Practice(Exa_User_id,Exa_Topid,Exa_Order,Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime) "
                                                   + " select top " + tmp3dt.Rows[i]["Tid_high"].ToString() + " " + userid + ",Top_id,'" + ksh + "'," + planId + "," + paperid + ","
                                                   + "" + tmp3dt.Rows[i]["tid"].ToString() + ",'',0,'" + plan_cishu + "','" + nowtime + "'" +
                                                   " from tbl_Topic inner join  tbl_Topic_type on TypId=Topic_type inner join tb_Knowledge on KId=Top_Cha_id " +
                                                   " where Topic_type='" + tmp3dt.Rows[i]["TidType"].ToString() + "' and Top_Cha_id='"
                                                   + tmp3dt.Rows[i]["Tid_chouti"].ToString() + "'  and top_diffculty='困难' and Top_state='可用' " +
                                                   " order by newid()");
                    }
                    if (!database.ExecuteSql(sqlzf.ToString()))
                        DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
                    else
                        DataBase.FastPaging.ExeScript(page, up1, "jAlert('您无权参加本次考试，请联系管理员!!')");
                }
            }
            // Unlike the exam start, this call runs after every path. The panel opens even when
            // the mode matched nothing or the paper had no sections, and after a success opendiv
            // is sent a second time.
            DataBase.FastPaging.ExeScript(page, up1, "opendiv();");
        }
        /// <summary>
        /// 获得考试题目
        /// </summary>
        public DataTable Get_Exam(string userid, string planid, string paperid, string tid)
        {
            // These values are only escaped, because the query below supplies the surrounding
            // quotes itself.
            userid = EscapeSql(userid);
            planid = EscapeSql(planid);
            paperid = EscapeSql(paperid);
            tid = EscapeSql(tid);
            DataTable dt = null;
            // It returns the staged questions of one section (tid) with their topic, type,
            // knowledge point and template columns. The inner join to tbl_MoBan on Typ_val drops
            // any staged row whose type has no template row, so the result can hold fewer rows
            // than were staged.
            dt = database.DataTable("select * from tbl_User_Exam inner join tbl_Topic on Top_id=Exa_Topid inner join tbl_Topic_type on TypId=Topic_type "
                                +" inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val "
                                  + "      where Exa_User_id='" + userid + "' and Exa_PlanId='"
                                  + planid + "' and Exa_PaperId='" + paperid + "' and  Exa_tid='" + tid + "' ");
            // A section with nothing staged gives back whatever database.DataTable returns for an
            // empty result.
            return dt;
        }
        /// <summary>
        /// 获得试题信息
        /// </summary>
        public DataTable Get_Practice(string userid, string planid, string paperid, string tid)
        {
            // The values are escaped for use inside the quotes the query below adds.
            userid = EscapeSql(userid);
            planid = EscapeSql(planid);
            paperid = EscapeSql(paperid);
            tid = EscapeSql(tid);
            DataTable dt = null;
            // This is the same lookup as Get_Exam, but it reads the practice staging table, so it
            // only returns rows after Get_Practice_paper has staged them.
            dt = database.DataTable("select * from tbl_User_Practice inner join tbl_Topic on Top_id=Exa_Topid inner join tbl_Topic_type on TypId=Topic_type "
                                 + " inner join tb_Knowledge on KId=Top_Cha_id inner join tbl_MoBan on tbl_Mbid=Typ_val "
                                  + "      where Exa_User_id='" + userid + "' and Exa_PlanId='"
                                  + planid + "' and Exa_PaperId='" + paperid + "' and  Exa_tid='" + tid + "' ");
            return dt;
        }
        /// <summary>
        /// 交卷保存方法
        /// </summary>
        public string Exam_save(string userid, string planid, string paperid)
        {
            // The values are escaped only, since the insert below puts them inside quotes.
            userid = EscapeSql(userid);
            planid = EscapeSql(planid);
            paperid = EscapeSql(paperid);
            string nowtime = "";
            // The submit time becomes Ans_endtime on every copied row, while Ans_begintime keeps
            // the start time written when the rows were staged.
            nowtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The method starts from success and changes to "1" only when ExecuteSql reports a
            // failure (it answers true then).
            string savetag = "0";
            // Every staged row of this user, plan and paper is copied into N25_user_Answer with
            // empty Ans_Order and Ans_Ping. The staged rows stay in tbl_User_Exam, so a second
            // call archives the same set again, and a call with nothing staged inserts no rows.
            string sql = "insert into N25_user_Answer(Ans_User_id,Ans_Topid,Ans_Order,Ans_PlanId,Ans_PaperId,Ans_tid,Ans_answer,Ans_static,Ans_cishu,Ans_begintime,Ans_endtime,Ans_Ping)"
                +" select Exa_User_id,Exa_Topid,'',Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime,'" + nowtime + "','' from tbl_User_Exam where Exa_User_id='" + userid + "'"
                  + " and Exa_PlanId='" + planid + "' and Exa_PaperId='" + paperid + "';";
            if (database.ExecuteSql(sql))
                //保存失败
                savetag = "1";
            // The status goes back as the text "0" or "1" rather than a bool, so callers compare
            // strings.
            return savetag;
        }
        /// <summary>
        /// 练习题目保存
        /// </summary>
        public string Practice_save(string userid, string planid, string paperid)
        {
            // The same escaping is used as in Exam_save, because the insert adds the quotes.
            userid = EscapeSql(userid);
            planid = EscapeSql(planid);
            paperid = EscapeSql(paperid);
            string nowtime = "";
            nowtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string savetag = "0";
            // This copies the staged practice rows into N25_user_Practice, stamping Pra_endtime
            // with the current time and leaving Pra_Order and Pra_Ping empty. tbl_User_Practice is
            // not cleared here.
            string sql = "insert into N25_user_Practice(Pra_User_id,Pra_Topid,Pra_Order,Pra_PlanId,Pra_PaperId,Pra_tid,Pra_answer,Pra_static,Pra_cishu,Pra_begintime,Pra_endtime,Pra_Ping)"
                + " select Exa_User_id,Exa_Topid,'',Exa_PlanId,Exa_PaperId,Exa_tid,Exa_answer,Exa_static,Exa_Cishu,Exa_begintime,'" + nowtime + "','' from tbl_User_Practice where Exa_User_id='" + userid + "'"
                  + " and Exa_PlanId='" + planid + "' and Exa_PaperId='" + paperid + "';";
            if (database.ExecuteSql(sql))
                //保存失败
                savetag = "1";
            // "0" is returned on success, and "1" when ExecuteSql answered true, the same
            // convention Exam_save uses.
            return savetag;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Each single quote is doubled so the value can sit inside a quoted SQL literal: it's
            // becomes it''s. A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 生成带单引号的SQL字符串常量
        /// </summary>
        private static string SqlLiteral(string value)
        {
            // This adds the enclosing quotes around the escaped value, so it's becomes 'it''s'. A
            // null input gives '' because C# string concatenation treats null as an empty string.
            return "'" + EscapeSql(value) + "'";
        }
    }
}
