using DB_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace DB_DAL
{
	/// <summary>
	/// 数据访问类:N25_Teachar_Agent
	/// </summary>
	public class N25_Teachar_Agent
	{
		SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
		public N25_Teachar_Agent()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(DB_Model.N25_Teachar_Agent model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Teachar_Agent(");
			strSql.Append("AgeTerId,AgeMonth,AgeTeaId,AgeDay,AgeWorkDetails,AgeDate,AgeDepartment,AgeDepartmentmanager,AgeheadDepartment,Ageheadmaster,Agecheck");
			strSql.Append(") values (");
			strSql.Append("@t1,@t2,@t3,@t4,@t5,@t6,@t7,@t8,@t9,@t10,@t11");
			strSql.Append(");");

			pms.Add(new SqlDBOperate.SqlParameter2("@t1", model.AgeTerId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t2", model.AgeMonth.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t3", model.AgeTeaId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t4", model.AgeDay.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t5", model.AgeWorkDetails.ToString(), SqlDbType.NVarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t6", model.AgeDate.ToString(), SqlDbType.DateTime, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t7", model.AgeDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t8", model.AgeDepartmentmanager.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t9", model.AgeheadDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t10", model.Ageheadmaster.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t11", model.Agecheck.ToString(), SqlDbType.Int, "0"));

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
		/// 更新一条数据
		/// </summary>
		public int Update(DB_Model.N25_Teachar_Agent model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update N25_Teachar_Agent set ");
			strSql.Append("AgeTerId=@AgeTerId,");
			strSql.Append("AgeMonth=@AgeMonth,");
			strSql.Append("AgeTeaId=@AgeTeaId,");
			strSql.Append("AgeDay=@AgeDay,");
			strSql.Append("AgeWorkDetails=@AgeWorkDetails,");
			strSql.Append("AgeDate=@AgeDate,");
			strSql.Append("AgeDepartment=@AgeDepartment,");
			strSql.Append("AgeDepartmentmanager=@AgeDepartmentmanager,");
			strSql.Append("AgeheadDepartment=@AgeheadDepartment,");
			strSql.Append("Ageheadmaster=@Ageheadmaster");
			strSql.Append(" where AgeId=@AgeId ");
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeTerId", model.AgeTerId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeMonth", model.AgeMonth.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeTeaId", model.AgeTeaId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeDay", model.AgeDay.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeWorkDetails", model.AgeWorkDetails.ToString(), SqlDbType.NVarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeDate", model.AgeDate.ToString("yyyy-MM-dd"), SqlDbType.DateTime, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeDepartment", model.AgeDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeDepartmentmanager", model.AgeDepartmentmanager.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeheadDepartment", model.AgeheadDepartment.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@Ageheadmaster", model.Ageheadmaster.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeId", model.AgeId.ToString(), SqlDbType.Int, "0"));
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

        public int Update_field_Agecheck(List<int> checklid,string ischeck)
        {
            List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Teachar_Agent set ");
                strSql.Append("Agecheck=@Agecheck" + i + "");
                strSql.Append(" where AgeId=@AgeId" + i + "");
                pms.Add(new SqlDBOperate.SqlParameter2("@Agecheck" + i + "", ischeck, SqlDbType.Int, "0"));
                pms.Add(new SqlDBOperate.SqlParameter2("@AgeId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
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
		public int Delete(int AgeId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Teachar_Agent ");
			strSql.Append(" where AgeId=@AgeId ");

			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeId", AgeId.ToString(), SqlDbType.Int, "0"));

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
        public int Deletemore(List<int> dellid)
        {
            string agelist="";
            for (int i = 0; i < dellid.Count; i++)
            {
                agelist = agelist + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Teachar_Agent ");
            strSql.Append(" where AgeId in (" + agelist.Substring(0, agelist.Length - 1) + ")");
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
		public DB_Model.N25_Teachar_Agent GetModel(int AgeId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Teachar_Agent ");
			strSql.Append(" where AgeId=@AgeId ");
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@AgeId", AgeId.ToString(), SqlDbType.Int, "0"));

			DB_Model.N25_Teachar_Agent model = new DB_Model.N25_Teachar_Agent();
			DataTable dt = db.DataTable(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			if (dt.Rows.Count > 0)
			{
				if (dt.Rows[0]["AgeId"].ToString() != "")
				{
					model.AgeId = int.Parse(dt.Rows[0]["AgeId"].ToString());
				}
				model.AgeTerId = int.Parse(dt.Rows[0]["AgeTerId"].ToString());
				model.AgeMonth = int.Parse(dt.Rows[0]["AgeMonth"].ToString());
				model.AgeTeaId = int.Parse(dt.Rows[0]["AgeTeaId"].ToString());
				model.AgeDay = int.Parse(dt.Rows[0]["AgeDay"].ToString());
				model.AgeWorkDetails=dt.Rows[0]["AgeWorkDetails"].ToString();
				model.AgeDate = DateTime.Parse(dt.Rows[0]["AgeDate"].ToString());
				model.AgeDepartment = int.Parse(dt.Rows[0]["AgeDepartment"].ToString());
				model.AgeDepartmentmanager = int.Parse(dt.Rows[0]["AgeDepartmentmanager"].ToString());
				model.AgeheadDepartment = int.Parse(dt.Rows[0]["AgeheadDepartment"].ToString());
				model.Ageheadmaster = int.Parse(dt.Rows[0]["Ageheadmaster"].ToString());
				model.Agecheck = int.Parse(dt.Rows[0]["Agecheck"].ToString());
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
			StringBuilder strSql = new StringBuilder();
			strSql.Append(sql);
			DataTable dt = db.DataTable(strSql.ToString());
			return dt.Rows.Count;
		}

		#endregion  BasicMethod
	}
}
