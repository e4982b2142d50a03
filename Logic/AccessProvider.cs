/*
 * Runs SQL through OLE DB for IDb callers and returns one of four results: a success flag for
 * writes, a DataTable, an int from the first cell, or the first row alone. Each public method
 * follows one cycle. Open reopens or creates the shared connection and makes a fresh command, then
 * the method sets text and optional parameters and runs it, and Close disposes the command and
 * closes the connection. Parameters come from a string[,] or a SubFields, both through
 * CreateParameter and StringToDbType. The NewTable overload builds SQL with CreateSql and runs
 * every entry in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Data.OleDb;

namespace Logic
{
    /// <summary>
    /// Connection, command and transaction live in instance fields across calls, so two overlapping
    /// calls on one instance would share the same command and connection.
    /// </summary>
    internal class AccessProvider : IDb
    {
        #region 变量 属性
        /// <summary>
        /// Created once by Open and reused afterwards; Close only closes it, so each later call
        /// reopens the same object.
        /// </summary>
        public OleDbConnection myConn; //连接对象
        /// <summary>
        /// Replaced by a new command on every Open, so parameters and transaction settings do not
        /// carry over from one public call to the next.
        /// </summary>
        public OleDbCommand myCmd; //命令对象
        /// <summary>
        /// Set only by the two transactional ExecuteSql overloads and left in the field after
        /// commit or rollback.
        /// </summary>
        public OleDbTransaction myTrans; //定义一个事务
        /// <summary>
        /// Builds the INSERT, UPDATE and DELETE statements that ExecuteSql(NewTable) runs.
        /// </summary>
        private CreateSql CreateSql = new CreateSql();

        private string myConnStr;
        /// <summary>
        /// Must be set before the first call: Open reads it only when it first creates myConn, so a
        /// later change does not affect the existing connection.
        /// </summary>
        public string ConnStr
        {
            get { return myConnStr; }
            set { myConnStr = value; }
        }
        #endregion

        #region 连接
        /// <summary>
        /// 连接和初始化连接对象
        /// </summary>
        private void Open()
        {
            // A failure here, such as an invalid connection string, goes to error, which writes
            // the message to the current HTTP response and ends it, so the calling method does not
            // go on.
            try
            {
                if (myConn != null)
                {
                    myConn.Open();
                }
                else
                {
                    myConn = new OleDbConnection(myConnStr);
                    myConn.Open();
                }
                // The new command has no connection or text yet; each caller assigns both before
                // executing.
                myCmd = new OleDbCommand();
            }
            catch (Exception e)
            {
                error(e.Message);
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        private void Close()
        {
            if (myConn != null)
            {
                myCmd.Dispose();
                // Closed, not disposed, so the next Open can reopen the same connection object.
                myConn.Close();
            }
        }

        #endregion

        #region 增、删、改SQL语句

        #region 执行单条语句

        /// <summary>
        /// 增、删、改SQL语句(返回布尔型)
        /// </summary>
        /// <param name="strSQL">增、删、改SQL语句</param>
        public bool ExecuteSql(string strSQL)
        {
            Open();
            bool success = false;
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;
            // A failing statement is logged with its SQL text and a timestamp and reported as
            // false instead of thrown; the connection is still closed below.
            try
            {
                myCmd.ExecuteNonQuery();
                success = true;
            }
            catch (Exception ex)
            {
                Error.Log("[ExecuteSqlstring][sql=" + strSQL + "]" + ex.Message + " = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                success = false;
            }
            Close();
            return success;
        }
        #endregion

        #region 执行多条
        /// <summary>
        /// 增、删、改SQL语句(返回布尔型)
        /// 使用事务
        /// </summary>
        /// <param name="strSQL">增、删、改SQL语句</param>
        public bool ExecuteSql(List<string> strSQL)
        {
            Open();
            bool success = false;

            // All statements share one transaction, so either all are committed or the first
            // failure rolls back the earlier ones; an empty list commits an empty transaction and
            // returns true.
            myTrans = myConn.BeginTransaction();
            myCmd.Connection = myConn;
            myCmd.Transaction = myTrans;
            string str = string.Empty;
            try
            {
                for (int i = 0; i < strSQL.Count; i++)
                {
                    // Kept outside the try so the log entry names the statement that failed.
                    str = strSQL[i].ToString();
                    myCmd.CommandText = strSQL[i].ToString();
                    myCmd.ExecuteNonQuery();
                }
                success = true;
                // success is set before Commit, but a failing Commit still lands in the catch,
                // which sets it back to false.
                myTrans.Commit();
            }
            catch (Exception ex)
            {
                Error.Log("[ExecuteSqlList][sql=" + str + "]" + ex.Message + " = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                success = false;
                myTrans.Rollback();
            }
            Close();
            return success;
        }
        #endregion

        #region 执行NewTable

        public bool ExecuteSql(NewTable Table)
        {
            Open();
            bool success = false;

            myTrans = myConn.BeginTransaction();
            myCmd.Connection = myConn;
            myCmd.Transaction = myTrans;

            OleDbParameter myPara = new OleDbParameter();

            try
            {
                // Entry i supplies an action, a table name, a field body and a where clause;
                // entries run in list order inside one transaction.
                for (int i = 0; i < Table.Count; i++)
                {
                    HandleType HandleType = (HandleType)Table.Action(i);
                    string TableName = (string)Table.TableName(i);
                    string FieldType = string.Empty;
                    // The body's runtime type picks the overload: a string[,] of parameter rows or
                    // a SubFields. Any other type leaves FieldType empty, so AddNew and Modify
                    // build no SQL and no parameters are added. A null body throws at GetType and
                    // rolls the whole batch back.
                    object FieldBody = Table.FieldBody(i);
                    if (FieldBody.GetType() == typeof(string[,]))
                    {
                        FieldType = "String[,]";
                    }
                    if (FieldBody.GetType() == typeof(SubFields))
                    {
                        FieldType = "SubFields";
                    }
                    string Where = (string)Table.Where(i);
                    string Sql = string.Empty;
                    switch (HandleType)
                    {
                        case HandleType.AddNew:
                            switch (FieldType)
                            {
                                case "String[,]":
                                    Sql = CreateSql.Insert(TableName, (string[,])FieldBody);
                                    break;
                                case "SubFields":
                                    Sql = CreateSql.Insert(TableName, (SubFields)FieldBody);
                                    break;
                            }
                            break;
                        case HandleType.Modify:
                            switch (FieldType)
                            {
                                case "String[,]":
                                    Sql = CreateSql.Update(TableName, (string[,])FieldBody, Where);
                                    break;
                                case "SubFields":
                                    Sql = CreateSql.Update(TableName, (SubFields)FieldBody, Where);
                                    break;
                            }
                            break;
                        case HandleType.Delete:
                            Sql = CreateSql.Delete(TableName, Where);
                            break;
                        // For Sql entries the table name slot holds the whole statement, and a
                        // string[,] or SubFields body still supplies its parameters below.
                        case HandleType.Sql:
                            Sql = TableName;//如果是执行Sql语句 则Table.name存放语句
                            break;
                    }
                    // The previous entry's parameters are cleared before this entry adds its own.
                    // Delete entries skip both the clearing and the adding, so CreateSql.Delete's
                    // text runs with whatever the command's parameter collection holds at that
                    // point.
                    if (HandleType != HandleType.Delete)
                        myCmd.Parameters.Clear();

                    if (HandleType != HandleType.Delete)
                    {
                        switch (FieldType)
                        {
                            case "String[,]":
                                CreateParameter(ref myCmd, myPara, (string[,])FieldBody);
                                break;
                            case "SubFields":
                                CreateParameter(ref myCmd, myPara, (SubFields)FieldBody);
                                break;
                        }
                    }
                    myCmd.CommandText = Sql;
                    myCmd.ExecuteNonQuery();
                }
                success = true;
                myTrans.Commit();
            }
            catch (Exception ex)
            {

                // Only the message is logged here, not the SQL; a failure in any entry undoes all
                // entries run before it in this call.
                Error.Log("[ExecuteSqlNewTable]" + ex.Message + " = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                success = false;
                myTrans.Rollback();
            }
            Close();
            return success;
        }

        #endregion
        #endregion

        #region 读取DataTable

        #region 查询语句
        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataTable</returns>
        public DataTable DataTable(string strSQL)
        {
            // The query methods have no try/catch. A failing query throws to the caller after the
            // connection is closed.
            Open();
            DataTable dt = new DataTable();
            OleDbDataAdapter ada = new OleDbDataAdapter();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;
                ada.SelectCommand = myCmd;
                // Fill into a DataTable keeps only the first result set of the query.
                ada.Fill(dt);
            }
            finally
            {
                Close();
            }
            return dt;
        }

        /// <summary>
        /// 执行查询语句，将查询到的第Int32个表返回DataTable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <param name="index">表下标</param>
        /// <returns>DataTable</returns>
        public DataTable DataTable(string strSQL, Int32 index)
        {
            Open();
            DataSet ds = new DataSet();
            OleDbDataAdapter ada = new OleDbDataAdapter();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;
                ada.SelectCommand = myCmd;
                // Filling a DataSet keeps every result set, as Tables[0], Tables[1] and so on.
                ada.Fill(ds);
            }
            finally
            {
                Close();
            }
            // index is checked only after the connection is closed; for a query with one result
            // set only 0 is valid, and any other value throws.
            return ds.Tables[index];
        }
        #endregion

        #region 二段数组
        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataTable</returns>
        public DataTable DataTable(string strSQL, string[,] includeColumns)
        {
            Open();

            DataTable dt = new DataTable();
            OleDbDataAdapter ada = new OleDbDataAdapter();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;

                OleDbParameter myPara = new OleDbParameter();
                // A null includeColumns runs the query with no parameters; otherwise each row adds
                // one parameter in row order.
                if (includeColumns != null)
                {
                    CreateParameter(ref myCmd, myPara, includeColumns);
                }
                ada.SelectCommand = myCmd;
                ada.Fill(dt);
            }
            finally
            {
                Close();
            }
            return dt;
        }
        #endregion
        #region 子段

        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataTable</returns>
        public DataTable DataTable(string strSQL, SubFields includeColumns)
        {
            Open();

            DataTable dt = new DataTable();
            OleDbDataAdapter ada = new OleDbDataAdapter();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;

                OleDbParameter myPara = new OleDbParameter();
                // Same null rule as the string[,] overload, with the parameters read from
                // SubFields.
                if (includeColumns != null)
                {
                    CreateParameter(ref myCmd, myPara, includeColumns);
                }
                ada.SelectCommand = myCmd;
                ada.Fill(dt);
            }
            finally
            {
                Close();
            }
            return dt;
        }
        #endregion
        #endregion

        #region 执行简单的SQL语句 返回第一行第一列数据
        /// <summary>
        /// 执行简单的SQL语句
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <returns></returns>
        public int Scalar(string strSQL)
        {
            Open();

            // 0 is returned both when the query yields no row and when the first cell is DBNull.
            int returnValue = 0;
            try
            {
                // Replaces the command Open created with one bound to the open connection.
                myCmd = new OleDbCommand(strSQL, myConn);
                object obj = myCmd.ExecuteScalar();
                if ((obj != null) && (obj != DBNull.Value))
                {
                    // The first cell must be a boxed Int32; a boxed long or decimal makes this
                    // unboxing cast throw, and in this overload the exception reaches the caller
                    // after Close.
                    returnValue = (int)obj;
                }
            }
            finally
            {
                Close();
            }
            return returnValue;
        }

        /// <summary>
        /// 执行简单的SQL语句
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <returns></returns>
        public int Scalar(string strSQL, string[,] includeColumns)
        {
            Open();
            OleDbParameter myPara = new OleDbParameter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            int returnValue = 0;
            // Here errors are logged and give 0, so 0 covers failure, no row, DBNull and a real
            // zero alike.
            try
            {
                // A null includeColumns fails inside CreateParameter, which this catch logs,
                // returning 0.
                CreateParameter(ref myCmd, myPara, includeColumns);
                object obj = myCmd.ExecuteScalar();
                if ((obj != null) && (obj != DBNull.Value))
                {
                    returnValue = (int)obj;
                }
            }
            catch (Exception ex)
            {
                Error.Log("[Scalar]" + ex.Message + " = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + strSQL);
                returnValue = 0;
            }
            Close();
            return returnValue;
        }

        /// <summary>
        /// 执行简单的SQL语句
        /// </summary>
        /// <param name="strSQL">SQL</param>
        /// <returns></returns>
        public int Scalar(string strSQL, SubFields includeColumns)
        {
            Open();
            OleDbParameter myPara = new OleDbParameter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            int returnValue = 0;
            try
            {
                // Same behaviour as the string[,] overload, with parameters read from SubFields.
                CreateParameter(ref myCmd, myPara, includeColumns);
                object obj = myCmd.ExecuteScalar();
                if ((obj != null) && (obj != DBNull.Value))
                {
                    returnValue = (int)obj;
                }
            }
            catch (Exception ex)
            {
                Error.Log("[Scalar]" + ex.Message + " = " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + strSQL);
                returnValue = 0;
            }
            Close();
            return returnValue;
        }
        #endregion

        #region 返回第一行 DataRow
        /// <summary>
        /// 执行查询语句，返回DataRow
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataRow</returns>
        public DataRow DataRow(string strSQL)
        {
            Open();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;
                // Only the first row is copied, into a fresh one-row table; columns are added by
                // name alone, so they take the default String type.
                OleDbDataReader objReader = myCmd.ExecuteReader();
                if (objReader.Read())
                {
                    DataTable dt = new DataTable();
                    DataRow myrow = dt.NewRow(); ;
                    for (int i = 0; i < objReader.FieldCount; i++)
                    {
                        // Two result columns with the same name, as a join can return, make
                        // Columns.Add throw DuplicateNameException; the finally still closes the
                        // connection.
                        dt.Columns.Add(objReader.GetName(i));
                        myrow[i] = objReader[i];
                    }
                    dt.Rows.Add(myrow);
                    objReader.Close();
                    // The row belongs to a table built here, so changing it writes nothing back to
                    // the database.
                    return (dt.Rows[0]);
                }
                else
                {
                    objReader.Close();
                    // No matching row gives null, so callers check before indexing.
                    return null;
                }
            }
            finally
            {
                Close();
            }
        }
        #endregion

        #region 参数化查询用到的

        #region 二段数组
        /// <summary>
        /// 执行查询语句，返回DataRow
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataRow</returns>
        public DataRow DataRow(string strSQL, string[,] includeColumns)
        {
            Open();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;

                OleDbParameter myPara = new OleDbParameter();
                // A null includeColumns throws inside CreateParameter; the finally still closes
                // the connection.
                CreateParameter(ref myCmd, myPara, includeColumns);

                OleDbDataReader objReader = myCmd.ExecuteReader();

                if (objReader.Read())
                {
                    DataTable dt = new DataTable();
                    DataRow myrow = dt.NewRow(); ;
                    for (int i = 0; i < objReader.FieldCount; i++)
                    {
                        dt.Columns.Add(objReader.GetName(i));
                        myrow[i] = objReader[i];
                    }
                    dt.Rows.Add(myrow);
                    objReader.Close();
                    return (dt.Rows[0]);
                }
                else
                {
                    objReader.Close();
                    return null;
                }
            }
            finally
            {
                Close();
            }
        }

        #endregion

        #region 子段

        /// <summary>
        /// 执行查询语句，返回DataRow
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataRow</returns>
        public DataRow DataRow(string strSQL, SubFields includeColumns)
        {
            Open();
            try
            {
                myCmd.Connection = myConn;
                myCmd.CommandText = strSQL;

                OleDbParameter myPara = new OleDbParameter();
                // Same as the string[,] overload, with the parameters read from SubFields.
                CreateParameter(ref myCmd, myPara, includeColumns);

                OleDbDataReader objReader = myCmd.ExecuteReader();

                if (objReader.Read())
                {
                    DataTable dt = new DataTable();
                    DataRow myrow = dt.NewRow(); ;
                    for (int i = 0; i < objReader.FieldCount; i++)
                    {
                        dt.Columns.Add(objReader.GetName(i));
                        myrow[i] = objReader[i];
                    }
                    dt.Rows.Add(myrow);
                    objReader.Close();
                    return (dt.Rows[0]);
                }
                else
                {
                    objReader.Close();
                    return null;
                }
            }
            finally
            {
                Close();
            }
        }
        #endregion
        #endregion



        #region 创建参数
        /// <summary>
        /// 生成OleDbParameter
        /// </summary>
        /// <param name="myCmd">OleDbCommand</param>
        /// <param name="myPara">OleDbParameter</param>
        /// <param name="includeColumns">列名 值 类型 长度</param>
        private void CreateParameter(ref OleDbCommand myCmd, OleDbParameter myPara, string[,] includeColumns)
        {
            // Each row is [name, value, type, size]. For text commands OLE DB binds parameters by
            // position, not by name, so row order must match the order of the ? placeholders.
            // Example: a row {"@id","5","int","0"} adds an Integer parameter holding the string
            // "5", with the default size.
            for (int i = 0; i < includeColumns.GetLength(0); i++)
            {
                myPara = new OleDbParameter();
                myPara.ParameterName = includeColumns[i, 0];//列名
                myPara.OleDbType = StringToDbType(includeColumns[i, 2]);//类型
                // Convert.ToInt32 throws FormatException for a non-numeric size and returns 0 for
                // null; 0 or less leaves the provider's default size.
                int size = Convert.ToInt32(includeColumns[i, 3]);//长度
                if (size > 0)
                {
                    myPara.Size = size;
                }
                // The value is always the array's string, even when the type is int or bit.
                myPara.Value = includeColumns[i, 1];
                myCmd.Parameters.Add(myPara);
            }
        }
        
        private void CreateParameter(ref OleDbCommand myCmd, OleDbParameter myPara, SubFields includeColumns)
        {
            // Reads the same four pieces per field through SubFields accessors in index order,
            // which again fixes the placeholder order.
            for (int i = 0; i < includeColumns.Count; i++)
            {
                myPara = new OleDbParameter();
                myPara.ParameterName = includeColumns.FieldName(i);//列名
                myPara.OleDbType = StringToDbType(includeColumns.FieldDBType(i));//类型
                int size = Convert.ToInt32(includeColumns.FieldSize(i));//长度
                if (size > 0)
                {
                    myPara.Size = size;
                }
                myPara.Value = includeColumns.FieldValue(i);
                myCmd.Parameters.Add(myPara);
            }
        }
        #endregion

        #region 类型判断

        /// <summary>
        /// 将string类型转换成对应的类型
        /// </summary>
        /// <param name="str">需求类型</param>
        /// <returns>返回对应类型</returns>
        private OleDbType StringToDbType(string str)
        {
            // Matching ignores case, so "NVarChar" and "nvarchar" both give VarWChar; any unlisted
            // name, such as "decimal", also falls back to VarWChar. A null str throws at ToLower.
            switch (str.ToLower())
            {
                case "bit":
                    return OleDbType.Boolean;
                case "datetime":
                    return OleDbType.DBTimeStamp;
                case "ntext":
                    return OleDbType.LongVarChar;
                case "nvarchar":
                    return OleDbType.VarWChar;
                case "int":
                    return OleDbType.Integer;
                case "bigint":
                    return OleDbType.BigInt;
                case "money":
                    return OleDbType.Currency;
                case "float":
                    // "float" maps to OleDbType.Single, a single-precision value.
                    return OleDbType.Single;
                default:
                    return OleDbType.VarWChar;
            }
        }

        #endregion
        #region 显示错误信息
        /// <summary>
        /// 显示错误信息
        /// </summary>
        public void error(string err)
        {

            // Needs HttpContext.Current, so outside a web request this throws
            // NullReferenceException; in a request Response.End stops it after writing the raw
            // message.
            HttpContext.Current.Response.Write(err);
            HttpContext.Current.Response.End();
        }

        #endregion

    }
}
