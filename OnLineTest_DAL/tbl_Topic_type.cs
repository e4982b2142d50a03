/*
 * Reads and writes rows of tbl_Topic_type, keyed by the int TypId, with text Typ_name and
 * Typ_state and an int Typ_val. Single-row writes put one parameterized statement into a list,
 * hand it to db.ExecuteSql, and report true as 1 and false as 0. Deletemore instead joins the ids
 * into an IN clause of plain SQL text. GetModel looks up one row by key through db.DataTable and
 * returns it as a model, or null when none matches.
 */
using System.Data;
using DataBase;
using System.Collections.Generic;
using System.Text;
using OnLineTest_Model;

namespace OnLineTest_DAL
{
    //数据访问类:tbl_Topic_type
    public class tbl_Topic_type
    {
        /// <summary>
        /// All methods of this instance share this field; each tbl_Topic_type object creates its
        /// own SqlServer from this connection name.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// The constructor is empty because db is already set by its field initializer.
        /// </summary>
        public tbl_Topic_type()
        { }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_Topic_type model)
        {

            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_Topic_type(");
            strSql.Append("Typ_name,Typ_state,Typ_val");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@Typ_name,@Typ_state,@Typ_val");
            strSql.Append(") ");
            strSql.Append(";");
            // Typ_val is converted to text and tagged SqlDbType.Int. TypId is left out of the
            // insert, so the key is never set here.
            SqlServerPara.Add(new SqlParameter2("@Typ_name", model.Typ_name, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Typ_state", model.Typ_state, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Typ_val", model.Typ_val.ToString(), SqlDbType.Int, "0"));


            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            // ExecuteSql gets a one-entry list, and its bool is all that Add reports.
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
        public int Update(OnLineTest_Model.tbl_Topic_type model)
        {

            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();


            StringBuilder strSql = new StringBuilder();

            strSql.Append("update tbl_Topic_type  set ");
            strSql.Append("Typ_name=@Typ_name,Typ_state=@Typ_state,Typ_val=@Typ_val");
            // TypId from the model picks the row, so it must hold an existing key. All three other
            // columns are overwritten and none is kept from the old row.
            strSql.Append(" where TypId=@TypId");


            // There are four parameters for four placeholders: the key plus the three SET values.
            SqlServerPara.Add(new SqlParameter2("@TypId", model.TypId.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Typ_name", model.Typ_name, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Typ_state", model.Typ_state, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Typ_val", model.Typ_val.ToString(), SqlDbType.Int, "0"));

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
            strSql.Append(" delete from tbl_Topic_type  ");
            strSql.Append("  where TypId=@TypId  ");
            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            // AgeId here is a TypId value.
            SqlServerPara.Add(new SqlParameter2("@TypId", AgeId.ToString(), SqlDbType.Int, "0"));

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
        /// Deletes all rows whose TypId appears in dellid, using one statement.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string dellidStr = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                // For [4, 9] the loop leaves 4,9, with a trailing comma.
                dellidStr = dellidStr + dellid[i].ToString() + ",";

            }


            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_Topic_type ");
            // Cutting the last character removes that comma. An empty dellid leaves length 0, so
            // Substring throws ArgumentOutOfRangeException before any SQL runs.
            strSql.Append(" where TypId in (" + dellidStr.Substring(0, dellidStr.Length - 1) + ")");

            // The ids are ints, so the spliced text holds only their ToString forms, and the
            // text-only ExecuteSql overload is used.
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
        public OnLineTest_Model.tbl_Topic_type GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_Topic_type ");
            strSql.Append("  where TypId=@TypId ");
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            SqlServerPara.Add(new SqlParameter2("@TypId", AgeId.ToString(), SqlDbType.Int, "0"));

            OnLineTest_Model.tbl_Topic_type PersonInformation_Model = new OnLineTest_Model.tbl_Topic_type();
            // Because of top 1, at most one row comes back.
            DataTable KnowledgeTable = db.DataTable(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            if (KnowledgeTable.Rows.Count > 0)
            {
                // The key is parsed only when its text is not empty, since a DBNull column prints
                // as an empty string.
                if (KnowledgeTable.Rows[0]["TypId"].ToString() != "")
                {
                    PersonInformation_Model.TypId = int.Parse(KnowledgeTable.Rows[0]["TypId"].ToString());
                }
                PersonInformation_Model.Typ_name = KnowledgeTable.Rows[0]["Typ_name"].ToString();
                PersonInformation_Model.Typ_state = KnowledgeTable.Rows[0]["Typ_state"].ToString();
                // Typ_val is parsed without a check, so NULL in that column throws
                // FormatException; the text columns read NULL as an empty string instead.
                PersonInformation_Model.Typ_val = int.Parse(KnowledgeTable.Rows[0]["Typ_val"].ToString());


                return PersonInformation_Model;
            }
            else
            {

                // No matching row gives null, so callers must test the result before use.
                return null;
            }
        }

        #endregion  BasicMethod
    }
}
