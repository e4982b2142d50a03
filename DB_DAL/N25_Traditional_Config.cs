/*
 * Keeps N25_Traditional_Config rows, each a term id with a begin time and an end time, in the same
 * pattern as N25_Teachar_Listen. Write methods queue parameterised statements for the SqlServer
 * helper in db and map its bool to 1 or 0. GetModel copies the first matching row into a
 * DB_Model.N25_Traditional_Config. ConId is the key used by Update, Delete, Deletemore and
 * GetModel, and every value reaches the helper as a string with its SqlDbType.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SqlDBOperate;

namespace DB_DAL
{
    public class N25_Traditional_Config
	{
        /// <summary>
        /// Each instance builds its own SqlServer on the SOLLAZO_School connection string, and
        /// every method below uses it.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        #region 增加
        public int Add(DB_Model.N25_Traditional_Config model)
        {

            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> sql = new List<SqlParameter2>();
            StringBuilder str = new StringBuilder();
            str.Append("insert into N25_Traditional_Config(");
            str.Append("ConTerId,ConBeginTime,ConEndTime)");
            str.Append(" values(@t1,@t2,@t3);");
			sql.Add(new SqlParameter2("@t1", model.ConTerId.ToString(), SqlDbType.Int, "0"));
			// Both times are sent as DateTime.ToString text, in the current culture's format.
			sql.Add(new SqlParameter2("@t2", model.ConBeginTime.ToString(), SqlDbType.DateTime, "0"));
			sql.Add(new SqlParameter2("@t3", model.ConEndTime.ToString(), SqlDbType.DateTime, "0"));			list.Add(new SqlServerPara2(str.ToString(), sql));
            bool s = db.ExecuteSql(list);

            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 修改
        /// <summary>
        /// Rewrites all three data columns of the row whose ConId equals model.ConId, with
        /// parameters bound by name.
        /// </summary>
        public int Update(DB_Model.N25_Traditional_Config model )
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> sql = new List<SqlParameter2>();
            StringBuilder str = new StringBuilder();
            str.Append("update N25_Traditional_Config set ");
			str.Append("ConTerId=@ConTerId,");
			str.Append("ConBeginTime=@ConBeginTime,");
			str.Append("ConEndTime=@ConEndTime");			
			str.Append(" where ConId=@ConId ");
			sql.Add(new SqlParameter2("@ConTerId", model.ConTerId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@ConBeginTime", model.ConBeginTime.ToString(), SqlDbType.DateTime, "0"));
			sql.Add(new SqlParameter2("@ConEndTime", model.ConEndTime.ToString(), SqlDbType.DateTime, "0"));
			sql.Add(new SqlParameter2("@ConId", model.ConId.ToString(), SqlDbType.Int, "0"));

            list.Add(new SqlServerPara2(str.ToString(), sql));
            bool s = db.ExecuteSql(list);
            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 审核状态更新
        /// </summary>
        /// <param name="checklid"></param>
        /// <param name="ischeck"></param>
        /// <returns></returns>
        public int Update_field_Agecheck(List<int> checklid,string ischeck)
        {
            // Builds one UPDATE per id with index-suffixed names, so ids [4, 6] give @Agecheck0
            // and @AgeId0, then @Agecheck1 and @AgeId1. All of them go in one ExecuteSql call, and
            // the result maps to 1 or 0.
            List<SqlServerPara2> list = new List<SqlServerPara2>();

            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlParameter2> sql = new List<SqlParameter2>();
                StringBuilder str = new StringBuilder();
                str.Append("update N25_Traditional_Config set ");
                str.Append("Agecheck=@Agecheck" + i + "");
                str.Append(" where AgeId=@AgeId" + i + "");
                sql.Add(new SqlParameter2("@Agecheck" + i + "", ischeck, SqlDbType.Int, "0"));
                sql.Add(new SqlParameter2("@AgeId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
                list.Add(new SqlServerPara2(str.ToString(), sql));
            }


            bool s = db.ExecuteSql(list);
            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion


        #region 删除
        /// <summary>
        /// The argument named AgeId is compared with ConId.
        /// </summary>
        public int Delete(int AgeId)
        {
            StringBuilder str = new StringBuilder();
            str.Append("delete from N25_Traditional_Config ");
            str.Append(" where ConId=@ConId ");
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> sql = new List<SqlParameter2>();
            sql.Add(new SqlParameter2("@ConId", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(str.ToString(), sql));
            bool s = db.ExecuteSql(list);
            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
       }
        /// <summary>
       /// 删除N25_Traditional_Config的多个信息
        /// </summary>
       /// <param name="dellid">N25_Traditional_Config的编号集合</param>
        /// <returns></returns>
       public int Deletemore(List<int> dellid)
       {
           // Builds "4,6," from [4, 6], and the Substring below drops the final comma; an empty
           // list makes that Substring(0, -1) throw ArgumentOutOfRangeException.
           string del="";
            for(int i=0;i<dellid.Count;i++)
            {
                del = del + dellid[i].ToString() + ",";
            }
            StringBuilder str = new StringBuilder();
            str.Append("delete from N25_Traditional_Config ");
            str.Append(" where ConId in (" + del.Substring(0, del.Length - 1) + ")");
            // Sent as plain SQL text with no parameter list, through the string overload of
            // ExecuteSql.
            bool s = db.ExecuteSql(str.ToString());
            if (s == false)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
      #endregion

        #region 实体
        /// <summary>
        /// Returns null when no row has this ConId. Otherwise ConId is parsed only when non-empty,
        /// while a NULL ConTerId, ConBeginTime or ConEndTime reads as "" and makes its Parse call
        /// throw FormatException.
        /// </summary>
        public DB_Model.N25_Traditional_Config GetModel(int AgeId)
        {
            StringBuilder str = new StringBuilder();
            str.Append("select  top 1 * from N25_Traditional_Config ");
            str.Append(" where ConId=@ConId ");
            List<SqlParameter2> sql = new List<SqlParameter2>();
            sql.Add(new SqlParameter2("@ConId", AgeId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Traditional_Config model = new DB_Model.N25_Traditional_Config();
            DataTable dt = db.DataTable(new SqlServerPara2(str.ToString(), sql));
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["ConId"].ToString() != "")
                {
                    model.ConId = int.Parse(dt.Rows[0]["ConId"].ToString());
                }
                model.ConTerId = int.Parse(dt.Rows[0]["ConTerId"].ToString());
                model.ConBeginTime = DateTime.Parse(dt.Rows[0]["ConBeginTime"].ToString());
                model.ConEndTime = DateTime.Parse(dt.Rows[0]["ConEndTime"].ToString());
                return model;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 总数

        /// <summary>
        /// 总数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetCount(string sql)
        {
            // Returns the number of rows the caller's SQL produces, not a count column, so a
            // select count(*) query gives 1.
            StringBuilder str = new StringBuilder();
            str.Append(sql);
            DataTable dts = db.DataTable(str.ToString());
            return dts.Rows.Count;
        }
        #endregion
    }
}
