/*
 * Persists tbl_exam rows keyed by Exam_id, holding Exam_no, Exam_name, an Exam_start date, the
 * ints Exam_time and Exam_paper_id, and several text columns. Add, Update and Delete each send one
 * parameterized statement to the per-instance SqlServer helper as a single-item SqlServerPara2
 * list. They return 1 when ExecuteSql reports true and 0 otherwise. Deletemore puts the ids
 * straight into an IN list and uses the string overload of ExecuteSql. GetModel copies the first
 * matching row into a model, turning text back into DateTime and int values, or returns null.
 */
namespace OnLineTest_DAL
{
	using System;
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using DataBase;

	/// <summary>
	/// 数据访问类:
	/// </summary>
	public class tbl_exam
	{
		/// <summary>
		/// Each instance builds its own helper from the "connStr[SOLLAZO_School]" setting. Rows of
		/// tbl_exam are keyed by Exam_id.
		/// </summary>
		private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public tbl_exam()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OnLineTest_Model.tbl_exam model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tbl_exam(");
			// Exam_id is not in the column list and the new key is not returned, so callers see
			// only 1 or 0.
			strSql.Append("Exam_no,Exam_name,Exam_start,Exam_time,Exam_place,Exam_paper_id,Exam_Manager,Exam_State,Exam_Other)");
			strSql.Append("values(");
			strSql.Append("@Exam_no,@Exam_name,@Exam_start,@Exam_time,@Exam_place,@Exam_paper_id,@Exam_Manager,@Exam_State,@Exam_Other);");
			cmdparms.Add(new SqlParameter2("@Exam_no", model.Exam_no,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_name", model.Exam_name,SqlDbType.NVarChar));
			// ToShortDateString keeps only the date, formatted with the current culture's short
			// date pattern. Any time of day on Exam_start is lost before it reaches the DateTime
			// parameter.
			cmdparms.Add(new SqlParameter2("@Exam_start", model.Exam_start.ToShortDateString(),SqlDbType.DateTime));
			cmdparms.Add(new SqlParameter2("@Exam_time", model.Exam_time.ToString(),SqlDbType.Int));
			// Exam_place is the only value tagged SqlDbType.Char; the other text fields go as
			// NVarChar.
			cmdparms.Add(new SqlParameter2("@Exam_place", model.Exam_place,SqlDbType.Char));
			cmdparms.Add(new SqlParameter2("@Exam_paper_id", model.Exam_paper_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Exam_Manager", model.Exam_Manager,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_State", model.Exam_State,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_Other", model.Exam_Other,SqlDbType.NVarChar));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_exam model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_exam  set ");
			// All nine data columns are overwritten, so the model should come from GetModel with
			// only the wanted fields changed. Exam_start is again reduced to its short date text,
			// so its time part never reaches the parameter.
			strSql.Append("Exam_no=@Exam_no,Exam_name=@Exam_name,Exam_start=@Exam_start,Exam_time=@Exam_time,Exam_place=@Exam_place,Exam_paper_id=@Exam_paper_id,Exam_Manager=@Exam_Manager,Exam_State=@Exam_State,Exam_Other=@Exam_Other where Exam_id=@Exam_id");
			cmdparms.Add(new SqlParameter2("@Exam_id", model.Exam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Exam_no", model.Exam_no,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_name", model.Exam_name,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_start", model.Exam_start.ToShortDateString(),SqlDbType.DateTime));
			cmdparms.Add(new SqlParameter2("@Exam_time", model.Exam_time.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Exam_place", model.Exam_place,SqlDbType.Char));
			cmdparms.Add(new SqlParameter2("@Exam_paper_id", model.Exam_paper_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@Exam_Manager", model.Exam_Manager,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_State", model.Exam_State,SqlDbType.NVarChar));
			cmdparms.Add(new SqlParameter2("@Exam_Other", model.Exam_Other,SqlDbType.NVarChar));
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
			strSql.Append(" delete from tbl_exam  ");
			strSql.Append("  where Exam_id=@Exam_id  ");
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			cmdparms.Add(new SqlParameter2("@Exam_id",AgeId.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public int Deletemore(List<int> dellid)
		{
			// Ids are joined with trailing commas, so [1, 2] becomes "1,2,", and the last comma is
			// trimmed when the IN clause is built.
			string fl = "";
			for (int i = 0; i < dellid.Count; i++)
			{
				fl = fl + dellid[i]+",";
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tbl_exam ");
			// An empty list gives Substring(0, -1), which throws ArgumentOutOfRangeException
			// before the delete is sent.
			strSql.Append(" where Exam_id in ("+fl.Substring(0,fl.Length-1)+")");
		bool	flag=db.ExecuteSql(strSql.ToString());
			if (!flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_exam GetModel(int AgeId)
		{

			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_exam ");
			strSql.Append("  where Exam_id=@Exam_id ");
			List<DataBase.SqlParameter2> cmdparms = new List<DataBase.SqlParameter2>();
			cmdparms.Add(new DataBase.SqlParameter2("@Exam_id", AgeId.ToString(),SqlDbType.Int));
			OnLineTest_Model.tbl_exam model=new OnLineTest_Model.tbl_exam();
			DataTable reader= db.DataTable(new SqlServerPara2( strSql.ToString(),cmdparms));
    		  // Zero rows returns null; the model built above is returned only when a row exists.
    		  if(reader.Rows.Count>0)
				 {
					// DBNull reads as "" after ToString, so a null key leaves Exam_id at its
					// default.
					if(reader.Rows[0]["Exam_id"].ToString()!="")
					{
						model.Exam_id=int.Parse(reader.Rows[0]["Exam_id"].ToString());
					}
					// Text columns are copied through ToString, so a null one becomes an empty
					// string, not null.
					model.Exam_no=reader.Rows[0]["Exam_no"].ToString();
					model.Exam_name=reader.Rows[0]["Exam_name"].ToString();
					// The stored value is turned into text and parsed back with DateTime.Parse,
					// both under the current culture. A null Exam_start becomes "" and throws
					// FormatException.
					model.Exam_start=DateTime.Parse(reader.Rows[0]["Exam_start"].ToString());
					// Exam_time and Exam_paper_id are parsed without a null check, so a null in
					// either throws FormatException.
					model.Exam_time=int.Parse(reader.Rows[0]["Exam_time"].ToString());
					model.Exam_place=reader.Rows[0]["Exam_place"].ToString();
					model.Exam_paper_id=int.Parse(reader.Rows[0]["Exam_paper_id"].ToString());
					model.Exam_Manager=reader.Rows[0]["Exam_Manager"].ToString();
					model.Exam_State=reader.Rows[0]["Exam_State"].ToString();
					model.Exam_Other=reader.Rows[0]["Exam_Other"].ToString();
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
