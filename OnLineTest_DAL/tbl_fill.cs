/*
 * Reads and writes rows of the tbl_fill table, where each row holds a blank order, a true answer
 * and a topic id under the key TbFil_id. Add, Update and Delete put one parameterized statement
 * into a SqlServerPara2 list for db.ExecuteSql and map its bool to 1 or 0. Deletemore builds an IN
 * list from the given ids and runs it as a plain string. GetModel loads at most one row into an
 * OnLineTest_Model.tbl_fill, or returns null. All of these methods work through the single db
 * field.
 */
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataBase;
using OnLineTest_Model;

namespace OnLineTest_DAL
{
    /// <summary>
    /// 数据访问类:tbl_fill
    /// </summary>
    public class tbl_fill
    {
        /// <summary>
        /// A separate DataBase.SqlServer is created for every tbl_fill instance from this
        /// connection key.
        /// </summary>
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        public tbl_fill()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_fill model)
        {
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            
            // TbFil_id is not inserted, so its value comes from the database. Add hands back only
            // 1 or 0, never the new key.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("insert into tbl_fill(");
            strSql.Append("TbFil_Blank_order,TbFil_TrueAnswer,TbFil_topic_id)");
            strSql.Append("values(");
            strSql.Append("@TbFil_Blank_order,@TbFil_TrueAnswer,@TbFil_topic_id);");
           
                // TbFil_Blank_order is a string here and is bound as NVarChar, while
                // TbFil_topic_id goes through ToString with SqlDbType.Int.
                pars.Add(new DataBase.SqlParameter2("@TbFil_Blank_order",model.TbFil_Blank_order,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@TbFil_TrueAnswer",model.TbFil_TrueAnswer,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@TbFil_topic_id",model.TbFil_topic_id.ToString(),SqlDbType.Int,"0"));

            MyList.Add(new SqlServerPara2(strSql.ToString(),pars));
            bool rows = db.ExecuteSql(MyList);
            if (rows)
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
		public int Update(OnLineTest_Model.tbl_fill model)
		{
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_fill  set ");
			strSql.Append("TbFil_Blank_order=@TbFil_Blank_order,");
			strSql.Append("TbFil_TrueAnswer=@TbFil_TrueAnswer,");
			strSql.Append("TbFil_topic_id=@TbFil_topic_id");
			// The key is used only to find the row, so all three data columns are replaced with
			// the model's values.
			strSql.Append(" where TbFil_id=@TbFil_id");
                        // @TbFil_id is added first, but each value is matched to the SQL by its
                        // parameter name, not by its position in pars.
                        pars.Add(new DataBase.SqlParameter2("@TbFil_id",model.TbFil_id.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@TbFil_Blank_order",model.TbFil_Blank_order,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@TbFil_TrueAnswer",model.TbFil_TrueAnswer,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@TbFil_topic_id",model.TbFil_topic_id.ToString(),SqlDbType.Int,"0"));

            		MyList.Add(new SqlServerPara2(strSql.ToString(),pars));
			bool rows = db.ExecuteSql(MyList);
			if (rows)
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
		public int  Delete(int AgeId)
		{
            StringBuilder strSql=new StringBuilder();
            strSql.Append(" delete from tbl_fill  ");
            strSql.Append("  where TbFil_id=@TbFil_id  ");
              List<SqlServerPara2> MyList = new List<SqlServerPara2>();
              List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            		// AgeId is bound as @TbFil_id and names the single row to delete.
            		pars.Add(new DataBase.SqlParameter2("@TbFil_id",AgeId.ToString(),SqlDbType.Int,"0"));

            
            MyList.Add(new SqlServerPara2(strSql.ToString(),pars));
            bool rows = db.ExecuteSql(MyList);
            if (rows)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public int Deletemore(List<int> dellid)//根据条件动态删除多条信息
        {
            string pid = "";
            // For dellid [4, 8, 15], the loop makes pid "4,8,15,".
            for (int i = 0; i < dellid.Count; i++)
            {
                pid = pid + dellid[i].ToString() + ",";

            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_fill ");
            // Cutting the last character gives "where TbFil_id in (4,8,15)". An empty dellid
            // leaves pid as "", and Substring(0, -1) throws ArgumentOutOfRangeException.
            strSql.Append(" where TbFil_id in (" + pid.Substring(0, pid.Length - 1) + ")");//去掉最后一个符号“,”

            // Unlike the other methods, this call passes the finished SQL text without a parameter
            // list.
            bool rows = db.ExecuteSql(strSql.ToString());
            if (!rows)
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
		public OnLineTest_Model.tbl_fill GetModel(int AgeId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_fill ");
			strSql.Append("  where TbFil_id=@TbFil_id ");
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			pars.Add(new DataBase.SqlParameter2("@TbFil_id",AgeId.ToString(),SqlDbType.Int,"0"));


			OnLineTest_Model.tbl_fill model = new OnLineTest_Model.tbl_fill();
            DataTable dt = db.DataTable(new DataBase.SqlServerPara2(strSql.ToString(), pars));
			// A missing row leaves the table empty and the method returns null.
			if (dt.Rows.Count > 0)
			{
				
                // Only TbFil_id is tested for an empty value. The two text columns are copied as
                // ToString results, so NULL reads as "", but a NULL TbFil_topic_id makes int.Parse
                // throw FormatException.
                if (dt.Rows[0]["TbFil_id"].ToString() != "")
				{
					model.TbFil_id=int.Parse(dt.Rows[0]["TbFil_id"].ToString());
				}
				model.TbFil_Blank_order=dt.Rows[0]["TbFil_Blank_order"].ToString();
				model.TbFil_TrueAnswer=dt.Rows[0]["TbFil_TrueAnswer"].ToString();
				model.TbFil_topic_id=int.Parse(dt.Rows[0]["TbFil_topic_id"].ToString());
				return model;
			}
			else
			{
				return null;
			}
		}

        #endregion  BasicMethod
    }
}
