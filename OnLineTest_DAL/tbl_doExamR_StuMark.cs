/*
 * Stores and loads tbl_doExamR_StuMark rows, which tie DEM_doExam_id and DEM_Examiee_id to an
 * integer DEM_Mark under the key DEM_id. Add, Update and Delete each send one parameterized
 * statement to the SqlServer helper as a one-item SqlServerPara2 list. They report 1 when
 * ExecuteSql returns true and 0 otherwise. Deletemore builds its IN list by string concatenation
 * and calls the plain-string ExecuteSql overload. GetModel runs a top-1 query through DataTable,
 * parses the row into a model, and returns null when nothing matches.
 */
namespace OnLineTest_DAL
{
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using DataBase;

	/// <summary>
	/// 数据访问类:
	/// </summary>
	public class tbl_doExamR_StuMark
	{
		/// <summary>
		/// Each instance builds its own helper from the "connStr[SOLLAZO_School]" setting. Rows of
		/// tbl_doExamR_StuMark are keyed by DEM_id.
		/// </summary>
		private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public tbl_doExamR_StuMark()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OnLineTest_Model.tbl_doExamR_StuMark model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tbl_doExamR_StuMark(");
			// The key column is absent from the insert, so the DEM_id the row receives is not
			// reported back.
			strSql.Append("DEM_doExam_id,DEM_Examiee_id,DEM_Mark)");
			strSql.Append("values(");
			strSql.Append("@DEM_doExam_id,@DEM_Examiee_id,@DEM_Mark);");
			cmdparms.Add(new SqlParameter2("@DEM_doExam_id", model.DEM_doExam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEM_Examiee_id", model.DEM_Examiee_id.ToString(),SqlDbType.Int));
			// DEM_Mark travels as text tagged SqlDbType.Int, and GetModel reads it back with
			// int.Parse.
			cmdparms.Add(new SqlParameter2("@DEM_Mark", model.DEM_Mark.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_doExamR_StuMark model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_doExamR_StuMark  set ");
			// Every stored field, the mark included, is replaced from the model, so a partly
			// filled model overwrites columns with defaults. The row is picked by DEM_id.
			strSql.Append("DEM_doExam_id=@DEM_doExam_id,DEM_Examiee_id=@DEM_Examiee_id,DEM_Mark=@DEM_Mark where DEM_id=@DEM_id");
			cmdparms.Add(new SqlParameter2("@DEM_id", model.DEM_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEM_doExam_id", model.DEM_doExam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEM_Examiee_id", model.DEM_Examiee_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEM_Mark", model.DEM_Mark.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(),cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int AgeId)
		{

			StringBuilder strSql = new StringBuilder();
			strSql.Append(" delete from tbl_doExamR_StuMark  ");
			strSql.Append("  where DEM_id=@DEM_id  ");
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			cmdparms.Add(new SqlParameter2("@DEM_id",AgeId.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public int Deletemore(List<int> dellid)
		{
			// Ids are joined with a comma after each, so [2, 4, 6] becomes "2,4,6,", and the final
			// comma is trimmed below.
			string fl = "";
			for (int i = 0; i < dellid.Count; i++)
			{
				fl = fl + dellid[i]+",";
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tbl_doExamR_StuMark ");
			// With an empty list the trim becomes Substring(0, -1), which throws
			// ArgumentOutOfRangeException before anything is executed.
			strSql.Append(" where DEM_id in ("+fl.Substring(0,fl.Length-1)+")");
		bool	flag=db.ExecuteSql(strSql.ToString());
			if (!flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_doExamR_StuMark GetModel(int AgeId)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_doExamR_StuMark ");
			strSql.Append("  where DEM_id=@DEM_id ");
			List<DataBase.SqlParameter2> cmdparms = new List<DataBase.SqlParameter2>();
			cmdparms.Add(new DataBase.SqlParameter2("@DEM_id", AgeId.ToString(),SqlDbType.Int));
			OnLineTest_Model.tbl_doExamR_StuMark model=new OnLineTest_Model.tbl_doExamR_StuMark();
			DataTable reader= db.DataTable(new SqlServerPara2( strSql.ToString(),cmdparms));
    		  // Zero rows returns null, and the freshly built model is discarded.
    		  if(reader.Rows.Count>0)
				 {
					// DBNull turns into "" through ToString, so a null key is skipped and DEM_id
					// stays at its default.
					if(reader.Rows[0]["DEM_id"].ToString()!="")
					{
						model.DEM_id=int.Parse(reader.Rows[0]["DEM_id"].ToString());
					}
					// The other three int columns have no such guard, so a null in any of them
					// makes int.Parse throw FormatException.
					model.DEM_doExam_id=int.Parse(reader.Rows[0]["DEM_doExam_id"].ToString());
					model.DEM_Examiee_id=int.Parse(reader.Rows[0]["DEM_Examiee_id"].ToString());
					model.DEM_Mark=int.Parse(reader.Rows[0]["DEM_Mark"].ToString());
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
