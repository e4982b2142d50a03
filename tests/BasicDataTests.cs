using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Logic;
using N25Basic_Class;
using NewControl;
using NewControl.Handler;
using PridaBex;
using TorlaRa;
using Xunit;

namespace Tests
{
    // 018 N25Basic_Class, 019 PridaBex, 020 TorlaRa and 021 NewControl over the SQL Server stand-in.
    public class BasicDataTests
    {
        /// <summary>
        /// The same driver name is given to NewTree below, so both work on one database.
        /// </summary>
        static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        /// <summary>
        /// Touching PageHarness.Db runs its static setup before any test in this class.
        /// </summary>
        static BasicDataTests()
        {
            // System.Web and the tests' settings, as the page harness sets them up.
            PageHarness.Db.ToString();
        }

        // A request for the page at url, posted with form (url-encoded) when form is given; returns the response text.
        static StringWriter Request(string url, string form)
        {
            // The file name is the last path segment, e.g. "N25_Basic_Year.aspx" for
            // "/N25_Basic_Year.aspx"; the query string is empty.
            HttpRequest req = new HttpRequest(url.Substring(url.LastIndexOf('/') + 1), "http://localhost" + url, "");
            if (form != null)
            {
                // Mono's HttpRequest reads its form from these fields when no worker request is behind it.
                MemoryStream body = new MemoryStream();
                byte[] b = Encoding.UTF8.GetBytes(form);
                body.Write(b, 0, b.Length);
                // Rewound so the form is read from its first byte.
                body.Position = 0;
                Set(req, "http_method", "POST");
                Set(req, "content_type", "application/x-www-form-urlencoded");
                Set(req, "encoding", Encoding.UTF8);
                Set(req, "input_stream", body);
            }
            StringWriter output = new StringWriter();
            // Each call replaces HttpContext.Current; the returned writer collects whatever the
            // code under test writes to the response.
            HttpContext.Current = new HttpContext(req, new HttpResponse(output));
            return output;
        }

        static void Set(object o, string field, object value)
        {
            // GetField returns null for a name the runtime's type does not declare, and SetValue
            // on it then throws NullReferenceException.
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        static string Unique(string prefix)
        {
            // Eight hex digits of a new GUID, e.g. "年3f2a9c1d", so rows left by earlier runs never
            // clash by name.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static int Scalar(string sql, params string[] nameValue)
        {
            SubFields f = new SubFields();
            // Arguments come in name/value pairs, all bound as nvarchar(200); SQL Server converts
            // them for int columns.
            for (int i = 0; i < nameValue.Length; i += 2) f.Add(nameValue[i], nameValue[i + 1], "nvarchar", "200");
            return db.Scalar(sql, f);
        }

        static void Execute(string sql, params string[] nameValue)
        {
            SubFields f = new SubFields();
            for (int i = 0; i < nameValue.Length; i += 2) f.Add(nameValue[i], nameValue[i + 1], "nvarchar", "200");
            NewTable t = new NewTable();
            t.Add(HandleType.Sql, sql, f, "");
            // The statement is the failure message, so a failing insert names itself.
            Assert.True(db.ExecuteSql(t), sql);
        }

        static List<string> Column(NewGridView g, string column)
        {
            List<string> list = new List<string>();
            // Throws InvalidCastException unless the grid was bound to a DataTable.
            foreach (DataRow r in ((DataTable)g.DataSource).Rows) list.Add(r[column].ToString());
            return list;
        }

        [Fact]
        public void Years_are_added_listed_a_page_at_a_time_moved_down_and_deleted()
        {
            // Sets up HttpContext.Current before the data classes run.
            Request("/N25_Basic_Year.aspx", null);
            string a = Unique("年"), b = Unique("年");
            Assert.True(N25_Basic_Year.Insert(new N25_Basic_Year { YeaName = a }));
            Assert.True(N25_Basic_Year.Insert(new N25_Basic_Year { YeaName = b }));
            NewGridView g = new NewGridView { PageSize = 2 };
            NewPagerSub p = new NewPagerSub();

            N25_Basic_Year.BindPageData(null, g, p);
            // The count covers the whole table, since other tests and runs leave years behind.
            Assert.Equal(Scalar("select count(1) from N25_Basic_Year"), p.TotalCount);
            // b was inserted after a, so it sorts above a, and with two per page the first page
            // holds just these two.
            Assert.Equal(new[] { b, a }, Column(g, "YeaName"));   // newest (highest YeaSort) first

            // Moving row 0 down swaps it with row 1, so a comes first after rebinding.
            Assert.True(N25_Basic_Year.MoveDown(0, g));
            N25_Basic_Year.BindPageData(null, g, p);
            Assert.Equal(new[] { a, b }, Column(g, "YeaName"));

            // Page indexes start at 1; page 2 holds older years, so neither new year is on it.
            p.PageIndex = 2;
            N25_Basic_Year.BindPageData(null, g, p);
            Assert.DoesNotContain(a, Column(g, "YeaName"));
            // Holds only while the table has at least one year besides a and b.
            Assert.NotEmpty(Column(g, "YeaName"));

            string ida = Scalar("select YeaId from N25_Basic_Year where YeaName=@n", "n", a).ToString();
            string idb = Scalar("select YeaId from N25_Basic_Year where YeaName=@n", "n", b).ToString();
            Assert.True(N25_Basic_Year.Delete(new[] { ida, idb }));
            Assert.False(N25_Basic_Year.Exist(a));
            Assert.False(N25_Basic_Year.Exist(b));
        }

        [Fact]
        public void Grades_move_up_and_their_classes_list_a_page_at_a_time_move_and_delete()
        {
            Request("/N25_Basic_Class.aspx", null);
            string g1 = Unique("级"), g2 = Unique("级");
            Assert.True(N25_Basic_Grade.Insert(new N25_Basic_Grade { GraName = g1 }));
            Assert.True(N25_Basic_Grade.Insert(new N25_Basic_Grade { GraName = g2 }));
            // Page size 1000 keeps every grade on one page, so the last row is the newest.
            NewGridView g = new NewGridView { PageSize = 1000 };
            NewPagerSub p = new NewPagerSub();
            N25_Basic_Grade.BindPageData(null, g, p);
            int last = Column(g, "GraName").Count - 1;
            // GraSort ascending puts g1 second to last and g2 last.
            Assert.Equal(new[] { g1, g2 }, Column(g, "GraName").GetRange(last - 1, 2));   // GraSort asc: newest last
            // Moving the last row up swaps g2 above g1.
            Assert.True(N25_Basic_Grade.MoveUp(last, g));
            N25_Basic_Grade.BindPageData(null, g, p);
            Assert.Equal(new[] { g2, g1 }, Column(g, "GraName").GetRange(last - 1, 2));

            int graId = Scalar("select GraId from N25_Basic_Grade where GraName=@n", "n", g1);
            foreach (string c in new[] { "1班", "2班", "3班" })
                Assert.True(N25_Basic_Class.Insert(new N25_Basic_Class { ClaGraId = graId, ClaName = c, ClaCode = c }));
            Assert.True(N25_Basic_Class.Exist("2班", graId));
            NewGridView cg = new NewGridView { PageSize = 2 };
            NewPagerSub cp = new NewPagerSub();
            N25_Basic_Class src = new N25_Basic_Class { ClaGraId = graId };
            N25_Basic_Class.BindPageData(src, cg, cp);
            Assert.Equal(3, cp.TotalCount);
            // Three classes at two per page give two pages.
            Assert.Equal(2, cp.PageCount);
            Assert.Equal(new[] { "1班", "2班" }, Column(cg, "ClaName"));
            Assert.True(N25_Basic_Class.MoveDown(0, cg));
            N25_Basic_Class.BindPageData(src, cg, cp);
            Assert.Equal(new[] { "2班", "1班" }, Column(cg, "ClaName"));
            cp.PageIndex = 2;
            N25_Basic_Class.BindPageData(src, cg, cp);
            Assert.Equal(new[] { "3班" }, Column(cg, "ClaName"));

            List<string> ids = new List<string>();
            foreach (DataRow r in db.DataTable("select ClaId from N25_Basic_Class where ClaGraId=" + graId).Rows) ids.Add(r[0].ToString());
            Assert.True(N25_Basic_Class.Delete(ids.ToArray()));
            // With a grade id, Exist is asked whether any class of that grade is left.
            Assert.False(N25_Basic_Class.Exist(graId));
            Assert.True(N25_Basic_Grade.Delete(new[] { graId.ToString(), Scalar("select GraId from N25_Basic_Grade where GraName=@n", "n", g2).ToString() }));
            Assert.Equal(0, Scalar("select count(1) from N25_Basic_Grade where GraName=@a or GraName=@b", "a", g1, "b", g2));
        }

        [Fact]
        public void Departments_are_added_listed_newest_first_and_deleted()
        {
            Request("/N25_Basic_Department.aspx", null);
            string d = Unique("部");
            Assert.True(N25_Basic_Department.Insert(new N25_Basic_Department { DepName = d }));
            NewGridView g = new NewGridView { PageSize = 2 };
            NewPagerSub p = new NewPagerSub();
            N25_Basic_Department.BindPageData(null, g, p);
            Assert.Equal(d, Column(g, "DepName")[0]);
            Assert.Equal(Scalar("select count(1) from N25_Basic_Department"), p.TotalCount);
            Assert.True(N25_Basic_Department.Delete(new[] { g.DataKeys[0].Value.ToString() }));
            Assert.False(N25_Basic_Department.Exist(d));
        }

        [Fact]
        public void A_parent_is_added_to_a_student_listed_with_the_class_signs_in_and_changes_the_password()
        {
            Request("/N25_Student_Parents.aspx", null);
            int terId = N25_Basic_Term.GetN25_Basic_TermNow().TerId;
            // StuId is inserted explicitly, so the next free id is taken as max + 1.
            int stuId = Scalar("select isnull(max(StuId),0)+1 from N25_Student_Basic");
            int claId = Scalar("select min(ClaId) from N25_Basic_Class");
            string stuNo = Unique("S"), parNo = Unique("P");
            Execute("insert into N25_Student_Basic(StuId,StuItemNo,StuName) values(@id,@no,@name)", "id", stuId.ToString(), "no", stuNo, "name", "学生" + stuNo);
            Execute("insert into N25_Student_Change(ChaStuId,ChaTerId,ChaClaId) values(@s,@t,@c)", "s", stuId.ToString(), "t", terId.ToString(), "c", claId.ToString());
            Assert.Equal(claId.ToString(), N25_Student_Change.GetClaIdNow(stuId));

            N25_Student_Parents par = new N25_Student_Parents { ParStuId = stuId, ParItemNo = parNo, ParPwd = "111111", ParName = "家长", ParSex = "男", ParTel = "", ParAddress = "", ParRemark = "" };
            Assert.True(N25_Student_Parents.Insert(par));
            NewGridView g = new NewGridView { PageSize = 10 };
            // Empty strings leave name filters unset; the parent number, term and class narrow the
            // list to this one student.
            N25_Student_Parents.BindPageData(new N25_Student_Parents { StuName = "", ParItemNo = parNo, ParName = "" }, g, new NewPagerSub(), terId, claId, "");
            Assert.Equal(new[] { stuNo }, Column(g, "StuItemNo"));

            Assert.True(N25_Student_Parents.LoginCheck(parNo, "111111"));
            Assert.True(N25_Student_Parents.ModifyPwd(parNo, "111111", "222222"));
            Assert.False(N25_Student_Parents.LoginCheck(parNo, "111111"));
            Assert.True(N25_Student_Parents.LoginCheck(parNo, "222222"));
        }

        [Fact]
        public void A_student_is_added_to_a_class_of_the_current_term_and_moved_to_another()
        {
            // TerId 0 is read as no current term, so one is inserted before any class change can
            // point at it.
            if (TORLETOR_Basic_Term.GetTORLETOR_Basic_TermNow().TerId == 0)
                Execute("insert into TORLETOR_Basic_Term(TerId,TerNow,TerYeaId,TerName) values(1,1,1,@n)", "n", "第一学期");
            string grade = Unique("级");
            Execute("insert into TORLETOR_Basic_Grade(GraName,GraSort) values(@n,1)", "n", grade);
            string graId = Scalar("select GraId from TORLETOR_Basic_Grade where GraName=@n", "n", grade).ToString();
            Execute("insert into TORLETOR_Basic_Class(ClaGraId,ClaName,ClaSort) values(@g,'1班',1)", "g", graId);
            Execute("insert into TORLETOR_Basic_Class(ClaGraId,ClaName,ClaSort) values(@g,'2班',2)", "g", graId);
            int cla1 = Scalar("select min(ClaId) from TORLETOR_Basic_Class where ClaGraId=@g", "g", graId);
            int cla2 = Scalar("select max(ClaId) from TORLETOR_Basic_Class where ClaGraId=@g", "g", graId);

            // The add/edit page posts three resume rows, three family rows and the change record with the form.
            StringBuilder form = new StringBuilder("ChaStartSchoolDate=2024-09-01&ChaGraduationDate=&ChaSchoolTo=&ChaGapYearDate=&ChaGapYearReason="
                + "&ChaReinstatementDate=&ChaDropoutDate=&ChaDropoutReason=&ChaTransferDate=&ChaTransferSchool=");
            // Rows 1 to 3 each get every resume and family field, all empty.
            for (int i = 1; i <= 3; i++)
                form.AppendFormat("&ResDate_{0}=&ResDate_{0}_1=&ResDetails_{0}=&FamName_{0}=&FamAppellation_{0}=&FamAge_{0}=&FamPolitical_{0}=&FamDetails_{0}=&FamTel_{0}=", i);
            Request("/TORLETOR_Student_Basic_Handle.aspx", form.ToString());
            TORLETOR_Student_Basic src = new TORLETOR_Student_Basic();
            // Every writable string property starts as "" so none is null when Insert uses it.
            foreach (PropertyInfo pi in typeof(TORLETOR_Student_Basic).GetProperties())
                if (pi.PropertyType == typeof(string) && pi.CanWrite) pi.SetValue(src, "", null);
            src.StuItemNo = Unique("T");
            src.StuName = "学生";
            src.StuPwd = "123456";
            src.StuBirthDate = src.StuDate = DateTime.Today;
            src.ChaClaId = cla1;
            // One empty DataList serves all six list arguments: no list rows are given.
            DataList none = new DataList();
            Assert.True(TORLETOR_Student_Basic.Insert(src, none, none, none, none, none, none));
            int stuId = TORLETOR_Student_Basic.GetTORLETOR_Student_Basic(src.StuItemNo).StuId;
            Assert.True(TORLETOR_Student_Basic.LoginCheck(src.StuItemNo, "123456"));

            src.ChaClaId = cla2;
            // Updating with cla2 moves the student, and the filter on cla2 then finds exactly that
            // student.
            Assert.True(TORLETOR_Student_Basic.Update(src, none, none, none, none, none, none, stuId));
            NewGridView g = new NewGridView { PageSize = 10 };
            TORLETOR_Student_Basic filter = new TORLETOR_Student_Basic { StuName = "", StuItemNo = src.StuItemNo, startDate = "", endDate = "" };
            filter.ChaClaId = cla2;
            TORLETOR_Student_Basic.BindPageData(filter, g, new NewPagerSub());
            Assert.Equal(new[] { stuId.ToString() }, Column(g, "StuId"));

            Assert.True(TORLETOR_Student_Basic.Delete(new[] { stuId.ToString() }));
            // Deleting the student also removes its class change rows.
            Assert.Equal(0, Scalar("select count(1) from TORLETOR_Student_Change where ChaStuId=@s", "s", stuId.ToString()));
        }

        // N25Safe reads its user from the cookie User@25175 that the sign-in of the N25 pages writes.
        static string OnStart(string teaIsAdmin)
        {
            // The returned text is everything OnStart writes for this request.
            StringWriter output = Request("/Admin/N25_Basic_Year.aspx", null);
            // A fresh teacher on each call, id max + 1, so the admin flag under test is the only
            // one that matters.
            string teaId = Scalar("select isnull(max(TeaId),0)+1 from TORLETOR_Teachar_Basic").ToString();
            Execute("insert into TORLETOR_Teachar_Basic(TeaId,TeaIsAdmin,TeaDepId) values(@t,@a,-1)", "t", teaId, "a", teaIsAdmin);
            HttpCookie cookie = new HttpCookie("User@25175");
            // The user value is "t" followed by the teacher id; every value is serialized the way
            // sign-in writes it.
            cookie.Values.Add("User", Sharing.utils.Serialize("t" + teaId));
            cookie.Values.Add("UserPwd", Sharing.utils.Serialize("123456"));
            cookie.Values.Add("UserType", Sharing.utils.Serialize("Teachar"));
            cookie.Values.Add("Id", Sharing.utils.Serialize(teaId));
            HttpContext.Current.Request.Cookies.Add(cookie);
            Page page = new Page();
            // A Page built outside a request has no context, so context and request are set by
            // reflection.
            Set(page, "_context", HttpContext.Current);
            Set(page, "_request", HttpContext.Current.Request);
            N25Safe.OnStart(page);
            return output.ToString();
        }

        [Fact]
        public void OnStart_refuses_a_teacher_without_rights_to_the_page_and_lets_an_administrator_through()
        {
            Assert.Contains("抱歉!您的权限不能访问该页面", OnStart("0"));
            Assert.DoesNotContain("权限", OnStart("1"));
        }

        [Fact]
        public void A_NewTree_request_through_AjaxManager_adds_a_child_node_to_the_category_table()
        {
            // The next free id; the child is expected at root + 1, e.g. root 41 gives "True:42".
            int root = Scalar("select isnull(max(PerId),0)+1 from TORLETOR_Permissions_Basic");
            Execute("insert into TORLETOR_Permissions_Basic(PerId,PerName,PerParentId,PerControls) values(@id,@n,0,'')", "id", root.ToString(), "n", Unique("权限"));
            StringWriter output = Request("/Admin/Permissions.aspx",
                "AjaxNamespace=Tree&AjaxMethod=AddNodeChildTree&CategoryID=" + root + "&FatherID=0&CategoryName=" + HttpUtility.UrlEncode("子节点"));
            NewTree tree = new NewTree { DriverType = "SOLLAZO_School", Table = "TORLETOR_Permissions_Basic", CategoryID = "PerId", CategoryName = "PerName", FatherID = "PerParentId" };

            // Registering answers the current request at once, so the response is read only after
            // this call.
            AjaxManager.Register(typeof(NewTree), tree);

            Assert.Equal("True:" + (root + 1), output.ToString());
            Assert.Equal(root + 1, Scalar("select PerId from TORLETOR_Permissions_Basic where PerParentId=@p and PerName=@n", "p", root.ToString(), "n", "子节点"));
        }
    }
}
