/*
 * Reads and writes rows of the N25_Basic_Preset_stuchoose_Config table through a shared SqlServer
 * helper, mapping them to and from DB_Model.N25_Basic_Preset_stuchoose_Config. Write methods build
 * a parameterized statement and wrap it with its SqlParameter2 list in a SqlServerPara2. They pass
 * a list of these to db.ExecuteSql and turn its bool into 1 or 0. Rows are keyed by Con_Id:
 * Update, Delete and GetModel filter on it, while Add leaves it out of the insert. GetModel and
 * GetCount read through db.DataTable, and nothing but the db helper is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using SqlDBOperate;
using System.Collections.Generic;

namespace DB_DAL
{
    /// <summary>
    /// 数据访问类:N25_Basic_Preset_stuchoose_Config
    /// </summary>
    public class N25_Basic_Preset_stuchoose_Config
    {
       /// <summary>
       /// Every method of an instance goes through this one helper, built from the connection key
       /// given here, so each new instance constructs its own helper.
       /// </summary>
       SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
       public N25_Basic_Preset_stuchoose_Config()
       { }              
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(DB_Model.N25_Basic_Preset_stuchoose_Config model)
        {

            // b is the statement list handed to ExecuteSql; here it carries a single insert, whose
            // parameters are collected in c.
            List<SqlServerPara2> b = new List<SqlServerPara2>();
            List<SqlParameter2> c = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            // Con_Id is not in the column list, so the insert never writes model.Con_Id.
            strSql.Append("insert into N25_Basic_Preset_stuchoose_Config(");
            strSql.Append("Con_TerId,Con_Grade,Con_BeginTime,Con_EndTime,Con_AddDate)");
            strSql.Append(" values(");
            strSql.Append("@t1,@t2,@t3,@t4,@t5);");
            // Each value is passed as text together with its SqlDbType; the DateTime fields go
            // through DateTime.ToString, so their text follows the current culture's date format.
            c.Add(new SqlParameter2("@t1", model.Con_TerID.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@t2", model.Con_Grade.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@t3", model.Con_BeginTime.ToString(), System.Data.SqlDbType.DateTime, "0"));
            c.Add(new SqlParameter2("@t4", model.Con_EndTime.ToString(), System.Data.SqlDbType.DateTime, "0"));
            c.Add(new SqlParameter2("@t5", model.Con_AddDate.ToString(), System.Data.SqlDbType.DateTime, "0"));
            b.Add(new SqlServerPara2(strSql.ToString(), c));
            // ExecuteSql reports success as a bool, which becomes 1 for true and 0 for false; a
            // caller has to test the int, because a false result raises no exception here.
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
        public int Update(DB_Model.N25_Basic_Preset_stuchoose_Config model)
        {

            List<SqlServerPara2> b = new List<SqlServerPara2>();
            List<SqlParameter2> c = new List<SqlParameter2>();

            StringBuilder strSql = new StringBuilder();
            // All five data columns are overwritten from the model, so a caller who wants to keep
            // a value must load it first, for example with GetModel, and send it back unchanged.
            strSql.Append("update N25_Basic_Preset_stuchoose_Config set ");
            strSql.Append("Con_TerID=@Con_TerID,");
            strSql.Append("Con_Grade=@Con_Grade,");
            strSql.Append("Con_BeginTime=@Con_BeginTime,");
            strSql.Append("Con_EndTime=@Con_EndTime,");
            strSql.Append("Con_AddDate=@Con_AddDate");
            // Only the row whose Con_Id equals model.Con_Id is changed.
            strSql.Append(" where Con_Id=@Con_Id ");
            c.Add(new SqlParameter2("@Con_TerID", model.Con_TerID.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@Con_Grade", model.Con_Grade.ToString(), System.Data.SqlDbType.Int, "0"));
            c.Add(new SqlParameter2("@Con_BeginTime", model.Con_BeginTime.ToString(), System.Data.SqlDbType.DateTime, "0"));
            c.Add(new SqlParameter2("@Con_EndTime", model.Con_EndTime.ToString(), System.Data.SqlDbType.DateTime, "0"));
            c.Add(new SqlParameter2("@Con_AddDate", model.Con_AddDate.ToString(), System.Data.SqlDbType.DateTime, "0"));
            c.Add(new SqlParameter2("@Con_Id", model.Con_Id.ToString(), System.Data.SqlDbType.Int, "0"));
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
        /// Sets the Agecheck column to the same ischeck value for each id in checklid, sending one
        /// update per id in a single ExecuteSql call.
        /// </summary>
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            List<SqlServerPara2> z = new List<SqlServerPara2>();
            for (int k = 0; k < checklid.Count; k++)
            {


                List<SqlParameter2> c = new List<SqlParameter2>();

                StringBuilder strSql = new StringBuilder();
                strSql.Append("update N25_Basic_Preset_stuchoose_Config set ");
                // Parameter names take the loop index as a suffix, so the first id uses @Agecheck0
                // and @AgeId0 and the second @Agecheck1 and @AgeId1, and no two statements in z
                // share a name.
                strSql.Append("Agecheck=@Agecheck" + k.ToString() + "");
                strSql.Append(" where AgeId=@AgeId" + k.ToString() + "");
                // ischeck is passed as text typed Int, so it is expected to hold an integer in
                // text form such as "1" or "0".
                c.Add(new SqlParameter2("@Agecheck" + k.ToString() + "", ischeck, System.Data.SqlDbType.Int, "0"));
                c.Add(new SqlParameter2("@AgeId" + k.ToString() + "", checklid[k].ToString(), System.Data.SqlDbType.Int, "0"));
                z.Add(new SqlServerPara2(strSql.ToString(), c));
            }
            // An empty checklid leaves z empty, and that empty list is still passed to ExecuteSql.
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
            strSql.Append("delete from N25_Basic_Preset_stuchoose_Config ");
            // The AgeId argument is bound to @Con_Id, so the row is deleted by Con_Id.
            strSql.Append(" where Con_Id=@Con_Id ");
            List<SqlServerPara2> z = new List<SqlServerPara2>();
            List<SqlParameter2> w = new List<SqlParameter2>();
            w.Add(new SqlParameter2("@Con_Id", AgeId.ToString(), System.Data.SqlDbType.Int, "0"));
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
            // Builds a comma-separated id list: for [3, 7] str becomes "3,7," and the Substring
            // below drops the trailing comma to give "3,7".
            string str = "";
            for (int k = 0; k < dellid.Count; k++)
            {
                str = str + dellid[k].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Basic_Preset_stuchoose_Config ");
            // The ids are written into the SQL text rather than passed as parameters. An empty
            // dellid leaves str as "", so Substring(0, -1) throws ArgumentOutOfRangeException
            // before any SQL runs.
            strSql.Append(" where Con_Id in (" + str.Substring(0, str.Length - 1) + ")");
            // This overload takes plain SQL text, unlike the other writes, which pass
            // SqlServerPara2 lists.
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
        public DB_Model.N25_Basic_Preset_stuchoose_Config GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            // top 1 limits the read to a single row even if several rows share the Con_Id.
            strSql.Append("select  top 1 * from N25_Basic_Preset_stuchoose_Config ");
            strSql.Append(" where Con_Id=@Con_Id ");
            List<SqlParameter2> z = new List<SqlParameter2>();
            z.Add(new SqlParameter2("@Con_Id", AgeId.ToString(), System.Data.SqlDbType.Int, "0"));
            DB_Model.N25_Basic_Preset_stuchoose_Config model = new DB_Model.N25_Basic_Preset_stuchoose_Config();
            DataTable rellts = db.DataTable(new SqlServerPara2(strSql.ToString(), z));
            // When no row matches, null is returned rather than the empty model created above.
            if (rellts.Rows.Count > 0)
            {

                // Con_Id is parsed only when its text is non-empty, since a DBNull field gives ""
                // through ToString. The other columns are parsed without that check, so a null in
                // any of them makes int.Parse or DateTime.Parse throw FormatException.
                if (rellts.Rows[0]["Con_Id"].ToString() != "")
                {
                    model.Con_Id = int.Parse(rellts.Rows[0]["Con_Id"].ToString());
                }
                model.Con_TerID = int.Parse(rellts.Rows[0]["Con_TerID"].ToString());
                model.Con_Grade = int.Parse(rellts.Rows[0]["Con_Grade"].ToString());
                // Dates travel through a string and back with DateTime.Parse, which reads the text
                // in the current culture.
                model.Con_BeginTime = DateTime.Parse(rellts.Rows[0]["Con_BeginTime"].ToString());
                model.Con_EndTime = DateTime.Parse(rellts.Rows[0]["Con_EndTime"].ToString());
                model.Con_AddDate = DateTime.Parse(rellts.Rows[0]["Con_AddDate"].ToString());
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
            // The caller's SQL runs as given and every returned row is loaded, so the result is
            // the number of rows the query yields, not the value of a COUNT in it: a query
            // returning one row with COUNT(*) gives 1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable ds = db.DataTable(strSql.ToString());
            return ds.Rows.Count;
        }
    }
}
