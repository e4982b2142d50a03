using DB_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace DB_DAL
{
	/// <summary>
	/// 数据访问类:N25_Mental_Reserve
	/// </summary>
	public class N25_Mental_Reserve
	{
		SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
		public N25_Mental_Reserve()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(DB_Model.N25_Mental_Reserve model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Mental_Reserve(");
			strSql.Append("ResTerId,ResStuId,ResTeaId,ResDate,ResContent,Rescheck");
			strSql.Append(") values (");
			strSql.Append("@t1,@t2,@t3,@t4,@t5,@t6");
			strSql.Append(");");

			pms.Add(new SqlDBOperate.SqlParameter2("@t1", model.ResTerId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t2", model.ResStuId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t3", model.ResTeaId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t4", model.ResDate.ToString(), SqlDbType.DateTime, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t5", model.ResContent.ToString(), SqlDbType.NVarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t6", model.Rescheck.ToString(), SqlDbType.Int, "0"));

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
		public int Update(DB_Model.N25_Mental_Reserve model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update N25_Mental_Reserve set ");
			strSql.Append("ResTerId=@ResTerId,");
			strSql.Append("ResStuId=@ResStuId,");
			strSql.Append("ResTeaId=@ResTeaId,");
			strSql.Append("ResDate=@ResDate,");
			strSql.Append("ResContent=@ResContent");
			strSql.Append(" where ResId=@ResId ");
			pms.Add(new SqlDBOperate.SqlParameter2("@ResTerId", model.ResTerId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@ResStuId", model.ResStuId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@ResTeaId", model.ResTeaId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@ResDate", model.ResDate.ToString("yyyy-MM-dd"), SqlDbType.DateTime, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@ResContent", model.ResContent.ToString(), SqlDbType.NVarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@ResId", model.ResId.ToString(), SqlDbType.Int, "0"));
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
        /// 批量审核预约(Rescheck)
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid,string ischeck)
        {
            List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Mental_Reserve set ");
                strSql.Append("Rescheck=@Rescheck" + i + "");
                strSql.Append(" where ResId=@ResId" + i + "");
                pms.Add(new SqlDBOperate.SqlParameter2("@Rescheck" + i + "", ischeck, SqlDbType.Int, "0"));
                pms.Add(new SqlDBOperate.SqlParameter2("@ResId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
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
		public int Delete(int ResId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Mental_Reserve ");
			strSql.Append(" where ResId=@ResId ");

			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@ResId", ResId.ToString(), SqlDbType.Int, "0"));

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
            string keylist="";
            for (int i = 0; i < dellid.Count; i++)
            {
                keylist = keylist + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Reserve ");
            strSql.Append(" where ResId in (" + keylist.Substring(0, keylist.Length - 1) + ")");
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
		public DB_Model.N25_Mental_Reserve GetModel(int ResId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Mental_Reserve ");
			strSql.Append(" where ResId=@ResId ");
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@ResId", ResId.ToString(), SqlDbType.Int, "0"));

			DB_Model.N25_Mental_Reserve model = new DB_Model.N25_Mental_Reserve();
			DataTable dt = db.DataTable(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			if (dt.Rows.Count > 0)
			{
				if (dt.Rows[0]["ResId"].ToString() != "")
				{
					model.ResId = int.Parse(dt.Rows[0]["ResId"].ToString());
				}
				model.ResTerId = int.Parse(dt.Rows[0]["ResTerId"].ToString());
				model.ResStuId = int.Parse(dt.Rows[0]["ResStuId"].ToString());
				model.ResTeaId = int.Parse(dt.Rows[0]["ResTeaId"].ToString());
				model.ResDate = DateTime.Parse(dt.Rows[0]["ResDate"].ToString());
				model.ResContent = dt.Rows[0]["ResContent"].ToString();
				model.Rescheck = int.Parse(dt.Rows[0]["Rescheck"].ToString());
				return model;
			}
			else
			{
				return null;
			}
		}
        /// <summary>
        /// 得到一个对象实体(带学生姓名、教师姓名)
        /// </summary>
        public DB_Model.N25_Mental_Reserve GetModel_deatil(int ResId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select (select StuName from N25_Student_Basic where N25_Mental_Reserve.ResStuId=N25_Student_Basic.StuId) as stuname,(select TeaName from N25_Teachar_Basic where N25_Mental_Reserve.ResTeaId=N25_Teachar_Basic.TeaId) as teaname from N25_Mental_Reserve ");
            strSql.Append(" where ResId=@ResId ");
            List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
            pms.Add(new SqlDBOperate.SqlParameter2("@ResId", ResId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Mental_Reserve model = GetModel(ResId);
            DataTable dt = db.DataTable(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
            if (model != null && dt.Rows.Count > 0)
            {
                model.ResStuId_name = dt.Rows[0]["stuname"].ToString();
                model.ResTeaId_name = dt.Rows[0]["teaname"].ToString();
            }
            return model;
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
