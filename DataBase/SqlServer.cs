/*
 * Runs SQL Server queries and batched statements against a connection string that the constructor
 * looks up once from appSettings by the key it is given. Reads go through DataTable, which fills
 * and returns the first result set. Writes from plain strings and SqlServerPara items are
 * converted into SqlServerPara2 and funnel into one overload, which runs every statement on one
 * connection inside one transaction. Each call opens and disposes its own connection, so an
 * instance holds no open state between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DataBase
{
    /// <summary>
    /// SQL Server 数据访问：构造参数是 appSettings 的键（如 connStr[SOLLAZO_School]，与 Logic.DbFactory 读的键相同）
    /// </summary>
    public class SqlServer
    {
        /// <summary>
        /// Connection string read in the constructor; a key absent from appSettings leaves it null.
        /// </summary>
        private string myConnStr;

        public SqlServer(string key)
        {
            myConnStr = ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// 返回第一个结果集
        /// </summary>
        public DataTable DataTable(string strSQL)
        {
            return DataTable(new SqlServerPara2(strSQL, null));
        }

        /// <summary>
        /// 带参数查询，返回第一个结果集
        /// </summary>
        public DataTable DataTable(SqlServerPara2 para)
        {
            DataTable dt = new DataTable();
            // SqlDataAdapter.Fill opens the closed connection itself and closes it again
            // afterwards, so no Open call is needed here.
            using (SqlConnection conn = new SqlConnection(myConnStr))
            using (SqlCommand cmd = new SqlCommand(para.sql, conn))
            {
                para.AddTo(cmd);
                new SqlDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 执行SQL（可含多条语句）：成功返回 false，失败返回 true
        /// </summary>
        public bool ExecuteSql(string strSQL)
        {
            // Negates the batch result: a one-statement batch that commits gives true, which this
            // overload turns into false.
            return !ExecuteSql(new string[] { strSQL });
        }

        /// <summary>
        /// 在一个事务中执行全部语句：全部成功返回 true，否则回滚并返回 false
        /// </summary>
        public bool ExecuteSql(IEnumerable<string> strSQL)
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            foreach (string s in strSQL)
            {
                list.Add(new SqlServerPara2(s, null));
            }
            return ExecuteSql(list);
        }

        public bool ExecuteSql(IEnumerable<SqlServerPara> list)
        {
            List<SqlServerPara2> list2 = new List<SqlServerPara2>();
            foreach (SqlServerPara p in list)
            {
                list2.Add(new SqlServerPara2(p));
            }
            return ExecuteSql(list2);
        }

        public bool ExecuteSql(IEnumerable<SqlServerPara2> list)
        {
            // Holds the statement being run so the trace line names the one that failed.
            string currSql = string.Empty;
            using (SqlConnection conn = new SqlConnection(myConnStr))
            {
                SqlTransaction trans = null;
                try
                {
                    conn.Open();
                    trans = conn.BeginTransaction();
                    // An empty sequence runs nothing, commits an empty transaction and returns
                    // true.
                    foreach (SqlServerPara2 p in list)
                    {
                        currSql = p.sql;
                        using (SqlCommand cmd = new SqlCommand(p.sql, conn, trans))
                        {
                            p.AddTo(cmd);
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("[ExecuteSql][sql=" + currSql + "]" + ex.Message);
                    try
                    {
                        // trans is still null when Open or BeginTransaction threw, so there is
                        // nothing to roll back; an exception from Rollback itself is swallowed so
                        // that false is still returned.
                        if (trans != null)
                        {
                            trans.Rollback();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    return false;
                }
            }
        }
    }
}
