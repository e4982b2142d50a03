/*
 * Saves and loads rows of the tbl_chapter table as OnLineTest_Model.tbl_chapter objects through
 * the SqlServer helper in db. Add and Update bind five columns as named parameters, including a
 * creation date turned into text. Delete runs a single parameterised statement, and all three map
 * the boolean from ExecuteSql to 1 or 0. Deletemore builds an IN list of Cha_Id values into the
 * SQL text. GetModel parses the first matching row back into a model, including the date, or
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using DataBase;
using System.Data.SqlClient;
using OnLineTest_Model;
namespace OnLineTest_DAL
{
    public class tbl_chapter
    {
        /// <summary>
        /// Each instance builds its own helper from the connStr[SOLLAZO_School] key.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public tbl_chapter()
        {

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_chapter model)
        {
            // Cha_Id is left out of the insert, so only the five data columns come from the model.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_chapter(");
            strSql.Append("Chapter_no,Chapter_name,Cha_Sub_id,Cha_CreateTime,Cha_State)");
            strSql.Append("values (");
            strSql.Append("@Chapter_no,@Chapter_name,@Cha_Sub_id,@Cha_CreateTime,@Cha_State);");
            // Cha_CreateTime is passed through ToShortDateString, which keeps only the date part,
            // formatted by the current culture, and drops the time of day; Cha_Sub_id is sent as
            // its decimal string with SqlDbType.Int.
            ls.Add(new SqlParameter2("@Chapter_no", model.Chapter_no, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@Chapter_name", model.Chapter_name, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@Cha_Sub_id", model.Cha_Sub_id.ToString(), SqlDbType.Int, "0")); ls.Add(new SqlParameter2("@Cha_CreateTime", model.Cha_CreateTime.ToShortDateString(), SqlDbType.DateTime, "0")); ls.Add(new SqlParameter2("@Cha_State", model.Cha_State, SqlDbType.NVarChar, "0"));
            lj.Add(new SqlServerPara2(strSql.ToString(), ls));
            // The true or false result of ExecuteSql for this one-statement list becomes 1 or 0
            // below.
            bool res = db.ExecuteSql(lj);
            if (res)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_chapter model)
        {
            // All five data columns are rewritten, so properties left unset on the model are
            // written as they stand; loading the row first with GetModel keeps them unchanged.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_chapter ");
            strSql.Append(" set ");
            strSql.Append("Chapter_no=@Chapter_no,");
            strSql.Append("Chapter_name=@Chapter_name,");
            strSql.Append("Cha_Sub_id=@Cha_Sub_id,");
            strSql.Append("Cha_CreateTime=@Cha_CreateTime,");
            strSql.Append("Cha_State=@Cha_State");
            strSql.Append(" where Cha_Id=@Cha_Id");
            ls.Add(new SqlParameter2("@Cha_Id", model.Cha_Id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@Chapter_no", model.Chapter_no, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@Chapter_name", model.Chapter_name, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@Cha_Sub_id", model.Cha_Sub_id.ToString(), SqlDbType.Int, "0"));
            // As in Add, only the date part of Cha_CreateTime is sent, so an update also drops any
            // time of day stored in that column.
            ls.Add(new SqlParameter2("@Cha_CreateTime", model.Cha_CreateTime.ToShortDateString(), SqlDbType.DateTime, "0"));
            ls.Add(new SqlParameter2("@Cha_State", model.Cha_State, SqlDbType.NVarChar, "0"));
            lj.Add(new SqlServerPara2(strSql.ToString(), ls));
            bool res = db.ExecuteSql(lj);
            if (res)
            {
                return 1;
            }
            else
            {

                return 0;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_chapter  ");
            strSql.Append(" where Cha_Id=@Cha_Id ");

            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            // AgeId is the Cha_Id of the chapter row to delete.
            ls.Add(new SqlParameter2("@Cha_Id", AgeId.ToString(), SqlDbType.Int, "0"));
            lj.Add(new SqlServerPara2(strSql.ToString(), ls));

            bool res = db.ExecuteSql(lj);
            if (res)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        public int Deletemore(List<int> dellid)
        {
            // Builds a comma-separated list with one trailing comma, e.g. [1, 4, 6] gives
            // "1,4,6,", which the Substring below trims to "1,4,6".
            string sel = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                sel += dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_chapter ");
            // An empty list makes Substring(0, -1) throw ArgumentOutOfRangeException and nothing
            // is deleted; since the ids are ints, only digits and minus signs reach the SQL text.
            strSql.Append(" where Cha_Id in (" + sel.Substring(0, sel.Length - 1) + ")");
            // This ExecuteSql overload takes the finished SQL text instead of a SqlServerPara2
            // list.
            bool res = db.ExecuteSql(strSql.ToString());
            if (!res)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_chapter GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_chapter ");
            strSql.Append(" where Cha_Id=@Cha_Id");
            List<SqlParameter2> ls = new List<SqlParameter2>();
            ls.Add(new SqlParameter2("@Cha_Id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.tbl_chapter model = new OnLineTest_Model.tbl_chapter();
            // "top 1" keeps at most one row, so only Rows[0] is read below.
            DataTable dset = db.DataTable(new SqlServerPara2(strSql.ToString(), ls));
            if (dset.Rows.Count > 0)
            {

                // An empty Cha_Id string leaves the model's Cha_Id at 0; the other columns have no
                // such guard.
                if (dset.Rows[0]["Cha_Id"].ToString() != "")
                {
                    model.Cha_Id = int.Parse(dset.Rows[0]["Cha_Id"].ToString());
                }
                model.Chapter_no = dset.Rows[0]["Chapter_no"].ToString();
                model.Chapter_name = dset.Rows[0]["Chapter_name"].ToString();
                // A NULL Cha_Sub_id becomes an empty string, which int.Parse rejects with
                // FormatException.
                model.Cha_Sub_id = int.Parse(dset.Rows[0]["Cha_Sub_id"].ToString());
                // The date goes through the column's ToString and back through DateTime.Parse, so
                // both steps use the current culture, and an empty value throws FormatException.
                model.Cha_CreateTime = DateTime.Parse(dset.Rows[0]["Cha_CreateTime"].ToString());
                model.Cha_State = dset.Rows[0]["Cha_State"].ToString();
                return model;
            }
            else
            {
                // Callers get null when no chapter has that Cha_Id.
                return null;
            }
        }
    }

}
