using System.Data;
using Logic;
using Xunit;

namespace Tests
{
    public class SchemaTests
    {
        [Fact]
        public void Seeded_administrator_is_read_through_the_database_the_site_uses()
        {
            // Reads the database the site uses; exactly one administrator row must match these
            // sign-in values.
            IDb db = new DbFactory().DriverDb("SOLLAZO_School");
            DataTable dt = db.DataTable("select TeaId,TeaName from N25_Teachar_Basic where TeaItemNo='admin' and TeaPwd='123456' and Tea_type=1");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("管理员", dt.Rows[0]["TeaName"].ToString());
        }
    }
}
