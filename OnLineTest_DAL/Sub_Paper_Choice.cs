/*
 * Maps the Sub_Paper_Choice table to OnLineTest_Model.Sub_Paper_Choice objects through the
 * SqlServer helper in db. Add, Update and Delete bind the model's values as named parameters, then
 * send the one statement to ExecuteSql inside a SqlServerPara2 list. Each of them reports the
 * outcome as 1 or 0. Deletemore removes many rows by building an id list straight into the SQL
 * text. GetModel reads a single row by SpC_id, or returns null when none exists.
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
    public class Sub_Paper_Choice
    {
        /// <summary>
        /// Each instance builds its own helper from the connStr[SOLLAZO_School] key.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public Sub_Paper_Choice()
        {

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.Sub_Paper_Choice model)
        {
            // The insert names four columns; SpC_id is not among them, so a value set on
            // model.SpC_id is never written here.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Sub_Paper_Choice(");
            strSql.Append("SpC_spareAnswer_no,SpC_Answer_Content,SpC_IsTrueAnswer,SpC_topic_id)");
            strSql.Append("values (");
            strSql.Append("@SpC_spareAnswer_no,@SpC_Answer_Content,@SpC_IsTrueAnswer,@SpC_topic_id);");
            // SpC_topic_id is an int on the model and is sent as its decimal string with
            // SqlDbType.Int; the three text fields go through unchanged as NVarChar.
            ls.Add(new SqlParameter2("@SpC_spareAnswer_no", model.SpC_spareAnswer_no, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@SpC_Answer_Content", model.SpC_Answer_Content, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@SpC_IsTrueAnswer", model.SpC_IsTrueAnswer, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@SpC_topic_id", model.SpC_topic_id.ToString(), SqlDbType.Int, "0"));
            lj.Add(new SqlServerPara2(strSql.ToString(), ls));
            // The boolean from ExecuteSql is the only outcome seen: true becomes 1, false becomes
            // 0.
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
        public int Update(OnLineTest_Model.Sub_Paper_Choice model)
        {
            // All four data columns are rewritten together, so any property left unset on the
            // model is written as it stands; SpC_id only selects the row and is never changed.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Sub_Paper_Choice ");
            strSql.Append(" set ");
            strSql.Append("SpC_spareAnswer_no=@SpC_spareAnswer_no,");
            strSql.Append("SpC_Answer_Content=@SpC_Answer_Content,");
            strSql.Append("SpC_IsTrueAnswer=@SpC_IsTrueAnswer,");
            strSql.Append("SpC_topic_id=@SpC_topic_id");
            // If no row carries this SpC_id the update touches nothing, and the method still
            // returns whatever ExecuteSql reported.
            strSql.Append(" where SpC_id=@SpC_id");
            ls.Add(new SqlParameter2("@SpC_id", model.SpC_id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@SpC_spareAnswer_no", model.SpC_spareAnswer_no, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@SpC_Answer_Content", model.SpC_Answer_Content, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@SpC_IsTrueAnswer", model.SpC_IsTrueAnswer, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@SpC_topic_id", model.SpC_topic_id.ToString(), SqlDbType.Int, "0"));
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
            strSql.Append("delete from Sub_Paper_Choice  ");
            strSql.Append(" where SpC_id=@SpC_id ");

            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            // The AgeId argument is used as the SpC_id key of the row to delete.
            ls.Add(new SqlParameter2("@SpC_id", AgeId.ToString(), SqlDbType.Int, "0"));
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
            // Each id is followed by a comma, e.g. [5, 12, 40] gives "5,12,40,", and the Substring
            // below drops the final comma.
            string sel = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                sel += dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Sub_Paper_Choice ");
            // With an empty list sel has length 0, so Substring(0, -1) throws
            // ArgumentOutOfRangeException and nothing is deleted; the ids are ints, so the text
            // spliced into the IN list holds only digits and minus signs.
            strSql.Append(" where SpC_id in (" + sel.Substring(0, sel.Length - 1) + ")");
            // Calls the ExecuteSql overload that takes ready SQL text, without a SqlServerPara2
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
        public OnLineTest_Model.Sub_Paper_Choice GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Sub_Paper_Choice ");
            strSql.Append(" where SpC_id=@SpC_id");
            List<SqlParameter2> ls = new List<SqlParameter2>();
            ls.Add(new SqlParameter2("@SpC_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.Sub_Paper_Choice model = new OnLineTest_Model.Sub_Paper_Choice();
            // db.DataTable runs the parameterised query; "top 1" limits the result to at most one
            // row.
            DataTable dset = db.DataTable(new SqlServerPara2(strSql.ToString(), ls));
            if (dset.Rows.Count > 0)
            {

                // An empty SpC_id string leaves the model's SpC_id at 0; SpC_topic_id has no such
                // guard, so a NULL there gives an empty string that int.Parse rejects with
                // FormatException.
                if (dset.Rows[0]["SpC_id"].ToString() != "")
                {
                    model.SpC_id = int.Parse(dset.Rows[0]["SpC_id"].ToString());
                }
                model.SpC_spareAnswer_no = dset.Rows[0]["SpC_spareAnswer_no"].ToString();
                model.SpC_Answer_Content = dset.Rows[0]["SpC_Answer_Content"].ToString();
                model.SpC_IsTrueAnswer = dset.Rows[0]["SpC_IsTrueAnswer"].ToString();
                model.SpC_topic_id = int.Parse(dset.Rows[0]["SpC_topic_id"].ToString());
                return model;
            }
            else
            {
                // No matching row gives null, so callers must test for null before using the
                // result.
                return null;
            }
        }
    }

}
