using System;
using System.Collections.Generic;
using System.Data;
using DataBase;
using OnLineTest_Model;
using Xunit;

namespace Tests
{
    // The exam tables through OnLineTest_BLL as the pages call it: add, read back, update, delete.
    public class ExamModelTests
    {
        /// <summary>
        /// The one connection every test here shares; it serves only the id lookups in AddTwo and
        /// the next-RoleId query.
        /// </summary>
        static readonly SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        // Adds two rows under new unique names (digits, as some name columns are numbers);
        // Add answers 1/0, so the ids are looked up by name.
        static int[] AddTwo(Func<string, int, int> add, string idSql)
        {
            int[] id = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // Masking off the sign bit keeps the hash non-negative, so the name is all digits
                // with no leading minus and can go into a numeric column.
                string n = (Guid.NewGuid().GetHashCode() & 0x7fffffff).ToString();
                // i is passed through so that row i can point at parent i. Chapter i is given
                // subject s[i].
                Assert.Equal(1, add(n, i));
                List<SqlParameter2> p = new List<SqlParameter2>();
                p.Add(new SqlParameter2("@n", n, SqlDbType.NVarChar, "0"));
                // idSql must take the single @n parameter and return the id in its first column.
                // If no row matches, Rows[0] throws. If two runs drew the same name, the first row
                // found is used.
                id[i] = int.Parse(db.DataTable(new SqlServerPara2(idSql, p)).Rows[0][0].ToString());
            }
            return id;
        }

        // Deletemore takes the rows of the ids it is given and leaves the others.
        static void DeletemoreTakesJust<T>(Func<List<int>, int> deletemore, Func<int, T> get, int gone, int kept) where T : class
        {
            // A one-id list must report 1. The get calls then show that only that id's row went.
            Assert.Equal(1, deletemore(new List<int> { gone }));
            Assert.Null(get(gone));
            Assert.NotNull(get(kept));
        }

        [Fact]
        public void Subjects_and_chapters_and_a_subject_takes_its_chapters_with_it()
        {
            OnLineTest_BLL.tbl_subject subjects = new OnLineTest_BLL.tbl_subject();
            OnLineTest_BLL.tbl_chapter chapters = new OnLineTest_BLL.tbl_chapter();
            int[] s = AddTwo((n, i) => subjects.Add(new tbl_subject { Subject_no = n, Subject_name = n, Sub_CreatTime = DateTime.Today, Sub_State = "可用" }),
                "select Sub_id from tbl_subject where Subject_name=@n");
            // Chapter i belongs to subject i, so deleting s[0] can later be checked against c[0]
            // gone and c[1] kept.
            int[] c = AddTwo((n, i) => chapters.Add(new tbl_chapter { Chapter_no = n, Chapter_name = n, Cha_Sub_id = s[i], Cha_CreateTime = DateTime.Today, Cha_State = "可用" }),
                "select Cha_Id from tbl_chapter where Chapter_name=@n");
            tbl_subject sub = subjects.GetModel(s[0]);
            Assert.Equal(DateTime.Today, sub.Sub_CreatTime);
            sub.Sub_State = "停用";
            Assert.Equal(1, subjects.Update(sub));
            Assert.Equal("停用", subjects.GetModel(s[0]).Sub_State);
            tbl_chapter ch = chapters.GetModel(c[1]);
            Assert.Equal(s[1], ch.Cha_Sub_id);
            ch.Chapter_name = "第一章";
            Assert.Equal(1, chapters.Update(ch));
            Assert.Equal("第一章", chapters.GetModel(c[1]).Chapter_name);

            // Removing subject s[0] also removes its chapter c[0]. Chapter c[1] under s[1] has to
            // survive.
            DeletemoreTakesJust(subjects.Deletemore, subjects.GetModel, s[0], s[1]);
            Assert.Null(chapters.GetModel(c[0]));
            Assert.NotNull(chapters.GetModel(c[1]));
            Assert.Equal(1, chapters.Deletemore(new List<int> { c[1] }));
            Assert.Null(chapters.GetModel(c[1]));
            Assert.NotNull(subjects.GetModel(s[1]));
            // Cleanup only; its result is not checked.
            subjects.Deletemore(new List<int> { s[1] });
        }

        [Fact]
        public void Question_types()
        {
            OnLineTest_BLL.tbl_Topic_type types = new OnLineTest_BLL.tbl_Topic_type();
            int[] t = AddTwo((n, i) => types.Add(new tbl_Topic_type { Typ_name = n, Typ_state = "可用", Typ_val = 1 }),
                "select TypId from tbl_Topic_type where Typ_name=@n");
            tbl_Topic_type m = types.GetModel(t[0]);
            Assert.Equal(1, m.Typ_val);
            m.Typ_val = 2;
            Assert.Equal(1, types.Update(m));
            Assert.Equal(2, types.GetModel(t[0]).Typ_val);

            DeletemoreTakesJust(types.Deletemore, types.GetModel, t[0], t[1]);
            types.Deletemore(new List<int> { t[1] });
        }

        [Fact]
        public void Papers_with_their_sections_and_chosen_questions_and_a_paper_takes_its_sections_with_it()
        {
            OnLineTest_BLL.tbl_paper papers = new OnLineTest_BLL.tbl_paper();
            OnLineTest_BLL.tbl_paper_make sections = new OnLineTest_BLL.tbl_paper_make();
            OnLineTest_BLL.tbl_paper_ChooseTopic chosen = new OnLineTest_BLL.tbl_paper_ChooseTopic();
            int[] p = AddTwo((n, i) => papers.Add(new tbl_paper { Paper_no = n, Paper_name = n, Pap_type = "1", Pap_state = "可用", Pap_CreatTime = DateTime.Today, Pap_chuti = "0", Pap_Detail = "", Paper_allscores = 100, Paper_leibie = 1 }),
                "select Pap_id from tbl_paper where Paper_name=@n");
            // Both sections sit under p[0], so m[1] can later show that deleting a paper removes
            // the sections left under it.
            int[] m = AddTwo((n, i) => sections.Add(new tbl_paper_make { TidPaperid = p[0], TidType = 1, TidTitle = n, Tid_sTitle = "", Tid_xuhao = "一", Tid_Score = 2, Tid_Count = 5, Tid_Detail = "", Tid_chouti = "0" }),
                "select Tid from tbl_paper_make where TidTitle=@n");
            // These rows are not tied to the papers above; Gorder carries the unique name instead.
            int[] g = AddTwo((n, i) => chosen.Add(new tbl_paper_ChooseTopic { Gno = 1, Gtopid = 1, Gorder = n, Gstate = "0" }),
                "select Gid from tbl_paper_ChooseTopic where Gorder=@n");
            tbl_paper pap = papers.GetModel(p[0]);
            pap.Pap_state = "停用";
            Assert.Equal(1, papers.Update(pap));
            Assert.Equal("停用", papers.GetModel(p[0]).Pap_state);
            tbl_paper_make sec = sections.GetModel(m[0]);
            Assert.Equal(p[0], sec.TidPaperid);
            sec.Tid_Score = 4;
            Assert.Equal(1, sections.Update(sec));
            Assert.Equal(4, sections.GetModel(m[0]).Tid_Score);
            tbl_paper_ChooseTopic cho = chosen.GetModel(g[0]);
            cho.Gstate = "1";
            Assert.Equal(1, chosen.Update(cho));
            Assert.Equal("1", chosen.GetModel(g[0]).Gstate);

            DeletemoreTakesJust(chosen.Deletemore, chosen.GetModel, g[0], g[1]);
            DeletemoreTakesJust(sections.Deletemore, sections.GetModel, m[0], m[1]);
            DeletemoreTakesJust(papers.Deletemore, papers.GetModel, p[0], p[1]);
            Assert.Null(sections.GetModel(m[1]));
            // Delete is the single-id path, beside Deletemore for lists.
            Assert.Equal(1, papers.Delete(p[1]));
            Assert.Null(papers.GetModel(p[1]));
            chosen.Deletemore(new List<int> { g[1] });
        }

        [Fact]
        public void Exam_plans()
        {
            OnLineTest_BLL.tbl_test plans = new OnLineTest_BLL.tbl_test();
            DateTime begin = new DateTime(2024, 5, 6, 8, 30, 0);
            int[] t = AddTwo((n, i) => plans.Add(new tbl_test { Tst_type = 1, Tst_name = n, Tst_time = 60, Tst_cishu = 1, Tst_score = 100, Tst_pass = 60, Tst_timebegin = begin, Tst_timeend = begin.AddDays(1), Tst_look = "", Tst_papermoder = "0", Tst_papid = 1, Tst_bk = "", Tst_usercishu = 1 }),
                "select Tst_Id from tbl_test where Tst_name=@n");
            tbl_test m = plans.GetModel(t[0]);
            // Read back exactly, so the stored end must keep its time of day.
            Assert.Equal(begin.AddDays(1), m.Tst_timeend);
            m.Tst_pass = 70;
            Assert.Equal(1, plans.Update(m));
            Assert.Equal(70, plans.GetModel(t[0]).Tst_pass);

            DeletemoreTakesJust(plans.Deletemore, plans.GetModel, t[0], t[1]);
            Assert.Equal(1, plans.Delete(t[1]));
            Assert.Null(plans.GetModel(t[1]));
        }

        [Fact]
        public void Practice_plans()
        {
            OnLineTest_BLL.tbl_Practice_order plans = new OnLineTest_BLL.tbl_Practice_order();
            int[] t = AddTwo((n, i) => plans.Add(new tbl_Practice_order { Pra_type = 1, Pra_name = n, Pra_time = 30, Pra_score = 100, Pra_pass = 60, Pra_papermoder = "0", Pra_papid = 1, Pra_bk = "", Pra_showanswer = "1" }),
                "select Pra_Id from tbl_Practice_order where Pra_name=@n");
            tbl_Practice_order m = plans.GetModel(t[0]);
            Assert.Equal("1", m.Pra_showanswer);
            m.Pra_showanswer = "0";
            Assert.Equal(1, plans.Update(m));
            Assert.Equal("0", plans.GetModel(t[0]).Pra_showanswer);

            DeletemoreTakesJust(plans.Deletemore, plans.GetModel, t[0], t[1]);
            Assert.Equal(1, plans.Delete(t[1]));
            Assert.Null(plans.GetModel(t[1]));
        }

        [Fact]
        public void Roles_and_TORLETOR_Role_edits_the_same_N25_Role_row()
        {
            OnLineTest_BLL.N25_Role roles = new OnLineTest_BLL.N25_Role();
            // N25_Role_add takes the next RoleId this way.
            int r = int.Parse(db.DataTable("select isnull(max(RoleId),0)+1 from N25_Role").Rows[0].ItemArray[0].ToString());
            // The test supplies the ids r and r+1, because AddTwo calls add with i = 0 and then i
            // = 1. Each RoleId must be free at insert time.
            int[] t = AddTwo((n, i) => roles.Add(new N25_Role { RoleId = r + i, RoleName = n, RoleDetail = "", Rol_sort = "1" }),
                "select RoleId from N25_Role where RoleName=@n");
            OnLineTest_BLL.TORLETOR_Role torletor = new OnLineTest_BLL.TORLETOR_Role();
            // The row is read and written through TORLETOR_Role and then checked through N25_Role,
            // so both classes must map the same table.
            TORLETOR_Role m = torletor.GetModel(t[0]);
            m.RoleDetail = "教师";
            Assert.Equal(1, torletor.Update(m));
            Assert.Equal("教师", roles.GetModel(t[0]).RoleDetail);

            DeletemoreTakesJust(roles.Deletemore, roles.GetModel, t[0], t[1]);
            Assert.Equal(1, roles.Delete(t[1]));
            Assert.Null(roles.GetModel(t[1]));
        }
    }
}
