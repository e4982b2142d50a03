using System;

namespace DataBase
{
    public class utils
    {
        /// <summary>
        /// 检查输入：去掉首尾空格，单引号加倍
        /// </summary>
        public static string CheckStr(string str)
        {
            // Same behaviour as FastPaging.CleanSQL: null gives "", otherwise the input is trimmed
            // and quotes are doubled.
            return new FastPaging().CleanSQL(str);
        }
    }
}
