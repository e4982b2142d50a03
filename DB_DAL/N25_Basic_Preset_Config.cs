/*
 * Reads and writes rows of the N25_Basic_Preset_Config table for the
 * DB_Model.N25_Basic_Preset_Config entity through a SqlServer helper. Each writing method builds
 * parameterized SQL text and wraps it with its parameter list in a SqlServerPara2. It hands that
 * to db.ExecuteSql and turns the returned bool into an int. GetModel maps the first matching row
 * back to a model by column name, and GetCount runs caller-supplied SQL and reports how many rows
 * came back. The methods share no state beyond the db field, so they need no call order.
 */
using System;
using System.Data;
using System.Text;
using SqlDBOperate;
using DB_Model;
using System.Collections.Generic;

namespace DB_DAL
{
	public class N25_Basic_Preset_Config
	{
        /// <summary>
        /// Each instance builds its own SqlServer helper from a connection name, and every method
        /// in the class goes through it.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public N25_Basic_Preset_Config()
		{}

		/// <summary>
		/// Inserts one row from the six model fields. Con_Id is not in the column list, so the
		/// table supplies it. Returns 1 when ExecuteSql reports success and 0 otherwise.
		/// </summary>
		public int Add(DB_Model.N25_Basic_Preset_Config model)
		{

            List< SqlServerPara2> SqlServerlist=new List<SqlServerPara2>();
            List<SqlParameter2> list = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Basic_Preset_Config(");
strSql.Append("Con_TerId,Con_Grade,Con_BeginTime,Con_EndTime,Con_chk_days,Con_Score_Day");
            strSql.Append(") values(");

            strSql.Append("@t1,@t2,@t3,@t4,@t5,@t6");
strSql.Append(");");
// Every value is passed as text together with its SQL type, so the DateTime fields are first
// turned into text by DateTime.ToString(), which follows the current culture.
list.Add(new SqlParameter2("@t1", model.Con_TerId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t2", model.Con_Grade.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t3", model.Con_BeginTime.ToString(), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@t4", model.Con_EndTime.ToString(), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@t5", model.Con_chk_days.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t6", model.Con_Score_Day.ToString(), SqlDbType.DateTime, "0"));

SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
          bool flag= db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            else {
                return 0;
            }
		}

        /// <summary>
        /// Overwrites all six data columns of the row whose Con_Id matches model.Con_Id. A Con_Id
        /// with no row updates nothing.
        /// </summary>
        public int Update(DB_Model.N25_Basic_Preset_Config model)
		{
				List<SqlServerPara2> SqlServerlist = new List<SqlServerPara2>();
                List<SqlParameter2> list = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update N25_Basic_Preset_Config set ");
strSql.Append("Con_TerId=@Con_TerId,");
strSql.Append("Con_Grade=@Con_Grade,");
strSql.Append("Con_BeginTime=@Con_BeginTime,");
strSql.Append("Con_EndTime=@Con_EndTime,");
strSql.Append("Con_chk_days=@Con_chk_days,");
strSql.Append("Con_Score_Day=@Con_Score_Day");
strSql.Append(" where Con_Id=@Con_Id ");

           
list.Add(new SqlParameter2("@Con_TerId", model.Con_TerId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@Con_Grade", model.Con_Grade.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@Con_BeginTime", model.Con_BeginTime.ToString(), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@Con_EndTime", model.Con_EndTime.ToString(), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@Con_chk_days", model.Con_chk_days.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@Con_Score_Day", model.Con_Score_Day.ToString(), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@Con_Id", model.Con_Id.ToString(), SqlDbType.Int, "0"));

SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
bool flag = db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            else {
                return 0;
            }
		}
        /// <summary>
        /// Builds one UPDATE per id in checklid and sends them all in a single ExecuteSql call, so
        /// the whole list yields a single 1 or 0.
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid,string ischeck) {
            List<SqlServerPara2> SqlServerlist = new List<SqlServerPara2>();
           
            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlParameter2> list = new List<SqlParameter2>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Basic_Preset_Config set ");
                // The index suffix gives each statement its own parameter names. For checklid [5,
                // 9] the list holds @Agecheck0/@AgeId0 and @Agecheck1/@AgeId1, so no two entries
                // share a name.
                strSql.Append("Agecheck=@Agecheck" + i + "");
                strSql.Append(" where AgeId=@AgeId" + i + "");
                list.Add(new SqlParameter2("@Agecheck" + i + "", ischeck, SqlDbType.Int, "0"));
                list.Add(new SqlParameter2("@AgeId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));

                SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
            }
            bool flag = db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            return 0;
        }
		/// <summary>
		/// The AgeId argument is matched against Con_Id, so this removes at most the one row with
		/// that key.
		/// </summary>
		public int Delete(int AgeId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Basic_Preset_Config ");
			strSql.Append(" where Con_Id=@Con_Id ");


            List<SqlServerPara2> SqlServerlist = new List<SqlServerPara2>();
            List<SqlParameter2> list = new List<SqlParameter2>();
			list.Add(new SqlParameter2("@Con_Id", AgeId.ToString(),System.Data.SqlDbType.Int, "0"));
            SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
            bool flag = db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            else {
                return 0;
            }
		}

		public int Deletemore(List<int> dellid)
		{
            string all = "";
            for (int j = 0; j < dellid.Count; j++)
            {
                all += dellid[j].ToString() + ",";

            }
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Basic_Preset_Config ");
            // The ids are written straight into the SQL text. For dellid [3, 7] the loop builds
            // "3,7," and Substring drops the trailing comma to give in (3,7). An empty dellid
            // leaves all empty, so Substring(0, -1) throws ArgumentOutOfRangeException before any
            // SQL runs.
            strSql.Append(" where Con_Id in (" + all.Substring(0, all.Length - 1) + ")");
            bool flag = db.ExecuteSql(strSql.ToString());
            if (!flag) {
                return 1;
            }
            else {
                return 0;
            }
		}


        /// <summary>
        /// Loads the row whose Con_Id equals the argument into a new model, or returns null when no
        /// row matches.
        /// </summary>
        public DB_Model.N25_Basic_Preset_Config GetModel(int AgeId)
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Basic_Preset_Config ");
			strSql.Append(" where Con_Id=@Con_Id ");
			List<SqlParameter2> list = new List<SqlParameter2>();

			list.Add(new  SqlParameter2("@Con_Id", AgeId.ToString(),System.Data.SqlDbType.Int, "0"));
			DB_Model.N25_Basic_Preset_Config model=new DB_Model.N25_Basic_Preset_Config();
			DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), list));
			if(dt.Rows.Count>0)
			{
                // Only Con_Id is checked for an empty value. A null in any other column becomes an
                // empty string through DBNull.ToString, which int.Parse or DateTime.Parse rejects
                // with FormatException.
                if (dt.Rows[0]["Con_Id"].ToString() != "")
				{
					model.Con_Id=int.Parse(dt.Rows[0]["Con_Id"].ToString());
				}
				model.Con_TerId=int.Parse(dt.Rows[0]["Con_TerId"].ToString());
				model.Con_Grade=int.Parse(dt.Rows[0]["Con_Grade"].ToString());
				model.Con_BeginTime=DateTime.Parse(dt.Rows[0]["Con_BeginTime"].ToString());
				model.Con_EndTime=DateTime.Parse(dt.Rows[0]["Con_EndTime"].ToString());
				model.Con_chk_days=int.Parse(dt.Rows[0]["Con_chk_days"].ToString());
				model.Con_Score_Day=DateTime.Parse(dt.Rows[0]["Con_Score_Day"].ToString());
				return model;
			}
			else
			{
				return null;
			}
        }

        /// <summary>
        /// Runs the given SQL text unchanged and returns how many rows the result holds, not a
        /// value read from it. A select count(*) query therefore returns 1.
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
