/*
 * Manages rows of the tbl_test table, keyed by Tst_Id, through the db helper. Add and Update bind
 * the fields as parameters and format the two DateTime fields as text to the second. Delete and
 * Deletemore also remove rows tied to the test in N25_Test_Dep_SQ, N25_Test_Gw_SQ,
 * N25_Test_Person_SQ, N25_Test_PJ_SQ, tbl_User_Exam and N25_user_Answer. GetModel loads the first
 * matching row back into a model, or returns null.
 */
using System;
using System.Text;
using DataBase;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace OnLineTest_DAL
{
	public class tbl_test
	{
		/// <summary>
		/// Connection wrapper built from a fixed key string for each instance and shared by all
		/// methods of the class.
		/// </summary>
		SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

		public tbl_test()
		{}
				#region  BasicMethod


		/// <summary>
		/// Tst_Id is not in the column list, so the model's Tst_Id is not written. Returns 1 when
		/// ExecuteSql reports success and 0 otherwise.
		/// </summary>
		public int Add(OnLineTest_Model.tbl_test model)
		{
			List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			 List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tbl_test(");
			strSql.Append("Tst_type,Tst_name,Tst_time,Tst_cishu,Tst_score,Tst_pass,Tst_timebegin,Tst_timeend,Tst_look,Tst_papermoder,Tst_papid,Tst_bk,Tst_usercishu)");
			strSql.Append("values (");
			strSql.Append("@Tst_type,@Tst_name,@Tst_time,@Tst_cishu,@Tst_score,@Tst_pass,@Tst_timebegin,@Tst_timeend,@Tst_look,@Tst_papermoder,@Tst_papid,@Tst_bk,@Tst_usercishu);");

			paraList.Add(new SqlParameter2("@Tst_type", model.Tst_type.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_name", model.Tst_name, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_time", model.Tst_time.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_cishu", model.Tst_cishu.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_score", model.Tst_score.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_pass", model.Tst_pass.ToString (), SqlDbType.Int , "0"));
			// Both times are formatted as yyyy-MM-dd HH:mm:ss, so fractions of a second are
			// dropped: 14:05:09.750 is sent as 14:05:09.
			paraList.Add(new SqlParameter2("@Tst_timebegin",model.Tst_timebegin.ToString ("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime , "0"));
			paraList.Add(new SqlParameter2("@Tst_timeend", model.Tst_timeend.ToString ("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime , "0"));
			paraList.Add(new SqlParameter2("@Tst_look", model.Tst_look, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_papermoder", model.Tst_papermoder, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_papid", model.Tst_papid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_bk", model.Tst_bk, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_usercishu", model.Tst_usercishu.ToString (), SqlDbType.Int , "0"));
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
		public int Update(OnLineTest_Model.tbl_test model)
		{
			// Rewrites every column except two. Tst_Id is the WHERE key. Tst_usercishu is neither
			// in the SET list nor bound, so its stored value stays as it was.
			List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			 List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tbl_test  set ");
			strSql.Append("Tst_type=@Tst_type,Tst_name=@Tst_name,Tst_time=@Tst_time,Tst_cishu=@Tst_cishu,Tst_score=@Tst_score,Tst_pass=@Tst_pass,Tst_timebegin=@Tst_timebegin,Tst_timeend=@Tst_timeend,Tst_look=@Tst_look,Tst_papermoder=@Tst_papermoder,Tst_papid=@Tst_papid,Tst_bk=@Tst_bk where Tst_Id=@Tst_Id");

			paraList.Add(new SqlParameter2("@Tst_Id", model.Tst_Id.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_type", model.Tst_type.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_name", model.Tst_name, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_time", model.Tst_time.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_cishu", model.Tst_cishu.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_score", model.Tst_score.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_pass", model.Tst_pass.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_timebegin",model.Tst_timebegin.ToString ("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime , "0"));
			paraList.Add(new SqlParameter2("@Tst_timeend", model.Tst_timeend.ToString ("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime , "0"));
			paraList.Add(new SqlParameter2("@Tst_look", model.Tst_look, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_papermoder", model.Tst_papermoder, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tst_papid", model.Tst_papid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tst_bk", model.Tst_bk, SqlDbType.NVarChar , "0"));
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
			
			// Removes the test and its dependent rows in seven statements. All of them share one
			// @Tst_Id parameter and go to a single ExecuteSql call.
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" delete from tbl_test  ");
			strSql.Append("  where Tst_Id=@Tst_Id  ");

			 List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			paraList.Add(new SqlParameter2("@Tst_Id", AgeId.ToString(), SqlDbType.Int , "0"));
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));

			 // The Dep, Gw and Person tables are filtered on type 1 as well as the test id, so
			 // their rows with other type values remain. The PJ, exam and answer tables are
			 // filtered on the id alone.
			 listSql.Add(new SqlServerPara2("delete from N25_Test_Dep_SQ where   D_type=1 and  D_TstId=@Tst_Id ", paraList));
			 listSql.Add(new SqlServerPara2("delete from N25_Test_Gw_SQ where   G_type=1 and  G_TstId=@Tst_Id ", paraList));
			 listSql.Add(new SqlServerPara2("delete from N25_Test_Person_SQ where   P_type=1 and  P_TstId=@Tst_Id ", paraList));
			 listSql.Add(new SqlServerPara2("delete from N25_Test_PJ_SQ where  Pj_TstId=@Tst_Id ", paraList));
			 listSql.Add(new SqlServerPara2("delete from tbl_User_Exam where  Exa_PlanId=@Tst_Id ", paraList));
			 listSql.Add(new SqlServerPara2("delete from N25_user_Answer where  Ans_PlanId=@Tst_Id ", paraList));




			 bool lab = db.ExecuteSql(listSql);
			if (lab) {
				return 1;
			} else {
				return 0;
			}
		}
		public int Deletemore(List<int> dellid)
		{
            // Joins the ids with a trailing comma that each Substring strips: [3, 12] gives
            // "3,12". An empty list throws ArgumentOutOfRangeException at the first Substring.
            string ids = "";
			for(int i=0;i<dellid.Count;i++){
				  ids=ids+dellid[i].ToString ()+",";
			}

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tbl_test ");
			// All seven deletes are appended into one text and run as one batch through
			// ExecuteSql. The same type 1 filters as in Delete apply to the Dep, Gw and Person
			// tables.
			strSql.Append(" where Tst_Id in ("+ids.Substring(0,ids.Length-1)+")");
            strSql.Append("delete from N25_Test_Dep_SQ where D_TstId in (" + ids.Substring(0, ids.Length - 1) + ") and D_type=1 ");
            strSql.Append("delete from N25_Test_Gw_SQ where G_TstId in (" + ids.Substring(0, ids.Length - 1) + ") and G_type=1 ");
            strSql.Append("delete from N25_Test_Person_SQ where P_TstId in (" + ids.Substring(0, ids.Length - 1) + ") and P_type=1 ");
            strSql.Append("delete from N25_Test_PJ_SQ where Pj_TstId in (" + ids.Substring(0, ids.Length - 1) + ") ");
            strSql.Append("delete from tbl_User_Exam where Exa_PlanId in (" + ids.Substring(0, ids.Length - 1) + ") ");
            strSql.Append("delete from N25_user_Answer where Ans_PlanId in (" + ids.Substring(0, ids.Length - 1) + ") ");
 			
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
		public OnLineTest_Model.tbl_test GetModel(int AgeId)
		{
				
			// Loads by Tst_Id, passed as AgeId, and returns null when no row matches.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from tbl_test ");
			strSql.Append("  where Tst_Id=@Tst_Id ");

			List<SqlParameter2> paraList = new List<SqlParameter2>() ;
			paraList.Add(new SqlParameter2("@Tst_Id", AgeId.ToString(), SqlDbType.Int , "0"));

            OnLineTest_Model.tbl_test model = new OnLineTest_Model.tbl_test();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), paraList));
			if (dt.Rows.Count > 0) 
			{
			 				// Only Tst_Id is checked for empty text. A NULL in any other integer
			 				// column or in either time column turns into "", which makes int.Parse
			 				// or DateTime.Parse throw FormatException. NULL text columns become
			 				// empty strings.
			 				if(dt.Rows[0]["Tst_Id"].ToString()!="")
				{
					model.Tst_Id=int.Parse(dt.Rows[0]["Tst_Id"].ToString());
				}
				model.Tst_type=int.Parse(dt.Rows[0]["Tst_type"].ToString());
				model.Tst_name=dt.Rows[0]["Tst_name"].ToString();
				model.Tst_time=int.Parse(dt.Rows[0]["Tst_time"].ToString());
				model.Tst_cishu=int.Parse(dt.Rows[0]["Tst_cishu"].ToString());
				model.Tst_score=int.Parse(dt.Rows[0]["Tst_score"].ToString());
				model.Tst_pass=int.Parse(dt.Rows[0]["Tst_pass"].ToString());
				// The stored DateTime is turned into text with the current culture and parsed back
				// with that same culture.
				model.Tst_timebegin=DateTime.Parse(dt.Rows[0]["Tst_timebegin"].ToString());
				model.Tst_timeend=DateTime.Parse(dt.Rows[0]["Tst_timeend"].ToString());
				model.Tst_look=dt.Rows[0]["Tst_look"].ToString();
				model.Tst_papermoder=dt.Rows[0]["Tst_papermoder"].ToString();
				model.Tst_papid=int.Parse(dt.Rows[0]["Tst_papid"].ToString());
				model.Tst_bk=dt.Rows[0]["Tst_bk"].ToString();
				model.Tst_usercishu=int.Parse(dt.Rows[0]["Tst_usercishu"].ToString());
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
