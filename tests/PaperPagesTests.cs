using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

using static Tests.PageHarness;
using static Tests.HttpSite;

namespace Tests
{
    /// <summary>
    /// Question bank and exam papers (002, 003, 008, 009). Pages with no guard or behind start_index_subpage1 run in the
    /// site after sign-in; _tb_Knowledge, tbl_Topic_type and tbl_paper (start_index1) run in-process behind the check.
    /// Rows of these tests carry names that begin with H11/h11.
    /// </summary>
    public class PaperPagesTests
    {
        /// <summary>The name prefix of the grid row whose hidden field <paramref name="hidden"/> holds value, e.g. "GridView1$ctl02$".</summary>
        static string Row(string page, string hidden, string value)
        {
            // The control's name ends with '$' before the field name, and the value must come
            // after the name in the same tag.
            return Regex.Match(page, "name=\"([^\"]*\\$)" + hidden + "\"[^>]*value=\"" + value + "\"").Groups[1].Value;
        }

        /// <summary>A list page for the administrator, in-process, as its Page_Load leaves it before binding.</summary>
        static T Open<T>(string file) where T : Page, new()
        {
            T p = PageHarness.Page<T>(file, "UserId", "1", "Usertype", "1");
            // An empty sort is what Page_Load leaves before the first bind.
            PageHarness.State(p)["sort"] = "";
            return p;
        }

        /// <summary>Adds a paper through tbl_paper's form (in-process: the page is behind start_index1) and answers its id.</summary>
        static string AddPaper(string no, string chuti)
        {
            // Sections are deleted before their paper, so nothing is left pointing at the deleted
            // paper.
            PageHarness.Sql("delete from tbl_paper_make where TidPaperid in (select Pap_id from tbl_paper where Paper_no='" + no + "'); delete from tbl_paper where Paper_no='" + no + "'");
            _tbl_paper p = Open<_tbl_paper>("tbl_paper.aspx");
            // h_value is the chosen paper category. With 0 the page reports that none is chosen,
            // as the empty-form test shows.
            Get<HiddenField>(p, "h_value").Value = "2";
            Get<TextBox>(p, "Paper_no").Text = no;
            Get<TextBox>(p, "Paper_name").Text = "卷" + no;
            Get<TextBox>(p, "Pap_CreatTime").Text = "2025-03-01";
            Pick(Get<DropDownList>(p, "Pap_type"), "1");
            Pick(Get<DropDownList>(p, "Pap_chuti"), chuti);
            Pick(Get<DropDownList>(p, "Pap_state"), "可用");
            Call(p, "LinkButton1_Click");
            // The result message is written as a startup script, not into the page body.
            Assert.Contains("添加成功", Scripts(p));
            return One("select Pap_id from tbl_paper where Paper_no='" + no + "'");
        }

        /// <summary>Adds a section to a paper on tbl_paper_make and answers the page.</summary>
        static string AddSection(HttpSite s, string make, string page, string type, string title, string xuhao, string score)
        {
            // Posting __EVENTTARGET LinkButton1 runs the link button's save as the browser's
            // postback would.
            return s.PostBack(make, page, F("TidType", type, "TidTitle", title, "Tid_xuhao", xuhao, "Tid_Score", score, "h_value", "2", "__EVENTTARGET", "LinkButton1"));
        }

        [Fact]
        public void A_subject_and_a_chapter_of_it_are_added()
        {
            // The chapter is deleted first because it refers to the subject.
            PageHarness.Sql("delete from tbl_chapter where Chapter_no='H11C'; delete from tbl_subject where Subject_no='H11S'");
            HttpSite s = Admin();
            string r = s.PostBack("tbl_subject.aspx", s.Get("tbl_subject.aspx"), F("Subject_no", "H11S", "Subject_name", "h11科目", "Sub_CreatTime", "2025-03-01", "Sub_State", "可用", "__EVENTTARGET", "LinkButton1"));
            Assert.Contains("添加成功", r);
            Assert.Contains("h11科目", r);
            string sub = One("select Sub_id from tbl_subject where Subject_no='H11S'");
            r = s.PostBack("tbl_chapter.aspx", s.Get("tbl_chapter.aspx"), F("Chapter_no", "H11C", "Chapter_name", "h11章", "Cha_Sub_id", sub, "Cha_CreateTime", "2025-03-01", "Cha_State", "可用", "Button1", "保存"));
            Assert.Contains("添加成功", r);
            Assert.Equal("h11章|" + sub, One("select Chapter_name,Cha_Sub_id from tbl_chapter where Chapter_no='H11C'"));
        }

        [Fact]
        public void A_knowledge_point_and_a_child_are_added_from_the_frame_page()
        {
            // The frame's add button only emits the add_know() script. The URL that script opens
            // is checked in the page's markup.
            ASP._tb_Knowledge frame = PageHarness.Page<ASP._tb_Knowledge>("_tb_Knowledge.aspx", "UserId", "1", "Usertype", "1");
            Call(frame, "btnAdd_Click");
            Assert.Contains("add_know();", Scripts(frame));
            Assert.Contains("tb_Knowledge_add.aspx?state=0", File.ReadAllText(PageHarness.Root + "_tb_Knowledge.aspx"));

            // The pattern removes both the point and its child from earlier runs.
            PageHarness.Sql("delete from tb_Knowledge where K_Name like 'h11%'");
            HttpSite s = Admin();
            string add = "tb_Knowledge_add.aspx?state=0";
            Assert.Contains("添加成功", s.PostBack(add, s.Get(add), F("k_name", "h11知识点", "k_order", "1", "Button1", "保存")));
            string parent = One("select KId from tb_Knowledge where K_Name='h11知识点'");
            // The tree's "选择" (choose) puts the parent's id into h_value.
            Assert.Contains("添加成功", s.PostBack(add, s.Get(add), F("h_value", parent, "k_name", "h11子知识点", "k_order", "1", "Button1", "保存")));
            Assert.Equal(parent, One("select KidParentID from tb_Knowledge where K_Name='h11子知识点'"));
            // The left tree links each point to its edit form. The '&' in those links is
            // HTML-encoded.
            Assert.Contains("tb_Knowledge_add.aspx?kid=" + parent + "&amp;state=1", s.Get("tb_Knowledge_left.aspx"));
        }

        [Fact]
        public void A_question_type_is_added_with_its_template()
        {
            PageHarness.Sql("delete from tbl_Topic_type where Typ_name='h11题型'");
            _tbl_Topic_type p = Open<_tbl_Topic_type>("tbl_Topic_type.aspx");
            // Typ_val is filled with the templates first, so that value 4 exists to be selected.
            new OnLineTest_quanxian.quanxian().dlist_shitiMoBan(Get<DropDownList>(p, "Typ_val"));
            Get<DropDownList>(p, "Typ_val").SelectedValue = "4";
            Get<TextBox>(p, "Typ_name").Text = "h11题型";
            Pick(Get<DropDownList>(p, "Typ_state"), "可用");
            Call(p, "LinkButton1_Click");
            Assert.Contains("添加成功", Scripts(p));
            Assert.Equal("可用|4", One("select Typ_state,Typ_val from tbl_Topic_type where Typ_name='h11题型'"));
        }

        [Fact]
        public void The_bank_is_browsed_by_knowledge_point_and_type_with_options_and_blanks()
        {
            HttpSite s = Admin();
            string page = s.Get("tbl_Topic_view.aspx");
            Assert.Contains("计算机的核心部件是", page);
            Assert.Contains("ACPU", page);
            // choose() of the knowledge tree puts the point's id into h_value; type 4 is the fill-in type.
            string r = s.PostBack("tbl_Topic_view.aspx", page, F("h_value", "2", "Topic_type", "4", "btn_serch", "查询"));
            Assert.Contains("CPU的中文名称是()", r);
            Assert.Contains("硬件^软件", r);
            Assert.DoesNotContain("计算机的核心部件是", r);
            Assert.Contains("1024", s.Get("Sub_Choice.aspx"));
            Assert.Contains("中央处理器", s.Get("tbl_fill.aspx"));
        }

        [Fact]
        public void A_paper_category_and_a_paper_type_are_added()
        {
            PageHarness.Sql("delete from tbl_paper_leibei where Lid_name='h11分类'; delete from tbl_paper_type where Paptypename='h11类型'");
            HttpSite s = Admin();
            string add = "tb_paper_leibie_add.aspx?state=0";
            // h_value 1 makes category 1 the parent.
            Assert.Contains("添加成功", s.PostBack(add, s.Get(add), F("h_value", "1", "k_name", "h11分类", "k_order", "1", "Button1", "保存")));
            Assert.Equal("1", One("select LidParentId from tbl_paper_leibei where Lid_name='h11分类'"));
            Assert.Contains("h11分类", s.Get("tb_paper_leibie_left.aspx"));
            Assert.Contains("添加成功", s.PostBack("tbl_paper_type.aspx", s.Get("tbl_paper_type.aspx"), F("Paptypename", "h11类型", "Papstate", "可用", "__EVENTTARGET", "LinkButton1")));
            Assert.Equal("可用", One("select Papstate from tbl_paper_type where Paptypename='h11类型'"));
        }

        [Fact]
        public void A_fixed_paper_gets_two_sections_with_picked_questions_and_is_previewed()
        {
            string pid = AddPaper("H11F", "固定试卷");
            HttpSite s = Admin();
            string make = "tbl_paper_make.aspx?id=" + pid + "&page=0";
            // Single-choice section, order 1, 2 points per question.
            string page = AddSection(s, make, s.Get(make), "1", "单选", "1", "2");
            Assert.Contains("添加成功", page);
            // Fill-in section, order 2, 4 points per question.
            page = AddSection(s, make, page, "4", "填空", "2", "4");
            string[] tid = { One("select Tid from tbl_paper_make where TidPaperid=" + pid + " and TidType=1"), One("select Tid from tbl_paper_make where TidPaperid=" + pid + " and TidType=4") };
            string[] topic = { "1", "8" };
            for (int i = 0; i < 2; i++)
            {
                // The row's button opens the question picker for that section. Searching then
                // lists candidate questions.
                page = s.PostBack(make, page, F(Row(page, "Tid", tid[i]) + "btn_add_shiti", "添加试题"));
                page = s.PostBack(make, page, F("Button4", "查询"));
                Assert.Contains("共有1道试题添加成功", page = s.PostBack(make, page, F(Row(page, "Top_id", topic[i]) + "checkbox1", "on", "Button5", "添加所选试题")));
            }
            Assert.Contains("计算机的核心部件是", s.Get("tbl_paper_view.aspx?tid=" + tid[0] + "&pid=" + pid + "&page=0"));
            string view = s.Get("tbl_paperview.aspx?pid=" + pid);
            // One question at 2 plus one at 4 makes 6.
            Assert.Contains("(共6 分)", view);
            Assert.Contains("计算机的核心部件是", view);
            Assert.Contains("计算机由()和()组成", view);
        }

        [Fact]
        public void A_random_paper_draws_its_questions_by_difficulty_and_is_previewed()
        {
            string pid = AddPaper("H11R", "随机试卷");
            HttpSite s = Admin();
            string make = "tbl_paper_make.aspx?id=" + pid + "&page=0";
            string page = AddSection(s, make, s.Get(make), "1", "单选", "1", "2");
            Assert.Contains("添加成功", page);
            string tid = One("select Tid from tbl_paper_make where TidPaperid=" + pid);
            // Modifying the section counts the questions to draw from (one single-choice question of each difficulty).
            page = s.PostBack(make, page, F(Row(page, "Tid", tid) + "btn_modify", "修改"));
            // One easy question is available.
            Assert.Matches("name=\"h_easy\"[^>]*value=\"1\"", page);
            // Asking for 2 easy questions is refused because only 1 exists.
            Assert.Contains("抱歉，容易题目数量不够", s.PostBack(make, page, F("easy", "2", "__EVENTTARGET", "LinkButton1")));
            // 1 easy and 1 hard question are drawn, so the count is 2 and middle is 0.
            s.PostBack(make, page, F("easy", "1", "high", "1", "__EVENTTARGET", "LinkButton1"));
            Assert.Equal("2|1|0|1", One("select Tid_Count,Tid_easy,Tid_middle,Tid_high from tbl_paper_make where Tid=" + tid));
            string view = s.Get("tbl_paperview.aspx?pid=" + pid);
            // 2 questions × 2 points = 4.
            Assert.Contains("(共4 分)", view);
            Assert.Contains("计算机的核心部件是", view);
            Assert.Contains("1KB等于多少字节", view);
            // The single-choice question not drawn must not appear.
            Assert.DoesNotContain("下列设备中属于输入设备的是", view);
        }

        [Fact]
        public void A_paper_is_exported_to_a_Word_file_with_its_questions()
        {
            _tbl_paper p = Open<_tbl_paper>("tbl_paper.aspx");
            GridView g = Grid(p, "Pap_id");
            // Binding only paper 1 makes it row 0, the row that is checked.
            g.DataSource = Db.DataTable("select Pap_id from tbl_paper where Pap_id=1");
            g.DataBind();
            ((CheckBox)g.Rows[0].FindControl("checkbox1")).Checked = true;
            // Where the page writes (other test classes may move the application root the tests run under).
            string doc = p.Server.MapPath("~/upload/") + "计算机基础测试.doc";
            // The upload folder may not exist yet, so it is created before the page writes into
            // it.
            Directory.CreateDirectory(Path.GetDirectoryName(doc));
            Call(p, "btnOut_Click");
            string text = File.ReadAllText(doc);
            // The file is removed so the next run does not read an old export.
            File.Delete(doc);
            Assert.Contains("计算机的核心部件是", text);
            Assert.Contains("简述计算机的组成", text);
        }

        [Fact]
        public void Empty_forms_show_their_messages()
        {
            HttpSite s = Admin();
            Assert.Contains("请输入科目编号!!<br>请输入科目名称!!<br>请输入创建时间!!<br>请选择状态!!<br>", s.PostBack("tbl_subject.aspx", s.Get("tbl_subject.aspx"), F("__EVENTTARGET", "LinkButton1")));
            Assert.Contains("请输入章节编号!!<br>请输入章节名称!!<br>请选择科目!!<br>请输入创建时间!!<br>请选择状态!!<br>", s.PostBack("tbl_chapter.aspx", s.Get("tbl_chapter.aspx"), F("Button1", "保存")));
            string add = "tb_Knowledge_add.aspx?state=0";
            // '\\n' is a backslash and 'n' as written into a script alert, not a line break.
            Assert.Contains("请输入知识点名称!!!\\n请输入排序顺序!!!\\n", s.PostBack(add, s.Get(add), F("Button1", "保存")));
            add = "tb_paper_leibie_add.aspx?state=0";
            Assert.Contains("请输入知识点名称!!!\\n请输入排序顺序!!!\\n", s.PostBack(add, s.Get(add), F("Button1", "保存")));
            string make = "tbl_paper_make.aspx?id=1&page=0";
            Assert.Contains("请选择试题类型!<br>请输入标题!<br>请输入题目排序序号!<br>请输入每题分数!<br>", s.PostBack(make, s.Get(make), F("__EVENTTARGET", "LinkButton1")));

            _tbl_Topic_type t = Open<_tbl_Topic_type>("tbl_Topic_type.aspx");
            Call(t, "LinkButton1_Click");
            Assert.Contains("请输入题目类型名称!<br>请选择状态!<br>请选择试题模版!<br>", Scripts(t));
            _tbl_paper p = Open<_tbl_paper>("tbl_paper.aspx");
            // 0 leaves the category unchosen. "明天" is not a date, which triggers the date-format
            // message.
            Get<HiddenField>(p, "h_value").Value = "0";
            Get<TextBox>(p, "Pap_CreatTime").Text = "明天";
            Call(p, "LinkButton1_Click");
            Assert.Contains("请选择试卷领域!<br>请输入试卷编号!<br>请选择试卷类型!<br>请选择出题方式!<br>请输入试卷名称!<br>输入的日期格式不正确!<br>", Scripts(p));
        }
    }
}
