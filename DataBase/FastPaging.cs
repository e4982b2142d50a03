using System;
using System.Data;
using System.Web.UI;

namespace DataBase
{
    /// <summary>
    /// 分页与页面脚本
    /// </summary>
    public class FastPaging
    {
        /// <summary>
        /// 列头排序标志（升序、降序）
        /// </summary>
        public static string ImgUp
        {
            get { return "<span class=\"sort\">▲</span>"; }
        }

        public static string ImgDown
        {
            get { return "<span class=\"sort\">▼</span>"; }
        }

        /// <summary>
        /// 在（局部）回发之后于浏览器中执行脚本
        /// </summary>
        public static void ExeScript(Page page, UpdatePanel panel, string script)
        {
            // A new GUID key on every call means several scripts registered in one postback each
            // run, instead of a later one replacing an earlier one under the same key. Registering
            // against the panel lets the script run after a partial postback of that panel.
            ScriptManager.RegisterStartupScript(panel, typeof(UpdatePanel), Guid.NewGuid().ToString(), script, true);
        }

        /// <summary>
        /// 执行统计SQL，返回记录数
        /// </summary>
        public string GetrecordCount(string strSQL)
        {
            DataTable dt = new SqlServer("connStr[SOLLAZO_School]").DataTable(strSQL);
            // Returns "0" both when the count query yields no row and when its first cell is NULL.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
            {
                return "0";
            }
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// 清理查询条件：去掉首尾空格，单引号加倍
        /// </summary>
        public string CleanSQL(string str)
        {
            if (str == null)
            {
                return "";
            }
            // Trims first, then doubles quotes, e.g. " a'b " becomes "a''b". Null input gives "".
            return str.Trim().Replace("'", "''");
        }

        /// <summary>
        /// 按主键分页（pageIndex 从0开始），strWhere 不含 where
        /// </summary>
        public static string Paging(int pageSize, int pageIndex, int recordCount, string tableName, string fields, string primaryKey, bool ascending, string strWhere)
        {
            // A null, empty or all-blank condition produces no where clause at all.
            string where = strWhere == null || strWhere.Trim() == "" ? "" : " where " + strWhere;
            string order = " order by " + primaryKey + (ascending ? " asc" : " desc");
            // A pageIndex of zero or below always returns the first page.
            if (pageIndex <= 0)
            {
                return "select top " + pageSize + " " + fields + " from " + tableName + where + order;
            }
            // Keyset paging: for ascending order this takes the largest key among the first
            // pageSize*pageIndex rows. With pageSize 20 and pageIndex 2, that is the 40th key, and
            // the page is the next 20 keys after it. primaryKey must be unique and sortable.
            string skip = "(select " + (ascending ? "max" : "min") + "(" + primaryKey + ") from (select top " + (pageSize * pageIndex) + " " + primaryKey + " from " + tableName + where + order + ") as T)";
            string cond = primaryKey + (ascending ? " > " : " < ") + skip;
            return "select top " + pageSize + " " + fields + " from " + tableName + (where == "" ? " where " + cond : where + " and " + cond) + order;
        }
    }
}
