using System;
using System.Security.Cryptography;
namespace fff_Model
{
    /// <summary>
    /// 对数据的时间范围进行注册
    /// </summary>
    public class time
    {
        /// <summary>
        /// 有效数据中时间范围：小值
        /// </summary>
        public static DateTime time_begin;
        /// <summary>
        /// 有效数据中时间范围：大值
        /// </summary>
        public static DateTime time_end;
        /// <summary>
        /// 匹配数据的时间范围
        /// </summary>
        public void zhuce()
        {
            // Sets only the lower bound, shared by all instances; the ISO-style string parses
            // under any culture.
            time_begin = DateTime.Parse("1994-01-01");
        }
    }
}
