using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

using static Tests.PageHarness;

namespace Tests
{
    /// <summary>
    /// Student growth records and ratings (004). Every page of them opens with N25_School.start("5"), the licence
    /// check of start_index1: in the host they answer the trial-expired text, so they run in-process behind the check.
    /// Rows of these tests: classes 1801-1803, students 1801-1807, records whose titles begin with H18.
    /// </summary>
    public class RecordPagesTests
    {
        /// <summary>A class of grade 1 and a student in it for the current term 1; the student's records and their ratings go.</summary>
        static void Student(int stuId, int claId)
        {
            // Grade 1 makes the class label 初一(<id>)班. Ratings are deleted before records because
            // they are found through those records. The N25_Student_Change row puts the student in
            // the class for term 1.
            PageHarness.Sql("delete from N25_Basic_Class where ClaId=" + claId + "; insert into N25_Basic_Class(ClaId,ClaGraId,ClaName) values(" + claId + ",1,'(" + claId + ")班')"
                + "; delete from N25_Student_Pin where PinRecId in (select RecId from N25_Student_Rec where RecStuId=" + stuId + "); delete from N25_Student_Rec where RecStuId=" + stuId
                + "; delete from N25_Student_Basic where StuId=" + stuId + "; delete from N25_Student_Change where ChaStuId=" + stuId
                + "; insert into N25_Student_Basic(StuId,StuItemNo,StuName) values(" + stuId + ",'H18S" + stuId + "','学生" + stuId + "')"
                + "; insert into N25_Student_Change(ChaStuId,ChaTerId,ChaClaId) values(" + stuId + ",1," + claId + ")");
        }

        /// <summary>A record of the student for term 1 (type 1) with its attachments; answers its id.</summary>
        static string Record(int stuId, string title, string date, string files)
        {
            // A new record starts unapproved (RecCheck 0) and unread (RecClick 0).
            PageHarness.Sql("insert into N25_Student_Rec(RecStuId,RecTitle,Rectype,RecDate,RecContext,Recfile,RecCheck,RecTerId,RecClick) values(" + stuId + ",'" + title + "',1,'" + date + "','','" + files + "',0,1,0)");
            // Read back by title, so titles must be unique among the rows these tests leave.
            return One("select RecId from N25_Student_Rec where RecTitle='" + title + "'");
        }

        static void Rating(string recId, int score, string rater)
        {
            // PinShow 1 makes the rating visible. PinDate is the current time.
            PageHarness.Sql("insert into N25_Student_Pin(PinRecId,PinTitle,PinContext,PinScore,PinManId,PinManType,PinDate,PinShow) values(" + recId + ",'评价','好'," + score + ",'" + rater + "','教师','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1)");
        }

        /// <summary>The page for the signed-in administrator (a post back of <paramref name="form"/> when given) as PageHarness.Page opens it.</summary>
        static T Open<T>(string file, string form = null) where T : Page, new()
        {
            return Page<T>(file, form == null ? null : Encoding.UTF8.GetBytes(form), "UserId", "1", "Usertype", "1");
        }

        static string Html(Control c)
        {
            StringWriter w = new StringWriter();
            c.RenderControl(new HtmlTextWriter(w));
            // Drops every tag and all whitespace, so the assertions compare only the bound text.
            return System.Text.RegularExpressions.Regex.Replace(w.ToString(), "<[^>]*>|\\s", "");
        }

        /// <summary>A literal that shows the item's fields joined by '|', as &lt;%# Eval(...) %&gt; does.</summary>
        static void Fields(Control c, params string[] fields)
        {
            Literal l = new Literal();
            // Brackets mark where each item starts and ends in the rendered text.
            l.DataBinding += (s, e) => l.Text = "[" + string.Join("|", Array.ConvertAll(fields, f => Convert.ToString(DataBinder.Eval(((IDataItemContainer)l.NamingContainer).DataItem, f)))) + "]";
            c.Controls.Add(l);
        }

        /// <summary>Binds the list and ticks the row of the given key.</summary>
        static void Tick(Page p, string key, string value)
        {
            // Binds first so the rows exist. The count check then requires exactly one matching
            // row.
            PageHarness.Call(p, "bind");
            int n = 0;
            foreach (GridViewRow r in Get<GridView>(p, "GridView1").Rows)
                if (((HiddenField)r.FindControl(key)).Value == value) { ((CheckBox)r.FindControl("checkbox1")).Checked = true; n++; }
            Assert.Equal(1, n);
        }

        static _admin_N25_Student_Rec RecordList(string title)
        {
            _admin_N25_Student_Rec p = Open<_admin_N25_Student_Rec>("Admin/N25_Student_Rec.aspx");
            Grid(p, "RecId");
            Get<TextBox>(p, "title").Text = title;
            return p;
        }

        [Fact]
        public void A_record_with_a_picture_and_an_attachment_is_added_approved_and_shown_in_detail()
        {
            Student(1801, 1801);
            string file = "20240304080000000h18.jpg";
            Directory.CreateDirectory(PageHarness.Root + "upload");
            File.WriteAllBytes(PageHarness.Root + "upload/" + file, new byte[] { 0xFF, 0xD8, 0xFF });
            // The editor's content is taken from the posted form, not from a control.
            _admin_N25_Student_Rec_Add add = Open<_admin_N25_Student_Rec_Add>("Admin/N25_Student_Rec_Add.aspx", "FCKeditor1=" + HttpUtility.UrlEncode("<p>去春游<img src=\"/upload/h18.png\" /></p>"));
            Pick(Get<DropDownList>(add, "xueqi"), "1");
            Pick(Get<DropDownList>(add, "banji"), "1801");
            // Choosing the class fills the student list, so this must come before Stu is set.
            PageHarness.Call(add, "banji_SelectedIndexChanged");
            Get<DropDownList>(add, "Stu").SelectedValue = "1801";
            Get<TextBox>(add, "TextBox1").Text = "H18春游";
            Pick(Get<DropDownList>(add, "record_type"), "1");
            Get<TextBox>(add, "TextBox2").Text = "2024-03-04";
            // Attachments are listed as names each followed by ':'.
            Get<HiddenField>(add, "hf").Value = file + ":";
            PageHarness.Call(add, "Button2_Click");
            Assert.Contains("添加成功!!');window.location.replace(\"Tea_N25_Student_Rec.aspx\")", PageHarness.Scripts(add));
            string id = One("select RecId from N25_Student_Rec where RecTitle='H18春游'");
            // Images in the content are collected into RecFCKImage, each followed by ':'. The new
            // record waits for approval (RecCheck 0).
            Assert.Equal("0|1|/upload/h18.png:|" + file + ":", One("select RecCheck,RecTerId,RecFCKImage,Recfile from N25_Student_Rec where RecId=" + id));

            _admin_N25_Student_Rec list = RecordList("H18春游");
            Tick(list, "RecId", id);
            PageHarness.Call(list, "Button1_Click");
            Assert.Contains("审核成功", PageHarness.Scripts(list));
            Assert.Equal("1", One("select RecCheck from N25_Student_Rec where RecId=" + id));

            // In-process the check's Response.End does not stop the page: Page_Load answers the trial-expired text and
            // then shows the record as it does behind the check.
            _admin_N25_Student_Rec_Detail detail = Open<_admin_N25_Student_Rec_Detail>("Admin/N25_Student_Rec_Detail.aspx?id=" + id);
            PageHarness.Call(detail, "Page_Load");
            Assert.StartsWith("抱歉,本软件您的试用期已到期", PageHarness.Text());
            // Term 1 shows as 2024-2025学年第一学期, record type 1 as 学习, and grade 1 as 初一.
            Assert.Equal("学生1801|H18春游|学习|2024-2025学年第一学期|初一(1801)班", string.Join("|", Array.ConvertAll(new[] { "stu", "title", "rec_type", "xueqi", "banji" }, n => Get<Label>(detail, n).Text)));
            // The date label ends with the weekday of RecDate.
            Assert.EndsWith("星期一", Get<Label>(detail, "rec_date").Text);
            Assert.Equal("<p>去春游<img src=\"/upload/h18.png\" /></p>", Get<Literal>(detail, "Literal1").Text);
            // The .jpg attachment is shown as an image from ../upload.
            Assert.Equal("<img src='../upload/" + file + "' />", Get<Literal>(detail, "photo").Text);
            Assert.Equal(1, Get<DataList>(detail, "DataList2").Items.Count);
            Assert.StartsWith("共有0人评价", Get<Label>(detail, "Label6").Text);
        }

        [Fact]
        public void A_record_is_modified_and_waits_for_approval_again()
        {
            Student(1802, 1801);
            string id = Record(1802, "H18运动会", "2024-03-05", "");
            // Approved beforehand so the save can be seen to reset it.
            PageHarness.Sql("update N25_Student_Rec set RecCheck=1 where RecId=" + id);
            _admin_N25_Student_Rec_Modify p = Open<_admin_N25_Student_Rec_Modify>("Admin/N25_Student_Rec_Modify.aspx?id=" + id, "FCKeditor1=" + HttpUtility.UrlEncode("<p>跑了第一</p>"));
            Pick(Get<DropDownList>(p, "xueqi"), "1");
            Pick(Get<DropDownList>(p, "Stu"), "1802");
            Get<TextBox>(p, "TextBox1").Text = "H18运动会跑步";
            Pick(Get<DropDownList>(p, "record_type"), "2");
            Get<TextBox>(p, "TextBox2").Text = "2024-03-06";
            PageHarness.Call(p, "Button2_Click");
            Assert.Contains("修改成功", PageHarness.Scripts(p));
            // Modifying resets RecCheck to 0 and stores the content HTML-encoded.
            Assert.Equal("H18运动会跑步|2|0|&lt;p&gt;跑了第一&lt;/p&gt;", One("select RecTitle,Rectype,RecCheck,RecContext from N25_Student_Rec where RecId=" + id));
        }

        /// <summary>The rating page as its Page_Load leaves it for the signed-in user (ids and types as in the cookies).</summary>
        static _N25_Student_Pin_add_admin RatingPage(string recId, string userId, string userType, int stars)
        {
            _N25_Student_Pin_add_admin p = Open<_N25_Student_Pin_add_admin>("N25_Student_Pin_add_admin.aspx?id=" + recId);
            // Page_Load is not run, so the rater is whatever these view-state entries name.
            PageHarness.State(p)["UserId"] = userId;
            PageHarness.State(p)["UserType"] = userType;
            Get<AjaxControlToolkit.Rating>(p, "Rating1").CurrentRating = stars;
            Get<TextBox>(p, "TextBox1").Text = "H18评价";
            PageHarness.Call(p, "Button1_Click");
            return p;
        }

        [Fact]
        public void A_record_is_rated_once_a_day_by_each_rater()
        {
            Student(1803, 1801);
            string id = Record(1803, "H18读书", "2024-03-05", "");
            // Rater 2 of type 2 is stored under its name as 教师. The text comes from the stars (4 →
            // 良好), not from TextBox1.
            Assert.Contains("评分成功", PageHarness.Scripts(RatingPage(id, "2", "2", 4)));
            Assert.Equal("4|良好|张老师|教师|1", One("select PinScore,PinContext,PinManId,PinManType,PinShow from N25_Student_Pin where PinRecId=" + id));
            // The same rater on the same day is refused.
            Assert.Contains("抱歉您已经评过分了，请不要重复评分", PageHarness.Scripts(RatingPage(id, "2", "2", 5)));
            // user type 1 rates as the student of that id
            Assert.Contains("评分成功", PageHarness.Scripts(RatingPage(id, "1803", "1", 5)));
            // Two ratings: 4 + 5 = 9.
            Assert.Equal("2|9", One("select count(*),sum(PinScore) from N25_Student_Pin where PinRecId=" + id));
            Assert.Equal("学生1803|学生", One("select PinManId,PinManType from N25_Student_Pin where PinRecId=" + id + " and PinScore=5"));
        }

        [Fact]
        public void The_signed_in_administrator_rates_a_record_as_a_teacher()
        {
            Student(1807, 1802);
            string id = Record(1807, "H18管理员评", "2024-03-05", "");
            _N25_Student_Pin_add_admin p = Open<_N25_Student_Pin_add_admin>("N25_Student_Pin_add_admin.aspx?id=" + id);
            // Page_Load runs here, so the rater comes from the administrator's cookies and is
            // stored as 管理员 with type 教师.
            PageHarness.Call(p, "Page_Load");
            Get<AjaxControlToolkit.Rating>(p, "Rating1").CurrentRating = 4;
            PageHarness.Call(p, "Button1_Click");
            Assert.Equal("管理员|教师", One("select PinManId,PinManType from N25_Student_Pin where PinRecId=" + id));
        }

        [Fact]
        public void A_rating_is_modified_then_hidden()
        {
            Student(1804, 1802);
            string id = Record(1804, "H18画画", "2024-03-05", "");
            Rating(id, 5, "张老师");
            string pin = One("select PinId from N25_Student_Pin where PinRecId=" + id);
            _N25_Student_Pin_Modify m = Open<_N25_Student_Pin_Modify>("N25_Student_Pin_Modify.aspx?id=" + pin);
            Get<AjaxControlToolkit.Rating>(m, "Rating1").CurrentRating = 2;
            Get<TextBox>(m, "TextBox1").Text = "H18改";
            PageHarness.Call(m, "Button1_Click");
            Assert.Contains("评分修改成功!!');window.location.replace(\"N25_Student_Pin.aspx\")", PageHarness.Scripts(m));
            // 2 stars give 较差. TextBox1 goes to PinTitle.
            Assert.Equal("2|较差|H18改", One("select PinScore,PinContext,PinTitle from N25_Student_Pin where PinId=" + pin));

            _N25_Student_Pin list = Open<_N25_Student_Pin>("N25_Student_Pin.aspx");
            Grid(list, "PinId");
            Get<TextBox>(list, "TextBox1").Text = "H18画画";
            Tick(list, "PinId", pin);
            PageHarness.Call(list, "Button4_Click");
            Assert.Contains("设置成功", PageHarness.Scripts(list));
            // Button4 hides the rating by setting PinShow to 0 rather than deleting it.
            Assert.Equal("0", One("select PinShow from N25_Student_Pin where PinId=" + pin));
        }

        /// <summary>A statistics page's lists as its markup has them: per student the fields given, and per record in DataList2
        /// its number (Label1) and fields; the handlers of both as the markup names them.</summary>
        static DataList Stats(Page p, string[] student, string[] record)
        {
            DataList d = Get<DataList>(p, "DataList1");
            // Attaches the page's handler by name, as OnItemDataBound in markup would. A missing
            // method makes CreateDelegate throw.
            Action<DataList, string> on = (l, h) => l.ItemDataBound += (DataListItemEventHandler)Delegate.CreateDelegate(typeof(DataListItemEventHandler), p, h);
            on(d, "DataList1_ItemDataBound");
            // DataList2 sits in each student item, so DataList1_ItemDataBound can find it there
            // and bind it per student.
            d.ItemTemplate = new Template(c =>
            {
                Fields(c, student);
                DataList d2 = new DataList { ID = "DataList2" };
                on(d2, "DataList2_ItemDataBound");
                d2.ItemTemplate = new Template(c2 => { c2.Controls.Add(new Label { ID = "Label1" }); Fields(c2, record); });
                c.Controls.Add(d2);
            });
            return d;
        }

        [Fact]
        public void The_statistics_give_count_sum_and_average_per_student_for_the_term_and_class()
        {
            Student(1805, 1803);
            Student(1806, 1803);
            string a = Record(1805, "H18甲1", "2024-03-05", ""), b = Record(1805, "H18甲2", "2024-03-06", ""), c = Record(1806, "H18乙", "2024-03-05", "");
            Rating(a, 5, "张老师");
            Rating(a, 3, "李明");
            Rating(b, 4, "张老师");
            Rating(c, 2, "张老师");
            // Ratings are stamped with the current time, so the range ends tomorrow to include
            // them.
            string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");

            Admin_n25_pingfen_manage p = Open<Admin_n25_pingfen_manage>("Admin/n25_pingfen_manage.aspx");
            Pick(Get<DropDownList>(p, "xueqi"), "1");
            Pick(Get<DropDownList>(p, "banji"), "1803");
            Get<TextBox>(p, "tim1").Text = "2024-01-01";
            Get<TextBox>(p, "tim2").Text = tomorrow;
            DataList d = Stats(p, new[] { "stuname", "xueqi", "kkk", "ct", "kk", "Stu_avg" }, new[] { "RecTitle", "ct", "kk", "Stu_avg" });
            PageHarness.Call(p, "Button1_Click");
            string html = Html(d);
            Assert.Equal(2, d.Items.Count);
            // Student 1805 has ratings 5, 3 and 4: count 3, sum 12, average 4. Student 1806 has
            // one rating: 2 | 2 | 2. (\.0)? accepts the average as integer or decimal.
            Assert.Matches("^\\[学生1805\\|2024-2025学年第一学期\\|初一\\(1803\\)班\\|3\\|12\\|4(\\.0)?\\].*\\[学生1806\\|.*\\|1\\|2\\|2(\\.0)?\\]", html);
            // Per record, numbered from 1: 甲2 has one rating (4), and 甲1 has two (5 + 3 = 8,
            // average 4).
            Assert.Matches("1\\[H18甲2\\|1\\|4\\|4(\\.0)?\\]2\\[H18甲1\\|2\\|8\\|4(\\.0)?\\]", html);

            // the records per student, paged
            N25_PinFen_2 q = Open<N25_PinFen_2>("N25_PinFen_2.aspx");
            Pick(Get<DropDownList>(q, "xueqi"), "1");
            Pick(Get<DropDownList>(q, "banji"), "1803");
            Get<TextBox>(q, "tim1").Text = "2024-03-01";
            Get<TextBox>(q, "tim2").Text = "2024-03-31";
            d = Stats(q, new[] { "stuname", "ct" }, new[] { "RecTitle" });
            PageHarness.Call(q, "Button1_Click");
            // Per student the number of records: two for 1805, one for 1806.
            Assert.Equal("[学生1805|2]1[H18甲1]2[H18甲2][学生1806|1]1[H18乙]", Html(d));
        }

        [Fact]
        public void A_record_is_deleted_with_its_ratings_and_attachments()
        {
            Student(1802, 1801);
            string file = "20240304080000000h18.txt";
            Directory.CreateDirectory(PageHarness.Root + "upload");
            File.WriteAllText(PageHarness.Root + "upload/" + file, "h18");
            string id = Record(1802, "H18删除", "2024-03-05", file + ":");
            Rating(id, 3, "张老师");
            _admin_N25_Student_Rec list = RecordList("H18删除");
            Tick(list, "RecId", id);
            PageHarness.Call(list, "LinkButton6_Click");
            Assert.Contains("共有1条记录被删除", PageHarness.Scripts(list));
            // The record and its rating are both gone.
            Assert.Equal("0|0", One("select (select count(*) from N25_Student_Rec where RecId=" + id + "),(select count(*) from N25_Student_Pin where PinRecId=" + id + ")"));
            Assert.False(File.Exists(PageHarness.Root + "upload/" + file));
        }

        [Fact]
        public void The_record_and_rating_forms_show_their_messages_for_empty_and_duplicate_fields()
        {
            _admin_N25_Student_Rec_Add add = Open<_admin_N25_Student_Rec_Add>("Admin/N25_Student_Rec_Add.aspx");
            // With the term on "00" and every other field empty, each message below must appear.
            Pick(Get<DropDownList>(add, "xueqi"), "00");
            PageHarness.Call(add, "Button2_Click");
            foreach (string m in new[] { "请选择学期", "请选择学生", "请输入标题", "请选择类型", "请输入时间", "请输入内容" })
                Assert.Contains(m, PageHarness.Scripts(add));

            Student(1802, 1801);
            Record(1802, "H18重复", "2024-03-05", "");
            // Content is given so that only the duplicate title fails.
            add = Open<_admin_N25_Student_Rec_Add>("Admin/N25_Student_Rec_Add.aspx", "FCKeditor1=x");
            Pick(Get<DropDownList>(add, "xueqi"), "1");
            Pick(Get<DropDownList>(add, "Stu"), "1802");
            Get<TextBox>(add, "TextBox1").Text = "H18重复";
            Pick(Get<DropDownList>(add, "record_type"), "1");
            Get<TextBox>(add, "TextBox2").Text = "2024-03-05";
            PageHarness.Call(add, "Button2_Click");
            Assert.Contains("标题为H18重复的数据已存在", PageHarness.Scripts(add));

            _admin_N25_Student_Rec list = RecordList("H18重复");
            PageHarness.Call(list, "bind");
            // Neither handler has a ticked row, so each only asks for a selection.
            PageHarness.Call(list, "Button1_Click");
            PageHarness.Call(list, "Button3_Click");
            Assert.Contains("请先选择要审核的序号", PageHarness.Scripts(list));
            Assert.Contains("请选择要评分的项目", PageHarness.Scripts(list));
            // Zero stars is refused before the rating is stored.
            Assert.Contains("请选择评价分数", PageHarness.Scripts(RatingPage("1", "2", "2", 0)));
        }

        [Fact]
        public void In_the_site_the_record_pages_answer_the_trial_expired_text_and_the_licence_viewer_finds_no_licence()
        {
            HttpSite s = HttpSite.Admin();
            foreach (string page in new[] { "Admin/N25_Student_Rec.aspx", "Admin/Tea_N25_Student_Rec.aspx", "Tea_N25_Student_Rec.aspx", "Admin/N25_Student_Rec_Add.aspx", "N25_Student_Rec_Add.aspx",
                "Admin/Tea_N25_Student_Rec_Add.aspx", "Tea_N25_Student_Rec_Add.aspx", "Admin/N25_Student_Rec_Modify.aspx?id=1", "Admin/Tea_N25_Student_Rec_Modify.aspx?id=1", "Tea_N25_Student_Rec_Modify.aspx?id=1",
                "Admin/N25_Student_Rec_Detail.aspx?id=1", "N25_Student_Pin.aspx", "N25_Student_Pin_Modify.aspx?id=1", "N25_Student_Pin_add_admin.aspx?id=1", "N25_Student_Pin_add.aspx?id=1",
                "Admin/N25_Student_Pin_add.aspx?id=1", "Admin/n25_pingfen_manage.aspx", "N25_PinFen_2.aspx" })
                Assert.Equal("抱歉,本软件您的试用期已到期，请购买完整版！！", s.Get(page));
            // This page has no licence check and answers the rating count.
            Assert.Contains("共有0人评价", s.Get("Detail.aspx?id=1&d1=2024-01-01&d2=2024-12-31"));
            string d = "Admin/Default.aspx";
            // Without the licence file the viewer shows 不存在.
            Assert.Contains(">不存在<", s.PostBack(d, s.Get(d), HttpSite.F("Button1", "查看")));
        }
    }
}
