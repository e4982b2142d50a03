/*
 * Handles tbl_doExam_RcheckP rows, each linking Rec_DoExam_id and Rec_rCheckPep_id to an integer
 * Rec_Mark under the key Rec_id. For Add, Update and Delete, a parameterized statement and its
 * SqlParameter2 list go into a single SqlServerPara2. That item is passed in a list to ExecuteSql,
 * whose bool becomes 1 or 0. Deletemore writes the ids into the SQL text and uses the plain-string
 * ExecuteSql overload. GetModel reads the first row returned by DataTable into a model, or returns
 * null.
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
	public class tbl_doExam_RcheckP
	{
		/// <summary>
		/// Each instance builds its own helper from the "connStr[SOLLAZO_School]" setting. Rows of
		/// tbl_doExam_RcheckP are keyed by Rec_id.
		/// </summary>
		private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public tbl_doExam_RcheckP()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OnLineTest_Model.tbl_doExam_RcheckP model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tbl_doExam_RcheckP(");
			// Rec_id is omitted, so the new key is not returned to the caller.
			strSql.Append("Rec_DoExam_id,Rec_rCheckPep_id,Rec_Mark)");
			strSql.Append("values(");
			strSql.Append("@Rec_DoExam_id,@Rec_rCheckPep_id,@Rec_Mark);");
			// The three ints are converted to text and tagged SqlDbType.Int before SqlParameter2
			// receives them.
			cmdparms.Add(new SqlParameter2("@Rec_DoExam_id", model.Rec_DoExam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Rec_rCheckPep_id", model.Rec_rCheckPep_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Rec_Mark", model.Rec_Mark.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_doExam_RcheckP model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_doExam_RcheckP  set ");
			// The SET clause covers all three data columns, so Update needs a fully populated
			// model, normally one obtained from GetModel. The row is matched by Rec_id.
			strSql.Append("Rec_DoExam_id=@Rec_DoExam_id,Rec_rCheckPep_id=@Rec_rCheckPep_id,Rec_Mark=@Rec_Mark where Rec_id=@Rec_id");
			cmdparms.Add(new SqlParameter2("@Rec_id", model.Rec_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Rec_DoExam_id", model.Rec_DoExam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Rec_rCheckPep_id", model.Rec_rCheckPep_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Rec_Mark", model.Rec_Mark.ToString(),SqlDbType.Int));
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
			strSql.Append(" delete from tbl_doExam_RcheckP  ");
			strSql.Append("  where Rec_id=@Rec_id  ");
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			cmdparms.Add(new SqlParameter2("@Rec_id",AgeId.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public int Deletemore(List<int> dellid)
		{
			// Each id gets a trailing comma, so [10, 11] builds "10,11,", and the Substring below
			// removes the last comma to give "in (10,11)".
			string fl = "";
			for (int i = 0; i < dellid.Count; i++)
			{
				fl = fl + dellid[i]+",";
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tbl_doExam_RcheckP ");
			// An empty list makes fl.Length - 1 equal -1, so Substring throws
			// ArgumentOutOfRangeException and no delete runs.
			strSql.Append(" where Rec_id in ("+fl.Substring(0,fl.Length-1)+")");
		bool	flag=db.ExecuteSql(strSql.ToString());
			if (!flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_doExam_RcheckP GetModel(int AgeId)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_doExam_RcheckP ");
			strSql.Append("  where Rec_id=@Rec_id ");
			List<DataBase.SqlParameter2> cmdparms = new List<DataBase.SqlParameter2>();
			cmdparms.Add(new DataBase.SqlParameter2("@Rec_id", AgeId.ToString(),SqlDbType.Int));
			OnLineTest_Model.tbl_doExam_RcheckP model=new OnLineTest_Model.tbl_doExam_RcheckP();
			DataTable reader= db.DataTable(new SqlServerPara2( strSql.ToString(),cmdparms));
    		  // A missing row returns null instead of the model created above.
    		  if(reader.Rows.Count>0)
				 {
					// Only the key is checked: a DBNull value reads as "", so Rec_id keeps its
					// default instead of failing to parse.
					if(reader.Rows[0]["Rec_id"].ToString()!="")
					{
						model.Rec_id=int.Parse(reader.Rows[0]["Rec_id"].ToString());
					}
					// These columns are parsed unguarded, so a null in any of them throws
					// FormatException from int.Parse.
					model.Rec_DoExam_id=int.Parse(reader.Rows[0]["Rec_DoExam_id"].ToString());
					model.Rec_rCheckPep_id=int.Parse(reader.Rows[0]["Rec_rCheckPep_id"].ToString());
					model.Rec_Mark=int.Parse(reader.Rows[0]["Rec_Mark"].ToString());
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
