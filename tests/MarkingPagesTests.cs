using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

using static Tests.PageHarness;
using static Tests.HttpSite;

namespace Tests
{
    /// <summary>
    /// Marking, results, mistakes and practice (002, 003, 008). Pages behind start_index_subpage1 or no guard run in the
    /// site; tbl_mytest_errors, tbl_myPractice and tbl_Practice_histry run in-process behind start_index1.
    /// Rows of these tests: plans named h16*, on the seeded fixed paper 1 (single choice 1 and 2 in section 1, fill-in 8
    /// in section 2, short answer 10 in section 3); the attempts an exam's hand-in leaves in N25_user_Answer are made here.
    /// </summary>
    public class MarkingPagesTests
    {
        /// <summary>The name="" of the control whose id ends with <paramref name="id"/> in the row that shows <paramref name="text"/>.</summary>
        static string InRow(string page, string text, string id)
        {
            foreach (Match r in Regex.Matches(page, "<tr.*?</tr>", RegexOptions.Singleline))
                if (r.Value.Contains(text))
                {
                    Match m = Regex.Match(r.Value, "__doPostBack\\(&#39;([^&]*" + id + ")&#39;|__doPostBack\\('([^']*" + id + ")'|name=\"([^\"]*" + id + ")\"");
                    if (m.Success) return m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value;
                }
            throw new InvalidOperationException("no " + id + " in a row with " + text);
        }

        /// <summary>Where a redirect goes (the body's link: the Location header is not sent URL-encoded).</summary>
        static string To(string answer, string page)
        {
            Match m = Regex.Match(answer, "<a href=\"/?(" + Regex.Escape(page) + "[^\"]*)\"");
            Assert.True(answer.StartsWith("Location:") && m.Success, answer);
            return System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>An exam plan on paper 1 (pass mark 10) and one handed-in attempt of user, as Exam/User_Exam's hand-in
        /// leaves it in N25_user_Answer: 1 right (2 points), 2 wrong, 8 right (4 points), short answer 10 not yet marked.</summary>
        static string Attempt(string plan, int user, string key)
        {
            string id = One("select Tst_Id from tbl_test where Tst_name='" + plan + "'");
            if (id == null)
            {
                PageHarness.Sql("insert into tbl_test(Tst_type,Tst_name,Tst_time,Tst_cishu,Tst_score,Tst_pass,Tst_timebegin,Tst_timeend,Tst_look,Tst_papermoder,Tst_papid,Tst_bk) values(2,'" + plan + "',60,1,20,10,'2024-09-01','2099-09-01','','整卷',1,'')");
                id = One("select Tst_Id from tbl_test where Tst_name='" + plan + "'");
            }
            PageHarness.Sql("delete from N25_user_Answer where Ans_cishu='" + key + "'; insert into N25_user_Answer(Ans_User_id,Ans_PlanId,Ans_cishu,Ans_static,Ans_Ping,Ans_Topid,Ans_answer,Ans_PaperId,Ans_Order,Ans_tid,Ans_begintime,Ans_endtime) values"
                + "(" + user + "," + id + ",'" + key + "',2,'',1,'A',1,'1',1,'2024-09-02 10:00:00','2024-09-02 10:30:00'),"
                + "(" + user + "," + id + ",'" + key + "',0,'',2,'C',1,'2',1,'2024-09-02 10:00:00','2024-09-02 10:30:00'),"
                + "(" + user + "," + id + ",'" + key + "',4,'',8,'硬件^软件',1,'3',2,'2024-09-02 10:00:00','2024-09-02 10:30:00'),"
                + "(" + user + "," + id + ",'" + key + "',0,'',10,'硬件和软件',1,'4',3,'2024-09-02 10:00:00','2024-09-02 10:30:00')");
            return id;
        }

        // ---------------- marking

        [Fact]
        public void The_marker_opens_a_handed_in_exam_scores_the_short_answer_and_the_total_passes()
        {
            PageHarness.Sql("delete from tbl_test where Tst_name='h16评卷'");
            string plan = Attempt("h16评卷", 2, "Exm_1_h16ping");
            PageHarness.Sql("delete from N25_Test_PJ_SQ where Pj_TstId=" + plan + "; insert into N25_Test_PJ_SQ(Pj_TstId,Pj_TeaId) values(" + plan + ",1)");
            HttpSite s = Admin();
            Assert.Contains("tbl_test_ping_list.aspx?planid=" + plan, s.Get("tbl_test_ping.aspx"));

            string list = "tbl_test_ping_list.aspx?planid=" + plan, page = s.Get(list);
            Assert.Contains("未通过", page);
            string ping = s.PostBack(list, page, F("__EVENTTARGET", InRow(page, "张老师", "btn_ping")));
            string url = To(ping, "User_Exam_Ping.aspx");
            page = s.Get(url);
            Assert.Contains("硬件和软件", page);
            Assert.Contains("name=\"n_10\"", page);
            page = s.PostBack(url, page, F("n_10", "10", "v_10", "正确", "Button2", "提交评分"));
            Assert.Contains("评分成功", page);
            Assert.Equal("10|正确", One("select Ans_static,Ans_Ping from N25_user_Answer where Ans_cishu='Exm_1_h16ping' and Ans_Topid=10"));
            Assert.Equal("16", One("select sum(Ans_static) from N25_user_Answer where Ans_cishu='Exm_1_h16ping'"));
            Assert.Equal(list + "&page=1", To(s.PostBack(url, page, F("Button1", "返回")), "tbl_test_ping_list.aspx"));
            Assert.Contains("通过", s.Get(list).Replace("未通过", ""));
        }

        // ---------------- results and statistics

        [Fact]
        public void The_results_show_each_attempt_filtered_by_department_and_position_and_the_statistics_count_per_department()
        {
            PageHarness.Sql("delete from tbl_test where Tst_name='h16成绩'; delete from N25_Teachar_Basic where TeaId=1601; insert into N25_Teachar_Basic(TeaId,TeaItemNo,TeaPwd,TeaName,TeaDepId,TeaSex,Tea_GangWeiid,Tea_type) values(1601,'h16t','123456','h16李老师',2,'男',2,0)");
            string plan = Attempt("h16成绩", 2, "Exm_1_h16r2");
            Attempt("h16成绩", 1601, "Exm_1_h16r1601");
            PageHarness.Sql("update N25_user_Answer set Ans_static=10 where Ans_cishu='Exm_1_h16r1601' and Ans_Topid=10");
            HttpSite s = Admin();
            string list = "Exam_Result/Info_list.aspx?planid=" + plan, page = s.Get(list);
            Assert.Contains("张老师", page);
            Assert.Contains("h16李老师", page);
            string dep = s.PostBack(list, page, F("h_2", "2", "Serch", "查询"));
            Assert.Contains("h16李老师", dep);
            Assert.DoesNotContain("张老师", dep);
            Assert.Contains(">16<", dep);
            Assert.Contains("通过", dep.Replace("未通过", ""));
            string gw = s.PostBack(list, page, F("G_value_2", "1", "Serch", "查询"));
            Assert.Contains("张老师", gw);
            Assert.Contains("未通过", gw);
            Assert.DoesNotContain("h16李老师", gw);

            page = s.Get("Exam_plan/Info_list.aspx?planid=" + plan);
            Assert.Contains("教务处", page);
            Assert.Contains("语文组", page);
            Assert.Contains("50.00%", page);
            Assert.Contains("75.00%", page);
        }

        // ---------------- my mistakes

        /// <summary>An in-process list page behind start_index1 for the ordinary user, as its first load leaves it.</summary>
        static T Mine<T>(string page) where T : Page, new()
        {
            T p = PageHarness.Page<T>(page, "UserId", "2", "Usertype", "2");
            PageHarness.Session();
            PageHarness.State(p)["userid"] = "2";
            PageHarness.State(p)["sort"] = "";
            PageHarness.Call(p, "bind");
            return p;
        }

        /// <summary>The rows the list binds after a click on the column header <paramref name="column"/>.</summary>
        static DataTable Sorted(Page p, string column)
        {
            PageHarness.State(p)["sort"] = column;
            PageHarness.State(p)["sort_type"] = "DESC";
            PageHarness.Call(p, "bind");
            return ((DataSet)Get<GridView>(p, "GridView1").DataSource).Tables[0];
        }

        [Fact]
        public void The_candidate_reviews_only_the_questions_answered_wrongly()
        {
            PageHarness.Sql("delete from tbl_test where Tst_name='h16错题'");
            Attempt("h16错题", 2, "Exm_1_h16err");
            _tbl_mytest_errors p = Mine<_tbl_mytest_errors>("tbl_mytest_errors.aspx");
            DataTable rows = ((DataSet)Get<GridView>(p, "GridView1").DataSource).Tables[0];
            Assert.Contains(rows.Select(), r => r["ans_cishu"].ToString() == "Exm_1_h16err");
            Assert.Contains(Sorted(p, "Q_ANSWER_Score").Select(), r => r["ans_cishu"].ToString() == "Exm_1_h16err");
            Command(p, "look", "Exm_1_h16err");
            string url = Get<HyperLink>(p, "openExam").NavigateUrl;
            Assert.StartsWith("User_Exam_histry_errors.aspx?user=2&", url);

            string page = Teacher().Get(url);
            Assert.Contains("下列设备中属于输入设备的是", page);
            Assert.Contains("简述计算机的组成", page);
            Assert.DoesNotContain("计算机的核心部件是", page);
            Assert.DoesNotContain("硬件^软件", page);
        }

        // ---------------- practice

        /// <summary>The name="" of the first input called ...<paramref name="id"/> after the question <paramref name="title"/>.</summary>
        static string After(string page, string title, string id)
        {
            return Regex.Match(page.Substring(page.IndexOf(title)), "name=\"([^\"]*" + id + ")\"").Groups[1].Value;
        }

        [Fact]
        public void A_practice_plan_is_granted_started_answered_handed_in_and_its_result_history_and_marking_list_shown()
        {
            PageHarness.Sql("delete from N25_user_Practice where Pra_PlanId in (select Pra_Id from tbl_Practice_order where Pra_name='h16练习'); delete from tbl_Practice_order where Pra_name='h16练习'; "
                + "insert into tbl_Practice_order(Pra_type,Pra_name,Pra_time,Pra_score,Pra_pass,Pra_papermoder,Pra_papid,Pra_bk,Pra_showanswer) values(2,'h16练习',30,20,10,'整卷',1,'','显示')");
            string plan = One("select Pra_Id from tbl_Practice_order where Pra_name='h16练习'");
            HttpSite admin = Admin(), me = Teacher();
            string grant = "tbl_test_shouquan_pra.aspx?id=" + plan + "&type=0&page=1", page = admin.Get(grant);
            Assert.Contains("教务处", admin.PostBack(grant, page, F("TreeView1_cs_0", "on", "Button7", "确定部门")));
            Assert.Equal("1", One("select D_DepId from N25_Test_Dep_SQ where D_type=0 and D_TstId=" + plan));

            _tbl_myPractice my = Mine<_tbl_myPractice>("tbl_myPractice.aspx");
            Assert.Contains(((DataSet)Get<GridView>(my, "GridView1").DataSource).Tables[0].Select(), r => r["Pra_Id"].ToString() == plan);
            Literal link = PageHarness.Add<Literal>(my, "Literal1");
            Command(my, "joinPractice", plan);
            string start = Regex.Match(link.Text, "User_Exam_Practice_ajax.aspx\\?[^\"]*&examkey=(\\S+)").Value;
            string key = Regex.Match(start, "examkey=(\\S+)").Groups[1].Value;
            Assert.Equal("4", One("select count(*) from tbl_User_Practice where Exa_User_id=2 and Exa_Cishu='" + key + "'"));
            Assert.Contains("计算机的核心部件是", me.Get(start));

            string answer = "User_Exam_Practice.aspx?user=2&planid=" + plan + "&pid=1&examkey=" + key + "&isanswer=显示&return=tbl_myPractice.aspx&page=1";
            page = me.Get(answer);
            page = me.PostBack(answer, page, F(After(page, "计算机的核心部件是", "singchoose"), "A", After(page, "简述计算机的组成", "fill1"), "硬件和软件", "Button2", "交卷"));
            Assert.Contains("题未作答", page);
            Assert.Equal("A|2", One("select Exa_answer,Exa_static from tbl_User_Practice where Exa_User_id=2 and Exa_PlanId=" + plan + " and Exa_Topid=1"));
            // The page's script submitExam_Practice (js/User_Exam_answer.js) hands in through quanxian.Practice_save.
            new OnLineTest_quanxian.quanxian().Practice_save("2", plan, "1");
            Assert.Equal("4|12", One("select count(*),sum(Pra_static) from N25_user_Practice where Pra_cishu='" + key + "'"));

            page = me.Get("tbl_Practice_result.aspx?planid=" + plan + "&examkey=" + key + "&passpoint=10&return=tbl_myPractice.aspx&page=1");
            Assert.Contains("12.00", page);
            Assert.Contains("通过", page.Replace("未通过", ""));

            _tbl_Practice_histry h = Mine<_tbl_Practice_histry>("tbl_Practice_histry.aspx");
            Assert.Contains(Sorted(h, "Pra_name").Select(), r => r["Pra_cishu"].ToString() == key);
            Command(h, "look", key);
            Assert.Contains("正确，得10分", me.Get(Get<HyperLink>(h, "openExam").NavigateUrl));

            Assert.Contains("tbl_Practice_ping_list.aspx?planid=" + plan, admin.Get("tbl_Practice_ping.aspx"));
            page = admin.Get("tbl_Practice_ping_list.aspx?planid=" + plan);
            Assert.Contains("张老师", page);
            Assert.Contains(">12<", page);
        }

        [Fact]
        public void Marking_lists_only_the_plans_given_to_the_marker_and_refuses_users_without_the_right()
        {
            PageHarness.Sql("delete from tbl_test where Tst_name in ('h16评卷甲','h16评卷乙')");
            string mine = Attempt("h16评卷甲", 2, "Exm_1_h16pj1"), other = Attempt("h16评卷乙", 2, "Exm_1_h16pj2");
            PageHarness.Sql("delete from N25_Test_PJ_SQ where Pj_TstId in (" + mine + "," + other + "); insert into N25_Test_PJ_SQ(Pj_TstId,Pj_TeaId) values(" + mine + ",1)");
            string page = Admin().Get("tbl_test_ping.aspx");
            Assert.Contains("h16评卷甲", page);
            Assert.DoesNotContain("h16评卷乙", page);
            Assert.Contains("抱歉,你无权访问此页面", Teacher().Get("User_Exam_Ping.aspx?user=2&planid=" + mine + "&pid=1&examkey=Exm_1_h16pj1"));
        }

        [Fact]
        public void A_recheck_record_is_added_listed_and_deleted()
        {
            PageHarness.Sql("delete from tbl_doExam_RcheckP where Rec_DoExam_id=1616");
            HttpSite s = Admin();
            string page = s.Get("tbl_doExam_RcheckP.aspx");
            page = s.PostBack("tbl_doExam_RcheckP.aspx", page, F("IsEdit", "0", "Rec_DoExam_id", "1616", "Rec_rCheckPep_id", "1", "Rec_Mark", "8", "Button1", "保存"));
            Assert.Contains("添加成功", page);
            Assert.Equal("1|8", One("select Rec_rCheckPep_id,Rec_Mark from tbl_doExam_RcheckP where Rec_DoExam_id=1616"));
            page = s.PostBack("tbl_doExam_RcheckP.aspx", page, F(InRow(page, ">1616<", "checkbox1"), "on", "btnDelete", "删除"));
            Assert.Null(One("select Rec_id from tbl_doExam_RcheckP where Rec_DoExam_id=1616"));
        }
    }
}
