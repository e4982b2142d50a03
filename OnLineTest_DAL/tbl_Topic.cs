/*
 * Reads and writes the tbl_Topic table as OnLineTest_Model.tbl_Topic objects through the SqlServer
 * wrapper in db. Add and Update each send one parameterized statement as a one-item SqlServerPara2
 * list to db.ExecuteSql and map its bool to 1 or 0, and Delete does the same for a single Top_id.
 * Deletemore builds one batch of SQL text that clears the matching Sub_Choice rows before the
 * tbl_Topic rows. GetModel loads the row with a given Top_id into a model, or returns null when
 * none matches.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataBase;

namespace OnLineTest_DAL
{
    /// <summary>
    /// 数据访问类:tbl_Topic
    /// </summary>
    public class tbl_Topic
    {
        public tbl_Topic()
        { }
        /// <summary>
        /// Each instance holds its own SqlServer wrapper built from the connection name
        /// connStr[SOLLAZO_School].
        /// </summary>
        private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_Topic model)
        {
            // The insert names Top_id among its columns, so the caller must set model.Top_id;
            // whatever it holds is written as the row's id.
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_Topic");
            strSql.Append("(Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord)");
            strSql.Append("values");
            strSql.Append("(@Top_id,@Topic_no,@Topic_type,@Top_Cha_id,@Top_Theme,@Top_Diffculty,@Top_score,@Top_state,@Top_answer,@Top_tbl_name,@Top_KeyWord);");
            // Top_id and Top_score are passed as decimal text tagged SqlDbType.Int; the remaining
            // fields are strings passed straight through as NVarChar.
            para.Add(new SqlParameter2("@Top_id", model.Top_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Topic_no", model.Topic_no, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Topic_type", model.Topic_type, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_Cha_id", model.Top_Cha_id, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_Theme", model.Top_Theme, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_Diffculty", model.Top_Diffculty, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_score", model.Top_score.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Top_state", model.Top_state, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_answer", model.Top_answer, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_tbl_name", model.Top_tbl_name, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_KeyWord", model.Top_KeyWord, SqlDbType.NVarChar, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), para));
            bool yesOrno = db.ExecuteSql(list); // 执行无返回值SQL
            if (yesOrno == true)
            { return 1; }
            else
            { return 0; }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(OnLineTest_Model.tbl_Topic model)
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_Topic  set ");
            // Every column except Top_id is overwritten from the model, so a caller changing one
            // field must first fill in the others, for example by loading the row with GetModel,
            // or they are replaced by whatever the model holds.
            strSql.Append("Topic_no=@Topic_no,Topic_type=@Topic_type,Top_Cha_id=@Top_Cha_id,Top_Theme=@Top_Theme,Top_Diffculty=@Top_Diffculty,Top_score=@Top_score,Top_state=@Top_state,Top_answer=@Top_answer,Top_tbl_name=@Top_tbl_name,Top_KeyWord=@Top_KeyWord where Top_id=@Top_id");
            // Top_id supplies only the where clause value that picks the row to update.
            para.Add(new SqlParameter2("@Top_id", model.Top_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Topic_no", model.Topic_no, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Topic_type", model.Topic_type, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_Cha_id", model.Top_Cha_id, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_Theme", model.Top_Theme, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_Diffculty", model.Top_Diffculty, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_score", model.Top_score.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Top_state", model.Top_state, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_answer", model.Top_answer, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_tbl_name", model.Top_tbl_name, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Top_KeyWord", model.Top_KeyWord, SqlDbType.NVarChar, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), para));
            bool yesOrno = db.ExecuteSql(list); // 执行无返回值SQL
            if (yesOrno == true)
            { return 1; }
            else
            { return 0; }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from tbl_Topic  ");
            strSql.Append("  where Top_id=@Top_id  ");
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Top_id", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), para));
            bool yesOrno = db.ExecuteSql(list); // 执行无返回值SQL
            if (yesOrno == true)
            { return 1; }
            else
            { return 0; }

        }
        /// <summary>
        /// Deletes the topics listed in dellid together with their Sub_Choice rows in one
        /// ExecuteSql call. For [4, 9] the text becomes one Sub_Choice delete for id 4, one for id
        /// 9, then "delete from tbl_Topic  where Top_id in (4,9)". An empty list makes Substring(0,
        /// -1) throw ArgumentOutOfRangeException before anything is sent, and a null list throws on
        /// dellid.Count.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            StringBuilder strSqldel = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {

                str = str + dellid[i] + ",";
                // Each id gets its own Sub_Choice statement ending in a semicolon, appended ahead
                // of the tbl_Topic delete, so within the batch the dependent rows go first; the id
                // is written inside quotes.
                strSqldel.Append("delete from Sub_Choice where SubCho_Topic_id='" + dellid[i] + "';");

            }
            strSqldel.Append("delete from tbl_Topic ");
            // Cutting the last character drops the trailing comma the loop leaves after the final
            // id.
            strSqldel.Append(" where Top_id in (" + str.Substring(0, str.Length - 1) + ")");
            bool yesOrno = db.ExecuteSql(strSqldel.ToString()); // 执行无返回值SQL
            if (yesOrno == false)
            { return 1; }
            else
            { return 0; }

        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_Topic GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_Topic ");
            strSql.Append("  where Top_id=@Top_id ");
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Top_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.tbl_Topic model = new OnLineTest_Model.tbl_Topic();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), para));
            if (dt.Rows.Count > 0)
            {
                // DBNull.ToString() returns "", so null text columns come back as empty strings,
                // while a null Top_score makes int.Parse throw FormatException; only Top_id is
                // guarded against the empty value.
                if (dt.Rows[0]["Top_id"].ToString() != "")
                {
                    model.Top_id = int.Parse(dt.Rows[0]["Top_id"].ToString());
                }
                model.Topic_no = dt.Rows[0]["Topic_no"].ToString();
                model.Topic_type = dt.Rows[0]["Topic_type"].ToString();
                model.Top_Cha_id = dt.Rows[0]["Top_Cha_id"].ToString();
                model.Top_Theme = dt.Rows[0]["Top_Theme"].ToString();
                model.Top_Diffculty = dt.Rows[0]["Top_Diffculty"].ToString();
                model.Top_score = int.Parse(dt.Rows[0]["Top_score"].ToString());
                model.Top_state = dt.Rows[0]["Top_state"].ToString();
                model.Top_answer = dt.Rows[0]["Top_answer"].ToString();
                model.Top_tbl_name = dt.Rows[0]["Top_tbl_name"].ToString();
                model.Top_KeyWord = dt.Rows[0]["Top_KeyWord"].ToString();

                return model;
            }
            else
            {
                // No matching row yields null, not an empty model.
                return null;
            }

        }
    }
}
