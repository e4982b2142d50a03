/*
 * Converts between ADO.NET DataTables and legacy binary Excel workbooks through NPOI's HSSF model.
 * The export path writes column names into the first sheet row and each cell value as text below
 * it. It returns a rewound in-memory stream, which the file overload copies to disk. The two
 * import paths differ only in how the sheet is picked, by name or by zero-based position. Both
 * turn one header row into column names, copy the rows beneath it as strings, and close the
 * caller's stream before returning.
 */
using System.Linq;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;

namespace NewControl
{
    public class NewNPOI
    {
        /// <summary>
        /// 将DataTable导出成EXCLE文档
        /// </summary>
        /// <param name="SourceTable"></param>
        /// <returns></returns>
        public static Stream RenderDataTableToExcel(DataTable SourceTable)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            MemoryStream ms = new MemoryStream();
            HSSFSheet sheet = (HSSFSheet)workbook.CreateSheet();//建立空白的工作簿
            // Row 0 holds the headers, so data rows start at index 1 and each sheet row sits one
            // below its DataTable row; a table with no rows yields a header-only sheet.
            HSSFRow headerRow = (HSSFRow)sheet.CreateRow(0);//建立工作簿第一行
            // 处理表头
            foreach (DataColumn column in SourceTable.Columns)//导入列（数据描述字段）
                headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
 
            // 循环将表格里的每行数据插入工作簿
            int rowIndex = 1;
            foreach (DataRow row in SourceTable.Rows)//导入行 （数据内容）
            {
                HSSFRow dataRow = (HSSFRow)sheet.CreateRow(rowIndex);
                foreach (DataColumn column in SourceTable.Columns)
                {
                    // Every value is written as a string through ToString, so numbers and dates
                    // lose their type in the sheet and DBNull becomes an empty string.
                    dataRow.CreateCell(column.Ordinal).SetCellValue(row[column].ToString());
                }
                rowIndex++;
            }
            workbook.Write(ms);
            ms.Flush();
            // Rewinding lets the caller read the workbook from its first byte; the stream is not
            // disposed here, so the caller owns it.
            ms.Position = 0;
            
            sheet = null;
            headerRow = null;
            workbook = null;
 
            return ms;
        }


        // 导出EXCEl 重形载，直接导出文件为excel
        public static void RenderDataTableToExcel(DataTable SourceTable, string FileName)
        {
            // The cast holds because the other overload returns a MemoryStream; ToArray copies its
            // whole buffer regardless of Position.
            MemoryStream ms = RenderDataTableToExcel(SourceTable) as MemoryStream;
            // FileMode.Create overwrites any existing file at FileName.
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
            byte[] data = ms.ToArray();
            fs.Write(data, 0, data.Length);
            fs.Flush();
            fs.Close();

            data = null;
            ms = null;
            fs = null;
        }

        /// <summary>
        /// 从EXCEL中导出数据到DataTable
        /// </summary>
        /// <param name="ExcelFileStream">EXCEL文档流</param>
        /// <param name="SheetName">EXCEL工作薄名称</param>
        /// <param name="HeaderRowIndex">标题行索引</param>
        /// <returns></returns>
        public static DataTable RenderDataTableFromExcel(Stream ExcelFileStream, string SheetName, int HeaderRowIndex)
        {
            HSSFWorkbook workbook = new HSSFWorkbook(ExcelFileStream);
            HSSFSheet sheet = (HSSFSheet)workbook.GetSheet(SheetName);
            DataTable table = new DataTable();

            // 处理表头名称
            HSSFRow headerRow = (HSSFRow)sheet.GetRow(HeaderRowIndex);

            // LastCellNum is one past the last header cell's index, so a header spanning A to D
            // gives cellCount 4 and columns 0 to 3. A missing header cell becomes an empty name,
            // which DataTable replaces with a default ColumnN name when added, while two equal
            // header texts make Add throw a DuplicateNameException.
            int cellCount = headerRow.LastCellNum;
            int j = 0;
            while (j < cellCount)
            {
                // Header cells are read through StringCellValue, so they are expected to hold
                // text.
                DataColumn column = new DataColumn(headerRow.GetCell(j) == null ? "" : headerRow.GetCell(j).StringCellValue);
                table.Columns.Add(column);
                j++;
            }

            // 导入行
            int rowCount = sheet.LastRowNum;
            HSSFRow row;
            DataRow dataRow;
            // LastRowNum is the zero-based index of the last row, hence the inclusive bound; rows
            // NPOI has no record of come back null and are skipped, so blank lines do not produce
            // empty DataRows.
            for (int i = (HeaderRowIndex + 1); i <= sheet.LastRowNum; i++)
            {
                row = (HSSFRow)sheet.GetRow(i);
                if (row == null)
                    continue;
                dataRow = table.NewRow();

                // Only the first cellCount columns are copied; cells beyond the header's width are
                // dropped and missing cells leave their column DBNull.
                for (int j1 = row.FirstCellNum; j1 < cellCount; j1++)
                    if (row.GetCell(j1) != null)
                        dataRow[j1] = row.GetCell(j1).ToString();
                table.Rows.Add(dataRow);
            }

            // The caller's stream is closed here, so it cannot be reused after the call.
            ExcelFileStream.Close();
            workbook = null;
            sheet = null;
            return table;
        }
        /// <summary>
        /// 从EXCEL中导出数据到DataTable
        /// </summary>
        /// <param name="ExcelFileStream">EXCEL文档流</param>
        /// <param name="SheetIndex">EXCEL工作薄索引号，0表示第一个工作薄</param>
        /// <param name="HeaderRowIndex">标题行所在行号，0表示第一行</param>
        public static DataTable RenderDataTableFromExcel(Stream ExcelFileStream, int SheetIndex, int HeaderRowIndex)
        {
            HSSFWorkbook workbook = new HSSFWorkbook(ExcelFileStream);
            // Apart from picking the sheet by position, the rest mirrors the by-name overload step
            // for step, including closing the input stream.
            HSSFSheet sheet = (HSSFSheet)workbook.GetSheetAt(SheetIndex);
            DataTable table = new DataTable();

            // 处理表头名称
            HSSFRow headerRow = (HSSFRow)sheet.GetRow(HeaderRowIndex);
            int cellCount = headerRow.LastCellNum;
            int j = 0;
            while (j < cellCount)
            {
                DataColumn column = new DataColumn(headerRow.GetCell(j) == null ? "" : headerRow.GetCell(j).StringCellValue);
                table.Columns.Add(column);
                j++;
            }

            // 导入行
            int rowCount = sheet.LastRowNum;
            HSSFRow row;
            DataRow dataRow;
            for (int i = (HeaderRowIndex + 1); i <= sheet.LastRowNum; i++)
            {
                row = (HSSFRow)sheet.GetRow(i);
                if (row == null)
                    continue;
                dataRow = table.NewRow();

                for (int j1 = row.FirstCellNum; j1 < cellCount; j1++)
                {
                    if (row.GetCell(j1) != null)
                        dataRow[j1] = row.GetCell(j1).ToString();
                }
                table.Rows.Add(dataRow);
            }

            ExcelFileStream.Close();
            workbook = null;
            sheet = null;
            return table;
        }
    }
}
