/*
 * Manages test types in N25_Mental_Table and, on bulk delete, the rows that depend on them. Two
 * update paths cover different column sets: Update writes TabName, TabTime and TabSort, and
 * Update_1 writes TabName, TabIntroduction, Tabzhidaoyu and Tabcktime, so neither rewrites a whole
 * row. Two list methods set TabSort or Tabstatic per TabId from parallel value lists. Deletemore
 * clears the N25_Mental_Serch, N25_Mental_Point, N25_Mental_Choose and N25_Mental_Topic rows of
 * the given tables before the tables themselves, all in one SQL batch. Every other write sends a
 * parameterised SqlServerPara2 list and turns true into 1.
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
    /// 数据访问类:测试类型
    /// </summary>
    public class N25_Mental_Table
    {
        /// <summary>
        /// Same helper construction as the other data classes; every query below uses it.
        /// </summary>
        private SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
     
        public N25_Mental_Table()
        { }
        /// <summary>
        /// Inserts only TabName, TabTime and TabSort, so TabIntroduction, Tabzhidaoyu, Tabcktime
        /// and Tabstatic take whatever the table supplies. ToString() is called on TabName, so a
        /// null TabName throws NullReferenceException.
        /// </summary>
        public int Add(DB_Model.N25_Mental_Table model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();

            StringBuilder k1 = new StringBuilder();
            k1.Append("insert into N25_Mental_Table(");
            k1.Append("TabName,TabTime,");
            k1.Append("TabSort");
            k1.Append(") values(");
            k1.Append("@t1,@t2,@t3);");

            parlist.Add(new SqlParameter2("@t1", model.TabName.ToString(), SqlDbType.NVarChar, "0"));
            parlist.Add(new SqlParameter2("@t2", model.TabTime.ToString(), SqlDbType.DateTime, "0"));
            parlist.Add(new SqlParameter2("@t3", model.TabSort.ToString(), SqlDbType.Int, "0"));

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
        /// Rewrites TabName, TabTime and TabSort of the row matched by model.TabId and leaves the
        /// introduction, Tabzhidaoyu, Tabcktime and Tabstatic columns untouched.
        /// </summary>
        public int Update(DB_Model.N25_Mental_Table model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            StringBuilder k1 = new StringBuilder();
            k1.Append("update N25_Mental_Table set ");
            k1.Append("TabName=@TabName,");
            k1.Append("TabTime=@TabTime,");
            k1.Append("TabSort=@TabSort");
            k1.Append(" where TabId=@TabId ");

            parlist.Add(new SqlParameter2("@TabName", model.TabName.ToString(), SqlDbType.NVarChar, "0"));
            parlist.Add(new SqlParameter2("@TabTime", model.TabTime.ToString(), SqlDbType.DateTime, "0"));
            parlist.Add(new SqlParameter2("@TabSort", model.TabSort.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@TabId", model.TabId.ToString(), SqlDbType.Int, "0"));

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
        /// Rewrites TabName, TabIntroduction, Tabzhidaoyu and Tabcktime while keeping TabTime and
        /// TabSort. TabName, TabIntroduction and Tabzhidaoyu must be non-null, because ToString()
        /// is called on each.
        /// </summary>
        public int Update_1(DB_Model.N25_Mental_Table model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            StringBuilder k1 = new StringBuilder();
            k1.Append("update N25_Mental_Table set ");
            k1.Append("TabName=@TabName,");
            k1.Append("TabIntroduction=@TabIntroduction,");
            k1.Append("Tabzhidaoyu=@Tabzhidaoyu,");
            k1.Append("Tabcktime=@Tabcktime");
            k1.Append(" where TabId=@TabId ");

            parlist.Add(new SqlParameter2("@TabName", model.TabName.ToString(), SqlDbType.NVarChar, "0"));
            parlist.Add(new SqlParameter2("@TabIntroduction", model.TabIntroduction.ToString(), SqlDbType.NVarChar, "0"));
            parlist.Add(new SqlParameter2("@Tabzhidaoyu", model.Tabzhidaoyu.ToString(), SqlDbType.NVarChar, "0"));
            parlist.Add(new SqlParameter2("@Tabcktime", model.Tabcktime.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@TabId", model.TabId.ToString(), SqlDbType.Int, "0"));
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
        /// Writes TabSort, not an Agecheck column: the row whose TabId is checklid[i] gets
        /// ischeck[i]. Example: checklid [2, 5] with ischeck ["10", "20"] sets TabSort 10 on TabId
        /// 2 and 20 on TabId 5. ischeck needs at least checklid.Count items, or indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid, List<string> ischeck)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            string str = "";
            for (int i = 0; i < checklid.Count; i++)
            {

                
                List<SqlParameter2> parlist = new List<SqlParameter2>();
                StringBuilder k1 = new StringBuilder();
                k1.Append("update N25_Mental_Table set ");
                k1.Append("TabSort=@TabSort" + i + "");
                k1.Append(" where TabId=@TabId" + i + "");
                parlist.Add(new SqlParameter2("@TabSort" + i + "", ischeck[i], SqlDbType.Int, "0"));
                parlist.Add(new SqlParameter2("@TabId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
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
        /// <summary>
        /// Uses the same index pairing as the TabSort update but writes Tabstatic. The value is
        /// bound as Int here, while GetModel reads Tabstatic back as a string.
        /// </summary>
        public int Update_field_Tabstatic(List<int> checklid, List<string> ischeck)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            string str = "";
            for (int i = 0; i < checklid.Count; i++)
            {


                List<SqlParameter2> parlist = new List<SqlParameter2>();
                StringBuilder k1 = new StringBuilder();
                k1.Append("update N25_Mental_Table set ");
                k1.Append("Tabstatic=@Tabstatic" + i + "");
                k1.Append(" where TabId=@TabId" + i + "");
                parlist.Add(new SqlParameter2("@Tabstatic" + i + "", ischeck[i], SqlDbType.Int, "0"));
                parlist.Add(new SqlParameter2("@TabId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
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
            strSql.Append("delete from N25_Mental_Table ");
            strSql.Append(" where TabId=@TabId ");

            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            parlist.Add(new SqlParameter2("@TabId", AgeId.ToString(), SqlDbType.Int, "0"));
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
        /// Example: [3, 8] builds "3,8,", and every Substring below yields "3,8". An empty list
        /// throws ArgumentOutOfRangeException at the first Substring, before any SQL runs.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                str = str + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            // Searches and points that reference the given tables by SerTabId and PoiTabId are
            // removed first, before the tables they point to.
            strSql.Append("delete from N25_Mental_Serch where SerTabId in (" + str.Substring(0, str.Length - 1) + ");");
            strSql.Append("delete from N25_Mental_Point where PoiTabId in (" + str.Substring(0, str.Length - 1) + ");");
            // N25_Mental_Choose rows are found through N25_Mental_Topic, so this statement must
            // run before the topic delete. If the order were reversed, the subquery would find no
            // TopId and the choices would remain.
            strSql.Append("delete from N25_Mental_Choose where ChoTopId in(select TopId from N25_Mental_Topic where TopTabId in(" + str.Substring(0, str.Length - 1) + "));");
            strSql.Append("delete from N25_Mental_Topic where TopTabId in (" + str.Substring(0, str.Length - 1) + ");");
            // The test types themselves are deleted last, after every dependent row in the batch
            // is gone.
            strSql.Append("delete from N25_Mental_Table ");
            strSql.Append(" where TabId in (" + str.Substring(0, str.Length - 1) + ");");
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
        /// Returns null if no TabId matches. TabTime, TabSort and Tabcktime are parsed and throw
        /// FormatException when NULL, while TabName, TabIntroduction, Tabstatic and Tabzhidaoyu
        /// simply become empty strings when NULL.
        /// </summary>
        public DB_Model.N25_Mental_Table GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Mental_Table ");
            strSql.Append(" where TabId=@TabId ");
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            parlist.Add(new SqlParameter2("@TabId", AgeId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Mental_Table model = new DB_Model.N25_Mental_Table();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), parlist));
            if (dt.Rows.Count > 0)
            {
                if(dt.Rows[0]["TabId"].ToString() != "")
                {
                    model.TabId=int.Parse(dt.Rows[0]["TabId"].ToString());
                }
                model.TabName = dt.Rows[0]["TabName"].ToString();
                model.TabTime=DateTime.Parse(dt.Rows[0]["TabTime"].ToString());
                model.TabSort = int.Parse(dt.Rows[0]["TabSort"].ToString());
                model.TabIntroduction = dt.Rows[0]["TabIntroduction"].ToString();

                model.Tabstatic = dt.Rows[0]["Tabstatic"].ToString();
                model.Tabcktime= int.Parse(dt.Rows[0]["Tabcktime"].ToString());
                model.Tabzhidaoyu=dt.Rows[0]["Tabzhidaoyu"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the caller's SQL unchanged and returns how many rows the result holds, not any
        /// value inside them.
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
