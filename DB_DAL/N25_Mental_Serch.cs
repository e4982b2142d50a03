/*
 * Stores and removes search records in N25_Mental_Serch through a per-instance SqlServer helper.
 * Each record ties SerTerId, SerStuId and SerTabId to a SerAddDate and a Serusetime text. Add,
 * Update, Delete and the Agecheck update send parameterised statements as a SqlServerPara2 list
 * and turn true into 1. Deletemore also removes the matching N25_Mental_Point rows in the same SQL
 * batch, pairing points with each search by its three ids and its add date, and it reads the
 * string overload's result the other way round. GetModel loads one record by SerId, and GetCount
 * counts the rows returned by arbitrary SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using SqlDBOperate;
using System.Linq;

namespace DB_DAL
{
    /// <summary>
    /// 数据访问类:心里搜索信息
    /// </summary>
    public class N25_Mental_Serch
    {
        /// <summary>
        /// Same helper construction as the other data classes; all queries in this class go through
        /// it.
        /// </summary>
        private SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");


        public N25_Mental_Serch()
        { }
        /// <summary>
        /// Inserts the five data columns; SerId is not supplied. Serusetime is bound as NVarChar
        /// text rather than as a numeric or time type.
        /// </summary>
        public int Add(DB_Model.N25_Mental_Serch model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();

            StringBuilder k1 = new StringBuilder();
            k1.Append("insert into N25_Mental_Serch(");
            k1.Append("SerTerId,SerStuId,SerTabId, ");
            k1.Append("SerAddDate,Serusetime");
            k1.Append(") values(");
            k1.Append("@t1,@t2,@t3,@t4,@t5);");

            parlist.Add(new SqlParameter2("@t1", model.SerTerId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@t2", model.SerStuId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@t3", model.SerTabId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@t4", model.SerAddDate.ToString(), SqlDbType.DateTime, "0"));
            parlist.Add(new SqlParameter2("@t5", model.Serusetime.ToString(), SqlDbType.NVarChar, "0"));

            plist.Add(new SqlServerPara2(k1.ToString(), parlist));
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Rewrites all five data columns of the row matched by model.SerId; the result is 1 or 0
        /// according to ExecuteSql's bool.
        /// </summary>
        public int Update(DB_Model.N25_Mental_Serch model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            StringBuilder k1 = new StringBuilder();
            k1.Append("update N25_Mental_Serch set ");
            k1.Append("SerTerId=@SerTerId,");
            k1.Append("SerStuId=@SerStuId,");
            k1.Append("SerTabId=@SerTabId,");
            k1.Append("SerAddDate=@SerAddDate,");
            k1.Append("Serusetime=@Serusetime");
            k1.Append(" where SerId=@SerId ");

            parlist.Add(new SqlParameter2("@SerTerId", model.SerTerId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@SerStuId", model.SerStuId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@SerTabId", model.SerTabId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@SerAddDate", model.SerAddDate.ToString(), SqlDbType.DateTime, "0"));
            parlist.Add(new SqlParameter2("@Serusetime", model.Serusetime.ToString(), SqlDbType.NVarChar, "0"));
            parlist.Add(new SqlParameter2("@SerId", model.SerId.ToString(), SqlDbType.Int, "0"));

            plist.Add(new SqlServerPara2(k1.ToString(), parlist));
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            string str = "";
            for (int i = 0; i < checklid.Count; i++)
            {

                List<SqlParameter2> parlist = new List<SqlParameter2>();
                StringBuilder k1 = new StringBuilder();
                k1.Append("update N25_Mental_Serch set ");
                k1.Append("Agecheck=@Agecheck" + i + "");
                k1.Append(" where SerId=@SerId" + i + "");
                parlist.Add(new SqlParameter2("@Agecheck" + i + "", ischeck, SqlDbType.Int, "0"));
                parlist.Add(new SqlParameter2("@SerId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
                plist.Add(new SqlServerPara2(k1.ToString(), parlist));
            }
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public int Delete(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Serch ");
            strSql.Append(" where SerId=@SerId ");

            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            parlist.Add(new SqlParameter2("@SerId", AgeId.ToString(), SqlDbType.Int, "0"));
            plist.Add(new SqlServerPara2(strSql.ToString(), parlist));
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// dellid holds SerIds, while ter, stuid and tabid are parallel lists read at the same
        /// index. Each of them needs at least dellid.Count items, or indexing throws
        /// ArgumentOutOfRangeException. An empty dellid makes the final Substring throw before
        /// anything is sent.
        /// </summary>
        public int Deletemore(List<int> dellid,List<int> ter,List<int>stuid,List<int>tabid)
        {
            string str = "";
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {
                str = str + dellid[i].ToString() + ",";
                // For search i, removes points whose PoiTabId, PoiStuId and PoiTerId equal
                // tabid[i], stuid[i] and ter[i] and whose PoiAddDate equals that search's
                // SerAddDate. These statements come before the search delete because the subquery
                // reads N25_Mental_Serch; if the searches were deleted first, the subquery would
                // yield NULL and match nothing. Example: dellid [5], ter [1], stuid [2], tabid [3]
                // gives "PoiTabId = 3 and PoiStuId=2 and PoiTerId=1 and PoiAddDate=(select
                // SerAddDate … SerID=5);".
                strSql.Append("delete  from N25_Mental_Point where PoiTabId = " + tabid[i].ToString() + " and PoiStuId=" + stuid[i].ToString() + " and PoiTerId=" + ter[i].ToString() + " and PoiAddDate=(select SerAddDate from N25_Mental_Serch where SerID=" + dellid[i] + ");");
            }
            strSql.Append("delete from N25_Mental_Serch ");
            // The trailing comma is cut off, so dellid [5, 6] yields "in (5,6)".
            strSql.Append(" where SerId in (" + str.Substring(0, str.Length - 1) + ")");
            bool result = db.ExecuteSql(strSql.ToString());
            // ExecuteSql(string) 成功时返回 false
            if (result == false)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns null when no SerId matches. Otherwise SerId is set only if it is non-empty. The
        /// three ids and SerAddDate are parsed and throw FormatException when NULL, while
        /// Serusetime is copied as text and becomes an empty string when NULL.
        /// </summary>
        public DB_Model.N25_Mental_Serch GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Mental_Serch ");
            strSql.Append(" where SerId=@SerId ");
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            parlist.Add(new SqlParameter2("@SerId", AgeId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Mental_Serch model = new DB_Model.N25_Mental_Serch();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), parlist));
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["SerId"].ToString() != "")
                {
                    model.SerId = int.Parse(dt.Rows[0]["SerId"].ToString());
                }
                model.SerTerId = int.Parse(dt.Rows[0]["SerTerId"].ToString());
                model.SerStuId = int.Parse(dt.Rows[0]["SerStuId"].ToString());
                model.SerTabId = int.Parse(dt.Rows[0]["SerTabId"].ToString());
                model.SerAddDate = DateTime.Parse(dt.Rows[0]["SerAddDate"].ToString());
                model.Serusetime = dt.Rows[0]["Serusetime"].ToString();
               
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the row count of whatever the caller's SQL returns, so a "select count(*)" query
        /// gives 1 rather than the counted number.
        /// </summary>
        public int GetCount(string sql)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable dt = db.DataTable(strSql.ToString());
            return dt.Rows.Count;
        }


    }
}
