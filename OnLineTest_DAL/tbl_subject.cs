/*
 * Reads and writes the tbl_subject table as OnLineTest_Model.tbl_subject objects through the
 * SqlServer wrapper in db. Add and Update send one parameterized statement each as a one-item
 * SqlServerPara2 list to db.ExecuteSql and return 1 or 0 from its bool, and Delete removes one row
 * by Sub_id the same way. Deletemore builds one batch of SQL text that deletes the tbl_chapter
 * rows tied to each subject before the subjects. GetModel loads one row into a model, parsing its
 * id and date from text, or returns null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataBase;

namespace OnLineTest_DAL
{
    /// <summary>
    /// 数据访问类:tbl_subject
    /// </summary>
    public class tbl_subject
    {
        public tbl_subject()
        { }
        /// <summary>
        /// Each instance holds its own SqlServer wrapper built from the connection name
        /// connStr[SOLLAZO_School].
        /// </summary>
        private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_subject model)
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_subject");
            strSql.Append("(Subject_no,Subject_name,Sub_CreatTime,Sub_State)");
            strSql.Append("values");
            strSql.Append("(@Subject_no,@Subject_name,@Sub_CreatTime,@Sub_State);");
            // Sub_id is not in the column list, so Add never sets it; the strings go in as
            // NVarChar.
            para.Add(new SqlParameter2("@Subject_no", model.Subject_no, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Subject_name", model.Subject_name, SqlDbType.NVarChar, "0"));
            // ToShortDateString keeps only the date part, so a creation time of 3 p.m. is stored
            // as midnight of that day, and the text follows the current culture's short date
            // pattern.
            para.Add(new SqlParameter2("@Sub_CreatTime", model.Sub_CreatTime.ToShortDateString(), SqlDbType.DateTime, "0"));
            para.Add(new SqlParameter2("@Sub_State", model.Sub_State, SqlDbType.NVarChar, "0"));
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
        public int Update(OnLineTest_Model.tbl_subject model)
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_subject  set ");
            // Every column except Sub_id is overwritten from the model, including Sub_CreatTime,
            // which again loses its time of day.
            strSql.Append("Subject_no=@Subject_no,Subject_name=@Subject_name,Sub_CreatTime=@Sub_CreatTime,Sub_State=@Sub_State where Sub_id=@Sub_id");
            para.Add(new SqlParameter2("@Sub_id", model.Sub_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Subject_no", model.Subject_no, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Subject_name", model.Subject_name, SqlDbType.NVarChar, "0"));
            para.Add(new SqlParameter2("@Sub_CreatTime", model.Sub_CreatTime.ToShortDateString(), SqlDbType.DateTime, "0"));
            para.Add(new SqlParameter2("@Sub_State", model.Sub_State, SqlDbType.NVarChar, "0"));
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
            strSql.Append(" delete from tbl_subject  ");
            strSql.Append("  where Sub_id=@Sub_id  ");
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Sub_id", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), para));
            bool yesOrno = db.ExecuteSql(list); // 执行无返回值SQL
            if (yesOrno == true)
            { return 1; }
            else
            { return 0; }

        }
        /// <summary>
        /// Deletes the subjects in dellid and, first in the same batch, each subject's tbl_chapter
        /// rows matched on Cha_Sub_id. For [1, 6] the text holds two chapter deletes followed by
        /// "delete from tbl_subject  where Sub_id in (1,6)", sent in one ExecuteSql call. An empty
        /// list makes Substring(0, -1) throw ArgumentOutOfRangeException before anything is sent; a
        /// null list throws on dellid.Count.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            StringBuilder strSqldel = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {

                str = str + dellid[i] + ",";
                strSqldel.Append("delete from  tbl_chapter where Cha_Sub_id='" + dellid[i] + "';");

            }
            strSqldel.Append("delete from tbl_subject ");
            // Cutting the last character drops the comma left after the final id.
            strSqldel.Append(" where Sub_id in (" + str.Substring(0, str.Length - 1) + ")");
            bool yesOrno = db.ExecuteSql(strSqldel.ToString()); // 执行无返回值SQL
            if (yesOrno == false)
            { return 1; }
            else
            { return 0; }

        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_subject GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_subject ");
            strSql.Append("  where Sub_id=@Sub_id ");
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Sub_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.tbl_subject model = new OnLineTest_Model.tbl_subject();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), para));
            if (dt.Rows.Count > 0)
            {
                // DBNull.ToString() returns "", so only Sub_id tolerates a null; a null
                // Sub_CreatTime makes DateTime.Parse throw FormatException.
                if (dt.Rows[0]["Sub_id"].ToString() != "")
                {
                    model.Sub_id = int.Parse(dt.Rows[0]["Sub_id"].ToString());
                }
                model.Subject_no = dt.Rows[0]["Subject_no"].ToString();
                model.Subject_name = dt.Rows[0]["Subject_name"].ToString();
                // The stored date is turned into text and parsed back with the current culture, so
                // both steps must use the same date format.
                model.Sub_CreatTime = DateTime.Parse(dt.Rows[0]["Sub_CreatTime"].ToString());
                model.Sub_State = dt.Rows[0]["Sub_State"].ToString();

                return model;
            }
            else
            {
                // No matching Sub_id gives null rather than an empty model.
                return null;
            }

        }
    }
}
