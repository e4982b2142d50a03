using System;

namespace DataBase
{
    /// <summary>
    /// 分页SQL（SQL Server 2000 写法：嵌套 TOP，反向排序）
    /// </summary>
    public class PagingHelper
    {
        /// <summary>
        /// 返回 safeSql 按 orderField 排序后第 pageIndex 页（从1开始）的SQL
        /// </summary>
        public static string CreatePagingSql(int recordCount, int pageSize, int pageIndex, string safeSql, string orderField)
        {
            string order = orderField;
            string reverse = "";
            // Builds the reversed ORDER BY one term at a time. A term with no direction sorts
            // ascending, so it becomes DESC. For example, "Name, Id DESC" gives "Name DESC,Id
            // ASC".
            foreach (string f in orderField.Split(','))
            {
                string o = f.Trim();
                string up = o.ToUpper();
                if (up.EndsWith(" DESC"))
                {
                    o = o.Substring(0, o.Length - 5) + " ASC";
                }
                else if (up.EndsWith(" ASC"))
                {
                    o = o.Substring(0, o.Length - 4) + " DESC";
                }
                else
                {
                    o = o + " DESC";
                }
                reverse += (reverse == "" ? "" : ",") + o;
            }
            // The page count rounds up, e.g. 45 records at 20 per page gives 3. With 0 records it
            // is 0, and pageIndex then falls into the first-page branch.
            int pageCount = pageSize <= 0 ? 1 : (recordCount + pageSize - 1) / pageSize;
            if (pageIndex > pageCount)
            {
                pageIndex = pageCount;
            }
            if (pageIndex <= 1)
            {
                return "select top " + pageSize + " * from (" + safeSql + ") as T order by " + order;
            }
            // The last page may be short. With 45 records, 20 per page and page 3, this is min(20,
            // 45-40) = 5.
            int last = Math.Min(pageSize, recordCount - pageSize * (pageIndex - 1));
            // Takes the first pageSize*pageIndex rows, reverses them, keeps the top `last`, then
            // restores the forward order. In the example above, the top 60 rows are reversed and
            // the top 5 are the final 5 records.
            return "select * from (select top " + last + " * from (select top " + (pageSize * pageIndex) + " * from (" + safeSql + ") as T order by " + order
                + ") as T order by " + reverse + ") as T order by " + order;
        }
    }
}
