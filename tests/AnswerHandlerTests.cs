using System.Web.UI;
using Xunit;

using static Tests.PageHarness;

namespace Tests
{
    /// <summary>
    /// The answer sheets' request handler (Web/User_Exam_answer.ashx, posted by js/User_Exam_answer.js) over HTTP: exam
    /// plans and practice plans on the seeded fixed paper 1 (single choice 1 and 2 at 2 points, fill-in 8 with
    /// two blanks at 4, short answer 10 at 10), started for the ordinary user as tbl_mytest / tbl_myPractice start them.
    /// </summary>
    public class AnswerHandlerTests
    {
        static HttpSite Me() { return HttpSite.SignedIn(2, "2", "张老师"); }

        static string Post(HttpSite s, params string[] kv) { return s.PostBack("User_Exam_answer.ashx", "", HttpSite.F(kv)); }

        static Page Start() { return PageHarness.Page<Page>("tbl_mytest.aspx", "UserId", "2"); }

        /// <summary>An exam plan on paper 1, started for the ordinary user under the attempt key <paramref name="key"/>.</summary>
        static string Exam(string name, string key)
        {
            Sql("delete from N25_user_Answer where Ans_PlanId in (select Tst_Id from tbl_test where Tst_name='" + name + "'); delete from tbl_test where Tst_name='" + name + "'; "
                + "insert into tbl_test(Tst_type,Tst_name,Tst_time,Tst_cishu,Tst_score,Tst_pass,Tst_timebegin,Tst_timeend,Tst_look,Tst_papermoder,Tst_papid,Tst_bk) values(2,'" + name + "',60,1,100,10,'2024-09-01','2099-09-01','','整卷',1,'')");
            string plan = One("select Tst_Id from tbl_test where Tst_name='" + name + "'");
            Page start = Start();
            new OnLineTest_quanxian.quanxian().Get_Exam_paper("2", plan, "1", "固定试卷", key, start, Add<UpdatePanel>(start, "UpdatePanel5"));
            return plan;
        }

        /// <summary>A practice plan on paper 1, started for the ordinary user under the attempt key <paramref name="key"/>.</summary>
        static string Practice(string name, string key)
        {
            Sql("delete from N25_user_Practice where Pra_PlanId in (select Pra_Id from tbl_Practice_order where Pra_name='" + name + "'); delete from tbl_Practice_order where Pra_name='" + name + "'; "
                + "insert into tbl_Practice_order(Pra_type,Pra_name,Pra_time,Pra_score,Pra_pass,Pra_papermoder,Pra_papid,Pra_bk,Pra_showanswer) values(2,'" + name + "',30,20,10,'单卷',1,'','显示')");
            string plan = One("select Pra_Id from tbl_Practice_order where Pra_name='" + name + "'");
            Page start = Start();
            new OnLineTest_quanxian.quanxian().Get_Practice_paper("2", plan, "1", "固定试卷", key, start, Add<UpdatePanel>(start, "UpdatePanel1"));
            return plan;
        }

        [Fact]
        public void A_candidate_answers_a_choice_and_a_fill_in_of_a_started_exam_through_the_handler_and_hands_it_in()
        {
            string plan = Exam("h20答卷", "Exm_1_h20");
            HttpSite me = Me();
            string sheet = me.Get("User_Exam_ajax.aspx?user=2&planid=" + plan + "&planname=h20&time=60&point=100&passpoint=10&pid=1&examkey=Exm_1_h20&return=tbl_mytest.aspx&page=1");
            Assert.Contains("src=\"js/User_Exam_answer.js\"", sheet);
            Assert.Contains("sing_choose(1,1,2,escape('Exm_1_h20')," + plan + ",2)", sheet);
            Assert.Contains("fill_answer(8,1,2,escape('Exm_1_h20')," + plan + ",4,2)", sheet);
            Assert.Contains("id=\"fill_8_2\"  name=\"\"  value=\"\" type=\"text\" />组成", sheet); // the text after the last blank

            string[] choice = { "fn", "sing_choose", "topid", "1", "pageid", "1", "cishu", "Exm_1_h20", "planid", plan, "score", "2", "answer", "A" };
            Assert.Equal("", Post(new HttpSite(), choice)); // no UserId cookie: nothing
            Assert.Equal("|0", One("select Exa_answer,Exa_static from tbl_User_Exam where Exa_User_id=2 and Exa_PlanId=" + plan + " and Exa_Topid=1"));
            Post(me, choice);
            Post(me, "fn", "fill_answer1", "topid", "8", "pageid", "1", "cishu", "Exm_1_h20", "planid", plan, "score", "4", "fcount", "2", "answer", "硬件^软件^");
            Assert.Equal("0", Post(me, "fn", "Exam_save", "pageid", "1", "planid", plan));
            Assert.Equal("A|2", One("select Ans_answer,Ans_static from N25_user_Answer where Ans_User_id=2 and Ans_PlanId=" + plan + " and Ans_Topid=1 and Ans_cishu='Exm_1_h20'"));
            Assert.Equal("硬件^软件|4", One("select Ans_answer,Ans_static from N25_user_Answer where Ans_User_id=2 and Ans_PlanId=" + plan + " and Ans_Topid=8"));
            Assert.Equal("4|6", One("select count(*),sum(Ans_static) from N25_user_Answer where Ans_PlanId=" + plan));
            foreach (string t in One("select Ans_begintime,Ans_endtime from N25_user_Answer where Ans_PlanId=" + plan + " and Ans_Topid=1").Split('|'))
                Assert.InRange(System.DateTime.Now - System.DateTime.Parse(t), System.TimeSpan.FromMinutes(-1), System.TimeSpan.FromMinutes(10)); // on a 24-hour clock
        }

        [Fact]
        public void The_older_exam_pages_test_hand_in_names_the_unanswered_questions()
        {
            string plan = Exam("h20旧卷", "Exm_1_h20bk");
            HttpSite me = Me();
            string url = "User_Exam_bk.aspx?user=2&planid=" + plan + "&pid=1&time=60&point=100&passpoint=10&examkey=Exm_1_h20bk&return=tbl_mytest.aspx&page=1";
            string page = me.Get(url);
            Assert.DoesNotContain("硬件^软件", page); // the fill-in's answer stays on the server
            Assert.Contains("alert('第1,2,3,4,题未作答');", me.PostBack(url, page, HttpSite.F("Button3", "测试交卷")));
        }

        [Fact]
        public void A_practice_is_answered_checked_and_handed_in_through_the_handler()
        {
            string plan = Practice("h20练习", "Exm_1_h20p");
            HttpSite me = Me();
            string sheet = me.Get("User_Exam_Practice_sing_ajax.aspx?user=2&planid=" + plan + "&planname=h20&time=30&point=20&passpoint=10&pid=1&isanswer=%E6%98%BE%E7%A4%BA&return=tbl_myPractice.aspx&page=1&examkey=Exm_1_h20p");
            Assert.Contains("src=\"js/User_Exam_answer.js\"", sheet);
            Assert.Contains("Practice_jianda_answer(10,1,2,escape('Exm_1_h20p')," + plan + ",10)", sheet);
            Assert.Contains("Practice_jianda_answer(10,1,2,escape('Exm_1_h20p')," + plan + ",10)", me.Get("User_Exam_Practice_ajax.aspx?pid=1&planid=" + plan + "&examkey=Exm_1_h20p")); // no time, scores or name

            Post(me, "fn", "Practice_fill_answer1", "topid", "8", "pageid", "1", "cishu", "Exm_1_h20p", "planid", plan, "score", "4", "fcount", "2", "answer", "硬件^软件^");
            Post(me, "fn", "Practice_jianda_answer1", "topid", "10", "pageid", "1", "cishu", "Exm_1_h20p", "planid", plan, "score", "10", "answer", "计算机由硬件和软件组成");
            Assert.Equal("第1,2题未作答?", Post(me, "fn", "Practice_sub_answer", "pageid", "1", "cishu", "Exm_1_h20p", "planid", plan));
            Assert.Equal("0", Post(me, "fn", "Practice_save", "pageid", "1", "planid", plan));
            Assert.Equal("4|14", One("select count(*),sum(Pra_static) from N25_user_Practice where Pra_User_id=2 and Pra_PlanId=" + plan + " and Pra_cishu='Exm_1_h20p'"));
        }

        [Theory]
        [InlineData("jianda_answer1", "10", "10", "只有硬件", "只有硬件|5")] // an exam's short answer, scored by its keywords
        [InlineData("Practice_sing_choose", "1", "2", "A", "A|2")]
        [InlineData("Practice_mulit_choose1", "2", "2", "B,", "B|2")] // the sheet sends each ticked choice followed by ","
        public void An_answer_is_scored_and_saved_through_the_handler(string fn, string topid, string score, string answer, string saved)
        {
            bool exam = fn == "jianda_answer1";
            string plan = exam ? Exam("h21" + fn, "Exm_1_" + fn) : Practice("h21" + fn, "Exm_1_" + fn);
            Post(Me(), "fn", fn, "topid", topid, "pageid", "1", "cishu", "Exm_1_" + fn, "planid", plan, "score", score, "answer", answer);
            Assert.Equal(saved, One("select Exa_answer,Exa_static from " + (exam ? "tbl_User_Exam" : "tbl_User_Practice") + " where Exa_User_id=2 and Exa_PlanId=" + plan + " and Exa_Topid=" + topid));
        }

        [Fact]
        public void An_exam_check_names_the_unanswered_questions_and_a_fill_in_with_an_empty_blank()
        {
            string plan = Exam("h21检测", "Exm_1_h21c");
            HttpSite me = Me();
            Post(me, "fn", "sing_choose", "topid", "1", "pageid", "1", "cishu", "Exm_1_h21c", "planid", plan, "score", "2", "answer", "A");
            Post(me, "fn", "fill_answer1", "topid", "8", "pageid", "1", "cishu", "Exm_1_h21c", "planid", plan, "score", "4", "fcount", "2", "answer", "^软件^");
            Assert.Equal("第2,3,4题未作答?", Post(me, "fn", "check_answer", "pageid", "1", "cishu", "Exm_1_h21c", "planid", plan));
        }

        [Fact]
        public void The_older_exam_and_practice_pages_hand_in_through_the_scripts_they_load()
        {
            HttpSite me = Me();
            string js = me.Get("js/User_Exam_answer.js") + me.Get("js/QType.js"), exam = Exam("h21旧卷", "Exm_1_h21bk"), pra = Practice("h21旧练", "Exm_1_h21bp");
            foreach (string f in new[] { "clear_choose()", "jConfirm(message, title, callback)", "submitExam()", "submitExam_Practice()" })
                Assert.Contains("function " + f, js);
            string url = "User_Exam_bk.aspx?user=2&planid=" + exam + "&pid=1&time=60&point=100&passpoint=10&examkey=Exm_1_h21bk&return=tbl_mytest.aspx&page=1";
            Assert.Matches("(?s)src=\"js/User_Exam_answer.js\".*src=\"js/QType.js\".*clear_choose\\(\\);jConfirm.*submitExam\\(\\);", me.PostBack(url, me.Get(url), HttpSite.F("Button2", "交卷")));
            url = "User_Exam_Practice.aspx?user=2&planid=" + pra + "&pid=1&examkey=Exm_1_h21bp&isanswer=显示&return=tbl_myPractice.aspx&page=1";
            Assert.Matches("(?s)src=\"js/User_Exam_answer.js\".*src=\"js/QType.js\".*clear_choose\\(\\);jConfirm.*submitExam_Practice\\(\\);", me.PostBack(url, me.Get(url), HttpSite.F("Button2", "交卷")));
            // what submitExam / submitExam_Practice post: the page's pid and planid
            Assert.Equal("0|0", Post(me, "fn", "Exam_save", "pageid", "1", "planid", exam) + "|" + Post(me, "fn", "Practice_save", "pageid", "1", "planid", pra));
            Assert.Equal("4|4", One("select count(*),(select count(*) from N25_user_Practice where Pra_PlanId=" + pra + ") from N25_user_Answer where Ans_PlanId=" + exam));
        }
    }
}
