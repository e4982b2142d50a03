/*
 * Reads and writes rows of the Sub_Choice table, one row per OnLineTest_Model.Sub_Choice object,
 * through the SqlServer helper held in db. Add, Update and Delete each build a parameterised SQL
 * statement, wrap it with its parameter list in a SqlServerPara2 and pass a one-item list to
 * ExecuteSql. Each of those three turns the boolean that ExecuteSql returns into 1 or 0.
 * Deletemore instead joins integer ids into an IN list and runs plain SQL text. GetModel fills a
 * new model from the first row matching an id, or returns null.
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
    public class Sub_Choice
    {
        /// <summary>
        /// Each instance builds its own helper from the connStr[SOLLAZO_School] key, the same key
        /// the other classes here use.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public Sub_Choice()
        {

        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.Sub_Choice model)
        {
            // SubCho_id is not in the column list, so whatever value model.SubCho_id holds is
            // never written by this insert.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Sub_Choice(");
            strSql.Append("SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer,SubCho_Topic_id)");
            strSql.Append("values (");
            strSql.Append("@SubCho_spareAnswers_no,@SubCho_Answer_Content,@SubCho_IsTrueAnswer,@SubCho_Topic_id);");
            // Each value is handed over as a string: the text fields as they are, and
            // SubCho_Topic_id through ToString with SqlDbType.Int as its type, so a topic id of 7
            // travels as "7".
            ls.Add(new SqlParameter2("@SubCho_spareAnswers_no", model.SubCho_spareAnswers_no, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@SubCho_Answer_Content", model.SubCho_Answer_Content, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@SubCho_IsTrueAnswer", model.SubCho_IsTrueAnswer, SqlDbType.NVarChar, "0")); ls.Add(new SqlParameter2("@SubCho_Topic_id", model.SubCho_Topic_id.ToString(), SqlDbType.Int, "0"));
            lj.Add(new SqlServerPara2(strSql.ToString(), ls));
            // ExecuteSql receives a list holding just this one statement; its true or false result
            // becomes 1 or 0 below, so callers compare against 1 and never see a row count.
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
        public int Update(OnLineTest_Model.Sub_Choice model)
        {
            // Every column except SubCho_id is overwritten from the model, so a caller that set
            // only some properties writes whatever the others hold; loading the row first, for
            // example with GetModel, keeps the untouched columns as they were.
            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Sub_Choice ");
            strSql.Append(" set ");
            strSql.Append("SubCho_spareAnswers_no=@SubCho_spareAnswers_no,");
            strSql.Append("SubCho_Answer_Content=@SubCho_Answer_Content,");
            strSql.Append("SubCho_IsTrueAnswer=@SubCho_IsTrueAnswer,");
            strSql.Append("SubCho_Topic_id=@SubCho_Topic_id");
            // The row is picked by SubCho_id alone; the value returned below reflects only what
            // ExecuteSql reports, not how many rows matched.
            strSql.Append(" where SubCho_id=@SubCho_id");
            ls.Add(new SqlParameter2("@SubCho_id", model.SubCho_id.ToString(), SqlDbType.Int, "0"));
            ls.Add(new SqlParameter2("@SubCho_spareAnswers_no", model.SubCho_spareAnswers_no, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@SubCho_Answer_Content", model.SubCho_Answer_Content, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@SubCho_IsTrueAnswer", model.SubCho_IsTrueAnswer, SqlDbType.NVarChar, "0"));
            ls.Add(new SqlParameter2("@SubCho_Topic_id", model.SubCho_Topic_id.ToString(), SqlDbType.Int, "0"));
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
            strSql.Append("delete from Sub_Choice  ");
            strSql.Append(" where SubCho_id=@SubCho_id ");

            List<SqlServerPara2> lj = new List<SqlServerPara2>();
            List<SqlParameter2> ls = new List<SqlParameter2>();
            // AgeId is the SubCho_id of the row to remove, bound as an Int parameter in its string
            // form.
            ls.Add(new SqlParameter2("@SubCho_id", AgeId.ToString(), SqlDbType.Int, "0"));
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
            // Builds a comma-separated list with a trailing comma: for ids [3, 8] sel becomes
            // "3,8,", which the Substring below trims to "3,8".
            string sel = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                sel += dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Sub_Choice ");
            // An empty list leaves sel empty, so Substring(0, -1) throws
            // ArgumentOutOfRangeException before any SQL runs; the ids go into the text directly,
            // and since they come from ints only digits and minus signs appear.
            strSql.Append(" where SubCho_id in (" + sel.Substring(0, sel.Length - 1) + ")");
            // This overload of ExecuteSql takes the finished SQL text rather than a list of
            // SqlServerPara2 objects.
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
        public OnLineTest_Model.Sub_Choice GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Sub_Choice ");
            strSql.Append(" where SubCho_id=@SubCho_id");
            List<SqlParameter2> ls = new List<SqlParameter2>();
            ls.Add(new SqlParameter2("@SubCho_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.Sub_Choice model = new OnLineTest_Model.Sub_Choice();
            // "top 1" keeps at most one row, so Rows[0] is the only row read below.
            DataTable dset = db.DataTable(new SqlServerPara2(strSql.ToString(), ls));
            if (dset.Rows.Count > 0)
            {

                // An empty string, which is what a DBNull gives through ToString, leaves
                // model.SubCho_id at 0; the other columns have no such check, and an empty
                // SubCho_Topic_id makes int.Parse throw FormatException.
                if (dset.Rows[0]["SubCho_id"].ToString() != "")
                {
                    model.SubCho_id = int.Parse(dset.Rows[0]["SubCho_id"].ToString());
                }
                model.SubCho_spareAnswers_no = dset.Rows[0]["SubCho_spareAnswers_no"].ToString();
                model.SubCho_Answer_Content = dset.Rows[0]["SubCho_Answer_Content"].ToString();
                model.SubCho_IsTrueAnswer = dset.Rows[0]["SubCho_IsTrueAnswer"].ToString();
                model.SubCho_Topic_id = int.Parse(dset.Rows[0]["SubCho_Topic_id"].ToString());
                return model;
            }
            else
            {
                // When no row has that id, callers get null rather than the empty model built
                // above.
                return null;
            }
        }
    }

}
