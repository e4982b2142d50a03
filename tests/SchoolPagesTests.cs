using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Excel_Helper;
using Xunit;

using static Tests.PageHarness;
using static Tests.HttpSite;

namespace Tests
{
    /// <summary>
    /// School basics, students, parents and teachers (001, 004). Pages behind start_index_subpage1 or no guard
    /// run in the site after sign-in; the list pages behind start_index1 run in-process behind the check.
    /// Rows of these tests: classes 81xx, students 801-812 and their parents, teachers 850-851.
    /// </summary>
    public class SchoolPagesTests
    {
        /// <summary>A class of a grade (code = the id's two last digits); a student in a class for the current term 1.</summary>
        static void Class(int claId, int graId)
        {
            // Deleting before inserting lets a rerun start from the same row. ClaCode is the id's
            // last two digits, zero-padded: 8101 gives "01" and the name "(8101)班".
            Sql("delete from N25_Basic_Class where ClaId=" + claId + "; insert into N25_Basic_Class(ClaId,ClaGraId,ClaName,ClaCode) values(" + claId + "," + graId + ",'(" + claId + ")班','" + (claId % 100).ToString("00") + "')");
        }

        static void Student(int stuId, int claId)
        {
            // The student's change and parent rows are cleared too, so earlier runs leave no extra
            // term or parent rows. The account is "H10S" plus the id, the password is 123456, and
            // there is exactly one change row, for term 1.
            Sql("delete from N25_Student_Basic where StuId=" + stuId + "; delete from N25_Student_Change where ChaStuId=" + stuId + "; delete from N25_Student_Parents where ParStuId=" + stuId
                + "; insert into N25_Student_Basic(StuId,StuItemNo,StuPwd,StuNo,StuName,StuSex,StuNative,StuStatus,StuInSchoolYear) values(" + stuId + ",'H10S" + stuId + "','123456','" + stuId + "','学生" + stuId + "','男','汉族','在读','2024')"
                + "; insert into N25_Student_Change(ChaStuId,ChaTerId,ChaClaId) values(" + stuId + ",1," + claId + ")");
        }

        /// <summary>Posts the page's form as multipart/form-data with a file in FileUpload1 and presses a button.</summary>
        static string Upload(HttpSite s, string path, string page, string button, string fileName, byte[] data)
        {
            // WebForms only accepts a postback that carries the page's own view state and event
            // validation, so both are copied from the HTML. A field the page lacks is skipped.
            List<string> form = new List<string>();
            foreach (string f in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
            {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(page, "id=\"" + f + "\" value=\"([^\"]*)\"");
                // The values sit HTML-encoded inside the value attribute and must be decoded
                // before posting.
                if (m.Success) form.AddRange(new[] { f, HttpUtility.HtmlDecode(m.Groups[1].Value) });
            }
            // Any value under the button's name makes the server raise that button's click.
            form.AddRange(new[] { button, "x" });
            return s.Upload(path, "FileUpload1", fileName, data, form.ToArray());
        }

        // ---------------- students: add with photo, detail, modify (start_index_subpage1, in the site)

        [Fact]
        public void A_student_is_added_with_a_photo_then_shown_in_detail_and_modified()
        {
            Class(8101, 1);
            Class(8102, 1);
            Sql("delete from N25_Student_Basic where StuItemNo='H10ADD'");
            HttpSite s = Admin();
            // A new file name on every run, so the stored path checked below can only come from
            // this run.
            string add = "Student/N25_Basicl_Student_Add.aspx", photo = "h10" + Guid.NewGuid().ToString("N") + ".jpg";
            string page = Upload(s, add, s.Get(add), "Button1", photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 });
            Assert.Contains("文件" + photo + "上传成功", page);
            // The save posts from the page the upload returned; the stored photo path below shows
            // the upload survives into that postback.
            page = s.PostBack(add, page, F("txtStuItemNo", "H10ADD", "ddlClaId", "8101", "txtStuNo", "77", "txtStuPwd", "pw", "txtStuName", "韩梅", "txtStuSex", "女", "Button2", "保存"));
            Assert.Contains("添加成功", page);
            string id = One("select StuId from N25_Student_Basic where StuItemNo='H10ADD'");
            // The photo is stored as an app-relative path, "~/photo/" plus the file name.
            Assert.Equal("~/photo/" + photo, One("select StuPhoto from N25_Student_Basic where StuId=" + id));
            Assert.Equal("8101", One("select ChaClaId from N25_Student_Change where ChaTerId=1 and ChaStuId=" + id));

            string detail = s.Get("Student/N25_Basicl_Student_Detail.aspx?id=" + id);
            Assert.Contains("value=\"韩梅\"", detail);
            // The detail page shows the grade name followed by the class name, here grade 1's 初一
            // and "(8101)班".
            Assert.Contains("value=\"初一(8101)班\"", detail);
            Assert.Contains("photo/" + photo, detail);

            string modify = "Student/N25_Basicl_Student_Modify.aspx?id=" + id;
            page = s.PostBack(modify, s.Get(modify), F("txtStuName", "韩梅梅", "ddlClaId", "8102", "Button2", "保存"));
            Assert.Contains("修改成功", page);
            Assert.Equal("韩梅梅", One("select StuName from N25_Student_Basic where StuId=" + id));
            Assert.Equal("8102", One("select ChaClaId from N25_Student_Change where ChaTerId=1 and ChaStuId=" + id));
        }

        [Fact]
        public void The_student_forms_show_their_messages_for_empty_duplicate_and_wrong_fields()
        {
            HttpSite s = Admin();
            string add = "Student/N25_Basicl_Student_Add.aspx", page = s.Get(add);
            // An empty save must show all five required-field messages at once.
            string r = s.PostBack(add, page, F("Button2", "保存"));
            foreach (string m in new[] { "请输入学生学籍号", "请选择班级", "请输入学号", "请输入密码", "请输入学生姓名" })
                Assert.Contains(m, r);
            // Relies on the seeded student S0001; only the duplicate account is wrong here.
            r = s.PostBack(add, page, F("txtStuItemNo", "S0001", "ddlClaId", "1", "txtStuNo", "1", "txtStuPwd", "1", "txtStuName", "x", "Button2", "保存"));
            Assert.Contains("学籍号为S0001的学生已存在", r);
            // Pressing upload with no file attached.
            Assert.Contains("请选择文件", s.PostBack(add, page, F("Button1", "上传")));
            // A .txt name is refused.
            Assert.Contains("请上传指定格式文件", Upload(s, add, page, "Button1", "h10.txt", new byte[] { 1 }));
            Class(8101, 1);
            Student(801, 8101);
            string modify = "Student/N25_Basicl_Student_Modify.aspx?id=801";
            // The modify page checks the account for duplicates too, against another student's
            // S0001.
            Assert.Contains("学籍号为S0001的学生已存在", s.PostBack(modify, s.Get(modify), F("txtStuItemNo", "S0001", "Button2", "保存")));
        }

        // ---------------- parents (start_index_subpage1, in the site)

        [Fact]
        public void A_parent_is_added_for_a_student_chosen_by_class()
        {
            Class(8101, 1);
            Student(802, 8101);
            HttpSite s = Admin();
            string add = "N25_Basicl_Student_parents_add.aspx";
            // Posting __EVENTTARGET as banji runs the class list's change handler, which fills the
            // student list as "name-[account]".
            string page = s.PostBack(add, s.Get(add), F("banji", "8101", "__EVENTTARGET", "banji"));
            Assert.Contains("学生802-[H10S802]", page);
            Dictionary<string, string> f = F("stu", "802", "par_acount", "H10P802", "par_password", "pp", "par_name", "家长802", "par_sex", "女", "Button1", "保存");
            Assert.Contains("添加成功", s.PostBack(add, page, f));
            Assert.Equal("家长802", One("select ParName from N25_Student_Parents where ParStuId=802 and ParItemNo='H10P802'"));
            // Posting the same form again must be refused because the account now exists.
            Assert.Contains("抱歉家长帐号H10P802已存在", s.PostBack(add, page, f));
        }

        [Fact]
        public void A_class_gets_its_parent_accounts_at_once()
        {
            Class(8103, 1);
            Student(803, 8103);
            Student(804, 8103);
            HttpSite s = Admin();
            string more = "N25_Basicl_Student_parents_moreadd.aspx";
            // One row per student of the class, each with the account prefilled with the student's
            // account.
            string page = s.PostBack(more, s.Get(more), F("banji", "8103", "__EVENTTARGET", "banji"));
            Assert.Contains("value=\"H10S803\"", page);
            Assert.Contains("2.", page);
            // The DataList names its rows ctl00, ctl01 in display order. A successful save leads
            // to the parent list page.
            Assert.Contains("N25_Basicl_Student_parents.aspx", s.PostBack(more, page, F("DataList1$ctl00$TextBox2", "班级家长", "DataList1$ctl01$TextBox2", "班级家长", "Button1", "保存")));
            // Accounts take the students' accounts and the password defaults to 123456.
            Assert.Equal("2", One("select count(*) from N25_Student_Parents where ParStuId in (803,804) and ParItemNo in ('H10S803','H10S804') and ParName='班级家长' and ParPwd='123456'"));
        }

        [Fact]
        public void A_parent_account_is_modified()
        {
            Class(8101, 1);
            Student(805, 8101);
            Sql("insert into N25_Student_Parents(ParStuId,ParItemNo,ParPwd,ParName,ParSex) values(805,'H10P805','1','旧名','男')");
            string id = One("select ParId from N25_Student_Parents where ParStuId=805");
            HttpSite s = Admin();
            string modify = "N25_Basicl_Student_parents_modify.aspx?id=" + id, page = s.Get(modify);
            Assert.Contains("value=\"旧名\"", page);
            Assert.Contains("修改成功", s.PostBack(modify, page, F("par_name", "新名", "par_tel", "123", "Button1", "保存")));
            // One joins the columns of the first row with "|".
            Assert.Equal("新名|123", One("select ParName,ParTel from N25_Student_Parents where ParId=" + id));
        }

        [Fact]
        public void The_student_and_parent_forms_keep_the_class_of_the_current_term()
        {
            Class(8101, 1);
            Class(8102, 1);
            Student(812, 8101);
            // The term 2 row (class 8102) is inserted before the term 1 row, so a form that took
            // the first change row would show the wrong class.
            Sql("delete from N25_Student_Change where ChaStuId=812; insert into N25_Student_Change(ChaStuId,ChaTerId,ChaClaId) values(812,2,8102); insert into N25_Student_Change(ChaStuId,ChaTerId,ChaClaId) values(812,1,8101)"
                + "; insert into N25_Student_Parents(ParStuId,ParItemNo,ParPwd,ParName,ParSex) values(812,'H10P812','1','家长812','男')");
            HttpSite s = Admin();
            string modify = "Student/N25_Basicl_Student_Modify.aspx?id=812";
            // Saving without changes must leave the term 1 class at 8101.
            Assert.Contains("修改成功", s.PostBack(modify, s.Get(modify), F("Button2", "保存")));
            Assert.Equal("8101", One("select ChaClaId from N25_Student_Change where ChaTerId=1 and ChaStuId=812"));
            string parent = "N25_Basicl_Student_parents_modify.aspx?id=" + One("select ParId from N25_Student_Parents where ParStuId=812");
            Assert.Contains("修改成功", s.PostBack(parent, s.Get(parent), F("Button1", "保存")));
        }

        // ---------------- teachers (start_index_subpage1, in the site)

        [Fact]
        public void A_teacher_is_added_with_a_photo_then_shown_and_modified()
        {
            Sql("delete from N25_Teachar_Basic where TeaItemNo='H10T1'");
            HttpSite s = Admin();
            string add = "Teacher/N25_Basicl_Teacher_Add.aspx", photo = "h10" + Guid.NewGuid().ToString("N") + ".gif";
            // A few bytes under a .gif name are enough for the upload to report success.
            string page = Upload(s, add, s.Get(add), "Button1", photo, Encoding.ASCII.GetBytes("GIF89a"));
            Assert.Contains("上传成功", page);
            Dictionary<string, string> f = F("txtTeaItemNo", "H10T1", "txtTeaDepId", "2", "txtTeaPwd", "pw", "txtTeaName", "王老师", "Button2", "保存");
            // All five date boxes get the same well-formed date.
            foreach (string d in new[] { "txtTeaBirthDate", "txtTeaJoinDate", "txtTeaGraduationDate", "txtTeaJoinWork", "txtTeaInSchoolDate" }) f[d] = "2001-02-03";
            Assert.Contains("添加成功", s.PostBack(add, page, f));
            string id = One("select TeaId from N25_Teachar_Basic where TeaItemNo='H10T1'");
            Assert.Equal("2|~/photo/" + photo, One("select TeaDepId,TeaPhoto from N25_Teachar_Basic where TeaId=" + id));

            // Department 2 shows by its name, 办公室, not its id.
            Assert.Contains("value=\"办公室\"", s.Get("Teacher/N25_Basicl_Teacher_Detail.aspx?id=" + id));
            string modify = "Teacher/N25_Basicl_Teacher_Modify.aspx?id=" + id;
            Assert.Contains("修改成功", s.PostBack(modify, s.Get(modify), F("txtTeaName", "王主任", "txtTeaDepId", "1", "Button2", "保存")));
            Assert.Equal("王主任|1", One("select TeaName,TeaDepId from N25_Teachar_Basic where TeaId=" + id));
        }

        [Fact]
        public void The_teacher_form_shows_its_messages_for_empty_and_duplicate_fields()
        {
            HttpSite s = Admin();
            string add = "Teacher/N25_Basicl_Teacher_Add.aspx", page = s.Get(add);
            string r = s.PostBack(add, page, F("Button2", "保存"));
            foreach (string m in new[] { "请输入教师职工号", "请选择部门", "请输入密码", "请输入姓名" })
                Assert.Contains(m, r);
            // Relies on the seeded administrator account admin.
            Assert.Contains("职工号为admin的教师已存在", s.PostBack(add, page, F("txtTeaItemNo", "admin", "txtTeaDepId", "1", "txtTeaPwd", "1", "txtTeaName", "x", "Button2", "保存")));
            // A one-byte file under a .png name is refused.
            Assert.Contains("请上传指定格式文件", Upload(s, add, page, "Button1", "h10.png", new byte[] { 1 }));
        }

        // ---------------- school basics in the site: classes, courses per grade, promotion

        [Fact]
        public void Classes_are_created_for_a_grade_in_one_go()
        {
            Sql("delete from N25_Basic_Class where ClaName='(H10)班'");
            HttpSite s = Admin();
            string add = "N25_Basicl_Class_Add.aspx";
            // d1 sets how many class rows are generated; 2 gives two rows, the second named
            // "(2)班".
            string page = s.PostBack(add, s.Get(add), F("d1", "2", "Button1", "生成"));
            Assert.Contains("(2)班", page);
            page = s.PostBack(add, page, F("DataList1$ctl00$nianji", "3", "DataList1$ctl00$TextBox1", "(H10)班", "DataList1$ctl00$TextBox2", "90", "DataList1$ctl01$nianji", "00", "Button3", "保存"));
            // the second row has no grade, so nothing is saved
            Assert.Null(One("select ClaId from N25_Basic_Class where ClaName='(H10)班'"));
            // The row's LinkButton1, raised through __EVENTTARGET, removes the second row.
            page = s.PostBack(add, page, F("DataList1$ctl01$LinkButton1", "", "__EVENTTARGET", "DataList1$ctl01$LinkButton1"));
            Assert.DoesNotContain("(2)班", page);
            // With only the full row left, the save goes through.
            Assert.Contains("添加成功", s.PostBack(add, page, F("DataList1$ctl00$nianji", "3", "DataList1$ctl00$TextBox1", "(H10)班", "DataList1$ctl00$TextBox2", "90", "Button3", "保存")));
            Assert.Equal("3|90", One("select ClaGraId,ClaCode from N25_Basic_Class where ClaName='(H10)班'"));
            Assert.Contains("<td>(H10)班</td>", s.Get("N25_Basicl_Class.aspx"));
            // The same class name a second time is refused.
            Assert.Contains("抱歉您输入的班级:(H10)班已存在", s.PostBack(add, page, F("DataList1$ctl00$nianji", "3", "DataList1$ctl00$TextBox1", "(H10)班", "Button3", "保存")));
        }

        [Fact]
        public void Courses_are_assigned_to_grades_for_a_term()
        {
            Sql("delete from N25_Basic_CourseChi where ChiTerId=2 and ChiCouId=3");
            HttpSite s = Admin();
            string add = "N25_Basicl_CourseChi_add.aspx";
            // list sets the number of generated rows, here one.
            string page = s.PostBack(add, s.Get(add), F("list", "1", "btn_set", "生成"));
            // CheckBoxList2$1 and $2 are the second and third boxes by position, posted with their
            // values, grades 2 and 3.
            Dictionary<string, string> f = F("DataList1$ctl00$ter", "2", "DataList1$ctl00$kemu", "3", "DataList1$ctl00$CheckBoxList2$1", "2", "DataList1$ctl00$CheckBoxList2$2", "3", "Button3", "保存");
            // One row per ticked grade, so two records.
            Assert.Contains("共计2条记录添加成功", s.PostBack(add, page, f));
            Assert.Equal("2", One("select count(*) from N25_Basic_CourseChi where ChiTerId=2 and ChiCouId=3 and ChiGraId in (2,3)"));
            // The same form again reports record 1 as already present.
            Assert.Contains("第1条记录已存在", s.PostBack(add, page, f));
            page = s.PostBack("N25_Basicl_CourseChi.aspx", s.Get("N25_Basicl_CourseChi.aspx"), F("xueqi", "2", "gread", "3", "btnSearch", "查询"));
            // Course 3 is listed as 英语 in the seeded data.
            Assert.Contains("<td>英语</td>", page);
        }

        [Fact]
        public void A_class_is_promoted_to_another_class_and_term()
        {
            Class(8104, 1);
            Class(8105, 2);
            Student(806, 8104);
            HttpSite s = Admin();
            string up = "Admin/N25_Basicl_gradeUp.aspx";
            // The pair chosen in the two lists is added as source class to target class.
            string page = s.PostBack(up, s.Get(up), F("ListBox1", "8104", "ListBox2", "8105", "Button1", "添加"));
            // The arrow is HTML-encoded in the page.
            Assert.Contains("初一(8104)班--&gt;初二(8105)班", page);
            // Promotion is refused when the source and target terms are equal.
            Assert.Contains("源学期和目标学期不能相同", s.PostBack(up, page, F("ter", "1", "ter1", "1", "Button3", "升迁")));
            Assert.Contains("班级升迁成功", s.PostBack(up, page, F("ter", "1", "ter1", "2", "Button3", "升迁")));
            // Student 806's change row now reads term 2 and class 8105.
            Assert.Equal("2|8105", One("select ChaTerId,ChaClaId from N25_Student_Change where ChaStuId=806"));
        }
            // ---------------- list pages behind start_index1: in-process, behind the check

        /// <summary>The page for the signed-in administrator (a POST of <paramref name="body"/> when given) as PageHarness.Page opens it.</summary>
        static T Open<T>(string file, byte[] body = null) where T : Page, new()
        {
            // Session values UserId 1 and Usertype 1 stand for the signed-in administrator that
            // the list pages check for.
            return Page<T>(file, body, "UserId", "1", "Usertype", "1");
        }

        /// <summary>Binds the list and ticks the row whose Cells[1] is <paramref name="text"/>.</summary>
        static void Tick(Page p, string text)
        {
            // The grid has rows only after bind. Every row whose Cells[1] matches is ticked, and
            // the test fails with the text when none is found.
            Call(p, "bind");
            bool found = false;
            foreach (GridViewRow r in Get<GridView>(p, "GridView1").Rows)
                if (r.Cells[1].Text == text) { ((CheckBox)r.FindControl("checkbox1")).Checked = true; found = true; }
            Assert.True(found, text);
        }

        /// <summary>Years, grades and departments: add with its checks, modify the ticked row, delete it.</summary>
        static void Basics<T>(string file, string table, string id, string name, string box, string empty, string dup) where T : Page, new()
        {
            // Clears rows left by earlier runs; every name these tests use starts with H10.
            Sql("delete from " + table + " where " + name + " like 'H10%'");
            T p = Open<T>(file);
            Grid(p, id, name);
            TextBox t = Get<TextBox>(p, box);
            // An empty box must show the empty-input message.
            Call(p, "LinkButton1_Click");
            Assert.Contains(empty, Scripts(p));
            t.Text = "H10一";
            Call(p, "LinkButton1_Click");
            Assert.Contains("添加成功", Scripts(p));
            // Adding the same name again must show the duplicate message.
            Call(p, "LinkButton1_Click");
            Assert.Contains(dup, Scripts(p));
            string key = One("select " + id + " from " + table + " where " + name + "='H10一'");

            // A fresh page for each phase, as each Open is a separate request.
            p = Open<T>(file);
            Grid(p, id, name);
            Tick(p, "H10一");
            Call(p, "btnModify_Click");
            Assert.Equal("H10一", Get<TextBox>(p, box).Text);
            // After btnModify the hidden modify field holds the ticked row's key.
            Assert.Equal(key, Get<HiddenField>(p, "modify").Value);
            Get<TextBox>(p, box).Text = "H10二";
            // With modify set, the same LinkButton1 updates that row instead of adding one.
            Call(p, "LinkButton1_Click");
            Assert.Contains("修改成功", Scripts(p));
            Assert.Equal("H10二", One("select " + name + " from " + table + " where " + id + "=" + key));

            p = Open<T>(file);
            Grid(p, id, name);
            Tick(p, "H10二");
            // LinkButton6 deletes the ticked rows and reports how many were deleted.
            Call(p, "LinkButton6_Click");
            Assert.Contains("共有1条记录被删除", Scripts(p));
            Assert.Null(One("select " + id + " from " + table + " where " + id + "=" + key));
        }

        [Fact]
        public void School_years_are_added_modified_and_deleted()
        {
            Basics<_N25_Basicl_Year>("N25_Basicl_Year.aspx", "N25_Basic_Year", "YeaId", "YeaName", "Year_text", "请输入学年信息", "学年信息已存在");
        }

        [Fact]
        public void Grades_are_added_modified_and_deleted()
        {
            // The grade page's duplicate message is only "已存在".
            Basics<_N25_Basicl_Grade>("N25_Basicl_Grade.aspx", "N25_Basic_Grade", "GraId", "GraName", "grade_text", "请输入年级信息", "已存在");
        }

        [Fact]
        public void Departments_are_added_modified_and_deleted()
        {
            // The department page reuses the box id grade_text.
            Basics<_N25_Basicl_Depment>("N25_Basicl_Depment.aspx", "N25_Basic_Department", "DepId", "DepName", "grade_text", "请输入部门信息", "部门信息已存在");
        }

        static _N25_Basicl_Student StudentList(string itemNo)
        {
            _N25_Basicl_Student p = Open<_N25_Basicl_Student>("N25_Basicl_Student.aspx");
            // The list filters by the term kept under terid; Student puts its change row in term
            // 1.
            State(p)["terid"] = "1";
            Grid(p, "StuId", "StuItemNo");
            Get<TextBox>(p, "TextBox1").Text = itemNo;
            return p;
        }

        [Fact]
        public void The_student_list_finds_a_student_by_number()
        {
            Class(8106, 2);
            Student(807, 8106);
            _N25_Basicl_Student p = StudentList("H10S807");
            Call(p, "bind");
            Assert.Equal("1", Get<Label>(p, "recordcount").Text);
            // Cells[1] holds the student's account.
            Assert.Equal("H10S807", Get<GridView>(p, "GridView1").Rows[0].Cells[1].Text);
        }

        [Fact]
        public void The_student_list_deletes_the_ticked_student()
        {
            Class(8106, 2);
            Student(808, 8106);
            _N25_Basicl_Student p = StudentList("H10S808");
            Tick(p, "H10S808");
            Call(p, "LinkButton6_Click");
            Assert.Contains("共有1条记录被删除", Scripts(p));
            Assert.Equal("0", One("select count(*) from N25_Student_Basic where StuId=808"));
            // Deleting a student also deletes its change rows.
            Assert.Equal("0", One("select count(*) from N25_Student_Change where ChaStuId=808"));
        }

        [Fact]
        public void The_student_list_resets_a_password_after_its_checks()
        {
            Class(8106, 2);
            Student(809, 8106);
            _N25_Basicl_Student p = StudentList("H10S809");
            Tick(p, "H10S809");
            // Button3 opens the reset dialog for the ticked student and shows the name.
            Call(p, "Button3_Click");
            Assert.Equal("学生809", Get<Label>(p, "name").Text);
            // The checks come in this order: new password empty, then the two entries differing,
            // then the save.
            Call(p, "LinkButton1_Click");
            Assert.Contains("请输入新密码", Scripts(p));
            Get<TextBox>(p, "newpwd").Text = "n1";
            Call(p, "LinkButton1_Click");
            Assert.Contains("密码两次输入不相同", Scripts(p));
            Get<TextBox>(p, "newpwd_enter").Text = "n1";
            Call(p, "LinkButton1_Click");
            Assert.Contains("修改成功", Scripts(p));
            Assert.Equal("n1", One("select StuPwd from N25_Student_Basic where StuId=809"));
        }

        [Fact]
        public void The_students_of_a_grade_are_exported_to_Excel()
        {
            Class(8107, 3);
            Student(810, 8107);
            _N25_Basicl_Student p = Open<_N25_Basicl_Student>("N25_Basicl_Student.aspx");
            // A grade value of a single space is the placeholder and must be refused.
            Get<DropDownList>(p, "gread").Items.Add(new ListItem("请选择年级...", " "));
            Call(p, "Button4_Click");
            Assert.Contains("请选择要导出年级", Scripts(p));
            p = Open<_N25_Basicl_Student>("N25_Basicl_Student.aspx");
            Get<DropDownList>(p, "gread").Items.Add(new ListItem("初三", "3"));
            Call(p, "Button4_Click");
            // Flushing sends the workbook so the captured bytes can be read back.
            p.Response.Flush();
            Assert.Contains(".xls", Last.Headers["content-disposition"]);
            DataTable t = Nopi_Excel.RenderDataTableFromExcel(new MemoryStream(Last.Sent.ToArray()), 0, 0);
            // Row 0 holds the headers; column 7 is the account.
            Assert.Equal("学籍号", t.Rows[0][7]);
            // Column 5 is the entry year plus the class code: year 2024 and class 8107, code "07",
            // give "2407".
            Assert.Contains(t.Select(), r => r[7].ToString() == "H10S810" && r[0].ToString() == "学生810" && r[5].ToString() == "2407");
        }

        [Fact]
        public void Students_are_imported_from_Excel_into_a_term_and_class()
        {
            Class(8111, 1);
            Sql("delete from N25_Student_Change where ChaStuId in (select StuId from N25_Student_Basic where StuItemNo='H10IMP'); delete from N25_Student_Basic where StuItemNo='H10IMP'");
            // the export's 20 columns: name, former name, sex, nation, year, class (year + class code), school, number, ...
            DataTable t = new DataTable();
            for (int i = 0; i < 20; i++) t.Columns.Add("c" + i);
            DataRow r = t.NewRow();
            for (int i = 0; i < 20; i++) r[i] = "v" + i;
            // The class value ends in "11", the code Class gives 8111; the import finds that class
            // within the chosen grade 初一.
            r[0] = "导入生"; r[5] = "2411"; r[7] = "H10IMP";
            t.Rows.Add(r);
            MemoryStream xls = (MemoryStream)Nopi_Excel.RenderDataTableToExcel_1(t, "学生信息列表");
            string b = "h10boundary";
            MemoryStream body = new MemoryStream();
            // A hand-built multipart body carrying the workbook in FileUpload1, as a browser would
            // post it.
            byte[] head = Encoding.UTF8.GetBytes("--" + b + "\r\nContent-Disposition: form-data; name=\"FileUpload1\"; filename=\"s.xls\"\r\nContent-Type: application/vnd.ms-excel\r\n\r\n");
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + b + "--\r\n");
            body.Write(head, 0, head.Length);
            body.Write(xls.ToArray(), 0, (int)xls.Length);
            body.Write(tail, 0, tail.Length);
            _N25_Basicl_Student p = null;

            // The term "00" is the placeholder and must be refused; term 1 then imports. p keeps
            // the page of the last pass.
            foreach (string term in new[] { "00", "1" })
            {
                p = Open<_N25_Basicl_Student>("N25_Basicl_Student.aspx", body.ToArray());
                Get<DropDownList>(p, "xueqi").Items.Add(new ListItem("学期", term));
                Get<DropDownList>(p, "gread").Items.Add(new ListItem("初一", "1"));
                Call(p, "Button5_Click");
                if (term == "00") Assert.Contains("请选择学期", Scripts(p));
            }
            Assert.Contains("数据导入成功", Scripts(p));
            // Imported students get the password 123456 and a term 1 change row in the matching
            // class.
            Assert.Equal("导入生|123456|8111", One("select StuName,StuPwd,ChaClaId from N25_Student_Basic inner join N25_Student_Change on ChaStuId=StuId where ChaTerId=1 and StuItemNo='H10IMP'"));
        }

        [Fact]
        public void The_teacher_list_deletes_the_ticked_teacher_and_resets_a_password()
        {
            // Fixed ids 850 and 851, so a rerun replaces the same rows.
            Sql("delete from N25_Teachar_Basic where TeaId in (850,851); insert into N25_Teachar_Basic(TeaId,TeaItemNo,TeaPwd,TeaName,TeaDepId) values(850,'H10T850','1','教师850',1); insert into N25_Teachar_Basic(TeaId,TeaItemNo,TeaPwd,TeaName,TeaDepId) values(851,'H10T851','1','教师851',1)");
            _N25_Basicl_Teacher p = Open<_N25_Basicl_Teacher>("N25_Basicl_Teacher.aspx");
            Grid(p, "TeaId", "TeaItemNo");
            // The department list gets only its placeholder "00".
            Get<DropDownList>(p, "dep").Items.Add(new ListItem("请选择部门...", "00"));
            Get<TextBox>(p, "TextBox1").Text = "H10T850";
            Tick(p, "H10T850");
            Call(p, "Button3_Click");
            Assert.Equal("教师850", Get<Label>(p, "name").Text);
            Get<TextBox>(p, "newpwd").Text = "t9";
            Call(p, "LinkButton1_Click");
            Assert.Contains("密码两次输入不相同", Scripts(p));
            Get<TextBox>(p, "newpwd_enter").Text = "t9";
            Call(p, "LinkButton1_Click");
            Assert.Equal("t9", One("select TeaPwd from N25_Teachar_Basic where TeaId=850"));

            // Tick binds again, so the list is filtered by the new account before ticking.
            Get<TextBox>(p, "TextBox1").Text = "H10T851";
            Tick(p, "H10T851");
            Call(p, "LinkButton6_Click");
            Assert.Contains("共有1条记录被删除", Scripts(p));
            Assert.Null(One("select TeaId from N25_Teachar_Basic where TeaId=851"));
        }

        [Fact]
        public void The_parent_list_finds_deletes_and_resets_a_parent_password()
        {
            Class(8101, 1);
            Student(811, 8101);
            Sql("insert into N25_Student_Parents(ParStuId,ParItemNo,ParPwd,ParName) values(811,'H10P811a','1','甲'); insert into N25_Student_Parents(ParStuId,ParItemNo,ParPwd,ParName) values(811,'H10P811b','1','乙')");
            _N25_Basicl_Student_parents p = Open<_N25_Basicl_Student_parents>("N25_Basicl_Student_parents.aspx");
            State(p)["ter"] = "1";
            Grid(p, "ParId", "ParItemNo");
            Get<TextBox>(p, "TextBox1").Text = "H10S811";
            Call(p, "bind");
            Assert.Equal("2", Get<Label>(p, "recordcount").Text);

            // the reset dialog works on the parent in modify (IsEdit 1)
            Get<HiddenField>(p, "IsEdit").Value = "1";
            Get<HiddenField>(p, "modify").Value = One("select ParId from N25_Student_Parents where ParItemNo='H10P811a'");
            // Both entries match, so only the save step is left.
            Get<TextBox>(p, "newpwd").Text = Get<TextBox>(p, "newpwd_enter").Text = "p7";
            Call(p, "LinkButton1_Click");
            Assert.Contains("修改成功", Scripts(p));
            Assert.Equal("p7", One("select ParPwd from N25_Student_Parents where ParItemNo='H10P811a'"));
            // The reset changes the parent's password only, not the student's.
            Assert.Equal("123456", One("select StuPwd from N25_Student_Basic where StuId=811"));

            Tick(p, "H10P811b");
            Call(p, "LinkButton6_Click");
            Assert.Contains("共有1条记录被删除", Scripts(p));
            // Only the ticked parent is deleted; the other stays.
            Assert.Equal("1", One("select count(*) from N25_Student_Parents where ParStuId=811"));
        }

        [Fact]
        public void Teaching_assignments_of_a_grade_are_saved_for_another_term()
        {
            Class(8108, 3);
            // One assignment for class 8108 in term 1, with teacher 2 as both main teacher and
            // teacher.
            Sql("delete from N25_Teachar_Renke where RenKeClaId=8108; insert into N25_Teachar_Renke(RenKeClaId,RenKeMainTeaId,RenKeTeaId,RenKeTerId) values(8108,2,2,1)");
            _N25_Teacher_renke p = Open<_N25_Teacher_renke>("N25_Teacher_renke.aspx");
            SqlDBOperate.N25_School ff = new SqlDBOperate.N25_School();
            // The term and grade lists are filled with N25_School's helpers before values are
            // chosen from them.
            ff.dlist_xueqi(Get<DropDownList>(p, "xueqi"));
            ff.dlist_gread(Get<CheckBoxList>(p, "banji"));
            Get<DropDownList>(p, "xueqi").SelectedValue = "2";
            // Grade 3 is the grade of class 8108.
            Get<CheckBoxList>(p, "banji").Items.FindByValue("3").Selected = true;
            Call(p, "Button5_Click");
            Assert.Contains("保存成功", Scripts(p));
            // The term 1 assignment of class 8108 is saved again for term 2 with the same
            // teachers.
            Assert.Equal("2|2", One("select RenKeMainTeaId,RenKeTeaId from N25_Teachar_Renke where RenKeClaId=8108 and RenKeTerId=2"));
        }
    
    }
}
