/*
 * Adds, updates, deletes and loads rows of the tbl_paper_ChooseTopic table through the db helper,
 * with Gid as the key. Add and Update bind every column as a parameter, pass one statement to
 * ExecuteSql and turn its bool into 1 or 0. Deletemore splices a list of Gids into an IN clause.
 * GetModel reads the first matching row into a model or returns null.
 */
using System.Data;
using System.Text;
using DataBase;
using System.Collections.Generic;
using System.Data.SqlClient;
namespace OnLineTest_DAL
{
	public class tbl_paper_ChooseTopic
	{
        /// <summary>
        /// Connection wrapper built from a fixed key string for each instance and used by every
        /// method below.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        public tbl_paper_ChooseTopic()
		{}
				#region  BasicMethod


		/// <summary>
		/// Gid is left out of the column list, so the model's Gid is not written. Gno and Gtopid
		/// are bound as Int from their text, and Gorder and Gstate as NVarChar.
		/// </summary>
		public int Add(OnLineTest_Model.tbl_paper_ChooseTopic model)
		{
			List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			 List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tbl_paper_ChooseTopic(");
			strSql.Append("Gno,Gtopid,Gorder,Gstate)");
			strSql.Append("values (");
			strSql.Append("@Gno,@Gtopid,@Gorder,@Gstate);");

			paraList.Add(new SqlParameter2("@Gno", model.Gno.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Gtopid", model.Gtopid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Gorder", model.Gorder, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Gstate", model.Gstate, SqlDbType.NVarChar , "0"));
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));

 			bool lab = db.ExecuteSql(listSql);
			if (lab) {
				return 1;
			} else {
				return 0;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_paper_ChooseTopic model)
		{
			List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			 List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_paper_ChooseTopic  set ");
			strSql.Append("Gno=@Gno,Gtopid=@Gtopid,Gorder=@Gorder,Gstate=@Gstate where Gid=@Gid");

			// Gid selects the row and is not in the SET list, so it never changes; the other four
			// columns are all overwritten from the model.
			paraList.Add(new SqlParameter2("@Gid", model.Gid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Gno", model.Gno.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Gtopid", model.Gtopid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Gorder", model.Gorder, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Gstate", model.Gstate, SqlDbType.NVarChar , "0"));
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));

 			bool lab = db.ExecuteSql(listSql);
			if (lab) {
				return 1;
			} else {
				return 0;
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int AgeId)
		{
			
			// AgeId carries the Gid of the row to remove, and only this table is touched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" delete from tbl_paper_ChooseTopic  ");
			strSql.Append("  where Gid=@Gid  ");

			 List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			paraList.Add(new SqlParameter2("@Gid", AgeId.ToString(), SqlDbType.Int , "0"));
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));

			 bool lab = db.ExecuteSql(listSql);
			if (lab) {
				return 1;
			} else {
				return 0;
			}
		}
		public int Deletemore(List<int> dellid)
		{
            // Joins the ids with a trailing comma: [2, 5, 8] becomes "2,5,8,", and Substring drops
            // the last comma to give "2,5,8". An empty list throws ArgumentOutOfRangeException at
            // Substring, so callers must pass at least one id.
            string  ids = "";
			for(int i=0;i<dellid.Count;i++){
				  ids=ids+dellid[i].ToString ()+",";
			}

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tbl_paper_ChooseTopic ");
			strSql.Append(" where Gid in ("+ids.Substring(0,ids.Length-1)+")");
 			
			bool lab = db.ExecuteSql(strSql.ToString());
			if (!lab) {
				return 1;
			} else {
				return 0;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_paper_ChooseTopic GetModel(int AgeId)
		{
				
			// Reads by Gid, passed as AgeId; null means no row matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_paper_ChooseTopic ");
			strSql.Append("  where Gid=@Gid ");

			List<SqlParameter2> paraList = new List<SqlParameter2>() ;
			paraList.Add(new SqlParameter2("@Gid", AgeId.ToString(), SqlDbType.Int , "0"));

            OnLineTest_Model.tbl_paper_ChooseTopic model = new OnLineTest_Model.tbl_paper_ChooseTopic();
			DataTable dt = db.DataTable( new SqlServerPara2( strSql .ToString(), paraList)); 
			if (dt.Rows.Count > 0) 
			{
			 				// Only Gid is checked for empty text. A NULL in Gno or Gtopid gives ""
			 				// and int.Parse throws FormatException, while a NULL Gorder or Gstate
			 				// becomes an empty string.
			 				if(dt.Rows[0]["Gid"].ToString()!="")
				{
					model.Gid=int.Parse(dt.Rows[0]["Gid"].ToString());
				}
				model.Gno=int.Parse(dt.Rows[0]["Gno"].ToString());
				model.Gtopid=int.Parse(dt.Rows[0]["Gtopid"].ToString());
				model.Gorder=dt.Rows[0]["Gorder"].ToString();
				model.Gstate=dt.Rows[0]["Gstate"].ToString();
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
