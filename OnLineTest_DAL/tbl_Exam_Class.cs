/*
 * Reads and writes rows of the tbl_Exam_Class table, where each row pairs an Exc_claid with an
 * Exc_Examid under the key Exc_id. Add, Update and Delete each build a parameterized statement,
 * wrap it with its parameters in a SqlServerPara2, pass a one-item list to db.ExecuteSql and turn
 * the bool it returns into 1 or 0. Deletemore joins the ids into an IN list and runs a plain SQL
 * string instead. GetModel reads at most one row into an OnLineTest_Model.tbl_Exam_Class. The
 * methods share only the db field and need no call order.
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
    /// 数据访问类:tbl_Exam_Class
    /// </summary>
    public class tbl_Exam_Class
    {
        /// <summary>
        /// Each instance builds its own DataBase.SqlServer from this connection key.
        /// </summary>
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        public tbl_Exam_Class()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_Exam_Class model)
        {
            // Exc_id is not in the column list, so the insert leaves the key to the database, and
            // Add returns 1 or 0 rather than the new id.
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("insert into tbl_Exam_Class(");
            strSql.Append("Exc_claid,Exc_Examid)");
            strSql.Append("values(");
            strSql.Append("@Exc_claid,@Exc_Examid);");
           
                // The int model values are sent as text through ToString, tagged SqlDbType.Int.
                pars.Add(new DataBase.SqlParameter2("@Exc_claid",model.Exc_claid.ToString(),SqlDbType.Int,"0"));

                pars.Add(new DataBase.SqlParameter2("@Exc_Examid",model.Exc_Examid.ToString(),SqlDbType.Int,"0"));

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
		public int Update(OnLineTest_Model.tbl_Exam_Class model)
		{
            List<SqlServerPara2> MyList = new List<SqlServerPara2>();
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_Exam_Class  set ");
			strSql.Append("Exc_claid=@Exc_claid,");
			strSql.Append("Exc_Examid=@Exc_Examid");
			// Exc_id appears only in the WHERE clause, so Update rewrites both columns of the row
			// whose key equals model.Exc_id and never changes the key itself.
			strSql.Append(" where Exc_id=@Exc_id");
                        pars.Add(new DataBase.SqlParameter2("@Exc_id",model.Exc_id.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Exc_claid",model.Exc_claid.ToString(),SqlDbType.Int,"0"));

                        pars.Add(new DataBase.SqlParameter2("@Exc_Examid",model.Exc_Examid.ToString(),SqlDbType.Int,"0"));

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
            strSql.Append(" delete from tbl_Exam_Class  ");
            strSql.Append("  where Exc_id=@Exc_id  ");
              List<SqlServerPara2> MyList = new List<SqlServerPara2>();
              List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
            		// AgeId is the Exc_id of the row to remove.
            		pars.Add(new DataBase.SqlParameter2("@Exc_id",AgeId.ToString(),SqlDbType.Int,"0"));

            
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
            // Each id is followed by a comma, so for dellid [3, 7] pid becomes "3,7,".
            for (int i = 0; i < dellid.Count; i++)
            {
                pid = pid + dellid[i].ToString() + ",";

            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_Exam_Class ");
            // Substring drops the last comma, giving "where Exc_id in (3,7)". dellid must hold at
            // least one id, because on an empty list pid is "" and Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            strSql.Append(" where Exc_id in (" + pid.Substring(0, pid.Length - 1) + ")");//去掉最后一个符号“,”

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
		public OnLineTest_Model.tbl_Exam_Class GetModel(int AgeId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_Exam_Class ");
			strSql.Append("  where Exc_id=@Exc_id ");
            List<DataBase.SqlParameter2> pars = new List<DataBase.SqlParameter2>();
			pars.Add(new DataBase.SqlParameter2("@Exc_id",AgeId.ToString(),SqlDbType.Int,"0"));


			OnLineTest_Model.tbl_Exam_Class model = new OnLineTest_Model.tbl_Exam_Class();
            DataTable dt = db.DataTable(new DataBase.SqlServerPara2(strSql.ToString(), pars));
			// No matching row gives an empty table and a null return, so callers must check for
			// null.
			if (dt.Rows.Count > 0)
			{
				
                // Only the key column is checked for an empty value. A NULL in Exc_claid or
                // Exc_Examid becomes "" through ToString, and int.Parse then throws
                // FormatException.
                if (dt.Rows[0]["Exc_id"].ToString() != "")
				{
					model.Exc_id=int.Parse(dt.Rows[0]["Exc_id"].ToString());
				}
				model.Exc_claid=int.Parse(dt.Rows[0]["Exc_claid"].ToString());
				model.Exc_Examid=int.Parse(dt.Rows[0]["Exc_Examid"].ToString());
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
