/*
 * Maps tbl_DoExam_fillEmpDo rows to and from OnLineTest_Model.tbl_DoExam_fillEmpDo through this
 * instance's SqlServer helper. Add, Update and Delete each build one parameterized statement and
 * put it, with its parameter list, into a single-item SqlServerPara2 list for ExecuteSql. They
 * turn the bool that ExecuteSql returns into 1 or 0. Deletemore sends one literal SQL string
 * instead, and GetModel copies the first matching row from a DataTable query into a new model.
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
	public class tbl_DoExam_fillEmpDo
	{
		/// <summary>
		/// Each instance builds its own helper from the "connStr[SOLLAZO_School]" setting. Rows of
		/// tbl_DoExam_fillEmpDo are keyed by DEF_id.
		/// </summary>
		private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public tbl_DoExam_fillEmpDo()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OnLineTest_Model.tbl_DoExam_fillEmpDo model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql = new StringBuilder();
			// DEF_id is left out of the column list and the new key is not read back, so a caller
			// that needs it must look it up afterwards.
			strSql.Append("insert into tbl_DoExam_fillEmpDo(");
			strSql.Append("DEF_doExam_id,DEF_FillEmp_Answ)");
			strSql.Append("values(");
			strSql.Append("@DEF_doExam_id,@DEF_FillEmp_Answ);");
			// Every value, numeric or not, is passed as text together with its SqlDbType.
			cmdparms.Add(new SqlParameter2("@DEF_doExam_id", model.DEF_doExam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEF_FillEmp_Answ", model.DEF_FillEmp_Answ,SqlDbType.NVarChar));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(OnLineTest_Model.tbl_DoExam_fillEmpDo model)
		{
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update tbl_DoExam_fillEmpDo  set ");
			// Both non-key columns are always overwritten from the model, and the row is chosen by
			// model.DEF_id. Load the model with GetModel, change its fields, then call Update.
			strSql.Append("DEF_doExam_id=@DEF_doExam_id,DEF_FillEmp_Answ=@DEF_FillEmp_Answ where DEF_id=@DEF_id");
			cmdparms.Add(new SqlParameter2("@DEF_id", model.DEF_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEF_doExam_id", model.DEF_doExam_id.ToString(),SqlDbType.Int));
			cmdparms.Add(new SqlParameter2("@DEF_FillEmp_Answ", model.DEF_FillEmp_Answ,SqlDbType.NVarChar));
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
			strSql.Append(" delete from tbl_DoExam_fillEmpDo  ");
			strSql.Append("  where DEF_id=@DEF_id  ");
			List<SqlServerPara2> listPara = new List<SqlServerPara2>();
			List<SqlParameter2> cmdparms = new List<SqlParameter2>();
			cmdparms.Add(new SqlParameter2("@DEF_id",AgeId.ToString(),SqlDbType.Int));
			listPara.Add(new SqlServerPara2(strSql.ToString(), cmdparms));
			bool flag = db.ExecuteSql(listPara);
			if (flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public int Deletemore(List<int> dellid)
		{
			// Builds the id list as text: ids 3 and 7 give "3,7,", and the trailing comma is cut
			// off below to produce "in (3,7)".
			string fl = "";
			for (int i = 0; i < dellid.Count; i++)
			{
				fl = fl + dellid[i] + ",";
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from tbl_DoExam_fillEmpDo ");
			// An empty list leaves fl with length zero, so Substring(0, -1) throws
			// ArgumentOutOfRangeException before any SQL runs.
			strSql.Append(" where DEF_id in (" + fl.Substring(0, fl.Length - 1) + ")");
			bool flag = db.ExecuteSql(strSql.ToString());
			if (!flag) { return 1; } else { return 0; } ;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OnLineTest_Model.tbl_DoExam_fillEmpDo GetModel(int AgeId)
		{

			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 * from tbl_DoExam_fillEmpDo ");
			strSql.Append("  where DEF_id=@DEF_id ");
			List<DataBase.SqlParameter2> cmdparms = new List<DataBase.SqlParameter2>();
			cmdparms.Add(new DataBase.SqlParameter2("@DEF_id", AgeId.ToString(),SqlDbType.Int));
			OnLineTest_Model.tbl_DoExam_fillEmpDo model = new OnLineTest_Model.tbl_DoExam_fillEmpDo();
			DataTable reader = db.DataTable(new SqlServerPara2(strSql.ToString(), cmdparms));
			// With no matching row the method returns null, not the model built above.
			if (reader.Rows.Count > 0)
			{
				// A DBNull key reads as "" after ToString, so it is assigned only when present and
				// otherwise keeps the model's default.
				if (reader.Rows[0]["DEF_id"].ToString() != "")
				{
					model.DEF_id = int.Parse(reader.Rows[0]["DEF_id"].ToString());
				}
				// DEF_doExam_id is parsed without that guard, so a null value makes int.Parse
				// throw FormatException. A null DEF_FillEmp_Answ simply becomes an empty string.
				model.DEF_doExam_id = int.Parse(reader.Rows[0]["DEF_doExam_id"].ToString());
				model.DEF_FillEmp_Answ = reader.Rows[0]["DEF_FillEmp_Answ"].ToString();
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
