/*
 * Reads and writes rows of the N25_Teachar_Copy table for the DB_Model.N25_Teachar_Copy entity
 * through a per-instance SqlServer helper. Add, Update, Delete and Update_field_Agecheck build
 * parameterized SQL and wrap each statement with its parameters in a SqlServerPara2. They report
 * the bool from db.ExecuteSql as 1 or 0. Two readers fill a model from one row: GetModel takes
 * only the table's own columns, while GetModel_detail joins the term, year, class, grade, course,
 * teacher and department tables to add display names. Among the methods here, CopChkStutas is
 * written only by Add and Update_field_Agecheck, because Update leaves it out.
 */
using System;
using System.Data;
using System.Text;
using SqlDBOperate;
using DB_Model;
using System.Collections.Generic;

namespace DB_DAL
{
	public class N25_Teachar_Copy
	{
        /// <summary>
        /// Each instance builds its own SqlServer helper from a connection name, and all methods
        /// share it.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
		public N25_Teachar_Copy()
		{}

        /// <summary>
        /// Inserts one row from twelve model fields, leaving CopId to the table. CopItemNo,
        /// CopContent and CopFile must not be null, since ToString is called on each and a null
        /// string throws NullReferenceException.
        /// </summary>
        public int Add(DB_Model.N25_Teachar_Copy model)
		{
           List< SqlServerPara2> SqlServerlist=new List<SqlServerPara2>();
            List<SqlParameter2> list = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into N25_Teachar_Copy(");
strSql.Append(" CopTerId,CopClaId,CopCouId,CopItemNo,CopContent,CopTime,CopFromTeaId,CopChkTeaId,CopChkStutas,CopFromTeaIdDep,CopChkTeaIdDep,CopFile");
            strSql.Append(") values(");
            strSql.Append("@t1,@t2,@t3,@t4,@t5,@t6,@t7,@t8,@t9,@t10,@t11,@t12");
strSql.Append(");");
list.Add(new SqlParameter2("@t1", model.CopTerId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t2", model.CopClaId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t3", model.CopCouId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t4", model.CopItemNo.ToString(), SqlDbType.NVarChar, "0"));
list.Add(new SqlParameter2("@t5", model.CopContent.ToString(), SqlDbType.NText, "0"));
// CopTime goes in as full DateTime.ToString() text including the time of day, unlike Update, which
// sends only the date.
list.Add(new SqlParameter2("@t6", model.CopTime.ToString(), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@t7", model.CopFromTeaId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t8", model.CopChkTeaId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t9", model.CopChkStutas.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t10", model.CopFromTeaIdDep.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t11", model.CopChkTeaIdDep.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@t12", model.CopFile.ToString(), SqlDbType.NVarChar, "0"));

SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
          bool flag= db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            else {
                return 0;
            }
		}

        /// <summary>
        /// Overwrites the descriptive columns of the row whose CopId matches model.CopId.
        /// CopChkTeaId and CopChkStutas are not in the set list, so an edit through this method
        /// keeps the checking teacher and the check status unchanged.
        /// </summary>
        public int Update(DB_Model.N25_Teachar_Copy model)
		{
				List<SqlServerPara2> SqlServerlist = new List<SqlServerPara2>();
                List<SqlParameter2> list = new List<SqlParameter2>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update N25_Teachar_Copy set ");
strSql.Append("CopTerId=@CopTerId,");
strSql.Append("CopClaId=@CopClaId,");
strSql.Append("CopCouId=@CopCouId,");
strSql.Append("CopItemNo=@CopItemNo,");
strSql.Append("CopContent=@CopContent,");
strSql.Append("CopTime=@CopTime,");
strSql.Append("CopFromTeaId=@CopFromTeaId,");
strSql.Append("CopFromTeaIdDep=@CopFromTeaIdDep,");
strSql.Append("CopChkTeaIdDep=@CopChkTeaIdDep,");
strSql.Append("CopFile=@CopFile");
strSql.Append(" where CopId=@CopId ");

           
list.Add(new SqlParameter2("@CopTerId", model.CopTerId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@CopClaId", model.CopClaId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@CopCouId", model.CopCouId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@CopItemNo", model.CopItemNo.ToString(), SqlDbType.NVarChar, "0"));
list.Add(new SqlParameter2("@CopContent", model.CopContent.ToString(), SqlDbType.NText, "0"));
// The yyyy-MM-dd format passes only the date part, so the time of day held in model.CopTime is not
// sent with this update.
list.Add(new SqlParameter2("@CopTime", model.CopTime.ToString("yyyy-MM-dd"), SqlDbType.DateTime, "0"));
list.Add(new SqlParameter2("@CopFromTeaId", model.CopFromTeaId.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@CopFromTeaIdDep", model.CopFromTeaIdDep.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@CopChkTeaIdDep", model.CopChkTeaIdDep.ToString(), SqlDbType.Int, "0"));
list.Add(new SqlParameter2("@CopFile", model.CopFile.ToString(), SqlDbType.NVarChar, "0"));
list.Add(new SqlParameter2("@CopId", model.CopId.ToString(), SqlDbType.Int, "0"));

SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
bool flag = db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            else {
                return 0;
            }
		}
        /// <summary>
        /// Sets CopChkStutas to the same ischeck value on every row whose CopId is in checklid. It
        /// builds one UPDATE per id, and all of them go to a single ExecuteSql call whose bool
        /// becomes 1 or 0.
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid,string ischeck) {
            List<SqlServerPara2> SqlServerlist = new List<SqlServerPara2>();
           
            for (int i = 0; i < checklid.Count; i++)
            {
                List<SqlParameter2> list = new List<SqlParameter2>();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Teachar_Copy set ");
                // Suffixing the loop index keeps parameter names unique across the batch. For
                // checklid [4, 8] the statements use @CopChkStutas0/@CopId0 and
                // @CopChkStutas1/@CopId1.
                strSql.Append("CopChkStutas=@CopChkStutas" + i + "");
                strSql.Append(" where CopId=@CopId" + i + "");
                list.Add(new SqlParameter2("@CopChkStutas" + i + "", ischeck, SqlDbType.Int, "0"));
                list.Add(new SqlParameter2("@CopId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));

                SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
            }
            bool flag = db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            return 0;
        }
		/// <summary>
		/// Removes the row whose CopId equals the argument named AgeId. Returns 1 or 0 from the
		/// ExecuteSql result.
		/// </summary>
		public int Delete(int AgeId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Teachar_Copy ");
			strSql.Append(" where CopId=@CopId ");


            List<SqlServerPara2> SqlServerlist = new List<SqlServerPara2>();
            List<SqlParameter2> list = new List<SqlParameter2>();
			list.Add(new SqlParameter2("@CopId", AgeId.ToString(),System.Data.SqlDbType.Int, "0"));
            SqlServerlist.Add(new SqlServerPara2(strSql.ToString(), list));
            bool flag = db.ExecuteSql(SqlServerlist);
            if (flag) {
                return 1;
            }
            else {
                return 0;
            }
		}

		/// <summary>
		/// Deletes every row whose CopId appears in dellid using one statement with an IN list.
		/// </summary>
		public int Deletemore(List<int> dellid)
		{
            string all = "";
            for (int j = 0; j < dellid.Count; j++)
            {
                all += dellid[j].ToString() + ",";

            }
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from N25_Teachar_Copy ");
            // The ids are written into the SQL text: [12, 15] builds "12,15,", which is trimmed to
            // in (12,15). An empty dellid makes Substring(0, -1) throw ArgumentOutOfRangeException
            // before any SQL runs.
            strSql.Append(" where CopId in (" + all.Substring(0, all.Length - 1) + ")");
            bool flag = db.ExecuteSql(strSql.ToString());
            if (!flag) {
                return 1;
            }
            else {
                return 0;
            }
		}


        /// <summary>
        /// Returns the matching CopId row mapped onto a new model, with none of the *_name display
        /// fields set, or null when no row matches.
        /// </summary>
        public DB_Model.N25_Teachar_Copy GetModel(int AgeId)
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 * from N25_Teachar_Copy ");
			strSql.Append(" where CopId=@CopId ");
			List<SqlParameter2> list = new List<SqlParameter2>();

			list.Add(new  SqlParameter2("@CopId", AgeId.ToString(),System.Data.SqlDbType.Int, "0"));
			DB_Model.N25_Teachar_Copy model=new DB_Model.N25_Teachar_Copy();
			DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), list));
			if(dt.Rows.Count>0)
			{
                // Only CopId is guarded against an empty value. A null in any other integer or
                // date column becomes an empty string that int.Parse or DateTime.Parse rejects
                // with FormatException, while the string columns simply come back empty.
                if (dt.Rows[0]["CopId"].ToString() != "")
				{
					model.CopId=int.Parse(dt.Rows[0]["CopId"].ToString());
				}
				model.CopTerId=int.Parse(dt.Rows[0]["CopTerId"].ToString());
				model.CopClaId=int.Parse(dt.Rows[0]["CopClaId"].ToString());
				model.CopCouId=int.Parse(dt.Rows[0]["CopCouId"].ToString());
				model.CopItemNo=dt.Rows[0]["CopItemNo"].ToString();
				model.CopContent=dt.Rows[0]["CopContent"].ToString();
				model.CopTime=DateTime.Parse(dt.Rows[0]["CopTime"].ToString());
				model.CopFromTeaId=int.Parse(dt.Rows[0]["CopFromTeaId"].ToString());
				model.CopChkTeaId=int.Parse(dt.Rows[0]["CopChkTeaId"].ToString());
				model.CopFromTeaIdDep=int.Parse(dt.Rows[0]["CopFromTeaIdDep"].ToString());
				model.CopChkTeaIdDep=int.Parse(dt.Rows[0]["CopChkTeaIdDep"].ToString());
				model.CopChkStutas=int.Parse(dt.Rows[0]["CopChkStutas"].ToString());
				model.CopFile=dt.Rows[0]["CopFile"].ToString();
				return model;
			}
			else
			{
				return null;
			}
        }


        //得到一个对象实体
        public DB_Model.N25_Teachar_Copy GetModel_detail(int AgeId)
        {

            // Performs the same lookup by CopId as GetModel, but the query also returns display
            // names that fill the model's *_name fields.
            StringBuilder strSql = new StringBuilder();
            // Left joins keep the copy row even when its term, class or course is missing. The
            // term reaches its year through TerYeaId and the class reaches its grade through
            // ClaGraId. Alias k joins the year and term names, and k1 joins the grade and class
            // names. Four correlated subqueries look up the author teacher name, the checking
            // teacher name and the two department names by id.
            strSql.Append("select top 1 YeaName+TerName as k , GraName+ClaName as k1,CouName, CopId,CopTerId,CopClaId,CopCouId,CopItemNo,CopContent,CopTime,CopFromTeaId,CopChkTeaId,CopChkStutas,CopChkTeaIdDep,CopFromTeaIdDep,CopFile,(select TeaName from N25_Teachar_Basic where N25_Teachar_Copy.CopFromTeaId=N25_Teachar_Basic.TeaId) as teaname,(select TeaName from N25_Teachar_Basic where N25_Teachar_Copy.CopChkTeaId=N25_Teachar_Basic.TeaId) as chktea,(select DepName from N25_Basic_Department where N25_Teachar_Copy.CopFromTeaIdDep=N25_Basic_Department.DepId ) as bkdep,(select DepName from N25_Basic_Department where N25_Teachar_Copy.CopChkTeaIdDep=N25_Basic_Department.DepId ) as chkdep from N25_Teachar_Copy left join N25_Basic_Term on N25_Teachar_Copy.CopTerId=N25_Basic_Term.TerId left join N25_Basic_Year on N25_Basic_Term.TerYeaId=N25_Basic_Year.YeaId left join N25_Basic_Class on N25_Teachar_Copy.CopClaId=N25_Basic_Class.ClaId left join N25_Basic_Grade on N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId left join N25_Basic_Course on N25_Teachar_Copy.CopCouId=N25_Basic_Course.CouId ");
            strSql.Append(" where CopId=@CopId ");
            List<SqlParameter2> list = new List<SqlParameter2>();

            list.Add(new SqlParameter2("@CopId", AgeId.ToString(), System.Data.SqlDbType.Int, "0"));
            DB_Model.N25_Teachar_Copy model = new DB_Model.N25_Teachar_Copy();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), list));
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["CopId"].ToString() != "")
                {
                    model.CopId = int.Parse(dt.Rows[0]["CopId"].ToString());
                }
                model.CopTerId = int.Parse(dt.Rows[0]["CopTerId"].ToString());
                model.CopClaId = int.Parse(dt.Rows[0]["CopClaId"].ToString());
                model.CopCouId = int.Parse(dt.Rows[0]["CopCouId"].ToString());
                // The aliased columns are read by name, so k and k1 here must match the aliases in
                // the query text above. A missing joined row comes back as DBNull, which ToString
                // turns into an empty name.
                model.CopTerId_name = dt.Rows[0]["k"].ToString();
                model.CopClaId_name = dt.Rows[0]["k1"].ToString();
                model.CopCouId_name = dt.Rows[0]["CouName"].ToString();
                model.CopItemNo = dt.Rows[0]["CopItemNo"].ToString();
                model.CopContent = dt.Rows[0]["CopContent"].ToString();
                model.CopTime = DateTime.Parse(dt.Rows[0]["CopTime"].ToString());
                model.CopFromTeaId = int.Parse(dt.Rows[0]["CopFromTeaId"].ToString());
                model.CopChkTeaId = int.Parse(dt.Rows[0]["CopChkTeaId"].ToString());
                model.CopFromTeaIdDep = int.Parse(dt.Rows[0]["CopFromTeaIdDep"].ToString());
                model.CopChkTeaIdDep = int.Parse(dt.Rows[0]["CopChkTeaIdDep"].ToString());
                // bkdep is looked up from CopFromTeaIdDep and chkdep from CopChkTeaIdDep, while
                // teaname and chktea come from CopFromTeaId and CopChkTeaId. Each name therefore
                // lines up with the id field of the same prefix.
                model.CopFromTeaIdDep_name = dt.Rows[0]["bkdep"].ToString();
                model.CopChkTeaId_name = dt.Rows[0]["chktea"].ToString();
                model.CopFromTeaId_name = dt.Rows[0]["teaname"].ToString();
                model.CopChkTeaIdDep_name = dt.Rows[0]["chkdep"].ToString();
                model.CopChkStutas = int.Parse(dt.Rows[0]["CopChkStutas"].ToString());
                model.CopFile = dt.Rows[0]["CopFile"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the caller's SQL text unchanged and returns the number of rows it produced. A
        /// count(*) query therefore yields 1, not the count.
        /// </summary>
        public int GetCount(string sql)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable dt = db.DataTable(strSql.ToString());
             return dt.Rows.Count;
        }


	}
}
