using System.Collections.Generic;
using System.Data;
using Logic;
using Xunit;

namespace Tests
{
    // The SQL Server stand-in (stubs/SqlServer), reached through the site's own Logic.DbFactory / IDb.
    public class SqlServerStandInTests
    {
        static IDb Db() { return new DbFactory().DriverDb("SOLLAZO_School"); }

        [Fact]
        public void Insert_select_scalar_update_and_delete_go_through_the_stand_in()
        {
            IDb db = Db();
            Assert.True(db.ExecuteSql("insert into N25_Basic_Year(YeaName,YeaSort,YeaDate) values('h1-学年',7,'2011-5-1')"));
            DataTable dt = db.DataTable("select * from N25_Basic_Year where YeaName='H1-学年'");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal(7, dt.Rows[0]["YeaSort"]);
            Assert.Equal(new System.DateTime(2011, 5, 1), dt.Rows[0]["YeaDate"]);
            int id = (int)dt.Rows[0]["YeaId"];
            Assert.Equal(1, db.Scalar("select count(*) from N25_Basic_Year where YeaId=" + id));
            Assert.Equal(8, db.Scalar("select isnull(max(YeaSort),0)+1 from N25_Basic_Year where YeaId=" + id));
            Assert.True(db.ExecuteSql("update N25_Basic_Year set YeaSort=YeaSort+2 where YeaId='" + id + "'"));
            Assert.Equal(9, db.DataRow("select YeaSort from N25_Basic_Year where YeaId=" + id)[0]);
            Assert.True(db.ExecuteSql("delete from N25_Basic_Year where YeaId=" + id));
            Assert.Equal(0, db.Scalar("select count(1) from N25_Basic_Year where YeaId=" + id));
        }
    }
}
