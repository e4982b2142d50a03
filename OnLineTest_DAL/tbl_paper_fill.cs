/*
 * Reads and writes rows of the tbl_paper_fill table, where each row holds an int blank order, a
 * true answer and a topic id under the key Tpf_id. Add, Update and Delete place one parameterized
 * statement in a SqlServerPara2 list, run it with db.ExecuteSql and report 1 or 0. Deletemore
 * removes several rows through an IN list built into the SQL text. GetModel returns one row as an
 * OnLineTest_Model.tbl_paper_fill, or null when the id is not found. The methods share only the db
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
    /// 数据访问类:tbl_paper_fill
    /// </summary>
    public class tbl_paper_fill
    {
        /// <summary>
        /// Every tbl_paper_fill object opens its own DataBase.SqlServer from this connection key.
        /// </summary>
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        public tbl_paper_fill()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_fill model)
        {
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            
            // Tpf_id is left out of the insert, so the database supplies it. Add returns 1 or 0
            // and does not give back the key.
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("insert into tbl_paper_fill(");
            strSql.Append("Tpf_Blank_order,Tpf_TrueAnswer,Tpf_topic_id)");
            strSql.Append("values(");
            strSql.Append("@Tpf_Blank_order,@Tpf_TrueAnswer,@Tpf_topic_id);");
           
                // Tpf_Blank_order is an int here, so it goes through ToString with SqlDbType.Int.
                // GetModel parses it back with int.Parse.
                pars.Add(new DataBase.SqlParameter2("@Tpf_Blank_order",model.Tpf_Blank_order.ToString(),SqlDbType.Int,"0"));

                pars.Add(new DataBase.SqlParameter2("@Tpf_TrueAnswer",model.Tpf_TrueAnswer,SqlDbType.NVarChar,"0"));

                pars.Add(new DataBase.SqlParameter2("@Tpf_topic_id",model.Tpf_topic_id.ToString(),SqlDbType.Int,"0"));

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
		public int Update(OnLineTest_Model.tbl_paper_fill model)
		{
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_paper_fill  set ");
			strSql.Append("Tpf_Blank_order=@Tpf_Blank_order,");
			strSql.Append("Tpf_TrueAnswer=@Tpf_TrueAnswer,");
			strSql.Append("Tpf_topic_id=@Tpf_topic_id");
			// Tpf_id appears only in the WHERE clause, so Update overwrites the other three
			// columns of that row.
			strSql.Append(" where Tpf_id=@Tpf_id");
                        // The parameters are matched to the SQL by name, so adding @Tpf_id first
                        // does not shift the others.
                        pars.Add(new DataBase.SqlParameter2("@Tpf_id",model.Tpf_id.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Tpf_Blank_order",model.Tpf_Blank_order.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Tpf_TrueAnswer",model.Tpf_TrueAnswer,SqlDbType.NVarChar,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Tpf_topic_id",model.Tpf_topic_id.ToString(),SqlDbType.Int,"0"));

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
            strSql.Append(" delete from tbl_paper_fill  ");
            strSql.Append("  where Tpf_id=@Tpf_id  ");
              List<SqlServerPara2> MyList = new List<SqlServerPara2>();
              List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            		// AgeId is bound as @Tpf_id and selects the one row to delete.
            		pars.Add(new DataBase.SqlParameter2("@Tpf_id",AgeId.ToString(),SqlDbType.Int,"0"));

            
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
            // Each id gets a trailing comma, so dellid [2, 6] yields "2,6,".
            for (int i = 0; i < dellid.Count; i++)
            {
                pid = pid + dellid[i].ToString() + ",";

            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_paper_fill ");
            // Dropping the last character gives "where Tpf_id in (2,6)". dellid needs at least one
            // id, since an empty list makes Substring(0, -1) throw ArgumentOutOfRangeException.
            strSql.Append(" where Tpf_id in (" + pid.Substring(0, pid.Length - 1) + ")");//去掉最后一个符号“,”

            // This overload takes only the SQL string, because the ids are already written into
            // it.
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
		public OnLineTest_Model.tbl_paper_fill GetModel(int AgeId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_paper_fill ");
			strSql.Append("  where Tpf_id=@Tpf_id ");
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			pars.Add(new DataBase.SqlParameter2("@Tpf_id",AgeId.ToString(),SqlDbType.Int,"0"));


			OnLineTest_Model.tbl_paper_fill model = new OnLineTest_Model.tbl_paper_fill();
            DataTable dt = db.DataTable(new DataBase.SqlServerPara2(strSql.ToString(), pars));
			// When no row matches, the table is empty and null is returned.
			if (dt.Rows.Count > 0)
			{
				
                // Only Tpf_id is guarded against an empty value. A NULL in Tpf_Blank_order or
                // Tpf_topic_id becomes "" and makes int.Parse throw FormatException, while a NULL
                // Tpf_TrueAnswer simply reads as "".
                if (dt.Rows[0]["Tpf_id"].ToString() != "")
				{
					model.Tpf_id=int.Parse(dt.Rows[0]["Tpf_id"].ToString());
				}
				model.Tpf_Blank_order=int.Parse(dt.Rows[0]["Tpf_Blank_order"].ToString());
				model.Tpf_TrueAnswer=dt.Rows[0]["Tpf_TrueAnswer"].ToString();
				model.Tpf_topic_id=int.Parse(dt.Rows[0]["Tpf_topic_id"].ToString());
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
