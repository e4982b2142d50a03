using Logic;
using Xunit;

namespace Tests
{
    public class LogicTests
    {
        [Fact]
        public void CreateSql_builds_the_text_of_each_NewTable_entry()
        {
            SubFields f = new SubFields();
            f.Add("ClaName", "一班", "nvarchar", "50");
            f.Add("ClaGraId", "3", "int", "4");
            NewTable t = new NewTable();
            // Insert takes no condition, so the where text is empty.
            t.Add(HandleType.AddNew, "N25_Basic_Class", f, "");
            t.Add(HandleType.Modify, "N25_Basic_Class", f, "ClaId=7");
            t.Add(HandleType.Delete, "N25_Basic_Class", f, "ClaId=7");
            CreateSql c = new CreateSql();
            // Columns appear in the order added, each bracketed and bound to @name. Values, types
            // and sizes stay out of the text.
            Assert.Equal("INSERT INTO N25_Basic_Class([ClaName],[ClaGraId]) VALUES(@ClaName,@ClaGraId)",
                c.Insert((string)t.TableName(0), (SubFields)t.FieldBody(0)));
            Assert.Equal("UPDATE N25_Basic_Class SET [ClaName]=@ClaName,[ClaGraId]=@ClaGraId WHERE ClaId=7",
                c.Update((string)t.TableName(1), (SubFields)t.FieldBody(1), (string)t.Where(1)));
            Assert.Equal("DELETE FROM N25_Basic_Class WHERE ClaId=7", c.Delete((string)t.TableName(2), (string)t.Where(2)));
        }
    }
}
