/*
 * Reads and writes tbl_doExamR rows, each holding DER_Exam_id and DER_Sub_Num under the key
 * DER_id, through this instance's SqlServer helper. The single-row writes build one parameterized
 * command and pass it to ExecuteSql in a one-element SqlServerPara2 list. They map the returned
 * bool to 1 or 0. Deletemore joins the ids into a literal IN list instead of using parameters, and
 * GetModel fills a model from the first row of a DataTable query.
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
	public class tbl_doExamR
	{
		/// <summary>
		/// Each instance builds its own helper from the "connStr[SOLLAZO_School]" setting. Rows of
		/// tbl_doExamR are keyed by DER_id.
		/// </summary>
		private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public tbl_doExamR()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OnLineTest_Model.tbl_doExamR model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tbl_doExamR(");
			// DER_id is neither inserted nor returned, so callers get only the 1 or 0 result,
			// never the new key.
			strSql.Append("DER_Exam_id,DER_Sub_Num)");
			strSql.Append("values(");
			strSql.Append("@DER_Exam_id,@DER_Sub_Num);");
			// Both int values are handed over as text together with SqlDbType.Int.
			cmdparms.Add(new SqlParameter2("@DER_Exam_id", model.DER_Exam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DER_Sub_Num", model.DER_Sub_Num.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_doExamR model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_doExamR  set ");
			// Both non-key columns are always overwritten from the model, so any unset field
			// writes its default. Fetch the model with GetModel first.
			strSql.Append("DER_Exam_id=@DER_Exam_id,DER_Sub_Num=@DER_Sub_Num where DER_id=@DER_id");
			cmdparms.Add(new SqlParameter2("@DER_id", model.DER_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DER_Exam_id", model.DER_Exam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DER_Sub_Num", model.DER_Sub_Num.ToString(),SqlDbType.Int));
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
			strSql.Append(" delete from tbl_doExamR  ");
			strSql.Append("  where DER_id=@DER_id  ");
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			cmdparms.Add(new SqlParameter2("@DER_id",AgeId.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public int Deletemore(List<int> dellid)
		{
			// Each id is appended with a trailing comma, so [5, 9] gives "5,9,", and the last
			// character is dropped when the IN list is built.
			string fl = "";
			for (int i = 0; i < dellid.Count; i++)
			{
				fl = fl + dellid[i]+",";
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tbl_doExamR ");
			// With an empty list fl has length zero, so Substring(0, -1) throws
			// ArgumentOutOfRangeException.
			strSql.Append(" where DER_id in ("+fl.Substring(0,fl.Length-1)+")");
		bool	flag=db.ExecuteSql(strSql.ToString());
			if (!flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_doExamR GetModel(int AgeId)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_doExamR ");
			strSql.Append("  where DER_id=@DER_id ");
			List<DataBase.SqlParameter2> cmdparms = new List<DataBase.SqlParameter2>();
			cmdparms.Add(new DataBase.SqlParameter2("@DER_id", AgeId.ToString(),SqlDbType.Int));
			OnLineTest_Model.tbl_doExamR model=new OnLineTest_Model.tbl_doExamR();
			DataTable reader= db.DataTable(new SqlServerPara2( strSql.ToString(),cmdparms));
    		  // No row yields null; a found row returns the model created above.
    		  if(reader.Rows.Count>0)
				 {
					// A null key column reads as "" after ToString, so the parse is skipped and
					// DER_id keeps its default.
					if(reader.Rows[0]["DER_id"].ToString()!="")
					{
						model.DER_id=int.Parse(reader.Rows[0]["DER_id"].ToString());
					}
					// These two columns are parsed without that check, so a null in either makes
					// int.Parse throw FormatException.
					model.DER_Exam_id=int.Parse(reader.Rows[0]["DER_Exam_id"].ToString());
					model.DER_Sub_Num=int.Parse(reader.Rows[0]["DER_Sub_Num"].ToString());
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
