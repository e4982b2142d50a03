using System;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>School record libraries (010 DB_DAL through 011 DB_DLL, 023 N25Traditional) against the stand-in database.</summary>
    public class SchoolRecordTests
    {
        // A number no seed row uses, so each test finds its own rows.
        static readonly int U = new Random().Next(100000, 900000);

        // PageHarness.Db: the harness keeps the tests' settings once HttpRuntime (the model cache) starts.
        static int Id(string sql)
        {
            // Reads the first column of the first row. A query that finds no row throws here, so
            // an insert that silently did nothing fails the test at its lookup.
            return int.Parse(PageHarness.Db.DataTable(sql).Rows[0][0].ToString());
        }

        static void Run(string sql)
        {
            // Asserting true makes a rejected statement stop the test where it was sent.
            Assert.True(PageHarness.Db.ExecuteSql(new List<string> { sql }));
        }

        [Fact]
        public void Mental_table_with_topics_and_choices_is_deleted_as_a_whole()
        {
            DB_DLL.N25_Mental_Table tables = new DB_DLL.N25_Mental_Table();
            string name = "心理测试" + U;
            Assert.Equal(1, tables.Add(new DB_Model.N25_Mental_Table { TabName = name, TabTime = DateTime.Today, TabSort = 1 }));
            // Add returns the count of affected rows (1), not the new key, so the key is read back
            // through the name made unique by U.
            int tab = Id("select TabId from N25_Mental_Table where TabName='" + name + "'");
            // Neither TabTime nor TabSort is set on this model. Only Tabcktime is checked
            // afterwards.
            Assert.Equal(1, tables.Update_1(new DB_Model.N25_Mental_Table { TabId = tab, TabName = name, TabIntroduction = "简介", Tabzhidaoyu = "指导语", Tabcktime = 20 }));
            Assert.Equal(20, tables.GetModel(tab).Tabcktime);

            Assert.Equal(1, new DB_DLL.N25_Mental_Topic().Add(new DB_Model.N25_Mental_Topic { TopTabId = tab, TopName = "你常感到紧张吗", TopSort = 1 }));
            int top = Id("select TopId from N25_Mental_Topic where TopTabId=" + tab);
            DB_DLL.N25_Mental_Choose choices = new DB_DLL.N25_Mental_Choose();
            Assert.Equal(1, choices.Add(new DB_Model.N25_Mental_Choose { ChoTopId = top, ChoName = "是", ChoScore = 2, ChoSort = 1 }));
            Assert.Equal(1, choices.Add(new DB_Model.N25_Mental_Choose { ChoTopId = top, ChoName = "否", ChoScore = 0, ChoSort = 2 }));
            // GetCount takes a whole select and counts the rows it returns.
            Assert.Equal(2, choices.GetCount("select * from N25_Mental_Choose where ChoTopId=" + top));

            // Deleting the table alone must take its topic and both choices with it, as the three
            // asserts after it require.
            Assert.Equal(1, tables.Deletemore(new List<int> { tab }));
            Assert.Equal(0, choices.GetCount("select * from N25_Mental_Choose where ChoTopId=" + top));
            Assert.Null(new DB_DLL.N25_Mental_Topic().GetModel(top));
            Assert.Null(tables.GetModel(tab));
        }

        [Fact]
        public void A_mental_table_just_added_is_read_back()
        {
            DB_DLL.N25_Mental_Table tables = new DB_DLL.N25_Mental_Table();
            Assert.Equal(1, tables.Add(new DB_Model.N25_Mental_Table { TabName = "新测试" + U, TabTime = DateTime.Today, TabSort = 1 }));
            // Tabcktime is left unset on Add and must read back as 0.
            Assert.Equal(0, tables.GetModel(Id("select TabId from N25_Mental_Table where TabName='新测试" + U + "'")).Tabcktime);
        }

        [Fact]
        public void Deleting_a_search_record_deletes_the_points_of_that_sitting_only()
        {
            DB_DLL.N25_Mental_Point points = new DB_DLL.N25_Mental_Point();
            DB_DLL.N25_Mental_Serch serches = new DB_DLL.N25_Mental_Serch();
            // These are two sittings a week apart by the same student on table 7. Each writes two
            // points and one search row.
            DateTime first = new DateTime(2024, 3, 1, 9, 0, 0), second = new DateTime(2024, 3, 8, 9, 0, 0);
            foreach (DateTime when in new[] { first, second })
            {
                for (int top = 1; top <= 2; top++)
                    Assert.Equal(1, points.Add(new DB_Model.N25_Mental_Point { PoiTerId = 1, PoiStuId = U, PoiTabId = 7, PoiTopId = top, PoiChoId = top, PoiAddDate = when, Poiusetime = "120" }));
                Assert.Equal(1, serches.Add(new DB_Model.N25_Mental_Serch { SerTerId = 1, SerStuId = U, SerTabId = 7, SerAddDate = when, Serusetime = "120" }));
            }
            // The lowest SerId is taken to be the first sitting, and the next assert checks that
            // assumption.
            int ser = Id("select min(SerId) from N25_Mental_Serch where SerStuId=" + U);
            Assert.Equal(first, serches.GetModel(ser).SerAddDate);

            // The four lists are read by position. They hold this record's id and the 1, U and 7
            // it was added with.
            Assert.Equal(1, serches.Deletemore(new List<int> { ser }, new List<int> { 1 }, new List<int> { U }, new List<int> { 7 }));
            Assert.Equal(1, serches.GetCount("select * from N25_Mental_Serch where SerStuId=" + U));
            // 2 sittings × 2 topics = 4 points. The rows differ only in PoiAddDate, so the 2 left
            // must be those of the second sitting.
            Assert.Equal(2, points.GetCount("select * from N25_Mental_Point where PoiStuId=" + U));
        }

        [Fact]
        public void Teacher_records_are_added_checked_and_counted()
        {
            DateTime day = new DateTime(2024, 3, 1);
            DB_DLL.N25_Teachar_Listen listen = new DB_DLL.N25_Teachar_Listen();
            Assert.Equal(1, listen.Add(new DB_Model.N25_Teachar_Listen { LisTitle = "公开课", LisTerId = 1, LisClaId = 1, LisCouId = 1, LisTeaId = 2, ListActionType = "", ListStyleBooks = "", LisItemNo = "", LisContent = "听课记录", LisPurset = "", LisAKey = "", LisDifficulty = "", LisDoubt = "", LisRemark = "", LisFromTeaId = U, LisChkTeaId = 1, LisDate = day, LisFile = "" }));
            int lis = Id("select LisID from N25_Teachar_Listen where LisFromTeaId=" + U);
            // The "1" passed here is what the count below finds in LisChkStutas.
            Assert.Equal(1, listen.Update_field_Agecheck(new List<int> { lis }, "1"));
            Assert.Equal(1, listen.GetCount("select * from N25_Teachar_Listen where LisFromTeaId=" + U + " and LisChkStutas=1"));
            // GetModel_detail resolves LisTeaId 2 to the name of the seeded teacher with that id.
            Assert.Equal("张老师", listen.GetModel_detail(lis).LisTeaId_name);

            DB_DLL.N25_Teachar_Copy copy = new DB_DLL.N25_Teachar_Copy();
            Assert.Equal(1, copy.Add(new DB_Model.N25_Teachar_Copy { CopTerId = 1, CopClaId = 1, CopCouId = 1, CopItemNo = "", CopContent = "教案", CopTime = day, CopFromTeaId = U, CopChkTeaId = 1, CopFile = "" }));
            int cop = Id("select CopId from N25_Teachar_Copy where CopFromTeaId=" + U);
            Assert.Equal(1, copy.Update_field_Agecheck(new List<int> { cop }, "1"));
            Assert.Equal(1, copy.GetCount("select * from N25_Teachar_Copy where CopFromTeaId=" + U + " and CopChkStutas=1"));
            // CopChkTeaId 1 resolves to the seeded administrator's name.
            Assert.Equal("管理员", copy.GetModel_detail(cop).CopChkTeaId_name);

            DB_DLL.N25_Teachar_Director director = new DB_DLL.N25_Teachar_Director();
            Assert.Equal(1, director.Add(new DB_Model.N25_Teachar_Director { DirTerId = 1, DirMonth = 3, DirTeaId = U, DirChageDetails = "班务", DirChageClass = 1, DirChageDate = day }));
            int dir = Id("select DirId from N25_Teachar_Director where DirTeaId=" + U);
            Assert.Equal(1, director.Update_field_dircheck(new List<int> { dir }, "1"));
            Assert.Equal(1, director.GetCount("select * from N25_Teachar_Director where DirTeaId=" + U + " and Dircheck=1"));

            DB_DLL.N25_Teachar_Mentality mentality = new DB_DLL.N25_Teachar_Mentality();
            Assert.Equal(1, mentality.Add(new DB_Model.N25_Teachar_Mentality { MenTerId = 1, MenMonth = 3, MenTeaId = U, MenNumber = 4, MenRemark = "谈心", MenDate = day }));
            int men = Id("select MenId from N25_Teachar_Mentality where MenTeaId=" + U);
            Assert.Equal(1, mentality.Update_field_Mencheck(new List<int> { men }, "1"));
            Assert.Equal(1, mentality.GetCount("select * from N25_Teachar_Mentality where MenTeaId=" + U + " and Mencheck=1"));

            DB_DLL.N25_Teachar_Agent_DLL agent = new DB_DLL.N25_Teachar_Agent_DLL();
            Assert.Equal(1, agent.Add(new DB_Model.N25_Teachar_Agent { AgeTerId = 1, AgeMonth = 3, AgeTeaId = U, AgeDay = 2, AgeWorkDetails = "代课", AgeDate = day }));
            int age = Id("select AgeId from N25_Teachar_Agent where AgeTeaId=" + U);
            Assert.Equal(1, agent.Update_field_Agecheck(new List<int> { age }, "1"));
            Assert.Equal(1, agent.GetCount("select * from N25_Teachar_Agent where AgeTeaId=" + U + " and Agecheck=1"));
            Assert.Equal(2, agent.GetModel(age).AgeDay);
        }

        [Fact]
        public void Preset_and_contest_configurations_are_saved_and_changed()
        {
            DateTime begin = new DateTime(2024, 3, 1), end = new DateTime(2024, 3, 31);
            DB_DLL.N25_Basic_Preset_Config preset = new DB_DLL.N25_Basic_Preset_Config();
            Assert.Equal(1, preset.Add(new DB_Model.N25_Basic_Preset_Config { Con_TerId = U, Con_Grade = 1, Con_BeginTime = begin, Con_EndTime = end, Con_chk_days = 3, Con_Score_Day = end }));
            // Con_TerId carries U, so this lookup finds only the row just added.
            DB_Model.N25_Basic_Preset_Config p = preset.GetModel(Id("select Con_Id from N25_Basic_Preset_Config where Con_TerId=" + U));
            p.Con_chk_days = 5;
            // Update writes the fetched model back under its own Con_Id.
            Assert.Equal(1, preset.Update(p));
            Assert.Equal(5, preset.GetModel(p.Con_Id).Con_chk_days);

            DB_DLL.N25_Basic_Preset_stuchoose_Config choose = new DB_DLL.N25_Basic_Preset_stuchoose_Config();
            Assert.Equal(1, choose.Add(new DB_Model.N25_Basic_Preset_stuchoose_Config { Con_TerID = U, Con_Grade = 2, Con_BeginTime = begin, Con_EndTime = end, Con_AddDate = begin }));
            DB_Model.N25_Basic_Preset_stuchoose_Config c = choose.GetModel(Id("select Con_Id from N25_Basic_Preset_stuchoose_Config where Con_TerId=" + U));
            Assert.Equal(end, c.Con_EndTime);

            DB_DLL.N25_Traditional_Config contest = new DB_DLL.N25_Traditional_Config();
            Assert.Equal(1, contest.Add(new DB_Model.N25_Traditional_Config { ConTerId = U, ConBeginTime = begin, ConEndTime = end }));
            DB_Model.N25_Traditional_Config t = contest.GetModel(Id("select ConId from N25_Traditional_Config where ConTerId=" + U));
            t.ConEndTime = end.AddDays(7);
            Assert.Equal(1, contest.Update(t));
            Assert.Equal(end.AddDays(7), contest.GetModel(t.ConId).ConEndTime);
        }

        [Fact]
        public void Weekly_class_contest_ranks_the_classes_of_a_grade_from_their_scores()
        {
            int grade = Id("select GraId from N25_Basic_Grade where GraName='初一'");
            string[] codes = { "07", "12", "15" };
            // All three classes share a name and sort, so each is told apart only by its code.
            foreach (string code in codes)
                Run("insert into N25_Basic_Class(ClaGraId,ClaName,ClaCode,ClaSort) values(" + grade + ",'测试班','" + code + "',9)");
            string week1 = "2024-03-04~2024-03-10", week2 = "2024-03-11~2024-03-17";
            // Week 1 gives 95/95/90: codes 07 and 12 tie. Week 2 gives 80/99/90: 12 wins. Over
            // both weeks the totals are 175/194/180, so 12 wins again.
            double[][] totals = { new double[] { 95, 95, 90 }, new double[] { 80, 99, 90 } };
            for (int w = 0; w < 2; w++)
                for (int i = 0; i < 3; i++)
                    Run("insert into N25_Traditional_Stats(StaDate,StaTerId,StaTotal,StaClaId) values('" + (w == 0 ? week1 : week2) + "'," + U + "," + totals[w][i]
                        + ",(select max(ClaId) from N25_Basic_Class where ClaGraId=" + grade + " and ClaCode='" + codes[i] + "'))");

            SqlDBOperate.N25Traditional contest = new SqlDBOperate.N25Traditional();
            // tied leaders both win; a code below 10 loses its leading zero
            Assert.Equal("7/12/", contest.GetSingleWeek(grade.ToString(), U.ToString(), week1));
            Assert.Equal("12/", contest.GetSingleWeek(grade.ToString(), U.ToString(), week2));
            Assert.Equal("12/", contest.Get_DoubleWeek_winner(grade.ToString(), U.ToString(), week1, week2));
            // Only weeks with stats for term U are listed, latest first, each followed by "|".
            Assert.Equal(week2 + "|" + week1 + "|", contest.GetSingleWeek_time(U.ToString()));
        }

        [Fact]
        public void GetModelByCache_returns_the_cached_model_on_the_second_call()
        {
            DB_DLL.N25_Mental_Config configs = new DB_DLL.N25_Mental_Config();
            Assert.Equal(1, configs.Add(new DB_Model.N25_Mental_Config { ConTerId = U, ConTeaId = 2, ConTeaDep = 1, ConDate = DateTime.Today }));
            int id = Id("select ConId from N25_Mental_Config where ConTerId=" + U);
            // The first call fills the cache. The update below goes around the library, so only
            // GetModel can see it.
            DB_Model.N25_Mental_Config first = configs.GetModelByCache(id);
            Run("update N25_Mental_Config set ConTeaId=1 where ConId=" + id);
            // The cache hands back the very same instance, not a copy.
            Assert.Same(first, configs.GetModelByCache(id));
            Assert.Equal(2, configs.GetModelByCache(id).ConTeaId);
            Assert.Equal(1, configs.GetModel(id).ConTeaId);
        }

        [Fact]
        public void GetModelByCache_of_two_classes_gives_each_its_own_model_of_the_same_id()
        {
            // Both rows get the explicit key U in different tables. The months (3 and 4) differ,
            // so a cache shared by key across classes would fail one of the two asserts.
            Run("insert into N25_Teachar_Director(DirId,DirTerId,DirMonth,DirTeaId,DirChageClass,DirChageDate,DirDepartment,DirDepartmentmanager,DirheadDepartment,Dirheadmaster,Dircheck) values(" + U + ",1,3,1,1,'2024-03-01',0,0,0,0,0)");
            Run("insert into N25_Teachar_Mentality(MenId,MenTerId,MenMonth,MenTeaId,MenNumber,MenDate,MenDepartment,MenDepartmentmanager,MenheadDepartment,Menheadmaster,Mencheck) values(" + U + ",1,4,1,1,'2024-03-01',0,0,0,0,0)");
            Assert.Equal(3, new DB_DLL.N25_Teachar_Director().GetModelByCache(U).DirMonth);
            Assert.Equal(4, new DB_DLL.N25_Teachar_Mentality().GetModelByCache(U).MenMonth);
        }
    }
}
