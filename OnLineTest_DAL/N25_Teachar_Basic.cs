/*
 * Reads and writes rows of the N25_Teachar_Basic table through the db helper, and keeps each
 * teacher's N25_User_Manage permission rows in step with the teacher's role. Add inserts the
 * teacher and then copies the role's rows from N25_Role_Manage. Update rewrites the teacher, drops
 * that teacher's permission rows and copies the role's rows again. Delete and Deletemore remove
 * both the teacher rows and their permission rows. Each write builds its statements as a list or
 * as one text, passes them to ExecuteSql in a single call, and turns the returned bool into an
 * int.
 */
using System.Text;
using DataBase;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace OnLineTest_DAL
{
	public class N25_Teachar_Basic
	{
		/// <summary>
		/// Connection wrapper built from a fixed key string when each instance is created; every
		/// method in the class goes through it.
		/// </summary>
		SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

		public N25_Teachar_Basic()
		{}
				#region  BasicMethod


		/// <summary>
		/// Returns 1 when ExecuteSql reports success and 0 otherwise. TeaId is written from the
		/// model rather than left to the table, so the caller must supply it, and the same id is
		/// later spliced into the permission copy.
		/// </summary>
		public int Add(OnLineTest_Model.N25_Teachar_Basic model)
		{
			List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			 List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Teachar_Basic(");
			strSql.Append("TeaId,TeaItemNo,TeaDepId,TeaPwd,TeaName,Tea_nicheng,Tea_Englishname,Tea_GangWeiid,Tea_JueSeId,TeaSex,TeaTel,Tea_photo,Tea_Other,Tea_XueLi,Tea_Address,Tea_YouBian,Tea_type)");
			strSql.Append("values (");
			strSql.Append("@TeaId,@TeaItemNo,@TeaDepId,@TeaPwd,@TeaName,@Tea_nicheng,@Tea_Englishname,@Tea_GangWeiid,@Tea_JueSeId,@TeaSex,@TeaTel,@Tea_photo,@Tea_Other,@Tea_XueLi,@Tea_Address,@Tea_YouBian,@Tea_type);");

			paraList.Add(new SqlParameter2("@TeaId", model.TeaId.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@TeaItemNo", model.TeaItemNo, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@TeaDepId", model.TeaDepId.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@TeaPwd", model.TeaPwd, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@TeaName", model.TeaName, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_nicheng", model.Tea_nicheng, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_Englishname", model.Tea_Englishname, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_GangWeiid", model.Tea_GangWeiid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tea_JueSeId", model.Tea_JueSeId.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@TeaSex", model.TeaSex, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@TeaTel", model.TeaTel, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_photo", model.Tea_photo, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_Other", model.Tea_Other, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_XueLi", model.Tea_XueLi, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_Address", model.Tea_Address, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_YouBian", model.Tea_YouBian, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_type", model.Tea_type.ToString (), SqlDbType.Int , "0"));
			// The teacher row goes first in the list, ahead of the permission copy added next.
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));

			//增加用户权限
			listSql.Add(new SqlServerPara2("insert into N25_User_Manage(user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) select zoorid,partid,menuid,rol_action,''," + model.TeaId.ToString()+" from N25_Role_Manage  where   roleid=@Tea_JueSeId ", paraList));
			// The permission insert above reuses paraList but reads only @Tea_JueSeId. It copies
			// every N25_Role_Manage row of the teacher's role into N25_User_Manage, with user_zuid
			// set to '' and user_teaid set to the TeaId text spliced in as a literal. Example:
			// TeaId 7 with role 3 owning four role rows yields four permission rows with
			// user_teaid 7, while a role with no rows adds none.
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
		public int Update(OnLineTest_Model.N25_Teachar_Basic model)
		{
			// Returns 1 or 0 from ExecuteSql, as Add does. The SET list leaves out TeaId, which is
			// the WHERE key, and Tea_type, which also gets no parameter, so the stored type is
			// kept.
			List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			 List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update N25_Teachar_Basic  set ");
			strSql.Append("TeaItemNo=@TeaItemNo,TeaDepId=@TeaDepId,TeaPwd=@TeaPwd,TeaName=@TeaName,Tea_nicheng=@Tea_nicheng,Tea_Englishname=@Tea_Englishname,Tea_GangWeiid=@Tea_GangWeiid,Tea_JueSeId=@Tea_JueSeId,TeaSex=@TeaSex,TeaTel=@TeaTel,Tea_photo=@Tea_photo,Tea_Other=@Tea_Other,Tea_XueLi=@Tea_XueLi,Tea_Address=@Tea_Address,Tea_YouBian=@Tea_YouBian where TeaId=@TeaId");

			paraList.Add(new SqlParameter2("@TeaId", model.TeaId.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@TeaItemNo", model.TeaItemNo, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@TeaDepId", model.TeaDepId.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@TeaPwd", model.TeaPwd, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@TeaName", model.TeaName, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_nicheng", model.Tea_nicheng, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_Englishname", model.Tea_Englishname, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_GangWeiid", model.Tea_GangWeiid.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@Tea_JueSeId", model.Tea_JueSeId.ToString (), SqlDbType.Int , "0"));
			paraList.Add(new SqlParameter2("@TeaSex", model.TeaSex, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@TeaTel", model.TeaTel, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_photo", model.Tea_photo, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_Other", model.Tea_Other, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_XueLi", model.Tea_XueLi, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_Address", model.Tea_Address, SqlDbType.NVarChar , "0"));
			paraList.Add(new SqlParameter2("@Tea_YouBian", model.Tea_YouBian, SqlDbType.NVarChar , "0"));
			// Three statements run in list order: the row update, then deleting every permission
			// row of this teacher, then copying the rows of the role now in @Tea_JueSeId. The
			// delete must come before the copy, or the old rows would stay beside the new ones.
			// With the role changed from 3 to 5, only role 5's rows remain.
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));
			//更新权限
			listSql.Add(new SqlServerPara2("delete from N25_User_Manage   where   user_teaid=@TeaId ", paraList));
			//增加权限
			listSql.Add(new SqlServerPara2("insert into N25_User_Manage(user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) select zoorid,partid,menuid,rol_action,''," + model.TeaId.ToString()+" from N25_Role_Manage  where   roleid=@Tea_JueSeId ", paraList));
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
			
			// AgeId carries the teacher id. The teacher row and every N25_User_Manage row whose
			// user_teaid matches are removed, both bound to the same @TeaId, and the method
			// returns 1 or 0 from ExecuteSql.
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" delete from N25_Teachar_Basic  ");
			strSql.Append("  where TeaId=@TeaId  ");


			 List<SqlServerPara2> listSql = new List<SqlServerPara2> ();
			List<SqlParameter2> paraList = new List<SqlParameter2>() ;

			paraList.Add(new SqlParameter2("@TeaId", AgeId.ToString(), SqlDbType.Int , "0"));
			listSql.Add(new SqlServerPara2(strSql.ToString(), paraList));

			 // Both statements share one parameter list, since each needs only @TeaId.
			 listSql.Add(new SqlServerPara2("delete from N25_User_Manage where user_teaid=@TeaId ", paraList));

			 bool lab = db.ExecuteSql(listSql);
			if (lab) {
				return 1;
			} else {
				return 0;
			}
		}
		public int Deletemore(List<int> dellid)
		{
            // Joins the ids with a trailing comma that the Substring calls strip: [4, 9] gives
            // "4,9," and then "4,9". The list must not be empty: an empty list leaves ids as "",
            // and Substring(0, -1) throws ArgumentOutOfRangeException before any SQL runs.
            string ids = "";
			for(int i=0;i<dellid.Count;i++){
				  ids=ids+dellid[i].ToString ()+",";
			}

			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Teachar_Basic ");
			strSql.Append(" where TeaId in ("+ids.Substring(0,ids.Length-1)+"); ");
			// Both deletes sit in one text, split by semicolons, and run in a single ExecuteSql
			// call with no parameters, because the integer ids are written straight into the text.
			strSql.Append("delete from N25_User_Manage where user_teaid in (" + ids.Substring(0, ids.Length - 1) + "); ");
 			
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
		public OnLineTest_Model.N25_Teachar_Basic GetModel(int AgeId)
		{
				
			// Fetches the teacher whose TeaId equals AgeId, and returns null when no row matches.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Teachar_Basic ");
			strSql.Append("  where TeaId=@TeaId ");

			List<SqlParameter2> paraList = new List<SqlParameter2>() ;
			paraList.Add(new SqlParameter2("@TeaId", AgeId.ToString(), SqlDbType.Int , "0"));

            OnLineTest_Model.N25_Teachar_Basic model = new OnLineTest_Model.N25_Teachar_Basic();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), paraList));
			if (dt.Rows.Count > 0) 
			{
			 				// Only TeaId is checked for empty text. The other integer columns go
			 				// straight to int.Parse, so a NULL there, whose DBNull text is "",
			 				// throws FormatException. Text columns holding NULL come back as empty
			 				// strings.
			 				if(dt.Rows[0]["TeaId"].ToString()!="")
				{
					model.TeaId=int.Parse(dt.Rows[0]["TeaId"].ToString());
				}
				model.TeaItemNo=dt.Rows[0]["TeaItemNo"].ToString();
				model.TeaDepId=int.Parse(dt.Rows[0]["TeaDepId"].ToString());
				model.TeaPwd=dt.Rows[0]["TeaPwd"].ToString();
				model.TeaName=dt.Rows[0]["TeaName"].ToString();
				model.Tea_nicheng=dt.Rows[0]["Tea_nicheng"].ToString();
				model.Tea_Englishname=dt.Rows[0]["Tea_Englishname"].ToString();
				model.Tea_GangWeiid=int.Parse(dt.Rows[0]["Tea_GangWeiid"].ToString());
				model.Tea_JueSeId=int.Parse(dt.Rows[0]["Tea_JueSeId"].ToString());
				model.TeaSex=dt.Rows[0]["TeaSex"].ToString();
				model.TeaTel=dt.Rows[0]["TeaTel"].ToString();
				model.Tea_photo=dt.Rows[0]["Tea_photo"].ToString();
				model.Tea_Other=dt.Rows[0]["Tea_Other"].ToString();
				model.Tea_XueLi=dt.Rows[0]["Tea_XueLi"].ToString();
				model.Tea_Address=dt.Rows[0]["Tea_Address"].ToString();
				model.Tea_YouBian=dt.Rows[0]["Tea_YouBian"].ToString();
				model.Tea_type=int.Parse(dt.Rows[0]["Tea_type"].ToString());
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
