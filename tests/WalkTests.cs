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
    }
}
