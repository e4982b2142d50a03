using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DataBase
{
    /// <summary>
    /// 一条SQL语句及其 SqlParameter2 参数列表
    /// </summary>
    public class SqlServerPara2
    {
        public string sql;
        /// <summary>
        /// Each constructor sets only one of these two fields: pars are turned into new
        /// SqlParameter objects per command, and para objects are added as they are.
        /// </summary>
        private IEnumerable<SqlParameter2> pars;
        private SqlParameter[] para;

        public SqlServerPara2(string sql, IEnumerable<SqlParameter2> pars)
        {
            this.sql = sql;
            this.pars = pars;
        }

        internal SqlServerPara2(SqlServerPara p)
        {
            this.sql = p.sql;
            this.para = p.para;
        }

        internal void AddTo(SqlCommand cmd)
        {
            if (pars != null)
            {
                foreach (SqlParameter2 p in pars)
                {
                    cmd.Parameters.Add(p.ToSqlParameter());
                }
            }
            if (para != null)
            {
                // These are the caller's own SqlParameter objects, not copies. They cannot be in
                // another command's collection at the same time.
                cmd.Parameters.AddRange(para);
            }
        }
    }

    /// <summary>
    /// 一条SQL语句及其 SqlParameter 参数
    /// </summary>
    public class SqlServerPara
    {
        public string sql;
        public SqlParameter[] para;
    }
}
