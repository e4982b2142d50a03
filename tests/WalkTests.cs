using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    // Faults found by walking the site as a user does, over HTTP against the site that ./test starts.
    public class WalkTests
    {
        [Fact]
        public void The_image_manager_lists_the_upload_folder_before_anything_is_uploaded()
        {
            string page = HttpSite.Admin().Get("Manage/fileManage.aspx");
            // This text begins the .NET message for a missing directory. The page must list a
            // folder that has no uploads yet.
            Assert.DoesNotContain("Could not find", page);
            Assert.Contains("action=\"fileManage.aspx\"", page);
        }

        [Fact]
        public void A_form_that_answers_its_empty_fields_with_jAlert_defines_jAlert()
        {
            HttpSite s = HttpSite.Admin();
            foreach (string[] f in new[] { new[] { "Student/N25_Basicl_Student_Add.aspx", "Button2" }, new[] { "Teacher/N25_Basicl_Teacher_Add.aspx", "Button2" }, new[] { "N25_Basicl_CourseChi_add.aspx", "Button3" } })
            {
                // Each form is posted back empty, with the form state of its own GET page plus the
                // clicked button.
                string r = s.PostBack(f[0], s.Get(f[0]), HttpSite.F(f[1], "保存"));
                Assert.Contains("jAlert('", r);
                Assert.Contains("function jAlert(", r);
            }
        }

        [Fact]
        public void The_exam_result_in_the_Exam_folder_returns_to_a_served_exam_list()
        {
            HttpSite s = HttpSite.Teacher();
            string result = "Exam/tbl_answer_result.aspx?planid=0&passpoint=10&examkey=none&return=tbl_mytest.aspx&page=1";
            // The redirect must resolve inside the Exam folder, keeping the page number.
            Assert.StartsWith("Location: /Exam/tbl_mytest.aspx?page=1", s.PostBack(result, s.Get(result), HttpSite.F("Button2", "返回")));
            Assert.Contains("试用期已到期", s.Get("Exam/tbl_mytest.aspx?page=1")); // behind start_index1, as ../tbl_mytest.aspx
        }
    

        [Fact]
        public void The_practice_pages_test_hand_in_names_the_unanswered_questions()
        {
            PageHarness.Sql("delete from tbl_Practice_order where Pra_name='h22练习'; insert into tbl_Practice_order(Pra_type,Pra_name,Pra_time,Pra_score,Pra_pass,Pra_papermoder,Pra_papid,Pra_bk,Pra_showanswer) values(2,'h22练习',30,20,10,'整卷',1,'','显示')");
            string plan = PageHarness.One("select Pra_Id from tbl_Practice_order where Pra_name='h22练习'");
            System.Web.UI.Page start = PageHarness.Page<System.Web.UI.Page>("tbl_myPractice.aspx", "UserId", "2");
            // Builds the practice paper under this exam key before the teacher opens it. The call
            // needs a page and an UpdatePanel to work with.
            new OnLineTest_quanxian.quanxian().Get_Practice_paper("2", plan, "1", "固定试卷", "Exm_1_h22p", start, PageHarness.Add<System.Web.UI.UpdatePanel>(start, "UpdatePanel1"));
            HttpSite s = HttpSite.Teacher();
            string url = "User_Exam_Practice.aspx?user=2&planid=" + plan + "&pid=1&examkey=Exm_1_h22p&isanswer=显示&return=tbl_myPractice.aspx&page=1";
            // Handing in with nothing answered lists questions 1 to 4, each followed by a comma.
            Assert.Contains("alert('第1,2,3,4,题未作答');", s.PostBack(url, s.Get(url), HttpSite.F("Button3", "测试交卷")));
        }

        static string Href(string page, string pattern, string after = "")
        {
            // Returns the first href or src value matching the pattern, HTML-decoded so &amp;
            // becomes &. The optional suffix constrains what follows the closing quote. With no
            // match it yields an empty string.
            return WebUtility.HtmlDecode(Regex.Match(page, "(?:href|src)=\"(" + pattern + ")\"" + after).Groups[1].Value);
        }

        [Fact]
        public void The_address_book_and_the_contact_groups_open_in_their_frames_and_the_marking_list_links_the_statistics()
        {
            HttpSite s = HttpSite.Teacher();
            Assert.Contains("<a href='N25_User_Tongxl.aspx' target='main'>通讯录</a>", s.Get("_leftframe1.aspx"));
            string book = s.Get("N25_User_Tongxl.aspx");
            Assert.Contains("name=\"if_Right\"", book);
            string tree = s.Get(Href(book, "N25_User_Tongxl_left.aspx"));
            Assert.Contains("<td>管理员</td>", s.Get(Href(tree, "N25_User_Tongxl_add.aspx[^\"]+")));
            Assert.Contains("target=\"if_Right\"", tree);

            // Links are taken from the served pages rather than built, so a wrong link fails the
            // test.
            string groups = s.Get(Href(book, "N25_User_EmaType.aspx")), add = Href(groups, "N25_User_EmaType_add.aspx\\?state=0");
            Assert.Contains("name=\"if_left\" src=\"N25_User_EmaType_left.aspx\"", groups);
            // A random suffix keeps the group name unique across runs.
            string name = "h24组" + System.Guid.NewGuid().ToString("N").Substring(0, 6), reload = "parent.if_left.location.href='N25_User_EmaType_left.aspx'";
            Assert.Contains(reload, s.PostBack(add, s.Get(add), HttpSite.F("Ema_Name", name, "Button1", "保存")));
            // The edit link chosen is the one whose anchor text is this group's name.
            string edit = Href(s.Get("N25_User_EmaType_left.aspx"), "N25_User_EmaType_add.aspx[^\"]+", "[^>]*>" + name + "<"), page = s.Get(edit);
            Assert.Contains(reload, s.PostBack(edit, page, HttpSite.F("Ema_Name", name + "改", "Button1", "保存")));
            Assert.Contains(name + "改<", s.Get("N25_User_EmaType_left.aspx"));
            // The delete is posted with the edit page fetched before the rename.
            Assert.Contains("删除成功", s.PostBack(edit, page, HttpSite.F("Button2", "删除")));
            Assert.DoesNotContain(name, s.Get("N25_User_EmaType_left.aspx"));

            PageHarness.Sql("delete from tbl_test where Tst_name='h24统计'; insert into tbl_test(Tst_type,Tst_name,Tst_papid) values(2,'h24统计',1)");
            string plan = PageHarness.One("select Tst_Id from tbl_test where Tst_name='h24统计'");
            PageHarness.Sql("insert into N25_Test_PJ_SQ(Pj_TstId,Pj_TeaId) values(" + plan + ",1)");
            Assert.Contains("教务处", HttpSite.Admin().Get(Href(HttpSite.Admin().Get("tbl_test_ping.aspx"), "Exam_plan/Info_list.aspx\\?planid=" + plan)));
        }
    }
}
