using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Logic;
using Xunit;

namespace Tests
{
    // The SQL Server stand-in (stubs/SqlServer), reached through the site's own Logic.DbFactory / IDb.
    public class SqlServerStandInTests
    {
        /// <summary>
        /// Each test takes a fresh IDb from the factory by the site's connection name.
        /// </summary>
        static IDb Db() { return new DbFactory().DriverDb("SOLLAZO_School"); }

        // Logic's error path logs through HttpContext.Current.Server.MapPath("~/ErrLog"): a request of the page harness.
        static void Context()
        {
            // Opening any page gives the logger an HttpContext. Tests that provoke an error call
            // this first.
            PageHarness.Open<System.Web.UI.Page>("x.aspx");
        }

        [Fact]
        public void Insert_select_scalar_update_and_delete_go_through_the_stand_in()
        {
            IDb db = Db();
            Assert.True(db.ExecuteSql("insert into N25_Basic_Year(YeaName,YeaSort,YeaDate) values('h1-学年',7,'2011-5-1')"));
            // The row was inserted as 'h1-…' and is found as 'H1-…', so string comparison ignores
            // case.
            DataTable dt = db.DataTable("select * from N25_Basic_Year where YeaName='H1-学年'");
            Assert.Equal(1, dt.Rows.Count);
            // A boxed value only equals 7 if the column comes back as int, so this also pins the
            // type.
            Assert.Equal(7, dt.Rows[0]["YeaSort"]);
            Assert.Equal(new DateTime(2011, 5, 1), dt.Rows[0]["YeaDate"]);
            int id = (int)dt.Rows[0]["YeaId"];
            Assert.Equal(1, db.Scalar("select count(*) from N25_Basic_Year where YeaId=" + id));
            // The max YeaSort of one row is 7, and 7 + 1 = 8.
            Assert.Equal(8, db.Scalar("select isnull(max(YeaSort),0)+1 from N25_Basic_Year where YeaId=" + id));
            // The key is compared to a quoted string and still matches. The sort then becomes 7 +
            // 2 = 9.
            Assert.True(db.ExecuteSql("update N25_Basic_Year set YeaSort=YeaSort+2 where YeaId='" + id + "'"));
            Assert.Equal(9, db.DataRow("select YeaSort from N25_Basic_Year where YeaId=" + id)[0]);
            Assert.True(db.ExecuteSql("delete from N25_Basic_Year where YeaId=" + id));
            Assert.Equal(0, db.Scalar("select count(1) from N25_Basic_Year where YeaId=" + id));
        }

        [Fact]
        public void ExecuteSql_list_commits_or_rolls_back_as_one_transaction()
        {
            Context();
            IDb db = Db();
            // DepName takes duplicates, so both identical inserts succeed.
            Assert.True(db.ExecuteSql(new List<string> {
                "insert into N25_Basic_Department(DepName) values('h1-tx')", "insert into N25_Basic_Department(DepName) values('h1-tx')" }));
            // The second delete fails, so the first is rolled back and both rows stay.
            Assert.False(db.ExecuteSql(new List<string> {
                "delete from N25_Basic_Department where DepName='h1-tx'", "delete from NoSuchTable" }));
            Assert.Equal(2, db.Scalar("select count(*) from N25_Basic_Department where DepName='h1-tx'"));
        }

        [Fact]
        public void A_failing_statement_is_false_from_ExecuteSql()
        {
            Context();
            Assert.False(Db().ExecuteSql("update N25_Basic_Grade set NoSuchColumn=1"));
        }

        [Fact]
        public void DataTable_takes_SubFields_as_typed_parameters()
        {
            IDb db = Db();
            Assert.True(db.ExecuteSql("insert into N25_Basic_Grade(GraName,GraSort,GraDate) values('h1-参数',3,'2012-03-04')"));
            SubFields f = new SubFields();
            // SubFields.Add takes name, value, type and size. The parameter names carry no @,
            // while the SQL refers to them with it.
            f.Add("GraName", "h1-参数", "nvarchar", "50");
            f.Add("GraSort", "3", "int", "4");
            // '2012-3-4' as a datetime parameter must equal the stored '2012-03-04'.
            f.Add("GraDate", "2012-3-4", "datetime", "8");
            DataTable dt = db.DataTable("select GraName,GraSort from N25_Basic_Grade where GraName=@GraName and GraSort=@GraSort and GraDate=@GraDate", f);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("h1-参数", dt.Rows[0]["GraName"]);
        }

        [Fact]
        public void Top_in_a_sub_query_pages_as_SQL_Server_does()
        {
            IDb db = Db();
            for (int i = 1; i <= 5; i++)
                db.ExecuteSql("insert into N25_Basic_Class(ClaName,ClaSort) values('h1-page'," + i + ")");
            // The inner top 2 skips ClaSort 1 and 2 and the outer top 2 takes the next page, so 3
            // and 4. This relies on the inner order by being honoured.
            DataTable dt = db.DataTable("select top 2 ClaSort from N25_Basic_Class where ClaName='h1-page' and ClaId not in (select top 2 ClaId from N25_Basic_Class where ClaName='h1-page' order by ClaSort) order by ClaSort");
            Assert.Equal(new object[] { 3, 4 }, new[] { dt.Rows[0][0], dt.Rows[1][0] });
            // The outer top 1 over N25_Basic_Grade needs at least one grade row. The smallest
            // ClaSort above 2 is 3.
            Assert.Equal(3, db.Scalar("select top 1 (select top 1 ClaSort from N25_Basic_Class where ClaName='h1-page' and ClaSort>2 order by ClaSort) from N25_Basic_Grade"));
        }

        [Fact]
        public void Plus_joins_strings_and_adds_numbers()
        {
            IDb db = Db();
            db.ExecuteSql("insert into N25_Basic_Class(ClaName,ClaCode,ClaSort) values('h1-plus','07',4)");
            // + joins when both sides are strings and adds when they are numbers. The code '07'
            // stays text and keeps its zero: s = 4 + 1 + 1 = 6, and c = '11' + '07'.
            DataRow r = db.DataRow("select ClaName+'-'+ClaCode as n, ClaSort+(select count(*) from N25_Basic_Class where ClaName='h1-plus')+1 as s, RIGHT('2011',2)+ClaCode as c from N25_Basic_Class where ClaName='h1-plus'");
            Assert.Equal("h1-plus-07", r["n"]);
            Assert.Equal(6, r["s"]);
            Assert.Equal("1107", r["c"]);
        }

        [Fact]
        public void Statements_run_together_without_a_separator()
        {
            IDb db = Db();
            // The second statement starts straight after the closing parenthesis with no
            // separator. It copies the row just inserted with an 'x' appended.
            Assert.True(db.ExecuteSql("insert into N25_Basic_Department(DepName) values('h1-sep1')insert into N25_Basic_Department(DepName) select top 1 DepName+'x' from N25_Basic_Department where DepName in ('h1-sep1') order by newid()"));
            Assert.True(db.ExecuteSql("delete from N25_Basic_Department where DepName in ('h1-sep1')delete from N25_Basic_Department where DepName='h1-sep1x'"));
            Assert.Equal(0, db.Scalar("select count(*) from N25_Basic_Department where DepName like 'h1-sep%'"));
        }
    }
}
