/*
 * Maps rows of tbl_paper_topic to and from OnLineTest_Model.tbl_paper_topic objects through the
 * SqlServer wrapper in db. Add, Update and Delete each wrap one parameterized statement and its
 * SqlParameter2 list in a SqlServerPara2, send it in a one-item list to db.ExecuteSql and return 1
 * or 0 from the bool result. Deletemore removes several rows with one IN list spliced into plain
 * SQL text. GetModel loads the row with a given Tpa_id, converting its three int columns from
 * text, or returns null.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataBase;

namespace OnLineTest_DAL
{
    /// <summary>
    /// 数据访问类:tbl_paper_topic
    /// </summary>
    public class tbl_paper_topic
    {
        public tbl_paper_topic()
        { }
        /// <summary>
        /// Each instance holds its own SqlServer wrapper built from the connection name
        /// connStr[SOLLAZO_School], and every method of this class runs through it.
        /// </summary>
        private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_topic model)
        {
            // The list handed to ExecuteSql holds a single statement with its parameters.
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_paper_topic");
            strSql.Append("(Tpa_Pap_id,Tpa_scores,Tpa_Cha_id,Tpa_context,Tpa_Ask_Answer,Tpa_tbl_name,Tpa_State,Tpa_Num,Tpa_Type)");
            strSql.Append("values");
            strSql.Append("(@Tpa_Pap_id,@Tpa_scores,@Tpa_Cha_id,@Tpa_context,@Tpa_Ask_Answer,@Tpa_tbl_name,@Tpa_State,@Tpa_Num,@Tpa_Type);");
            // Tpa_Pap_id is a string sent as NVarChar, while Tpa_Cha_id, Tpa_scores and Tpa_Num
            // are ints sent as decimal text tagged SqlDbType.Int; Tpa_id is not in the column
            // list, so Add never sets it.
            para.Add(new SqlParameter2("@Tpa_Pap_id", model.Tpa_Pap_id, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_scores", model.Tpa_scores.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_Cha_id", model.Tpa_Cha_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_context", model.Tpa_context, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_Ask_Answer", model.Tpa_Ask_Answer, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_tbl_name", model.Tpa_tbl_name, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_State", model.Tpa_State, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_Num", model.Tpa_Num.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_Type", model.Tpa_Type, SqlDbType.NVarChar, "0"));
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
        public int Update(OnLineTest_Model.tbl_paper_topic model)
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_paper_topic  set ");
            // All nine data columns are overwritten from the model, so unset fields replace what
            // was stored; Tpa_id only selects the row.
            strSql.Append("Tpa_Pap_id=@Tpa_Pap_id,Tpa_scores=@Tpa_scores,Tpa_Cha_id=@Tpa_Cha_id,Tpa_context=@Tpa_context,Tpa_Ask_Answer=@Tpa_Ask_Answer,Tpa_tbl_name=@Tpa_tbl_name,Tpa_State=@Tpa_State,Tpa_Num=@Tpa_Num,Tpa_Type=@Tpa_Type where Tpa_id=@Tpa_id");
            para.Add(new SqlParameter2("@Tpa_id", model.Tpa_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_Pap_id", model.Tpa_Pap_id, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_scores", model.Tpa_scores.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_Cha_id", model.Tpa_Cha_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_context", model.Tpa_context, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_Ask_Answer", model.Tpa_Ask_Answer, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_tbl_name", model.Tpa_tbl_name, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_State", model.Tpa_State, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Tpa_Num", model.Tpa_Num.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Tpa_Type", model.Tpa_Type, SqlDbType.NVarChar, "0"));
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
            strSql.Append(" delete from tbl_paper_topic  ");
            strSql.Append("  where Tpa_id=@Tpa_id  ");
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            // A single Tpa_id is bound as an Int parameter, so at most the rows with that id are
            // removed.
            para.Add(new SqlParameter2("@Tpa_id", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), para));
            bool yesOrno = db.ExecuteSql(list); // 执行无返回值SQL
            if (yesOrno == true)
            { return 1; }
            else
            { return 0; }

        }
        /// <summary>
        /// Deletes every row whose Tpa_id is in dellid in one statement: [2, 5, 8] builds "2,5,8,"
        /// and, with the trailing comma cut, "where Tpa_id in (2,5,8)". Only tbl_paper_topic rows
        /// are removed here. An empty list makes Substring(0, -1) throw ArgumentOutOfRangeException
        /// before ExecuteSql runs, and a null list throws on dellid.Count.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                str = str + dellid[i] + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_paper_topic ");
            // The ids are ints, so their text is spliced straight into the IN list rather than
            // bound as parameters.
            strSql.Append(" where Tpa_id in (" + str.Substring(0, str.Length - 1) + ")");
            bool yesOrno = db.ExecuteSql(strSql.ToString()); // 执行无返回值SQL
            if (yesOrno == false)
            { return 1; }
            else
            { return 0; }

        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_paper_topic GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_paper_topic ");
            strSql.Append("  where Tpa_id=@Tpa_id ");
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Tpa_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.tbl_paper_topic model = new OnLineTest_Model.tbl_paper_topic();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), para));
            // When no row matches, null is returned instead of an empty model.
            if (dt.Rows.Count > 0)
            {
                // DBNull.ToString() returns "", and only Tpa_id is checked for it; a null in
                // Tpa_scores, Tpa_Cha_id or Tpa_Num makes int.Parse throw FormatException.
                if (dt.Rows[0]["Tpa_id"].ToString() != "")
                {
                    model.Tpa_id = int.Parse(dt.Rows[0]["Tpa_id"].ToString());
                }
                // Tpa_Pap_id is kept as text, unlike Tpa_Cha_id, which is parsed to int.
                model.Tpa_Pap_id = dt.Rows[0]["Tpa_Pap_id"].ToString();
                model.Tpa_scores = int.Parse(dt.Rows[0]["Tpa_scores"].ToString());
                model.Tpa_Cha_id = int.Parse(dt.Rows[0]["Tpa_Cha_id"].ToString());
                model.Tpa_context = dt.Rows[0]["Tpa_context"].ToString();
                model.Tpa_Ask_Answer = dt.Rows[0]["Tpa_Ask_Answer"].ToString();
                model.Tpa_tbl_name = dt.Rows[0]["Tpa_tbl_name"].ToString();
                model.Tpa_State = dt.Rows[0]["Tpa_State"].ToString();
                model.Tpa_Num = int.Parse(dt.Rows[0]["Tpa_Num"].ToString());
                model.Tpa_Type = dt.Rows[0]["Tpa_Type"].ToString();

                return model;
            }
            else
            {
                return null;
            }

        }
    }
}
