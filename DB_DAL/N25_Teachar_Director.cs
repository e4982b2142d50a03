/*
 * Reads and writes rows of the N25_Teachar_Director table through one shared
 * SqlDBOperate.SqlServer instance, mapping them to and from the DB_Model.N25_Teachar_Director
 * entity. Write methods build SQL in a StringBuilder, wrap it with its parameters in
 * SqlServerPara2 entries, pass the list to db.ExecuteSql and turn its boolean into 1 or 0. Reads
 * go through db.DataTable and either fill a model from the first row or count the rows returned.
 */
using DB_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace DB_DAL
{
	/// <summary>
	/// 数据访问类:N25_Teachar_Director
	/// </summary>
	public class N25_Teachar_Director
	{
		/// <summary>
		/// Created once per instance of this class and used by every method below; the string is
		/// handed unchanged to the SqlServer constructor.
		/// </summary>
		SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
		public N25_Teachar_Director()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(DB_Model.N25_Teachar_Director model)
		{
            // pl holds the statements to run and pms this insert's parameters; all eleven data
            // columns, Dircheck included, are supplied, and DirId is not in the column list.
            List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
            List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Teachar_Director(");
			strSql.Append("DirTerId,DirMonth,DirTeaId,DirChageDetails,DirChageClass,DirChageDate,DirDepartment,DirDepartmentmanager,DirheadDepartment,Dirheadmaster,Dircheck");
			strSql.Append(") values (");
			strSql.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8,@t9,@t10,@t11");
			strSql.Append(");");

			// Each value is turned into a string with ToString and paired with the SqlDbType it is
			// sent as; DirChageDate goes out in its default full string form here, unlike Update.
			pms.Add(new SqlDBOperate.SqlParameter2("@t1", model.DirTerId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t2", model.DirMonth.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t3", model.DirTeaId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t4", model.DirChageDetails.ToString(), SqlDbType.VarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t5", model.DirChageClass.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t6", model.DirChageDate.ToString(), SqlDbType.DateTime, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t7", model.DirDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t8", model.DirDepartmentmanager.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t9", model.DirheadDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t10", model.Dirheadmaster.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t11", model.Dircheck.ToString(), SqlDbType.Int, "0"));
			
			pl.Add(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			// 1 means ExecuteSql reported success, 0 otherwise; the new row's DirId is not
			// returned.
			bool result = db.ExecuteSql(pl);
			if (result)
			{
				return 1;
			}
			else
			{
				return 0;
			}

		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(DB_Model.N25_Teachar_Director model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql = new StringBuilder();
			// The SET list covers ten columns and leaves Dircheck out, so this method keeps the
			// stored check value; in this class only Update_field_Dircheck writes it.
			strSql.Append("update N25_Teachar_Director set ");
			strSql.Append("DirTerId=@DirTerId,");
			strSql.Append("DirMonth=@DirMonth,");
			strSql.Append("DirTeaId=@DirTeaId,");
			strSql.Append("DirChageDetails=@DirChageDetails,");
			strSql.Append("DirChageClass=@DirChageClass,");
			strSql.Append("DirChageDate=@DirChageDate,");
			strSql.Append("DirDepartment=@DirDepartment,");
			strSql.Append("DirDepartmentmanager=@DirDepartmentmanager,");
			strSql.Append("DirheadDepartment=@DirheadDepartment,");
			strSql.Append("Dirheadmaster=@Dirheadmaster");
			strSql.Append(" where DirId=@DirId ");
			pms.Add(new SqlDBOperate.SqlParameter2("@DirTerId", model.DirTerId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirMonth", model.DirMonth.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirTeaId", model.DirTeaId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirChageDetails", model.DirChageDetails.ToString(), SqlDbType.VarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirChageClass", model.DirChageClass.ToString(), SqlDbType.Int, "0"));
			// Formatted as yyyy-MM-dd, so only the date part is sent and any time of day in the
			// model is dropped, whereas Add sends the full value.
			pms.Add(new SqlDBOperate.SqlParameter2("@DirChageDate", model.DirChageDate.ToString("yyyy-MM-dd"), SqlDbType.DateTime, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirDepartment", model.DirDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirDepartmentmanager", model.DirDepartmentmanager.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirheadDepartment", model.DirheadDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@Dirheadmaster", model.Dirheadmaster.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@DirId", model.DirId.ToString(), SqlDbType.Int, "0"));
			pl.Add(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			bool result = db.ExecuteSql(pl);
			if (result)
			{
				return 1;
			}
			else
			{
				return 0;
			}

		}

        /// <summary>
        /// Sets Dircheck to the same ischeck value on each row whose DirId is in checklid, building
        /// one UPDATE per id and sending them together in a single ExecuteSql call. ischeck is a
        /// string but is sent as SqlDbType.Int, so it must hold an integer.
        /// </summary>
        public int Update_field_Dircheck(List<int> checklid,string ischeck)
        {
            List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Teachar_Director set ");
                // Parameter names carry the loop index: for checklid [5, 9] the first statement
                // uses @Dircheck0 with @DirId0 = 5 and the second @Dircheck1 with @DirId1 = 9,
                // keeping names distinct across the batch.
                strSql.Append("Dircheck=@Dircheck" + i + "");
                strSql.Append(" where DirId=@DirId" + i + "");
                pms.Add(new SqlDBOperate.SqlParameter2("@Dircheck" + i + "", ischeck, SqlDbType.Int, "0"));
                pms.Add(new SqlDBOperate.SqlParameter2("@DirId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
                pl.Add(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
            }
            bool result = db.ExecuteSql(pl);
            if (result)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int DirId)
		{
			
			// Removes the rows whose DirId equals the argument; returns 1 when ExecuteSql succeeds
			// and 0 otherwise.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Teachar_Director ");
			strSql.Append(" where DirId=@DirId ");

			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@DirId", DirId.ToString(), SqlDbType.Int, "0"));

			pl.Add(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			bool result = db.ExecuteSql(pl);
			if (result)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
        /// <summary>
        /// Deletes the rows whose DirId is in dellid with one IN query; the ids are written into
        /// the SQL text itself, and since they are ints the list holds only digits, minus signs and
        /// commas.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string dirlist="";
            for (int i = 0; i < dellid.Count; i++)
            {
                // Each id is followed by a comma, so [3, 7] yields "3,7," and the Substring below
                // cuts the last comma to give in (3,7); with an empty list dirlist stays "" and
                // Substring(0, -1) throws ArgumentOutOfRangeException.
                dirlist = dirlist + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Teachar_Director ");
            strSql.Append(" where DirId in (" + dirlist.Substring(0, dirlist.Length - 1) + ")");
            bool result = db.ExecuteSql(strSql.ToString());
            if (!result)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public DB_Model.N25_Teachar_Director GetModel(int DirId)
		{
			
			// top 1 limits the result to one row even if several share a DirId; the model is
			// filled only when a row comes back, otherwise null is returned.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Teachar_Director ");
			strSql.Append(" where DirId=@DirId ");
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@DirId", DirId.ToString(), SqlDbType.Int, "0"));

			DB_Model.N25_Teachar_Director model = new DB_Model.N25_Teachar_Director();
			DataTable dt = db.DataTable(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			if (dt.Rows.Count > 0)
			{
				// Only DirId is checked for an empty value; a DBNull in any other int or date
				// column gives "" from ToString and makes int.Parse or DateTime.Parse throw
				// FormatException.
				if (dt.Rows[0]["DirId"].ToString() != "")
				{
					model.DirId = int.Parse(dt.Rows[0]["DirId"].ToString());
				}
				model.DirTerId = int.Parse(dt.Rows[0]["DirTerId"].ToString());
				model.DirMonth = int.Parse(dt.Rows[0]["DirMonth"].ToString());
				model.DirTeaId = int.Parse(dt.Rows[0]["DirTeaId"].ToString());
				model.DirChageDetails=dt.Rows[0]["DirChageDetails"].ToString();
				model.DirChageClass = int.Parse(dt.Rows[0]["DirChageClass"].ToString());
				model.DirChageDate = DateTime.Parse(dt.Rows[0]["DirChageDate"].ToString());
				model.DirDepartment = int.Parse(dt.Rows[0]["DirDepartment"].ToString());
				model.DirDepartmentmanager = int.Parse(dt.Rows[0]["DirDepartmentmanager"].ToString());
				model.DirheadDepartment = int.Parse(dt.Rows[0]["DirheadDepartment"].ToString());
				model.Dirheadmaster = int.Parse(dt.Rows[0]["Dirheadmaster"].ToString());
                model.Dircheck = int.Parse(dt.Rows[0]["Dircheck"].ToString());
				return model;

			}
			
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 获得记录数
		/// </summary>
		public int GetCount(string sql)
		{
			// Runs the caller's full SELECT text as given and returns how many rows came back, so
			// every matching row is loaded just to be counted; an empty result gives 0.
			StringBuilder strSql = new StringBuilder();
			strSql.Append(sql);
			DataTable dt = db.DataTable(strSql.ToString());
			return dt.Rows.Count;
		}

		#endregion  BasicMethod
	}
}
