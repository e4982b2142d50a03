/*
 * Maps rows of the tbl_StuMark table to and from OnLineTest_Model.tbl_StuMark objects through the
 * SqlServer wrapper held in db. Add, Update and Delete each build one parameterized statement,
 * wrap it with its SqlParameter2 list in a SqlServerPara2, pass a one-item list to db.ExecuteSql
 * and turn the bool it returns into 1 or 0. Deletemore instead splices the ids into one IN list
 * and sends plain SQL text. GetModel reads the row with a given Stm_id into a new model, or
 * returns null. The methods share only db and need no set order of calls.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataBase;

namespace OnLineTest_DAL
{
    /// <summary>
    /// 数据访问类:tbl_StuMark
    /// </summary>
    public class tbl_StuMark
    {
        public tbl_StuMark()
        { }
        /// <summary>
        /// Each instance holds its own SqlServer wrapper built from the connection name
        /// connStr[SOLLAZO_School].
        /// </summary>
        private SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_StuMark model)
        {
            // The list sent to ExecuteSql pairs statement text with its parameters; here it holds
            // exactly one such pair.
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_StuMark");
            strSql.Append("(Stm_examiee_no,Stm_Mark)");
            strSql.Append("values");
            strSql.Append("(@Stm_examiee_no,@Stm_Mark);");
            // Both int fields are passed as their decimal text tagged SqlDbType.Int; Stm_id is not
            // in the column list, so Add never sets it.
            para.Add(new SqlParameter2("@Stm_examiee_no", model.Stm_examiee_no.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Stm_Mark", model.Stm_Mark.ToString(), SqlDbType.Int, "0"));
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
        public int Update(OnLineTest_Model.tbl_StuMark model)
        {
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_StuMark  set ");
            strSql.Append("Stm_examiee_no=@Stm_examiee_no,Stm_Mark=@Stm_Mark where Stm_id=@Stm_id");
            // Stm_id is used only in the where clause, so Update can overwrite the other two
            // columns but never changes the row's id.
            para.Add(new SqlParameter2("@Stm_id", model.Stm_id.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Stm_examiee_no", model.Stm_examiee_no.ToString(), SqlDbType.Int, "0"));
            para.Add(new SqlParameter2("@Stm_Mark", model.Stm_Mark.ToString(), SqlDbType.Int, "0"));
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
            strSql.Append(" delete from tbl_StuMark  ");
            strSql.Append("  where Stm_id=@Stm_id  ");
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Stm_id", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), para));
            bool yesOrno = db.ExecuteSql(list); // 执行无返回值SQL
            if (yesOrno == true)
            { return 1; }
            else
            { return 0; }

        }
        /// <summary>
        /// Removes every row whose Stm_id is in dellid with one statement: for [3, 7] the loop
        /// builds "3,7," and cutting the last comma gives "where Stm_id in (3,7)". dellid must hold
        /// at least one id, since an empty list leaves str as "" and Substring(0, -1) throws
        /// ArgumentOutOfRangeException before ExecuteSql is reached; a null list throws on
        /// dellid.Count.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                str = str + dellid[i] + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_StuMark ");
            strSql.Append(" where Stm_id in (" + str.Substring(0, str.Length - 1) + ")");
            bool yesOrno = db.ExecuteSql(strSql.ToString()); // 执行无返回值SQL
            if (yesOrno == false)
            { return 1; }
            else
            { return 0; }

        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OnLineTest_Model.tbl_StuMark GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_StuMark ");
            strSql.Append("  where Stm_id=@Stm_id ");
            List<SqlParameter2> para = new List<SqlParameter2>();
            para.Add(new SqlParameter2("@Stm_id", AgeId.ToString(), SqlDbType.Int, "0"));
            OnLineTest_Model.tbl_StuMark model = new OnLineTest_Model.tbl_StuMark();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), para));
            // When no row matches, the caller gets null rather than an empty model and must check
            // for it.
            if (dt.Rows.Count > 0)
            {
                // DBNull.ToString() returns "", so only Stm_id is guarded this way; a null
                // Stm_examiee_no or Stm_Mark makes int.Parse throw FormatException.
                if (dt.Rows[0]["Stm_id"].ToString() != "")
                {
                    model.Stm_id = int.Parse(dt.Rows[0]["Stm_id"].ToString());
                }
                // A stored mark of 85 comes back as the text "85" and parses to 85.
                model.Stm_examiee_no = int.Parse(dt.Rows[0]["Stm_examiee_no"].ToString());
                model.Stm_Mark = int.Parse(dt.Rows[0]["Stm_Mark"].ToString());

                return model;
            }
            else
            {
                return null;
            }

        }
    }
}
