/*
 * Implements IDb for SQL Server with one connection and one command held in fields and reused by
 * every call. Each public method calls Open, which opens or creates the connection and makes a
 * fresh command, then sets the text and any parameters, runs it, and calls Close to dispose the
 * command and close the connection. Parameters come from a string[,] (name, value, type, size per
 * row) or a SubFields and are converted by CreateParameter. ExecuteSql(NewTable) turns queued
 * entries into statements via CreateSql and runs them in one transaction. Calls share these
 * fields, so one instance must not serve overlapping calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Web;

namespace Logic
{
internal class SqlServerProvider : IDb
    {

        /// <summary>
        /// Kept after Close so that the next Open reopens the same connection instead of building a
        /// new one.
        /// </summary>
        public SqlConnection myConn;//声明连接对象

        public SqlCommand myCmd;//声明执行对象
       
        /// <summary>
        /// Set by the transactional ExecuteSql overloads and attached to myCmd for each statement.
        /// </summary>
        public SqlTransaction myTrans;//声明事务 对象

        CreateSql CreateSql = new CreateSql();

        #region IDb 成员

        private string myConnStr;

        public string ConnStr
        {
            set
            {
                myConnStr = value;
            }
            get
            {
                return myConnStr; 
            }
        }

        /// <summary>
        /// A command is made fresh on every Open, so parameters from a previous call do not carry
        /// over.
        /// </summary>
        private void Open()
        {
            try
            {
                if (myConn != null)
                {
                    if (myConn.State == ConnectionState.Closed)
                    {
                        myConn.Open();
                    }
                }
                else
                {
                    myConn = new SqlConnection(myConnStr);
                    myConn.Open();
                }
                myCmd = new SqlCommand();
            }
            catch (Exception ex)
            {
                // Connection failures are not returned to the caller: the message is written to
                // the current HTTP response, which is then ended.
                this.error(ex.Message);
            }
        }
        private void Close()
        {
            if (myConn != null)
            {
                // Relies on Open having created myCmd; every method here calls Open before Close.
                myCmd.Dispose();
                myConn.Close();
            }
        }

        public bool ExecuteSql(string strSQL)
        {
            Open();

            bool boo = false;
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;


            try
            {
                // Errors are logged with the SQL and a timestamp and reported as false rather than
                // thrown.
                myCmd.ExecuteNonQuery();
                boo = true;
            }
            catch (Exception ex)
            {
                Error.Log("[ExecuteSqlstring][sql="+strSQL+"]" + ex.Message + " = "
                         + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                boo = false;
            }

            Close();

            return boo;
        }
        public bool ExecuteSql(List<string> strSQL)
        {
            Open();

            bool boo = false;
            // All statements share one transaction: any failure rolls back those already run and
            // logs the failing text held in currSql.
            myTrans = myConn.BeginTransaction();
            myCmd.Connection = myConn;
            myCmd.Transaction = myTrans;
            string currSql = string.Empty;
            try
            {
                for (int i = 0; i < strSQL.Count; i++)
                {
                    currSql = strSQL[i].ToString();
                    myCmd.CommandText = strSQL[i].ToString();
                    myCmd.ExecuteNonQuery();
                }
                boo = true;
                myTrans.Commit();
            }
            catch (Exception ex)
            {
                Error.Log("[ExecuteSqlList][sql=" + currSql + "]" + ex.Message + " = "
                         + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                boo = false;
                myTrans.Rollback();
            }

            Close();

            return boo;
        }
         public bool ExecuteSql(NewTable Table)
        {
            Open();

            bool boo = false;
            myTrans = myConn.BeginTransaction();
            myCmd.Connection = myConn;
            myCmd.Transaction = myTrans;
            SqlParameter myPara = new SqlParameter();

            string currSql=string.Empty;
            try
            {
                for (int i = 0; i < Table.Count; i++)
                {
                    // The table slot holds a table name for AddNew, Modify and Delete, and the
                    // whole statement for HandleType.Sql.
                    HandleType Action = (HandleType)Table.Action(i);//执行类型
                    string TableName = (string)Table.TableName(i);//执行表名
                    string FieldBodyType = string.Empty;//字段类型
                    object FieldBody = Table.FieldBody(i);
                    // The body's runtime type picks the parameter source. Any other body, such as
                    // the empty string from the short Add overloads, leaves FieldBodyType empty,
                    // so no parameters are bound and AddNew or Modify build no text; running that
                    // empty text throws and rolls the batch back, as does a null body here.
                    if (FieldBody.GetType() == typeof(string[,]))
                    {
                        FieldBodyType = "String[,]";
                    } if (FieldBody.GetType() == typeof(SubFields))
                    {
                        FieldBodyType = "SubFields";
                    }
                    string Where = (string)Table.Where(i);//执行条件
                    // Reset so that a failure before the new text is built does not log the
                    // previous statement.
                    currSql = string.Empty;//清空

                    switch (Action)
                    {
                        case HandleType.AddNew:
                            switch (FieldBodyType)
                            {
                                case "String[,]":
                                    currSql = CreateSql.Insert(TableName, (string[,])FieldBody);
                                    break;
                                case "SubFields":
                                    currSql = CreateSql.Insert(TableName, (SubFields)FieldBody);
                                    break;
                            }                            
                            break;
                        case HandleType.Modify:
                            switch (FieldBodyType)
                            {
                                case "String[,]":
                                    currSql = CreateSql.Update(TableName, (string[,])FieldBody, Where);
                                    break;
                                case "SubFields":
                                    currSql = CreateSql.Update(TableName, (SubFields)FieldBody, Where);
                                    break;
                            }                            
                            break;
                        case HandleType.Delete:
                                currSql = CreateSql.Delete(TableName, Where);
                            break;
                        case HandleType.Sql:
                            currSql = TableName;
                            break;
                    }                    
                    // For Delete the parameter list is neither cleared nor refilled; every other
                    // entry starts from an empty list before its own parameters are added.
                    if (Action != HandleType.Delete)
                    {
                        myCmd.Parameters.Clear();
                    }
                    if (Action != HandleType.Delete)
                    {
                        switch (FieldBodyType)
                        {
                            case "String[,]":
                                CreateParameter(ref myCmd, myPara, (string[,])FieldBody);
                                break;
                            case "SubFields":
                                CreateParameter(ref myCmd, myPara, (SubFields)FieldBody);
                                break;
                        } 
                    }
                    myCmd.CommandText = currSql;
                    myCmd.ExecuteNonQuery();
                }
                boo = true;
                myTrans.Commit();
            }
            catch (Exception ex)
            {
                Error.Log("[ExecuteSqlNewTable]" + ex.Message + " = "
                                 + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+currSql);
                boo = false;
                myTrans.Rollback();
            }

            Close();

            return boo;
        }

        public DataTable DataTable(string strSQL)
        {
            Open();
            
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;
            da.SelectCommand = myCmd;
            // Fill runs on the already open connection and leaves it open; Close below closes it.
            da.Fill(dt);

            Close();

            return dt;

        }

        /// <summary>
        /// Fills every result set of the batch and returns the one at the zero-based index; an
        /// index past the last table throws.
        /// </summary>
        public DataTable DataTable(string strSQL,int index)
        {
            Open();
            
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;
            da.SelectCommand = myCmd;
            da.Fill(ds);

            Close();

            return ds.Tables[index];

        }

        public DataTable DataTable(string strSQL, string[,] includeColumns)
        {
            Open();
        
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            SqlParameter myPara = new SqlParameter();
            // A null includeColumns runs the query without parameters.
            if (includeColumns != null)
            {
                CreateParameter(ref myCmd, myPara, includeColumns);
            }

            da.SelectCommand = myCmd;
            da.Fill(dt);

            Close();

            return dt;
        }
        public DataTable DataTable(string strSQL,  SubFields includeColumns)
        {
            Open();

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            SqlParameter myPara = new SqlParameter();
            if (includeColumns != null)
            {
                CreateParameter(ref myCmd, myPara, includeColumns);
            }

            da.SelectCommand = myCmd;
            da.Fill(dt);

            Close();

            return dt;
        }

        public int Scalar(string strSQL)
        {
            Open();
          
            //返回结果查询表中的总记录
            int count = 0;
            // Replaces the command made by Open with one bound to the same connection; Close then
            // disposes this one.
            myCmd = new SqlCommand(strSQL, myConn);
            object o = myCmd.ExecuteScalar();
            if (o != null && o != DBNull.Value)
            {
                // The unboxing cast needs an int result, as COUNT gives; a bigint or any other
                // type throws here, and this overload does not catch it. A null or DBNull result
                // gives 0.
                count = (int)o;
            }
            Close();
            return count;
        }
        public int Scalar(string strSQL,string[,] includeColumns)
        {
            Open();

            SqlParameter myPara = new SqlParameter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            int count = 0;

            try
            {
                CreateParameter(ref myCmd, myPara, includeColumns);
                object o = myCmd.ExecuteScalar();
                if (o != null && o != DBNull.Value)
                {
                    count = (int)o;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a non-int result, is logged and the count is reported as
                // 0.
                Error.Log("[Scalar]" + ex.Message + " = "
                                 + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+strSQL);
                count = 0;
            }
            Close();
            return count;
        }
        public int Scalar(string strSQL, SubFields includeColumns)
        {
            Open();

            SqlParameter myPara = new SqlParameter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            int count = 0;

            try
            {
                CreateParameter(ref myCmd, myPara, includeColumns);
                object o = myCmd.ExecuteScalar();
                if (o != null && o != DBNull.Value)
                {
                    count = (int)o;
                }
            }
            catch (Exception ex)
            {
                Error.Log("[Scalar]" + ex.Message + " = "
                                 + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + strSQL);
                count = 0;
            }
            Close();
            return count;
        }

        public DataRow DataRow(string strSQL)
        {
            Open();
            
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;
            da.SelectCommand = myCmd;
            da.Fill(dt);

            Close();
            // Only the first row is returned; an empty result gives null.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]; 
            }
            else
            {
                return null; 
            }

        }

        public DataRow DataRow(string strSQL, string[,] includeColumns)
        {
            Open();

            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;


            SqlParameter myPara = new SqlParameter();
            CreateParameter(ref myCmd, myPara, includeColumns);

            // Reads one row with a data reader and copies it into a new table so that a DataRow
            // can be returned. Columns are added by name only, so they take the DataColumn default
            // type of string, and a result with duplicate column names throws.
            SqlDataReader myReader = myCmd.ExecuteReader();
            if (myReader.Read())
            {
                DataTable dt = new DataTable();
                DataRow dr = dt.NewRow();
                for (int i = 0; i < myReader.FieldCount; i++)
                {
                    dt.Columns.Add(myReader.GetName(i));
                    dr[i] = myReader[i];
                }
                dt.Rows.Add(dr);
                myReader.Close();
                Close();
                return dt.Rows[0];
            }
            else
            {
                myReader.Close();
                Close();
                return null;
            }

        }

        public DataRow DataRow(string strSQL, SubFields includeColumns)
        {
            Open();

            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            myCmd.Connection = myConn;
            myCmd.CommandText = strSQL;

            SqlParameter myPara = new SqlParameter();
            if (includeColumns != null)
            {
                CreateParameter(ref myCmd, myPara, includeColumns);
            }

            da.SelectCommand = myCmd;
            da.Fill(dt);

            Close();
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }

        }
        #endregion

        #region SQL参数
        /// <summary>
        /// Each row is [name, value, type name, size]. Example: {"id","5","int","0"} binds id as
        /// Int with value "5" and no size. The size text must parse as an integer, so an empty
        /// string throws FormatException.
        /// </summary>
        private void CreateParameter(ref SqlCommand myCmd, SqlParameter myPara, string[,] includeColumns)
        {
            for (int i = 0; i < includeColumns.GetLength(0); i++)
            {
                // The incoming myPara is replaced on every row, so each row gets its own
                // SqlParameter.
                myPara = new SqlParameter();
                myPara.ParameterName = includeColumns[i, 0];
                myPara.SqlDbType = StringToDbType(includeColumns[i, 2]);

                int length = Convert.ToInt32(includeColumns[i, 3]);
                if (length > 0)
                {
                    myPara.Size = length;
                }

                myPara.Value = includeColumns[i, 1];
                myCmd.Parameters.Add(myPara);

            }
        }
        /// <summary>
        /// Applies the same mapping, read through the SubFields accessors; the loop stays within
        /// Count, so every index hits stored data.
        /// </summary>
        private void CreateParameter(ref SqlCommand myCmd, SqlParameter myPara, SubFields includeColumns)
        {
            for (int i = 0; i < includeColumns.Count; i++)
            {
                myPara = new SqlParameter();
                myPara.ParameterName = includeColumns.FieldName(i);
                myPara.SqlDbType = StringToDbType(includeColumns.FieldDBType(i));

                int length = Convert.ToInt32(includeColumns.FieldSize(i));
                if (length > 0)
                {
                    myPara.Size = length;
                }

                myPara.Value = includeColumns.FieldValue(i);
                myCmd.Parameters.Add(myPara);

            }
        }
        /// <summary>
        /// Type names match case-insensitively, so "DateTime" gives SqlDbType.DateTime. Any name
        /// not listed, such as "decimal", falls back to NVarChar, and a null name throws in
        /// ToLower.
        /// </summary>
        private SqlDbType StringToDbType(string str)
        {
            switch (str.ToLower())
            {

                case "bit":
                    {
                        return SqlDbType.Bit;
                    }
                case "datetime":
                    {
                        return SqlDbType.DateTime;
                    }
                case "ntext":
                    {
                        return SqlDbType.NText;
                    }
                case "nvarchar":
                    {
                        return SqlDbType.NVarChar;
                    }
                case "int":
                    {
                        return SqlDbType.Int;
                    }
                case "bigint":
                    {
                        return SqlDbType.BigInt;
                    }
                case "money":
                    {
                        return SqlDbType.Money;
                    }
                case "float":
                    {
                        return SqlDbType.Float;
                    }
                default:
                    {
                        return SqlDbType.NVarChar;
                    }
            }
        }
        #endregion

        #region 报错
        /// <summary>
        /// Writes the message to the current HTTP response and ends it; Open uses this when the
        /// connection fails.
        /// </summary>
        public void error(string err)
        {
            HttpContext.Current.Response.Write(err);
            HttpContext.Current.Response.End();
        }
        #endregion
}

}
