/*
 * Reads and writes rows of the N25_Teachar_Mentality table through the SqlServer helper in db,
 * keyed by MenId. Add inserts all eleven data columns, including Mencheck. Update rewrites every
 * column except Mencheck, which changes only through Update_field_Mencheck for a list of ids.
 * Delete and Deletemore remove rows by MenId, GetModel maps one row onto a
 * DB_Model.N25_Teachar_Mentality or returns null, and GetCount counts the rows of any query. Each
 * write method turns the bool from ExecuteSql into 1 or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DB_Model;
using SqlDBOperate;

namespace DB_DAL
{
    /// <summary>
    /// 数据访问类:N25_Teachar_Mentality
    /// </summary>
    public class N25_Teachar_Mentality
    {
        /// <summary>
        /// Every method uses this one helper, which each instance builds from the connection key
        /// string.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public N25_Teachar_Mentality()
        { }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DB_Model.N25_Teachar_Mentality model)
        {
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();

            strSql.Append("insert into N25_Teachar_Mentality(");
            strSql.Append("MenTerId,MenMonth,MenTeaId,MenNumber,MenRemark,MenDate,");
            // Placeholders @t1 to @t11 bind by position to the eleven columns listed, so a new
            // column needs a name here and a parameter added below in the same place. MenId is not
            // written by the insert.
            strSql.Append("MenDepartment,MenDepartmentmanager,MenheadDepartment,Menheadmaster,Mencheck) values(@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8,@t9,@t10,@t11);");
            liSqlParameter2.Add(new SqlParameter2("@t1", model.MenTerId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t2", model.MenMonth.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t3", model.MenTeaId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t4", model.MenNumber.ToString(), SqlDbType.Int, "0"));
            // MenRemark.ToString() throws NullReferenceException when MenRemark is null, so
            // callers must set it, even if only to an empty string.
            liSqlParameter2.Add(new SqlParameter2("@t5", model.MenRemark.ToString(), SqlDbType.VarChar, "0"));
            // Here MenDate keeps its time of day, in the current culture's default text form,
            // while Update below sends only the date part.
            liSqlParameter2.Add(new SqlParameter2("@t6", model.MenDate.ToString(), SqlDbType.DateTime, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t7", model.MenDepartment.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t8", model.MenDepartmentmanager.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t9", model.MenheadDepartment.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t10", model.Menheadmaster.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@t11", model.Mencheck.ToString(), SqlDbType.Int, "0"));
            sqlPara2.Add(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            // The result follows the bool from ExecuteSql and is not the new row's MenId.
            bool rel = db.ExecuteSql(sqlPara2);
            if (rel)
            {
                return 1;
            }
            else
            { return 0; }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(DB_Model.N25_Teachar_Mentality model)
        {
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            // Mencheck is left out of the set list, so an edit never changes a row's check value.
            // The other ten columns are all overwritten, so the model should be loaded with
            // GetModel first.
            strSql.Append("update N25_Teachar_Mentality set ");
            strSql.Append("MenTerId=@MenTerId,");
            strSql.Append("MenMonth=@MenMonth,");
            strSql.Append("MenTeaId=@MenTeaId,");
            strSql.Append("MenNumber=@MenNumber,");
            strSql.Append("MenRemark=@MenRemark,");
            strSql.Append("MenDate=@MenDate,");
            strSql.Append("MenDepartment=@MenDepartment,");
            strSql.Append("MenDepartmentmanager=@MenDepartmentmanager,");
            strSql.Append("MenheadDepartment=@MenheadDepartment,");
            strSql.Append("Menheadmaster=@Menheadmaster");
            strSql.Append(" where MenId=@MenId ");
            liSqlParameter2.Add(new SqlParameter2("@MenTerId", model.MenTerId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenMonth", model.MenMonth.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenTeaId", model.MenTeaId.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenNumber", model.MenNumber.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenRemark", model.MenRemark.ToString(), SqlDbType.VarChar, "0"));
            // The yyyy-MM-dd format drops any time of day, so the row stores midnight of that
            // date.
            liSqlParameter2.Add(new SqlParameter2("@MenDate", model.MenDate.ToString("yyyy-MM-dd"), SqlDbType.DateTime, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenDepartment", model.MenDepartment.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenDepartmentmanager", model.MenDepartmentmanager.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@MenheadDepartment", model.MenheadDepartment.ToString(), SqlDbType.Int, "0"));
            liSqlParameter2.Add(new SqlParameter2("@Menheadmaster", model.Menheadmaster.ToString(), SqlDbType.Int, "0"));
            // MenId only picks the row and is not changed.
            liSqlParameter2.Add(new SqlParameter2("@MenId", model.MenId.ToString(), SqlDbType.Int, "0"));
            sqlPara2.Add(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            bool rel = db.ExecuteSql(sqlPara2);
            if (rel)
            {
                return 1;
            }
            else
            { return 0; }
        }
        public int Update_field_Mencheck(List<int> checklid, string ischeck)
        {
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            // Builds one update per id and sends them all in a single ExecuteSql call. Ids [12,
            // 40] give @Mencheck0/@MenId0 and @Mencheck1/@MenId1, so no parameter name repeats.
            // Every row gets the same ischeck text, which must convert to an Int.
            for (int reci = 0; reci < checklid.Count; reci++)
            {
                List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
                StringBuilder strSql4 = new StringBuilder();
                strSql4.Append("update N25_Teachar_Mentality set ");
                strSql4.Append("Mencheck=@Mencheck" + reci + "");
                strSql4.Append(" where MenId=@MenId" + reci + "");
                liSqlParameter2.Add(new SqlParameter2("@Mencheck" + reci + "", ischeck, SqlDbType.Int, "0"));
                liSqlParameter2.Add(new SqlParameter2("@MenId" + reci + "", checklid[reci].ToString(), SqlDbType.Int, "0"));
                sqlPara2.Add(new SqlServerPara2(strSql4.ToString(), liSqlParameter2));
            }
            bool rel4 = db.ExecuteSql(sqlPara2);
            if (rel4)
            {
                return 1;
            }
            else
            { return 0; }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int MenId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Teachar_Mentality ");
            strSql.Append(" where MenId=@MenId ");
            List<SqlServerPara2> sqlPara2 = new List<SqlServerPara2>();
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            // The result mirrors the bool from ExecuteSql and does not itself count how many rows
            // were deleted.
            liSqlParameter2.Add(new SqlParameter2("@MenId", MenId.ToString(), SqlDbType.Int, "0"));
            sqlPara2.Add(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            bool rel = db.ExecuteSql(sqlPara2);
            if (rel)
            {
                return 1;
            }
            else
            { return 0; }
        }

        /// <summary>
        /// 批量删除一条数据
        /// </summary>
        public int Deletemore(List<int> dellid)
        {

            string MenIdlist = "";
            // Appends a comma after each id, and the Substring below drops the last one. For
            // example, [4, 8, 15] becomes where MenId in (4,8,15). An empty list makes Substring
            // get length -1, which throws ArgumentOutOfRangeException.
            for (int reci = 0; reci < dellid.Count; reci++)
            {
                MenIdlist += dellid[reci] + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Teachar_Mentality ");
            strSql.Append(" where MenId in (" + MenIdlist.Substring(0, MenIdlist.Length - 1) + ")");
            // The ids go straight into the SQL text, because this ExecuteSql overload takes no
            // parameters.
            bool rel = db.ExecuteSql(strSql.ToString());
            if (!rel)
            {
                return 1;
            }
            else
            { return 0; }
        }
        public  DB_Model.N25_Teachar_Mentality GetModel(int MenId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Teachar_Mentality ");
            strSql.Append(" where MenId=@MenId ");
            List<SqlParameter2> liSqlParameter2 = new List<SqlParameter2>();
            liSqlParameter2.Add(new SqlParameter2("@MenId", MenId.ToString(), SqlDbType.Int, "0"));
            DB_Model.N25_Teachar_Mentality model = new DB_Model.N25_Teachar_Mentality();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), liSqlParameter2));
            // When no row matches, the method returns null, so callers must check before using the
            // model.
            if (dt.Rows.Count > 0)
            {
                // Only MenId is guarded. MenRemark is read as plain text, so a DBNull there comes
                // back as an empty string, but a DBNull in any int or date column makes int.Parse
                // or DateTime.Parse throw FormatException.
                if (dt.Rows[0]["MenId"].ToString() != "")
                {
                    model.MenId = int.Parse(dt.Rows[0]["MenId"].ToString());
                }
                model.MenTerId = int.Parse(dt.Rows[0]["MenTerId"].ToString());
                model.MenMonth = int.Parse(dt.Rows[0]["MenMonth"].ToString());
                model.MenTeaId = int.Parse(dt.Rows[0]["MenTeaId"].ToString());
                model.MenNumber = int.Parse(dt.Rows[0]["MenNumber"].ToString());
                model.MenRemark = dt.Rows[0]["MenRemark"].ToString();
                model.MenDate = DateTime.Parse(dt.Rows[0]["MenDate"].ToString());
                model.MenDepartment = int.Parse(dt.Rows[0]["MenDepartment"].ToString());
                model.MenDepartmentmanager = int.Parse(dt.Rows[0]["MenDepartmentmanager"].ToString());
                model.MenheadDepartment = int.Parse(dt.Rows[0]["MenheadDepartment"].ToString());
                model.Menheadmaster = int.Parse(dt.Rows[0]["Menheadmaster"].ToString());
                model.Mencheck = int.Parse(dt.Rows[0]["Mencheck"].ToString());

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the caller's full query and returns how many rows it fetched, not a value read from
        /// the result. A query that returns a single COUNT(*) row gives 1.
        /// </summary>
        public int GetCount(string sql)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable DT = db.DataTable(strSql.ToString());
            return DT.Rows.Count;
        }
        #endregion  BasicMethod
    }
}
