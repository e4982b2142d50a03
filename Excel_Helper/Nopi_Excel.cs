using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;

namespace Excel_Helper
{
    /// <summary>
    /// 学籍导入导出用的Excel帮助类：读取沿用 NewControl.NewNPOI 的 RenderDataTableFromExcel
    /// </summary>
    public class Nopi_Excel : NewControl.NewNPOI
    {
        /// <summary>
        /// 将DataTable导出成带标题的EXCLE文档：第一行为标题（合并全部列），第二行起为列名和数据。
        /// 导入时以第一行为标题行读回，第二行列名即读回表的第一行，故导入从第二行数据起算。
        /// </summary>
        /// <param name="SourceTable"></param>
        /// <param name="title">标题</param>
        /// <returns></returns>
        public static Stream RenderDataTableToExcel_1(DataTable SourceTable, string title)
        {
            // The stream from the base class is read back into a workbook, so a title row can be
            // inserted ahead of its first sheet's content.
            HSSFWorkbook workbook = new HSSFWorkbook(RenderDataTableToExcel(SourceTable));
            HSSFSheet sheet = (HSSFSheet)workbook.GetSheetAt(0);
            sheet.ShiftRows(0, sheet.LastRowNum, 1);//整表下移一行，空出标题行
            HSSFRow titleRow = (HSSFRow)sheet.CreateRow(0);
            // A cell is created in every column before the merge, so the merged title row has no
            // missing cells.
            foreach (DataColumn column in SourceTable.Columns)
                titleRow.CreateCell(column.Ordinal);
            titleRow.GetCell(0).SetCellValue(title);
            // With a single column there is no merge region; the title stays in that one cell.
            if (SourceTable.Columns.Count > 1)
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, SourceTable.Columns.Count - 1));

            MemoryStream ms = new MemoryStream();
            workbook.Write(ms);
            ms.Flush();
            // The stream is rewound so the caller reads the workbook from its first byte.
            ms.Position = 0;
            return ms;
        }
    }
}
