using System;
using System.Data;
using System.Data.SqlClient;

namespace DataBase
{
    /// <summary>
    /// 参数：值以字符串给出，按 SqlDbType 转换；size 为 "0" 时不指定长度
    /// </summary>
    public class SqlParameter2
    {
        public string name;
        public object value;
        public SqlDbType type;
        public int size;

        public SqlParameter2(string name, string value, SqlDbType type)
            : this(name, value, type, "0")
        {
        }

        public SqlParameter2(string name, string value, SqlDbType type, string size)
        {
            this.name = name;
            this.type = type;
            // TryParse leaves size at 0 for a null or non-numeric string, so no Size is set on the
            // parameter.
            int.TryParse(size, out this.size);
            // The value is converted once, here, so a malformed number or date throws from the
            // constructor rather than at execution time.
            this.value = Convert(value, type);
        }

        private static object Convert(string value, SqlDbType type)
        {
            if (value == null)
            {
                // Null becomes DBNull for every type.
                return DBNull.Value;
            }
            switch (type)
            {
                case SqlDbType.Int:
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt:
                    // For numeric and date types, an empty or all-blank string means NULL.
                    // SmallInt and TinyInt are parsed as int too.
                    return value.Trim() == "" ? (object)DBNull.Value : int.Parse(value);
                case SqlDbType.BigInt:
                    return value.Trim() == "" ? (object)DBNull.Value : long.Parse(value);
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime:
                    return value.Trim() == "" ? (object)DBNull.Value : DateTime.Parse(value);
                default:
                    // All other types keep the string unchanged, including an empty one.
                    return value;
            }
        }

        /// <summary>
        /// 每条命令新建 SqlParameter（同一个列表可用于多条语句）
        /// </summary>
        public SqlParameter ToSqlParameter()
        {
            // A new SqlParameter is built on every call because one SqlParameter object can sit in
            // only one command's parameter collection at a time.
            SqlParameter p = new SqlParameter(name, type);
            if (size > 0)
            {
                p.Size = size;
            }
            p.Value = value;
            return p;
        }
    }
}
