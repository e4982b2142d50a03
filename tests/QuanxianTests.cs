using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OnLineTest_quanxian;
using Xunit;

namespace Tests
{
    public class QuanxianTests
    {
        static HttpCookieCollection SignIn(string password)
        {
            // Adds the controls that Init1 works on, under the ids it uses.
            Page p = PageHarness.Open<Page>("index_login.aspx");
            PageHarness.Add<TextBox>(p, "user_name").Text = "admin";
            PageHarness.Add<TextBox>(p, "user_password").Text = password;
            PageHarness.Add<DropDownList>(p, "user_type").Items.Add(new ListItem("管理员", "1"));
            PageHarness.Add<UpdatePanel>(p, "UpdatePanel1");
            PageHarness.Add<CheckBox>(p, "CheckBox1");
            // Init1 acts on the current page. The result is whatever cookies it wrote to the
            // response.
            quanxian.Init1();
            return p.Response.Cookies;
        }

        [Fact]
        public void Init1_signs_in_the_seeded_administrator_and_refuses_a_wrong_password()
        {
            HttpCookieCollection c = SignIn("123456");
            Assert.Equal("1", c["UserId"].Value);
            Assert.Equal("1", c["Usertype"].Value);
            // The UserName cookie is URL-encoded.
            Assert.Equal("管理员", HttpUtility.UrlDecode(c["UserName"].Value));
            // A wrong password writes no cookie at all.
            Assert.Empty(SignIn("wrong").AllKeys);
        }

        [Fact]
        public void start_index1_answers_the_trial_expired_text_without_the_licence_file()
        {
            // A precondition: with this file present, start_index1 would not answer the trial
            // text.
            Assert.False(File.Exists(PageHarness.Root + "bin/josn.dll"));
            PageHarness.Open<Page>("index.aspx", "UserId", "1", "Usertype", "1");
            quanxian.start_index1();
            Assert.Equal("抱歉,本软件您的试用期已到期，请购买完整版！！", PageHarness.Text());
        }

        [Fact]
        public void start_index_subpage1_lets_the_administrator_in_and_refuses_a_user_without_rights()
        {
            PageHarness.Open<Page>("N25_Basicl_Class_Add.aspx", "UserId", "1", "Usertype", "1");
            quanxian.start_index_subpage1();
            // Empty output means the administrator was let through.
            Assert.Equal("", PageHarness.Text());
            // Teacher 801 is an ordinary user (Tea_type 0) with all rights removed.
            PageHarness.Sql("delete from N25_Teachar_Basic where TeaId=801; delete from N25_User_Manage where user_teaid=801; insert into N25_Teachar_Basic(TeaId,TeaItemNo,TeaPwd,TeaName,Tea_type) values(801,'h8user','1','h8',0)");
            PageHarness.Open<Page>("N25_Basicl_Class_Add.aspx", "UserId", "801", "Usertype", "2");
            quanxian.start_index_subpage1();
            Assert.Equal("抱歉,你无权访问此页面！！", PageHarness.Text());
        }

        [Fact]
        public void Display_all_builds_one_pane_per_section_with_its_links()
        {
            Page p = PageHarness.Open<Page>("_leftframe1.aspx", "UserId", "1", "Usertype", "1");
            AjaxControlToolkit.Accordion a = PageHarness.Add<AjaxControlToolkit.Accordion>(p, "MyAccordion");
            new quanxian().Display_all(1);
            // The expected pane count is the number of top menus (menuParentID 0) that have at
            // least one child.
            Assert.Equal(PageHarness.Db.DataTable("select distinct menuParentID from quanxian where menuParentID in (select menuID from quanxian where menuParentID=0)").Rows.Count, a.Controls.Count);
            StringWriter w = new StringWriter();
            a.RenderControl(new HtmlTextWriter(w));
            Assert.Contains("基础数据", w.ToString());
            Assert.Contains("<a href='N25_Basicl_Year.aspx' target='main'>学年管理</a>", w.ToString());
        }

        [Fact]
        public void ParseTags_and_Get_TiMu_number_on_the_seeded_questions()
        {
            // Tags are stripped and the text between them is kept in order.
            Assert.Equal("计算机的核心部件是", quanxian.ParseTags("<p>计算机的<b>核心</b>部件是</p>"));
            // Seeded chapter 2 holds one easy single-choice question (Top_id 1); a mixed paper's section
            // does not count the questions it already holds as fixed.
            PageHarness.Sql("delete from tbl_paper_GSChooseTopic where GStid=801; insert into tbl_paper_GSChooseTopic(GStid,GStopid) values(801,1)");
            quanxian q = new quanxian();
            Assert.Equal(1, q.Get_TiMu_number("容易", "2", "1", "随机试卷", "801"));
            Assert.Equal(0, q.Get_TiMu_number("容易", "2", "1", "固定随机", "801"));
            // No hard question of type 2 exists in chapter 2.
            Assert.Equal(0, q.Get_TiMu_number("困难", "2", "2", "随机试卷", "801"));
        }

        [Fact]
        public void CreateWordFile_writes_a_papers_questions_to_a_file()
        {
            PageHarness.Sql("delete from tbl_paper where Paper_name='h8卷'; delete from tbl_Topic where Top_id=801; insert into tbl_paper(Paper_name,Pap_chuti) values('h8卷','固定试卷'); "
                + "insert into tbl_Topic(Top_id,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_state) values(801,1,1,'" + HttpUtility.HtmlEncode("<p>h8的<b>题目</b></p>") + "','容易','可用')");
            string pid = PageHarness.Db.DataTable("select Pap_id from tbl_paper where Paper_name='h8卷'").Rows[0][0].ToString();
            PageHarness.Sql("insert into tbl_paper_make(TidPaperid,TidType,TidTitle,Tid_Score,Tid_xuhao) values(" + pid + ",1,'单选',5,'1')");
            string tid = PageHarness.Db.DataTable("select Tid from tbl_paper_make where TidPaperid=" + pid).Rows[0][0].ToString();
            PageHarness.Sql("insert into tbl_paper_ChooseTopic(Gpid,Gtid,Gtopid) values(" + pid + "," + tid + ",801)");
            Page p = PageHarness.Open<Page>("tbl_paper.aspx");
            // The document is written into upload, so the folder must exist.
            Directory.CreateDirectory(PageHarness.Root + "upload");
            Assert.Equal("h8卷.doc文档生成成功", new Create_WordFile().CreateWordFile(pid, p));
            string doc = PageHarness.Root + "upload/h8卷.doc";
            string text = File.ReadAllText(doc);
            // The file is deleted before the assertions, so a failing check leaves nothing behind.
            File.Delete(doc);
            // The heading comes from the tbl_paper_make row: title 单选, 5 points, one question
            // chosen.
            Assert.Contains("第一、部分 单选题 (单选)  共1小题，每题5分", text);
            Assert.Contains("第1题h8的题目【章节：计算机基础 题型：单选题】", text);
        }
    }
}
