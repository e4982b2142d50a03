/*
 * Reads and writes rows of the N25_Mental_Choose table for DB_Model.N25_Mental_Choose objects,
 * keyed by ChoId. Add, Update, Delete and Update_field_Agecheck wrap parameterized statements in
 * SqlServerPara2 lists for db.ExecuteSql and turn its bool into 1 or 0, while Deletemore sends
 * plain SQL text. GetModel loads one row by ChoId into a new model, and GetCount counts the rows
 * returned by any query. Only the db helper is kept between calls.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using SqlDBOperate;
using System.Collections.Generic;

namespace DB_DAL
{
    /// <summary>
    /// 数据访问类:N25_Mental_Choose
    /// </summary>
    public class N25_Mental_Choose
    {
        /// <summary>
        /// Created for each instance from a connection key; every query below runs through it.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
        public N25_Mental_Choose()
        { }       

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DB_Model.N25_Mental_Choose model)
        {

            List<SqlServerPara2> b = new List<SqlServerPara2>();
            List<SqlParameter2> c = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into N25_Mental_Choose(");
            // ChoId is left out of the insert, so model.ChoId is never written.
            strSql.Append("ChoTopId,ChoName,ChoScore,");
            strSql.Append("ChoSort) values(");
            strSql.Append("@t1,@t2,@t3,@t4);");
            c.Add(new SqlParameter2("@t1", model.ChoTopId.ToString(), System.Data.SqlDbType.Int, "0"));
            // ChoName is converted with ToString, so a null ChoName throws NullReferenceException
            // before anything is sent.
            c.Add(new SqlParameter2("@t2", model.ChoName.ToString(), System.Data.SqlDbType.NVarChar, "0"));
            c.Add(new SqlParameter2("@t3", model.ChoScore.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@t4", model.ChoSort.ToString(), System.Data.SqlDbType.Int, "0"));
            b.Add(new SqlServerPara2(strSql.ToString(), c));
            // A true result from ExecuteSql becomes 1, and a false result becomes 0.
            bool rellts = db.ExecuteSql(b);
            if (rellts)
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
        public int Update(DB_Model.N25_Mental_Choose model)
        {

            List<SqlServerPara2> b = new List<SqlServerPara2>();
            List<SqlParameter2> c = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            // ChoTopId is not in the set list, so an update keeps a row's ChoTopId; only Add
            // writes that column.
            strSql.Append("update N25_Mental_Choose set ");
            strSql.Append("ChoName=@ChoName,");
            strSql.Append("ChoScore=@ChoScore,");
            strSql.Append("ChoSort=@ChoSort");
            // model.ChoId selects the row to change.
            strSql.Append(" where ChoId=@ChoId ");
            c.Add(new SqlParameter2("@ChoName", model.ChoName.ToString(), System.Data.SqlDbType.NVarChar, "0"));
            c.Add(new SqlParameter2("@ChoScore", model.ChoScore.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@ChoSort", model.ChoSort.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@ChoId", model.ChoId.ToString(), System.Data.SqlDbType.Int, "0"));
            b.Add(new SqlServerPara2(strSql.ToString(), c));
            bool rellts = db.ExecuteSql(b);
            if (rellts)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Gives every id in checklid the same Agecheck value ischeck, one update statement per id,
        /// all sent in one ExecuteSql call; an empty list sends an empty batch.
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            List<SqlServerPara2> z = new List<SqlServerPara2>();
            for (int k = 0; k < checklid.Count; k++)
            {


                List<SqlParameter2> c = new List<SqlParameter2>();

                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Mental_Choose set ");
                // The index k is appended to each parameter name, so for checklid [5, 9] the first
                // statement uses @Agecheck0 and @AgeId0 and the second uses @Agecheck1 and
                // @AgeId1.
                strSql.Append("Agecheck=@Agecheck" + k.ToString() + "");
                strSql.Append(" where AgeId=@AgeId" + k.ToString() + "");
                c.Add(new SqlParameter2("@Agecheck" + k.ToString() + "", ischeck, System.Data.SqlDbType.Int, "0"));
                c.Add(new SqlParameter2("@AgeId" + k.ToString() + "", checklid[k].ToString(), System.Data.SqlDbType.Int, "0"));
                z.Add(new SqlServerPara2(strSql.ToString(), c));
            }
            bool rellts = db.ExecuteSql(z);
            if (rellts)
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
            strSql.Append("delete from N25_Mental_Choose ");
            // The AgeId argument is bound to @ChoId, so rows are removed by ChoId.
            strSql.Append(" where ChoId=@ChoId ");
            List<SqlServerPara2> z = new List<SqlServerPara2>();
            List<SqlParameter2> w = new List<SqlParameter2>();
            w.Add(new SqlParameter2("@ChoId", AgeId.ToString(), System.Data.SqlDbType.Int, "0"));
            z.Add(new SqlServerPara2(strSql.ToString(), w));
            bool rellts = db.ExecuteSql(z);
            if (rellts)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            for (int k = 0; k < dellid.Count; k++)
            {
                // For [4, 8, 15], str becomes "4,8,15," and the Substring below trims the last
                // comma.
                str = str + dellid[k].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Choose ");
            // With an empty dellid, str is "", so Substring(0, -1) throws
            // ArgumentOutOfRangeException before any SQL runs.
            strSql.Append(" where ChoId in (" + str.Substring(0, str.Length - 1) + ")");
            bool rellts = db.ExecuteSql(strSql.ToString());
            if (!rellts)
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
        public DB_Model.N25_Mental_Choose GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Mental_Choose ");
            // top 1 keeps at most one row for the given ChoId.
            strSql.Append(" where ChoId=@ChoId ");
            List<SqlParameter2> z = new List<SqlParameter2>();
            z.Add(new SqlParameter2("@ChoId", AgeId.ToString(), System.Data.SqlDbType.Int, "0"));
            DB_Model.N25_Mental_Choose model = new DB_Model.N25_Mental_Choose();
            DataTable rellts = db.DataTable(new SqlServerPara2(strSql.ToString(), z));
            // When no row matches, null is returned, not the empty model made above.
            if (rellts.Rows.Count > 0)
            {

                // Only ChoId is checked for an empty value. A DBNull in ChoTopId, ChoSort or
                // ChoScore makes int.Parse throw FormatException, while a DBNull ChoName becomes
                // an empty string.
                if (rellts.Rows[0]["ChoId"].ToString() != "")
                {
                    model.ChoId = int.Parse(rellts.Rows[0]["ChoId"].ToString());
                }
                model.ChoName = rellts.Rows[0]["ChoName"].ToString();
                model.ChoTopId = int.Parse(rellts.Rows[0]["ChoTopId"].ToString());
                model.ChoSort = int.Parse(rellts.Rows[0]["ChoSort"].ToString());
                model.ChoScore = int.Parse(rellts.Rows[0]["ChoScore"].ToString());

                return model;
            }
            else
            {
                return null;
            }
        }        
        /// <summary>
        /// 根据sql语句 里的字段名和表名 得到该表的所有记录条数
        /// </summary>
        /// <returns>记录条数</returns>
        public int GetCount(string sql)
        {
            // The sql text runs unchanged and the method returns how many rows it yields, so a
            // SELECT COUNT(*) query returns 1, not the count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable ds = db.DataTable(strSql.ToString());
            return ds.Rows.Count;
        }
    }
}
