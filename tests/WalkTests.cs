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
            Assert.DoesNotContain("Could not find", page);
            Assert.Contains("action=\"fileManage.aspx\"", page);
        }

        [Fact]
        public void A_form_that_answers_its_empty_fields_with_jAlert_defines_jAlert()
        {
            HttpSite s = HttpSite.Admin();
            foreach (string[] f in new[] { new[] { "Student/N25_Basicl_Student_Add.aspx", "Button2" }, new[] { "Teacher/N25_Basicl_Teacher_Add.aspx", "Button2" }, new[] { "N25_Basicl_CourseChi_add.aspx", "Button3" } })
            {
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
            Assert.StartsWith("Location: /Exam/tbl_mytest.aspx?page=1", s.PostBack(result, s.Get(result), HttpSite.F("Button2", "返回")));
            Assert.Contains("试用期已到期", s.Get("Exam/tbl_mytest.aspx?page=1")); // behind start_index1, as ../tbl_mytest.aspx
        }
    

        [Fact]
        public void The_practice_pages_test_hand_in_names_the_unanswered_questions()
        {
            PageHarness.Sql("delete from tbl_Practice_order where Pra_name='h22练习'; insert into tbl_Practice_order(Pra_type,Pra_name,Pra_time,Pra_score,Pra_pass,Pra_papermoder,Pra_papid,Pra_bk,Pra_showanswer) values(2,'h22练习',30,20,10,'整卷',1,'','显示')");
            string plan = PageHarness.One("select Pra_Id from tbl_Practice_order where Pra_name='h22练习'");
            System.Web.UI.Page start = PageHarness.Page<System.Web.UI.Page>("tbl_myPractice.aspx", "UserId", "2");
            new OnLineTest_quanxian.quanxian().Get_Practice_paper("2", plan, "1", "固定试卷", "Exm_1_h22p", start, PageHarness.Add<System.Web.UI.UpdatePanel>(start, "UpdatePanel1"));
            HttpSite s = HttpSite.Teacher();
            string url = "User_Exam_Practice.aspx?user=2&planid=" + plan + "&pid=1&examkey=Exm_1_h22p&isanswer=显示&return=tbl_myPractice.aspx&page=1";
            Assert.Contains("alert('第1,2,3,4,题未作答');", s.PostBack(url, s.Get(url), HttpSite.F("Button3", "测试交卷")));
        }
    }
}
