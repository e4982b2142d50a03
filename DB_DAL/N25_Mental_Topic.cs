using DB_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
namespace DB_DAL
{
	/// <summary>
	/// 数据访问类:N25_Mental_Topic
	/// </summary>
	public class N25_Mental_Topic
	{
		SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
		public N25_Mental_Topic()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(DB_Model.N25_Mental_Topic model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Mental_Topic(");
			strSql.Append("TopTabId,TopName,TopSort");
			strSql.Append(") values (");
			strSql.Append("@t1,@t2,@t3");
			strSql.Append(");");

			pms.Add(new SqlDBOperate.SqlParameter2("@t1", model.TopTabId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t2", model.TopName.ToString(), SqlDbType.NVarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@t3", model.TopSort.ToString(), SqlDbType.Int, "0"));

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
		public int Update(DB_Model.N25_Mental_Topic model)
		{
			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update N25_Mental_Topic set ");
			strSql.Append("TopTabId=@TopTabId,");
			strSql.Append("TopName=@TopName,");
			strSql.Append("TopSort=@TopSort");
			strSql.Append(" where TopId=@TopId ");
			pms.Add(new SqlDBOperate.SqlParameter2("@TopTabId", model.TopTabId.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@TopName", model.TopName.ToString(), SqlDbType.NVarChar, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@TopSort", model.TopSort.ToString(), SqlDbType.Int, "0"));
			pms.Add(new SqlDBOperate.SqlParameter2("@TopId", model.TopId.ToString(), SqlDbType.Int, "0"));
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
        /// 批量设置题目的排序(题目表没有审核字段,ischeck 写入 TopSort)
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid,string ischeck)
        {
            List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Mental_Topic set ");
                strSql.Append("TopSort=@TopSort" + i + "");
                strSql.Append(" where TopId=@TopId" + i + "");
                pms.Add(new SqlDBOperate.SqlParameter2("@TopSort" + i + "", ischeck, SqlDbType.Int, "0"));
                pms.Add(new SqlDBOperate.SqlParameter2("@TopId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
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
		public int Delete(int TopId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Mental_Topic ");
			strSql.Append(" where TopId=@TopId ");

			List<SqlDBOperate.SqlServerPara2> pl = new List<SqlDBOperate.SqlServerPara2>();
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@TopId", TopId.ToString(), SqlDbType.Int, "0"));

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
            strSql.Append("delete from N25_Mental_Topic ");
            strSql.Append(" where TopId in (" + keylist.Substring(0, keylist.Length - 1) + ")");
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
		public DB_Model.N25_Mental_Topic GetModel(int TopId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Mental_Topic ");
			strSql.Append(" where TopId=@TopId ");
			List<SqlDBOperate.SqlParameter2> pms = new List<SqlDBOperate.SqlParameter2>();
			pms.Add(new SqlDBOperate.SqlParameter2("@TopId", TopId.ToString(), SqlDbType.Int, "0"));

			DB_Model.N25_Mental_Topic model = new DB_Model.N25_Mental_Topic();
			DataTable dt = db.DataTable(new SqlDBOperate.SqlServerPara2(strSql.ToString(), pms));
			if (dt.Rows.Count > 0)
			{
				if (dt.Rows[0]["TopId"].ToString() != "")
				{
					model.TopId = int.Parse(dt.Rows[0]["TopId"].ToString());
				}
				model.TopTabId = int.Parse(dt.Rows[0]["TopTabId"].ToString());
				model.TopName = dt.Rows[0]["TopName"].ToString();
				model.TopSort = int.Parse(dt.Rows[0]["TopSort"].ToString());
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
