/*
 * Reads and writes rows of the N25_Teachar_Listen table through the SqlServer helper held in the
 * db field. Write methods build a parameterised statement and wrap it with its SqlParameter2 list
 * in a SqlServerPara2. They hand a list of these to ExecuteSql and turn its bool into 1 or 0.
 * Reads fetch a DataTable and copy its first row into a DB_Model.N25_Teachar_Listen, and
 * GetModel_detail also fills display names from joined lookup tables. Every value, numbers and
 * dates included, reaches the helper as a string paired with its SqlDbType, and the methods share
 * no state besides db.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SqlDBOperate;

namespace DB_DAL
{
    public class N25_Teachar_Listen
	{
        /// <summary>
        /// Each instance opens its own handle on the SOLLAZO_School connection string, shared by
        /// every method of the class.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        #region 增加
        public int Add(DB_Model.N25_Teachar_Listen model)
        {

            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> sql = new List<SqlParameter2>();
            StringBuilder str = new StringBuilder();
            str.Append("insert into N25_Teachar_Listen(");
            str.Append("LisTitle,LisTerId,LisClaId,LisCouId,LisTeaId,ListActionType,ListStyleBooks,LisItemNo,LisContent,LisPurset,LisAKey,LisDifficulty,LisDoubt,LisRemark,LisFromTeaId,LisChkTeaId,LisChkStutas,LisDate,LisTeaIdDep,LisFromTeaIdDep,LisChkTeaIdDep,LisFile) values(@t1,@t2,@t3,@t4,@t5,@t6,@t7,@t8,@t9,@t10,@t11,@t12,@t13,@t14,@t15,@t16,@t17,@t18,@t19,@t20,@t21,@t22);");
            // Every property goes through ToString before binding, so a null string property such
            // as LisTitle throws NullReferenceException here and nothing is sent to the database.
            sql.Add(new SqlParameter2("@t1", model.LisTitle.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t2", model.LisTerId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t3", model.LisClaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t4", model.LisCouId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t5", model.LisTeaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t6", model.ListActionType.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t7", model.ListStyleBooks.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t8", model.LisItemNo.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t9", model.LisContent.ToString(), SqlDbType.NText, "0"));
			sql.Add(new SqlParameter2("@t10", model.LisPurset.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t11", model.LisAKey.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t12", model.LisDifficulty.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t13", model.LisDoubt.ToString(), SqlDbType.NVarChar, "0"));
            sql.Add(new SqlParameter2("@t14", model.LisRemark.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@t15", model.LisFromTeaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t16", model.LisChkTeaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t17", model.LisChkStutas.ToString(), SqlDbType.Int, "0"));
			// LisDate is bound as the text DateTime.ToString produces, which follows the current
			// culture's date format.
			sql.Add(new SqlParameter2("@t18", model.LisDate.ToString(), SqlDbType.DateTime, "0"));
			sql.Add(new SqlParameter2("@t19", model.LisTeaIdDep.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t20", model.LisFromTeaIdDep.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@t21", model.LisChkTeaIdDep.ToString(), SqlDbType.Int, "0"));
			// The finished statement and its 22 parameters are queued here, after the last
			// parameter, as the only entry of the batch ExecuteSql runs.
			sql.Add(new SqlParameter2("@t22", model.LisFile.ToString(), SqlDbType.NVarChar, "0"));			list.Add(new SqlServerPara2(str.ToString(), sql));
            bool s = db.ExecuteSql(list);

            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 修改
        public int Update(DB_Model.N25_Teachar_Listen model )
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> sql = new List<SqlParameter2>();
            StringBuilder str = new StringBuilder();
            str.Append("update N25_Teachar_Listen set ");
			str.Append("LisTitle=@LisTitle,");
			str.Append("LisTerId=@LisTerId,");
			str.Append("LisClaId=@LisClaId,");
			str.Append("LisCouId=@LisCouId,");
			str.Append("LisTeaId=@LisTeaId,");
			str.Append("ListActionType=@ListActionType,");
			str.Append("ListStyleBooks=@ListStyleBooks,");
			str.Append("LisItemNo=@LisItemNo,");
			str.Append("LisContent=@LisContent,");
			str.Append("LisPurset=@LisPurset,");
			str.Append("LisAKey=@LisAKey,");
			str.Append("LisDifficulty=@LisDifficulty,");
			str.Append("LisDoubt=@LisDoubt,");
			str.Append("LisRemark=@LisRemark,");
			str.Append("LisFromTeaId=@LisFromTeaId,");
			str.Append("LisChkTeaId=@LisChkTeaId,");
			str.Append("LisDate=@LisDate,");
			str.Append("LisTeaIdDep=@LisTeaIdDep,");
			str.Append("LisFromTeaIdDep=@LisFromTeaIdDep,");
			str.Append("LisChkTeaIdDep=@LisChkTeaIdDep,");
			str.Append("LisFile=@LisFile");			
			// The leading space keeps the WHERE clause apart from the last SET item, which has no
			// trailing comma.
			str.Append(" where LisID=@LisID ");
            sql.Add(new SqlParameter2("@LisTitle", model.LisTitle.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisTerId", model.LisTerId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisClaId", model.LisClaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisCouId", model.LisCouId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisTeaId", model.LisTeaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@ListActionType", model.ListActionType.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@ListStyleBooks", model.ListStyleBooks.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisItemNo", model.LisItemNo.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisContent", model.LisContent.ToString(), SqlDbType.NText, "0"));
			sql.Add(new SqlParameter2("@LisPurset", model.LisPurset.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisAKey", model.LisAKey.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisDifficulty", model.LisDifficulty.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisDoubt", model.LisDoubt.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisRemark", model.LisRemark.ToString(), SqlDbType.NVarChar, "0"));
			sql.Add(new SqlParameter2("@LisFromTeaId", model.LisFromTeaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisChkTeaId", model.LisChkTeaId.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisDate", model.LisDate.ToString(), SqlDbType.DateTime, "0"));
			sql.Add(new SqlParameter2("@LisTeaIdDep", model.LisTeaIdDep.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisFromTeaIdDep", model.LisFromTeaIdDep.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisChkTeaIdDep", model.LisChkTeaIdDep.ToString(), SqlDbType.Int, "0"));
			sql.Add(new SqlParameter2("@LisFile", model.LisFile.ToString(), SqlDbType.NVarChar, "0"));
			// LisID is the only value in the WHERE clause, so the model must carry the id of an
			// existing row, for example one loaded through GetModel.
			sql.Add(new SqlParameter2("@LisID", model.LisID.ToString(), SqlDbType.Int, "0"));

            list.Add(new SqlServerPara2(str.ToString(), sql));
            bool s = db.ExecuteSql(list);
            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 审核状态更新
        /// </summary>
        /// <param name="checklid"></param>
        /// <param name="ischeck"></param>
        /// <returns></returns>
        public int Update_field_Agecheck(List<int> checklid,string ischeck)
        {
            // Builds one UPDATE per id and sends them all in a single ExecuteSql call, setting
            // LisChkStutas to the same ischeck value on each row. ischeck is passed unchanged as
            // the text of an Int parameter. An empty id list leaves the batch empty.
            List<SqlServerPara2> list = new List<SqlServerPara2>();

            for (int i = 0; i < checklid.Count; i++)
            {
                // A fresh parameter list and builder on each pass keep every statement bound only
                // to its own two parameters.
                List<SqlParameter2> sql = new List<SqlParameter2>();
                StringBuilder str = new StringBuilder();
                str.Append("update N25_Teachar_Listen set ");
                // The loop index is appended to each parameter name so names stay distinct across
                // the batch: ids [7, 9] give @LisChkStutas0 and @LisID0 with 7, then
                // @LisChkStutas1 and @LisID1 with 9.
                str.Append("LisChkStutas=@LisChkStutas" + i + "");
                str.Append(" where LisID=@LisID" + i + "");
                sql.Add(new SqlParameter2("@LisChkStutas" + i + "", ischeck, SqlDbType.Int, "0"));
                sql.Add(new SqlParameter2("@LisID" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
                list.Add(new SqlServerPara2(str.ToString(), sql));
            }


            bool s = db.ExecuteSql(list);
            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        #endregion


        #region 删除
        /// <summary>
        /// The argument named AgeId is compared with LisID; the statement goes through the same
        /// single-entry batch form as Add, and the result maps to 1 or 0 in the same way.
        /// </summary>
        public int Delete(int AgeId)
        {
            StringBuilder str = new StringBuilder();
            str.Append("delete from N25_Teachar_Listen ");
            str.Append(" where LisID=@LisID ");
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> sql = new List<SqlParameter2>();
            sql.Add(new SqlParameter2("@LisID", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(str.ToString(), sql));
            bool s = db.ExecuteSql(list);
            if (s == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
       }
        /// <summary>
       /// 删除N25_Teachar_Listen的多个信息
        /// </summary>
       /// <param name="dellid">N25_Teachar_Listen的编号集合</param>
        /// <returns></returns>
       public int Deletemore(List<int> dellid)
       {
           // Joins the ids into a comma list for an IN clause: [3, 5, 8] builds "3,5,8,", and the
           // Substring below cuts the trailing comma to give "3,5,8".
           string del="";
            for(int i=0;i<dellid.Count;i++)
            {
                del = del + dellid[i].ToString() + ",";
            }
            StringBuilder str = new StringBuilder();
            str.Append("delete from N25_Teachar_Listen ");
            // With an empty id list del stays empty, so Substring(0, -1) throws
            // ArgumentOutOfRangeException before any SQL is sent.
            str.Append(" where LisID in (" + del.Substring(0, del.Length - 1) + ")");
            // Unlike the other writers, this uses the ExecuteSql overload that takes plain SQL
            // text with no parameter list.
            bool s = db.ExecuteSql(str.ToString());
            if (s == false)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
      #endregion

        #region 实体
        /// <summary>
        /// Loads the row with the given LisID into a new model, or returns null when no row
        /// matches. Only LisID is checked for an empty value; any other int or date column holding
        /// NULL reads as "" and makes int.Parse or DateTime.Parse throw FormatException. NULL
        /// string columns simply become "".
        /// </summary>
        public DB_Model.N25_Teachar_Listen GetModel(int AgeId)
        {
            StringBuilder str = new StringBuilder();
            // top 1 limits the result to one row, matching the code below that reads only row 0.
            str.Append("select  top 1 * from N25_Teachar_Listen ");
            str.Append(" where LisID=@LisID ");
            List<SqlParameter2> sql = new List<SqlParameter2>();
            sql.Add(new SqlParameter2("@LisID", AgeId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Teachar_Listen model = new DB_Model.N25_Teachar_Listen();
            DataTable dt = db.DataTable(new SqlServerPara2(str.ToString(), sql));
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["LisID"].ToString() != "")
                {
                    model.LisID = int.Parse(dt.Rows[0]["LisID"].ToString());
                }
                model.LisTitle = dt.Rows[0]["LisTitle"].ToString();
                model.LisTerId = int.Parse(dt.Rows[0]["LisTerId"].ToString());
                model.LisClaId = int.Parse(dt.Rows[0]["LisClaId"].ToString());
                model.LisCouId = int.Parse(dt.Rows[0]["LisCouId"].ToString());
                model.LisTeaId = int.Parse(dt.Rows[0]["LisTeaId"].ToString());
                model.ListActionType = dt.Rows[0]["ListActionType"].ToString();
                model.ListStyleBooks = dt.Rows[0]["ListStyleBooks"].ToString();
                model.LisItemNo = dt.Rows[0]["LisItemNo"].ToString();
                model.LisContent = dt.Rows[0]["LisContent"].ToString();
                model.LisPurset = dt.Rows[0]["LisPurset"].ToString();
                model.LisAKey = dt.Rows[0]["LisAKey"].ToString();
                model.LisDifficulty = dt.Rows[0]["LisDifficulty"].ToString();
                model.LisDoubt = dt.Rows[0]["LisDoubt"].ToString();
                model.LisRemark = dt.Rows[0]["LisRemark"].ToString();
                model.LisFromTeaId = int.Parse(dt.Rows[0]["LisFromTeaId"].ToString());
                model.LisChkTeaId = int.Parse(dt.Rows[0]["LisChkTeaId"].ToString());
                model.LisChkStutas = int.Parse(dt.Rows[0]["LisChkStutas"].ToString());
                // DateTime.Parse reads the cell's text in the current culture, the same culture
                // its ToString used to produce that text.
                model.LisDate = DateTime.Parse(dt.Rows[0]["LisDate"].ToString());
                model.LisTeaIdDep = int.Parse(dt.Rows[0]["LisTeaIdDep"].ToString());
                model.LisFromTeaIdDep = int.Parse(dt.Rows[0]["LisFromTeaIdDep"].ToString());
                model.LisChkTeaIdDep = int.Parse(dt.Rows[0]["LisChkTeaIdDep"].ToString());
                model.LisFile = dt.Rows[0]["LisFile"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Copies the same fields as GetModel and adds name fields resolved in one query. k is the
        /// year name followed by the term name, k1 the grade name followed by the class name, and
        /// CouName comes from the course join. Six correlated subqueries look up teacher names in
        /// N25_Teachar_Basic for LisTeaId, LisFromTeaId and LisChkTeaId, and department names in
        /// N25_Basic_Department for the three department ids.
        /// </summary>
        public DB_Model.N25_Teachar_Listen GetModel_detail(int AgeId)
        {
            StringBuilder str = new StringBuilder();
            // Left joins keep the listen row even when a term, year, class, grade or course has no
            // match; the missing side's columns come back NULL and are read below as "". Each
            // subquery compares one id with TeaId or DepId and must yield at most one row, or SQL
            // Server raises an error for the whole query.
            str.Append("select  top 1 *,YeaName+TerName as k ,GraName+ClaName as k1,(select TeaName from N25_Teachar_Basic where N25_Teachar_Listen.LisTeaId=N25_Teachar_Basic.TeaId) as teaname,(select TeaName from N25_Teachar_Basic where N25_Teachar_Listen.LisFromTeaId=N25_Teachar_Basic.TeaId) as tktea,(select TeaName from N25_Teachar_Basic where N25_Teachar_Listen.LisChkTeaId=N25_Teachar_Basic.TeaId) as chktea,(select DepName from N25_Basic_Department where N25_Teachar_Listen.LisTeaIdDep=N25_Basic_Department.DepId)as shkdep,(select DepName from N25_Basic_Department where N25_Teachar_Listen.LisFromTeaIdDep=N25_Basic_Department.DepId)as tkdep,(select DepName from N25_Basic_Department where N25_Teachar_Listen.LisChkTeaIdDep=N25_Basic_Department.DepId)as chkdep from N25_Teachar_Listen left join N25_Basic_Term on N25_Teachar_Listen.LisTerId=N25_Basic_Term.TerId left join N25_Basic_Year on N25_Basic_Term.TerYeaId=N25_Basic_Year.YeaId left join N25_Basic_Class on N25_Teachar_Listen.LisClaId=N25_Basic_Class.ClaId left join N25_Basic_Grade on  N25_Basic_Class.ClaGraId=N25_Basic_Grade.GraId left join N25_Basic_Course on N25_Teachar_Listen.LisCouId=N25_Basic_Course.CouId ");
            str.Append(" where LisID=@LisID ");
            List<SqlParameter2> sql = new List<SqlParameter2>();
            sql.Add(new SqlParameter2("@LisID", AgeId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Teachar_Listen model = new DB_Model.N25_Teachar_Listen();
            DataTable dt = db.DataTable(new SqlServerPara2(str.ToString(), sql));
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["LisID"].ToString() != "")
                {
                    model.LisID = int.Parse(dt.Rows[0]["LisID"].ToString());
                }
                model.LisTitle = dt.Rows[0]["LisTitle"].ToString();
                model.LisTerId = int.Parse(dt.Rows[0]["LisTerId"].ToString());
                model.LisClaId = int.Parse(dt.Rows[0]["LisClaId"].ToString());
                model.LisCouId = int.Parse(dt.Rows[0]["LisCouId"].ToString());
                model.LisTeaId = int.Parse(dt.Rows[0]["LisTeaId"].ToString());
                model.ListActionType = dt.Rows[0]["ListActionType"].ToString();
                model.ListStyleBooks = dt.Rows[0]["ListStyleBooks"].ToString();
                model.LisItemNo = dt.Rows[0]["LisItemNo"].ToString();
                model.LisContent = dt.Rows[0]["LisContent"].ToString();
                model.LisPurset = dt.Rows[0]["LisPurset"].ToString();
                model.LisAKey = dt.Rows[0]["LisAKey"].ToString();
                model.LisDifficulty = dt.Rows[0]["LisDifficulty"].ToString();
                model.LisDoubt = dt.Rows[0]["LisDoubt"].ToString();
                model.LisRemark = dt.Rows[0]["LisRemark"].ToString();
                model.LisFromTeaId = int.Parse(dt.Rows[0]["LisFromTeaId"].ToString());
                model.LisChkTeaId = int.Parse(dt.Rows[0]["LisChkTeaId"].ToString());
                model.LisChkStutas = int.Parse(dt.Rows[0]["LisChkStutas"].ToString());
                model.LisDate = DateTime.Parse(dt.Rows[0]["LisDate"].ToString());
                model.LisTeaIdDep = int.Parse(dt.Rows[0]["LisTeaIdDep"].ToString());
                model.LisFromTeaIdDep = int.Parse(dt.Rows[0]["LisFromTeaIdDep"].ToString());
                model.LisChkTeaIdDep = int.Parse(dt.Rows[0]["LisChkTeaIdDep"].ToString());

                // These aliases must match the names given in the query text; renaming one on
                // either side makes the DataRow indexer throw ArgumentException.
                model.LisTerId_name = dt.Rows[0]["k"].ToString();
                model.LisClaId_name = dt.Rows[0]["k1"].ToString();
                model.LisCouId_name = dt.Rows[0]["CouName"].ToString();
                model.LisTeaId_name = dt.Rows[0]["teaname"].ToString();
                model.LisTeaIdDep_name = dt.Rows[0]["shkdep"].ToString();
                model.LisFromTeaId_name = dt.Rows[0]["tktea"].ToString();
                model.LisFromTeaIdDep_name = dt.Rows[0]["tkdep"].ToString();
                model.LisChkTeaId_name = dt.Rows[0]["chktea"].ToString();
                model.LisChkTeaIdDep_name = dt.Rows[0]["chkdep"].ToString();

                model.LisFile = dt.Rows[0]["LisFile"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        } 
        #endregion

        #region 总数

        /// <summary>
        /// 总数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetCount(string sql)
        {
            // Runs the caller's SQL text as given, with no parameters, and returns how many rows
            // it produced rather than a value read from the result, so a query such as select
            // count(*) returns 1.
            StringBuilder str = new StringBuilder();
            str.Append(sql);
            DataTable dts = db.DataTable(str.ToString());
            return dts.Rows.Count;
        }
        #endregion
    }
}
