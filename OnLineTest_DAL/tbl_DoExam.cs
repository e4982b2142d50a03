/*
 * Stores and loads rows of the tbl_DoExam table as OnLineTest_Model.tbl_DoExam objects, using the
 * SqlServer helper in db. Add and Update bind seven columns as named parameters, four of them
 * integer ids or marks converted with ToString. Delete likewise runs one parameterised statement
 * through ExecuteSql and maps its boolean result to 1 or 0. Deletemore removes several rows at
 * once with an IN list built into the SQL text. GetModel rebuilds a model from the first row
 * matching DEx_id, parsing the integer columns back from their string forms, or returns null.
 */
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
    public class tbl_DoExam
    {
        /// <summary>
        /// Each instance builds its own helper from the connStr[SOLLAZO_School] key.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public tbl_DoExam()
        {

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_DoExam model)
        {
            // DEx_id is not inserted; only the seven other columns are written, so model.DEx_id
            // has no effect on Add.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_DoExam(");
            strSql.Append("DEx_Sub_id,DEx_Examiee_Answ,DEx_Examiee_id,DEx_ReadPep_id,DEx_Mark,DEx_SubSta,DEx_SubType)");
            strSql.Append("values (");
            strSql.Append("@DEx_Sub_id,@DEx_Examiee_Answ,@DEx_Examiee_id,@DEx_ReadPep_id,@DEx_Mark,@DEx_SubSta,@DEx_SubType);");
            // DEx_Sub_id, DEx_Examiee_id, DEx_ReadPep_id and DEx_Mark are ints turned into strings
            // and tagged SqlDbType.Int, so a mark of 85 is sent as "85"; the answer text,
            // DEx_SubSta and DEx_SubType go through as NVarChar strings.
            ls.Add(new SqlParameter2("@DEx_Sub_id", model.DEx_Sub_id.ToString(), SqlDbType.Int, "0")); ls.Add(new SqlParameter2("@DEx_Examiee_Answ", model.DEx_Examiee_Answ, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@DEx_Examiee_id", model.DEx_Examiee_id.ToString(), SqlDbType.Int, "0")); ls.Add(new SqlParameter2("@DEx_ReadPep_id", model.DEx_ReadPep_id.ToString(), SqlDbType.Int, "0")); ls.Add(new SqlParameter2("@DEx_Mark", model.DEx_Mark.ToString(), SqlDbType.Int, "0")); ls.Add(new SqlParameter2("@DEx_SubSta", model.DEx_SubSta, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@DEx_SubType", model.DEx_SubType, SqlDbType.NVarChar, "0"));
            lj.Add(new SqlServerPara2(strSql.ToString(), ls));
            // ExecuteSql gets a one-statement list; its true or false result is reduced to 1 or 0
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
        public int Update(OnLineTest_Model.tbl_DoExam model)
        {
            // Update rewrites all seven data columns at once, so changing only the mark still
            // needs the other properties filled, for example from GetModel, or they are written as
            // the model holds them.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_DoExam ");
            strSql.Append(" set ");
            strSql.Append("DEx_Sub_id=@DEx_Sub_id,");
            strSql.Append("DEx_Examiee_Answ=@DEx_Examiee_Answ,");
            strSql.Append("DEx_Examiee_id=@DEx_Examiee_id,");
            strSql.Append("DEx_ReadPep_id=@DEx_ReadPep_id,");
            strSql.Append("DEx_Mark=@DEx_Mark,");
            strSql.Append("DEx_SubSta=@DEx_SubSta,");
            strSql.Append("DEx_SubType=@DEx_SubType");
            // DEx_id only selects the row and is not in the SET list, so it is never changed here.
            strSql.Append(" where DEx_id=@DEx_id");
            // Binds the key first and then the data columns; each value is again passed as a
            // string, with the int properties going through ToString.
            ls.Add(new SqlParameter2("@DEx_id", model.DEx_id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@DEx_Sub_id", model.DEx_Sub_id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@DEx_Examiee_Answ", model.DEx_Examiee_Answ, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@DEx_Examiee_id", model.DEx_Examiee_id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@DEx_ReadPep_id", model.DEx_ReadPep_id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@DEx_Mark", model.DEx_Mark.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@DEx_SubSta", model.DEx_SubSta, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@DEx_SubType", model.DEx_SubType, SqlDbType.NVarChar, "0"));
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
            strSql.Append("delete from tbl_DoExam  ");
            strSql.Append(" where DEx_id=@DEx_id ");

            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            // AgeId carries the DEx_id of the row to remove.
            ls.Add(new SqlParameter2("@DEx_id", AgeId.ToString(), SqlDbType.Int, "0"));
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
            // Builds "id," for each entry, so [2, 9] becomes "2,9," before the last comma is
            // trimmed.
            string sel = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                sel += dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_DoExam ");
            // An empty list makes Substring(0, -1) throw ArgumentOutOfRangeException before
            // ExecuteSql is reached; the ids come from ints, so the spliced text holds only digits
            // and minus signs.
            strSql.Append(" where DEx_id in (" + sel.Substring(0, sel.Length - 1) + ")");
            // Uses the ExecuteSql overload that takes plain SQL text rather than a SqlServerPara2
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
        public OnLineTest_Model.tbl_DoExam GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_DoExam ");
            strSql.Append(" where DEx_id=@DEx_id");
            List<SqlParameter2> ls = new List<SqlParameter2>();
            ls.Add(new SqlParameter2("@DEx_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.tbl_DoExam model = new OnLineTest_Model.tbl_DoExam();
            // "top 1" limits the result to at most one row, and only Rows[0] is read below.
            DataTable dset = db.DataTable(new SqlServerPara2(strSql.ToString(), ls));
            if (dset.Rows.Count > 0)
            {

                // Only DEx_id is checked for an empty value, which leaves it at 0.
                if (dset.Rows[0]["DEx_id"].ToString() != "")
                {
                    model.DEx_id = int.Parse(dset.Rows[0]["DEx_id"].ToString());
                }
                // The four integer columns go straight to int.Parse, so a NULL in any of them (an
                // empty string after ToString) throws FormatException instead of giving 0.
                model.DEx_Sub_id = int.Parse(dset.Rows[0]["DEx_Sub_id"].ToString());
                model.DEx_Examiee_Answ = dset.Rows[0]["DEx_Examiee_Answ"].ToString();
                model.DEx_Examiee_id = int.Parse(dset.Rows[0]["DEx_Examiee_id"].ToString());
                model.DEx_ReadPep_id = int.Parse(dset.Rows[0]["DEx_ReadPep_id"].ToString());
                model.DEx_Mark = int.Parse(dset.Rows[0]["DEx_Mark"].ToString());
                model.DEx_SubSta = dset.Rows[0]["DEx_SubSta"].ToString();
                model.DEx_SubType = dset.Rows[0]["DEx_SubType"].ToString();
                return model;
            }
            else
            {
                // With no row for that DEx_id the method returns null, not a model with default
                // values.
                return null;
            }
        }
    }

}
