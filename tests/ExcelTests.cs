using System.Data;
using System.IO;
using Excel_Helper;
using Xunit;

namespace Tests
{
    public class ExcelTests
    {
        static DataTable Students()
        {
            DataTable t = new DataTable();
            t.Columns.Add("姓名");
            t.Columns.Add("学籍号");
            t.Rows.Add("张三", "G001");
            t.Rows.Add("李四", "");
            return t;
        }

        [Fact]
        public void Export_with_title_reads_back_as_the_student_import_expects()
        {
            // N25_Basicl_Student: Button4 exports with a title row, Button5 reads sheet 0 with row 0 as header
            // and takes the students from row 1 on (row 0 of the result is the column-name row).
            Stream s = Nopi_Excel.RenderDataTableToExcel_1(Students(), "学生信息列表");
            DataTable dt = Nopi_Excel.RenderDataTableFromExcel(s, 0, 0);
            Assert.Equal("学生信息列表", dt.Columns[0].ColumnName);
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal(new object[] { "姓名", "学籍号" }, dt.Rows[0].ItemArray);
            Assert.Equal(new object[] { "张三", "G001" }, dt.Rows[1].ItemArray);
            Assert.Equal(new object[] { "李四", "" }, dt.Rows[2].ItemArray);
        }
    }
}
