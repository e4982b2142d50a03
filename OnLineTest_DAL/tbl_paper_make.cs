/*
 * Reads and writes rows of tbl_paper_make, keyed by the int Tid and carrying twelve data columns,
 * seven of them ints. Add, Update and GetModel each bind named parameters and either send one
 * statement through db.ExecuteSql or read one row through db.DataTable. Deletion comes in three
 * families that differ in the companion rows they take along. Delete and Deletemore clear
 * tbl_paper_ChooseTopic rows by Gtid, Delete1 and Deletemore1 clear tbl_paper_GSChooseTopic rows
 * by GStid, and the _suiji forms touch tbl_paper_make alone. Single-row forms pass parameterized
 * statements, while multi-row forms pass one SQL string with the ids spliced in.
 */
using System.Data;
using DataBase;
using System.Collections.Generic;
using System.Text;
using OnLineTest_Model;

namespace OnLineTest_DAL
{
    //数据访问类:tbl_paper_make
    public class tbl_paper_make
    {
        /// <summary>
        /// Each instance gets its own SqlServer from this connection name, and every method uses
        /// it.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_paper_make model)
        {

            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_paper_make(");
            // There are twelve columns. Tid is not among them, so Add never sets the key, and each
            // column here needs its placeholder in the same position in the values list.
            strSql.Append("TidType,TidTitle,Tid_sTitle,Tid_xuhao,Tid_Score,Tid_Count,Tid_Detail,TidPaperid,Tid_chouti,Tid_easy,Tid_middle,Tid_high");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@TidType,@TidTitle,@Tid_sTitle,@Tid_xuhao,@Tid_Score,@Tid_Count,@Tid_Detail,@TidPaperid,@Tid_chouti,@Tid_easy,@Tid_middle,@Tid_high");
            strSql.Append(") ");
            strSql.Append(";");

            // Seven ints are sent as ToString text tagged SqlDbType.Int and five strings as
            // NVarChar. Every placeholder above needs a parameter with the same name.
            SqlServerPara.Add(new SqlParameter2("@TidPaperid", model.TidPaperid.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@TidType", model.TidType.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@TidTitle", model.TidTitle, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_sTitle", model.Tid_sTitle, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_xuhao", model.Tid_xuhao, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_Score", model.Tid_Score.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_Count", model.Tid_Count.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_Detail", model.Tid_Detail, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_chouti", model.Tid_chouti, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_easy", model.Tid_easy.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_middle", model.Tid_middle.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_high", model.Tid_high.ToString(), SqlDbType.Int, "0"));
            

            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            // True from ExecuteSql becomes 1 and false becomes 0; the new Tid is not returned.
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
        public int Update(OnLineTest_Model.tbl_paper_make model)
        {

            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();


            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_paper_make  set ");
            // Eleven columns are set. TidPaperid is not among them, so Update keeps the row's
            // stored TidPaperid whatever the model holds.
            strSql.Append("TidType=@TidType,TidTitle=@TidTitle,Tid_sTitle=@Tid_sTitle,Tid_xuhao=@Tid_xuhao,Tid_Score=@Tid_Score,Tid_Detail=@Tid_Detail,Tid_chouti=@Tid_chouti,Tid_easy=@Tid_easy,Tid_middle=@Tid_middle,Tid_high=@Tid_high,Tid_Count=@Tid_Count");
            strSql.Append(" where Tid=@Tid");


            // @Tid comes from model.Tid and is the only thing that picks the row.
            SqlServerPara.Add(new SqlParameter2("@Tid", model.Tid.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@TidType", model.TidType.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@TidTitle", model.TidTitle, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_sTitle", model.Tid_sTitle, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_xuhao", model.Tid_xuhao, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_Score", model.Tid_Score.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_Detail", model.Tid_Detail, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_chouti", model.Tid_chouti, SqlDbType.NVarChar, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_easy", model.Tid_easy.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_middle", model.Tid_middle.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_high", model.Tid_high.ToString(), SqlDbType.Int, "0"));
            SqlServerPara.Add(new SqlParameter2("@Tid_Count", model.Tid_Count.ToString(), SqlDbType.Int, "0"));
            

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
            strSql.Append(" delete from tbl_paper_make  ");
            // The trailing semicolon ends this statement, which is the first of two queued in
            // Strsql.
            strSql.Append("  where Tid=@Tid;  ");
            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            SqlServerPara.Add(new SqlParameter2("@Tid", AgeId.ToString(), SqlDbType.Int, "0"));
            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            // The second entry shares the same parameter list, so its @Tid is the same id. It
            // removes the tbl_paper_ChooseTopic rows whose Gtid equals that id and sits after the
            // tbl_paper_make delete in the list.
            Strsql.Add(new SqlServerPara2("delete from tbl_paper_ChooseTopic where Gtid=@Tid", SqlServerPara));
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
        /// Works like Delete, but its companion rows are in tbl_paper_GSChooseTopic, matched on
        /// GStid.
        /// </summary>
        public int Delete1(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from tbl_paper_make  ");
            strSql.Append("  where Tid=@Tid;  ");
            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            SqlServerPara.Add(new SqlParameter2("@Tid", AgeId.ToString(), SqlDbType.Int, "0"));
            Strsql.Add(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            // Again the shared list supplies @Tid, so GStid is compared with the same id.
            Strsql.Add(new SqlServerPara2("delete from tbl_paper_GSChooseTopic where GStid=@Tid", SqlServerPara));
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
        /// Removes only the tbl_paper_make row; neither companion table is touched.
        /// </summary>
        public int Delete_suiji(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from tbl_paper_make  ");
            strSql.Append("  where Tid=@Tid;  ");
            List<SqlServerPara2> Strsql = new List<SqlServerPara2>();
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            SqlServerPara.Add(new SqlParameter2("@Tid", AgeId.ToString(), SqlDbType.Int, "0"));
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
        /// Deletes every listed Tid together with its tbl_paper_ChooseTopic rows, all in one SQL
        /// text sent through the text-only ExecuteSql overload.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string dellidStr = "";
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {
                dellidStr = dellidStr + dellid[i].ToString() + ",";
                // Each id gets its own delete, with the id in quotes. For [5, 8] this gives
                // Gtid='5' and Gtid='8', so n ids give n companion statements placed before the
                // tbl_paper_make delete, the reverse of the order in Delete.
                strSql.Append("delete from tbl_paper_ChooseTopic where Gtid='" + dellid[i].ToString() + "'; ");
            }


            strSql.Append("delete from tbl_paper_make ");
            // The last comma is cut off here. With an empty list Substring(0, -1) throws
            // ArgumentOutOfRangeException, and since the builder holds only text, nothing has run
            // yet.
            strSql.Append(" where Tid in (" + dellidStr.Substring(0, dellidStr.Length - 1) + ")");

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
        /// Builds the same batch shape as Deletemore, with the per-id deletes aimed at
        /// tbl_paper_GSChooseTopic by GStid.
        /// </summary>
        public int Deletemore1(List<int> dellid)
        {
            string dellidStr = "";
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {
                dellidStr = dellidStr + dellid[i].ToString() + ",";
                // For [2, 6] this adds deletes for GStid='2' and GStid='6' ahead of the IN delete.
                strSql.Append("delete from tbl_paper_GSChooseTopic where GStid='" + dellid[i].ToString() + "'; ");
            }


            strSql.Append("delete from tbl_paper_make ");
            strSql.Append(" where Tid in (" + dellidStr.Substring(0, dellidStr.Length - 1) + ")");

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
        /// Removes only the listed tbl_paper_make rows with one IN statement; no companion rows are
        /// deleted.
        /// </summary>
        public int Deletemore_suiji(List<int> dellid)
        {
            string dellidStr = "";
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < dellid.Count; i++)
            {
                // The loop builds only the id list; strSql stays empty until after it.
                dellidStr = dellidStr + dellid[i].ToString() + ",";
            }


            strSql.Append("delete from tbl_paper_make ");
            // An empty list makes this Substring throw ArgumentOutOfRangeException, as in the
            // other bulk deletes.
            strSql.Append(" where Tid in (" + dellidStr.Substring(0, dellidStr.Length - 1) + ")");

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
        public OnLineTest_Model.tbl_paper_make GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_paper_make ");
            strSql.Append("  where Tid=@Tid ");
            List<SqlParameter2> SqlServerPara = new List<SqlParameter2>();
            SqlServerPara.Add(new SqlParameter2("@Tid", AgeId.ToString(), SqlDbType.Int, "0"));

            OnLineTest_Model.tbl_paper_make PersonInformation_Model = new OnLineTest_Model.tbl_paper_make();
            // The one @Tid parameter selects the row, and top 1 returns at most one.
            DataTable KnowledgeTable = db.DataTable(new SqlServerPara2(strSql.ToString(), SqlServerPara));
            if (KnowledgeTable.Rows.Count > 0)
            {
                // DBNull prints as an empty string, so Tid is parsed only when present and
                // otherwise stays at its default.
                if (KnowledgeTable.Rows[0]["Tid"].ToString() != "")
                {
                    PersonInformation_Model.Tid = int.Parse(KnowledgeTable.Rows[0]["Tid"].ToString());
                }
                // The seven other int columns are parsed with no check, so a NULL in any of them
                // makes int.Parse throw FormatException.
                PersonInformation_Model.TidType = int.Parse(KnowledgeTable.Rows[0]["TidType"].ToString());
                // Text columns read NULL as an empty string, never as null.
                PersonInformation_Model.TidTitle = KnowledgeTable.Rows[0]["TidTitle"].ToString();
                PersonInformation_Model.Tid_sTitle = KnowledgeTable.Rows[0]["Tid_sTitle"].ToString();
                PersonInformation_Model.Tid_xuhao = KnowledgeTable.Rows[0]["Tid_xuhao"].ToString();
                PersonInformation_Model.Tid_Score = int.Parse(KnowledgeTable.Rows[0]["Tid_Score"].ToString());
                PersonInformation_Model.Tid_Count = int.Parse(KnowledgeTable.Rows[0]["Tid_Count"].ToString());
                PersonInformation_Model.Tid_Detail = KnowledgeTable.Rows[0]["Tid_Detail"].ToString();
                PersonInformation_Model.TidPaperid = int.Parse(KnowledgeTable.Rows[0]["TidPaperid"].ToString());
                PersonInformation_Model.Tid_chouti = KnowledgeTable.Rows[0]["Tid_chouti"].ToString();
                PersonInformation_Model.Tid_easy = int.Parse(KnowledgeTable.Rows[0]["Tid_easy"].ToString());
                PersonInformation_Model.Tid_middle = int.Parse(KnowledgeTable.Rows[0]["Tid_middle"].ToString());
                PersonInformation_Model.Tid_high = int.Parse(KnowledgeTable.Rows[0]["Tid_high"].ToString());
                return PersonInformation_Model;
            }
            else
            {

                // A Tid with no row yields null instead of a model.
                return null;
            }
        }



        #endregion  BasicMethod
    }
}
