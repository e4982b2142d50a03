using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DataBase
{
    public class SqlHelper
    {
        /// <summary>
        /// 站点数据库的连接字符串
        /// </summary>
        public static string Getconnstr()
        {
            // This reads the same appSettings key that FastPaging.GetrecordCount passes to
            // SqlServer.
            return ConfigurationManager.AppSettings["connStr[SOLLAZO_School]"];
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(commandText, conn))
            {
                cmd.CommandType = commandType;
                // Fill opens the closed connection itself and closes it again. The using blocks
                // dispose both objects even if Fill throws.
                new SqlDataAdapter(cmd).Fill(ds);
            }
            return ds;
        }
    }
}
