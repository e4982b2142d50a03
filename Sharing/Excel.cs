/*
 * Reads uploaded Excel 97-2003 workbooks through the Jet OLE DB provider, and writes a DataTable
 * back to the browser as an HTML table that the client opens as a spreadsheet. The upload
 * overloads check that a file is present and has an ".xls" extension. They save it under a
 * GUID-based name in an "xls" folder mapped from the current request, then hand that path to the
 * path-based readers. GetTables lists sheet names together with the file path, and GetDataTable
 * loads every row of one sheet. Failures are reported through the ref error string rather than
 * thrown, so callers must check it alongside the returned table, which may be null, empty or
 * partly filled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using System.Data.OleDb;

namespace Sharing
{
    public class Excel
    {
        //创建目录
        public static void CreateDirectory(string input)
        {
            // DirectoryInfo.Create also creates missing parent folders and does nothing if the
            // folder already exists, so it can run before every save.
            DirectoryInfo dif = new DirectoryInfo(input);
            dif.Create();
        }

        private static string BuildConnectionString(string xlsFile)
        {
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
            // Jet 4.0 reads only the binary .xls format, which is why the upload methods reject
            // other extensions.
            builder.Provider = "Microsoft.Jet.OLEDB.4.0";
            builder.DataSource = xlsFile;
            // HDR=Yes takes the first sheet row as column names, and IMEX=1 makes Jet read
            // mixed-type columns as text.
            builder["Extended Properties"] = "Excel 8.0;HDR=Yes;IMEX=1";
            return builder.ConnectionString;
        }

        /// <summary>
        /// 获取excel里的表
        /// </summary>
        public static DataTable GetTables(FileUpload fileUpload, ref string error)
        {
            // Early validation failures return null, but an exception returns this table, which is
            // empty unless the reading call below already filled it.
            DataTable xlsTable = new DataTable();
            try
            {

                if (!fileUpload.HasFile)
                {
                    error = "请上传xls文件!";
                    return null;
                }
                //获取文件后缀
                string fileExtension = Path.GetExtension(fileUpload.PostedFile.FileName);
                // The "N" format gives 32 hex digits without hyphens, so two uploads of the same
                // file name never overwrite each other, and the original extension is kept.
                string fileName = Guid.NewGuid().ToString("N") + fileExtension;

                // Each upload gets a unique file name and the file is stored in an "xls" folder
                // resolved against the current request path.
                string xlsFile = HttpContext.Current.Server.MapPath("xls\\") + fileName;
                // The comparison is case-insensitive, so ".XLS" passes; nothing has been written
                // to disk yet when this check fails.
                if (fileExtension.ToLower() != ".xls")
                {
                    error = "不是有效的xls文件格式!";
                    return null;
                }
                //创建目录
                CreateDirectory(HttpContext.Current.Server.MapPath("xls\\"));
                //保存到指定位置
                fileUpload.PostedFile.SaveAs(xlsFile);
                // The path-based overload catches its own exceptions, so read errors arrive in
                // error while a table with its Table and Path columns still comes back.
                xlsTable = GetTables(xlsFile, ref error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return xlsTable;
        }

        /// <summary>
        /// 获取excel里的表
        /// </summary>
        /// <param name="savepath">返回保存excel的路径</param>
        public static DataTable GetTables(FileUpload fileUpload, ref string error, ref string savepath)
        {
            DataTable xlsTable = new DataTable();
            try
            {

                if (!fileUpload.HasFile)
                {
                    error = "请上传xls文件!";
                    return null;
                }
                //获取文件后缀
                string fileExtension = Path.GetExtension(fileUpload.PostedFile.FileName);
                string fileName = Guid.NewGuid().ToString("N") + fileExtension;

                string xlsFile = HttpContext.Current.Server.MapPath("xls\\") + fileName;
                if (fileExtension.ToLower() != ".xls")
                {
                    error = "不是有效的xls文件格式!";
                    return null;
                }
                //创建目录
                CreateDirectory(HttpContext.Current.Server.MapPath("xls\\"));
                //保存到指定位置
                fileUpload.PostedFile.SaveAs(xlsFile);
                // savepath is set only after the save succeeds; on the early returns the caller's
                // value is left unchanged.
                savepath = xlsFile;
                xlsTable = GetTables(xlsFile, ref error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return xlsTable;
        }

        public static DataTable GetTables(string xlsFile, ref string error)
        {

            string strConn = BuildConnectionString(xlsFile);
            OleDbConnection conn = new OleDbConnection(strConn);
            DataTable dtExcelSchema;
            DataTable xlsTable = new DataTable();
            // Each result row pairs a bare sheet name with the workbook path, so a later
            // GetDataTable(path, name) call can reopen the same file.
            xlsTable.Columns.Add("Table", typeof(string));
            xlsTable.Columns.Add("Path", typeof(string));
            try
            {

                conn.Open();
                // The restriction array filters TABLE_TYPE to "TABLE", and column 2 of the schema
                // rows is TABLE_NAME.
                dtExcelSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < dtExcelSchema.Rows.Count; i++)
                {
                    DataRow dr = xlsTable.NewRow();
                    string table = dtExcelSchema.Rows[i][2].ToString().Trim();
                    // Jet quotes names containing spaces and doubles embedded quotes, so 'Bob''s
                    // Data$' becomes Bob's Data$. The Length > 1 test keeps a lone "'" from
                    // reaching Substring with a negative length.
                    if (table.Length > 1 && table.StartsWith("'") && table.EndsWith("'"))
                        table = table.Substring(1, table.Length - 2).Replace("''", "'");
                    // Jet lists each worksheet name with a trailing '$', which is cut off here so
                    // callers get the bare sheet name back. Names without a trailing '$' are
                    // named ranges and are skipped.
                    if (!table.EndsWith("$"))
                        continue;
                    // For example, "Sheet1$" is stored as "Sheet1".
                    dr[0] = table.Substring(0, table.Length - 1);
                    dr[1] = xlsFile;
                    xlsTable.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                // Close also runs when Open failed, and closing an unopened connection does not
                // throw.
                conn.Close();
            }
            return xlsTable;
        }
        public static DataTable GetDataTable(FileUpload fileUpload, string Sheet, ref string error)
        {
            DataTable dt = new DataTable();
            try
            {
                if (!fileUpload.HasFile)
                {
                    error = "请上传xls文件!";
                    return null;
                }
                //获取文件后缀
                string fileExtension = Path.GetExtension(fileUpload.PostedFile.FileName);
                string fileName = Guid.NewGuid().ToString("N") + fileExtension;

                string xlsFile = HttpContext.Current.Server.MapPath("xls\\") + fileName;
                if (fileExtension.ToLower() != ".xls")
                {
                    error = "不是有效的xls文件格式!";
                    return null;
                }
                //创建目录
                CreateDirectory(HttpContext.Current.Server.MapPath("xls\\"));
                //保存到指定位置
                fileUpload.PostedFile.SaveAs(xlsFile);
                dt = GetDataTable(xlsFile, Sheet, ref error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return dt;
        }
        public static DataTable GetDataTable(string xlsFile, string Sheet, ref string error)
        {

            string strConn = BuildConnectionString(xlsFile);
            OleDbConnection conn = new OleDbConnection(strConn);
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                // Closing brackets are removed so the name cannot end the bracketed identifier,
                // and "$" is appended, so pass the bare name from GetTables: "Sheet1" becomes
                // select * from [Sheet1$]. A null sheet becomes "[$]", which fails and ends up in
                // error.
                string sql = "select * from [" + (Sheet ?? string.Empty).Replace("]", string.Empty) + "$]";
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                OleDbDataReader reader = cmd.ExecuteReader();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Column names and types come from the reader, so header text becomes the
                    // column name and IMEX=1 text columns arrive as strings.
                    dt.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }

                while (reader.Read())
                {
                    DataRow dr = dt.NewRow();
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Empty cells arrive as DBNull and are copied as they are.
                        dr[i] = reader.GetValue(i);
                    }
                    dt.Rows.Add(dr);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                conn.Close();
            }
            // If the query or the reading fails, the table may hold columns and some rows added
            // before the exception.
            return dt;
        }
        //导出dataTable到Xls
        public static void DataTableToXls(System.Data.DataTable dt, string xlsFile, ref string error)
        {
            try
            {
                HttpResponse resp;
                resp = System.Web.HttpContext.Current.Response;
                // The body is sent in GB2312, so Chinese text in headers and cells is written in
                // that encoding.
                resp.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
                // The name is URL-encoded and ".xls" is appended, so callers pass it without an
                // extension.
                resp.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(xlsFile) + ".xls");
                resp.ContentType = "application/ms-excel";
                StringBuilder colHeaders = new StringBuilder();
                colHeaders.Append(" <table   border=1> ");
                colHeaders.Append(" <tr> \n ");
                //定义表头
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Captions and cell values are HTML-encoded so that characters such as "<" or
                    // "&" in the data cannot change the table markup.
                    colHeaders.Append(" <td   bgcolor=#969696> <b> " + HttpUtility.HtmlEncode(dt.Columns[i].Caption.ToString()) + " </b> </td> \n ");
                }
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    colHeaders.Append(" <tr> ");
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // The number format "@" asks Excel to treat each cell as text, which keeps
                        // values like "007" from losing their leading zeros.
                        colHeaders.Append(" <td   style= 'vnd.ms-excel.numberformat:@ '> " + HttpUtility.HtmlEncode(row[i].ToString()) + " </td> ");
                    }
                    colHeaders.Append(" </tr> \n ");
                }
                colHeaders.Append(" </table> \n ");
                resp.Write(colHeaders.ToString());
                // Response.End stops the request by raising ThreadAbortException, so the catch
                // below also runs and sets error before the runtime raises the abort again.
                resp.End();
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }
    }

}
