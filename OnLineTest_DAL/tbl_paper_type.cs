/*
 * Reads and writes rows of tbl_paper_type, keyed by the int Paptypeid, with two text columns,
 * Paptypename and Papstate. Add, Update and Delete each queue one parameterized statement for
 * db.ExecuteSql and report its bool as 1 or 0. Deletemore splices a list of ids into one IN
 * statement. GetModel copies the single matching row into a model or returns null.
 */
using System.Data;
using DataBase;
using System.Collections.Generic;
using System.Text;
using OnLineTest_Model;

namespace OnLineTest_DAL
{
    //数据访问类:tbl_paper_type
    public class tbl_paper_type
    {
        /// <summary>
        /// Each instance gets its own SqlServer, built from this connection name and used by every
        /// method.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_type model)
        {

            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_paper_type(");
            strSql.Append("Paptypename,Papstate");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@Paptypename,@Papstate");
            strSql.Append(") ");
            strSql.Append(";");
            // Both values are strings tagged NVarChar. Paptypeid is left out, so Add does not set
            // the key.
            SqlServerPara.Add(new SqlParameter2("@Paptypename", model.Paptypename, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Papstate", model.Papstate, SqlDbType.NVarChar, "0"));

            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            // ExecuteSql's bool is the whole result: true gives 1 and false gives 0.
            bool aaa1 = db.ExecuteSql(Strsql);

            if (aaa1)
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
        public int Update(OnLineTest_Model.tbl_paper_type model)
        {

            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();


            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_paper_type  set ");
            strSql.Append("Paptypename=@Paptypename,Papstate=@Papstate");
            // model.Paptypeid picks the row, so it must be the key of an existing row; both text
            // columns are replaced.
            strSql.Append(" where Paptypeid=@Paptypeid");


            // Three parameters match the three placeholders: key, name and state.
            SqlServerPara.Add(new SqlParameter2("@Paptypeid", model.Paptypeid.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Paptypename", model.Paptypename, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Papstate", model.Papstate, SqlDbType.NVarChar, "0"));

            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            bool aaa1 = db.ExecuteSql(Strsql);

            if (aaa1)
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
            strSql.Append(" delete from tbl_paper_type  ");
            strSql.Append("  where Paptypeid=@Paptypeid  ");
            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            // AgeId is taken as the Paptypeid to remove.
            SqlServerPara.Add(new SqlParameter2("@Paptypeid", AgeId.ToString(), SqlDbType.Int, "0"));

            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));

            bool aaa1 = db.ExecuteSql(Strsql);

            if (aaa1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Removes every row whose Paptypeid is in dellid, using one IN statement built as plain
        /// text.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string dellidStr = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                // For [1, 2, 5] this leaves 1,2,5, with a trailing comma.
                dellidStr = dellidStr + dellid[i].ToString() + ",";

            }


            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_paper_type ");
            // The trailing comma is cut here. An empty dellid makes Substring(0, -1) throw
            // ArgumentOutOfRangeException before ExecuteSql is reached.
            strSql.Append(" where Paptypeid in (" + dellidStr.Substring(0, dellidStr.Length - 1) + ")");

            // This uses the text-only ExecuteSql overload, since no parameters are attached.
            bool c = db.ExecuteSql(strSql.ToString());
            if (!c)
            {
                return 1;
            }

            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 得到一个对象
        /// </summary>
        public OnLineTest_Model.tbl_paper_type GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_paper_type ");
            strSql.Append("  where Paptypeid=@Paptypeid ");
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            SqlServerPara.Add(new SqlParameter2("@Paptypeid", AgeId.ToString(), SqlDbType.Int, "0"));

            OnLineTest_Model.tbl_paper_type PersonInformation_Model = new OnLineTest_Model.tbl_paper_type();
            DataTable KnowledgeTable = db.DataTable(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            // top 1 keeps the result to at most one row, so an empty table here means no such key
            // exists.
            if (KnowledgeTable.Rows.Count > 0)
            {
                // DBNull prints as an empty string, so the key is parsed only when present.
                if (KnowledgeTable.Rows[0]["Paptypeid"].ToString() != "")
                {
                    PersonInformation_Model.Paptypeid = int.Parse(KnowledgeTable.Rows[0]["Paptypeid"].ToString());
                }
                // Both remaining columns are text, so GetModel has no int.Parse that a NULL could
                // break; NULL reads as an empty string.
                PersonInformation_Model.Paptypename = KnowledgeTable.Rows[0]["Paptypename"].ToString();
                PersonInformation_Model.Papstate = KnowledgeTable.Rows[0]["Papstate"].ToString();


                return PersonInformation_Model;
            }
            else
            {

                // Callers get null, not an empty model, for a missing key.
                return null;
            }
        }




        #endregion  BasicMethod
    }
}
