/*
 * Reads and writes rows of the N25_Mental_Point table through the SqlServer helper held in the db
 * field. Add, Update, Delete and Update_field_Agecheck each wrap a parameterised statement in a
 * SqlServerPara2, pass the list to ExecuteSql and turn its bool into 1 or 0, while Deletemore and
 * GetCount send plain SQL text instead. GetModel maps the row with a matching PoiId onto a
 * DB_Model.N25_Mental_Point. Update overwrites every column, so it expects a model filled that
 * way. The only state is db, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DB_Model;
using SqlDBOperate;

namespace DB_DAL
{
    /// <summary>
    /// 数据访问类:N25_Mental_Point
    /// </summary>
    public class N25_Mental_Point
    {
        /// <summary>
        /// Every method runs through this one helper, built from the connection key string, and
        /// each instance of the class creates its own.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public N25_Mental_Point()
        { }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DB_Model.N25_Mental_Point model)
        {
            // Even a single statement goes into a list, because this ExecuteSql overload takes a
            // batch of SqlServerPara2 entries.
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();

            strSql.Append("insert into N25_Mental_Point(");
            strSql.Append("PoiTerId,PoiStuId,PoiTabId,");
            // PoiId is not written by the insert, and the method reports only 1 or 0, not the new
            // row's PoiId.
            strSql.Append("PoiTopId,PoiChoId,PoiAddDate,Poiusetime) values(@t1,@t2,@t3,@t4,@t5,@t6,@t7);");
            // Each value is passed as text together with its SqlDbType, and the names @t1 to @t7
            // must follow the column order in the insert list above.
            liSqlParameter2.Add(new SqlParameter2("@t1", model.PoiTerId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t2", model.PoiStuId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t3", model.PoiTabId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t4", model.PoiTopId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t5", model.PoiChoId.ToString(), SqlDbType.Int, "0"));
            // PoiAddDate goes through DateTime.ToString() with no format, so its text follows the
            // current culture's default date and time pattern.
            liSqlParameter2.Add(new SqlParameter2("@t6", model.PoiAddDate.ToString(), SqlDbType.DateTime, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t7", model.Poiusetime.ToString(), SqlDbType.NVarChar, "0"));
            sqlPara2.Add(new SqlServerPara2(strSql.ToString(), liSqlParameter2));

            // 1 means ExecuteSql returned true and 0 that it returned false.
            bool rel = db.ExecuteSql(sqlPara2);
            if (rel)
            {
                return 1;
            }
            else
            { return 0; }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(DB_Model.N25_Mental_Point model)
        {
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            // All seven data columns are overwritten, so the model must be filled in full, for
            // example from GetModel. Fields left unset would be written as 0 or DateTime.MinValue.
            strSql.Append("update N25_Mental_Point set ");
            strSql.Append("PoiTerId=@PoiTerId,");
            strSql.Append("PoiStuId=@PoiStuId,");
            strSql.Append("PoiTabId=@PoiTabId,");
            strSql.Append("PoiTopId=@PoiTopId,");
            strSql.Append("PoiChoId=@PoiChoId,");
            strSql.Append("PoiAddDate=@PoiAddDate,");
            strSql.Append("Poiusetime=@Poiusetime");
            strSql.Append(" where PoiId=@PoiId ");
            liSqlParameter2.Add(new SqlParameter2("@PoiTerId", model.PoiTerId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@PoiStuId", model.PoiStuId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@PoiTabId", model.PoiTabId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@PoiTopId", model.PoiTopId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@PoiChoId", model.PoiChoId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@PoiAddDate", model.PoiAddDate.ToString(), SqlDbType.DateTime, "0"));
            liSqlParameter2.Add(new SqlParameter2("@Poiusetime", model.Poiusetime.ToString(), SqlDbType.NVarChar, "0"));
            // PoiId only selects the row and is not itself changed.
            liSqlParameter2.Add(new SqlParameter2("@PoiId", model.PoiId.ToString(), SqlDbType.Int, "0"));
            sqlPara2.Add(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            bool rel = db.ExecuteSql(sqlPara2);
            if (rel)
            {
                return 1;
            }
            else
            { return 0; }
        }
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            // Builds one update per id and sends them all in a single ExecuteSql call. The loop
            // index is added to each parameter name so the names stay distinct: ids [5, 9] give
            // @Agecheck0/@AgeId0 and @Agecheck1/@AgeId1. The same ischeck text is bound as an Int
            // in every statement.
            for (int reci = 0; reci < checklid.Count; reci++)
            {
                List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
                StringBuilder strSql4 = new StringBuilder();
                strSql4.Append("update N25_Mental_Point set ");
                strSql4.Append("Agecheck=@Agecheck" + reci + "");
                strSql4.Append(" where AgeId=@AgeId" + reci + "");
                liSqlParameter2.Add(new SqlParameter2("@Agecheck" + reci + "", ischeck, SqlDbType.Int, "0"));
                liSqlParameter2.Add(new SqlParameter2("@AgeId" + reci + "", checklid[reci].ToString(), SqlDbType.Int, "0"));
                sqlPara2.Add(new SqlServerPara2(strSql4.ToString(), liSqlParameter2));
            }
            bool rel4 = db.ExecuteSql(sqlPara2);
            if (rel4)
            {
                return 1;
            }
            else
            { return 0; }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Point ");
            // The AgeId argument is bound to @PoiId, so it is matched against the PoiId key.
            strSql.Append(" where PoiId=@PoiId ");
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            liSqlParameter2.Add(new SqlParameter2("@PoiId", AgeId.ToString(), SqlDbType.Int, "0"));
            sqlPara2.Add(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            bool rel = db.ExecuteSql(sqlPara2);
            if (rel)
            {
                return 1;
            }
            else
            { return 0; }
        }

        /// <summary>
        /// 批量删除一条数据
        /// </summary>
        public int Deletemore(List<int> dellid)
        {

            string AgeIdlist = "";
            // Joins the ids with a comma after each one, and the Substring below drops the last
            // comma. For example, [3, 7] gives "3,7," and then where PoiId in (3,7). The list must
            // hold at least one id, because with none Substring gets length -1 and throws
            // ArgumentOutOfRangeException.
            for (int reci = 0; reci < dellid.Count; reci++)
            {
                AgeIdlist += dellid[reci] + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Point ");
            strSql.Append(" where PoiId in (" + AgeIdlist.Substring(0, AgeIdlist.Length - 1) + ")");
            // This overload takes plain SQL text with no parameters, so the ids are placed
            // directly in the statement.
            bool rel = db.ExecuteSql(strSql.ToString());
            if (!rel)
            {
                return 1;
            }
            else
            { return 0; }
        }
        public  DB_Model.N25_Mental_Point GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Mental_Point ");
            strSql.Append(" where PoiId=@PoiId ");
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            liSqlParameter2.Add(new SqlParameter2("@PoiId", AgeId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Mental_Point model = new DB_Model.N25_Mental_Point();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            // When no row matches, the method returns null rather than an empty model, so callers
            // must check for null.
            if (dt.Rows.Count > 0)
            {
                // Only PoiId is guarded against an empty value. A DBNull in any other int or date
                // column turns into an empty string, and int.Parse or DateTime.Parse then throws
                // FormatException.
                if (dt.Rows[0]["PoiId"].ToString() != "")
                {
                    model.PoiId = int.Parse(dt.Rows[0]["PoiId"].ToString());
                }
                model.PoiTerId = int.Parse(dt.Rows[0]["PoiTerId"].ToString());
                model.PoiStuId = int.Parse(dt.Rows[0]["PoiStuId"].ToString());
                model.PoiTabId = int.Parse(dt.Rows[0]["PoiTabId"].ToString());
                model.PoiTopId = int.Parse(dt.Rows[0]["PoiTopId"].ToString());
                model.PoiChoId = int.Parse(dt.Rows[0]["PoiChoId"].ToString());
                model.PoiAddDate = DateTime.Parse(dt.Rows[0]["PoiAddDate"].ToString());
                model.Poiusetime = dt.Rows[0]["Poiusetime"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the caller's whole query text and returns the number of rows that came back. It
        /// counts fetched rows, so a SELECT COUNT(*) query would return 1.
        /// </summary>
        public int GetCount(string sql)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable DT = db.DataTable(strSql.ToString());
            return DT.Rows.Count;
        }

        #endregion  BasicMethod
    }
}
