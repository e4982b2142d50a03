/*
 * Reads and writes rows of N25_Mental_Config through one SqlDBOperate.SqlServer helper held per
 * instance. Single-row writes build parameterised SQL, wrap the text and its parameter list in a
 * SqlServerPara2, and pass a one-item list to ExecuteSql. A true result becomes 1 and false
 * becomes 0. The multi-id delete instead writes the ids into the SQL text and calls the string
 * overload, whose result is read the other way round. GetModel maps one row onto a
 * DB_Model.N25_Mental_Config, and GetCount counts the rows returned by any caller-supplied query.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using SqlDBOperate;
using System.Linq;

namespace DB_DAL
{
    /// <summary>
    /// 数据访问类:心理测试配置
    /// </summary>
    public class N25_Mental_Config
    {
        /// <summary>
        /// Built once per instance from the same string argument the other data classes in this
        /// namespace use; every method below sends its SQL through this helper.
        /// </summary>
        private SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    
        public N25_Mental_Config()
        {
        }

        /// <summary>
        /// Inserts ConTerId, ConTeaId, ConDate and ConTeaDep. ConId is left out of the column list,
        /// so its value comes from the table. Returns 1 when the list overload of ExecuteSql
        /// reports true, otherwise 0.
        /// </summary>
        public int Add(DB_Model.N25_Mental_Config model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();

            StringBuilder k1 = new StringBuilder();
            k1.Append("insert into N25_Mental_Config(");
            k1.Append("ConTerId,ConTeaId,ConDate,ConTeaDep");
            k1.Append(") values(");
            k1.Append("@t1,@t2,@t3,@t4);");

            // Every value is handed over as its ToString() text together with a SqlDbType; ConDate
            // is turned into text by DateTime.ToString() under the current culture.
            parlist.Add(new SqlParameter2("@t1", model.ConTerId.ToString(), SqlDbType.Int,"0"));
            parlist.Add(new SqlParameter2("@t2", model.ConTeaId.ToString(), SqlDbType.Int,"0"));
            parlist.Add(new SqlParameter2("@t3", model.ConDate.ToString(), SqlDbType.DateTime, "0"));
            parlist.Add(new SqlParameter2("@t4", model.ConTeaDep.ToString(), SqlDbType.Int, "0"));

            plist.Add(new SqlServerPara2(k1.ToString(), parlist));
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Overwrites all four data columns of the row whose ConId equals model.ConId. Only
        /// ExecuteSql's bool decides between 1 and 0; a ConId that matches no row is not detected
        /// here.
        /// </summary>
        public int Update(DB_Model.N25_Mental_Config model)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            StringBuilder k1 = new StringBuilder();
            k1.Append("update N25_Mental_Config set ");
            k1.Append("ConTerId=@ConTerId,");
            k1.Append("ConTeaId=@ConTeaId,");
            k1.Append("ConTeaDep=@ConTeaDep,");
            k1.Append("ConDate=@ConDate");
            k1.Append(" where ConId=@ConId ");

            parlist.Add(new SqlParameter2("@ConTerId", model.ConTerId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@ConTeaId", model.ConTeaId.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@ConDate", model.ConDate.ToString(), SqlDbType.DateTime, "0"));
            parlist.Add(new SqlParameter2("@ConTeaDep", model.ConTeaDep.ToString(), SqlDbType.Int, "0"));
            parlist.Add(new SqlParameter2("@ConId", model.ConId.ToString(), SqlDbType.Int, "0"));

            plist.Add(new SqlServerPara2(k1.ToString(), parlist));
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        public int Update_field_Agecheck(List<int> checklid, string ischeck)
        {
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            string str = "";
            for(int i=0;i<checklid.Count;i++)
            {

                List<SqlParameter2> parlist = new List<SqlParameter2>();
                StringBuilder k1 = new StringBuilder();
                k1.Append("update N25_Mental_Config set ");
                k1.Append("Agecheck=@Agecheck" + i + "");
                k1.Append(" where AgeId=@AgeId" + i + "");
                parlist.Add(new SqlParameter2("@Agecheck" + i + "", ischeck, SqlDbType.Int, "0"));
                parlist.Add(new SqlParameter2("@AgeId" + i + "", checklid[i].ToString(), SqlDbType.Int, "0"));
                plist.Add(new SqlServerPara2(k1.ToString(), parlist));
            }
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public int Delete(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Config ");
            strSql.Append(" where ConId=@ConId ");
           
            List<SqlServerPara2> plist = new List<SqlServerPara2>();
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            parlist.Add(new SqlParameter2("@ConId", AgeId.ToString(), SqlDbType.Int, "0"));
            plist.Add(new SqlServerPara2(strSql.ToString(), parlist));
            bool result = db.ExecuteSql(plist);
            if (result == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Deletes every row whose ConId is in dellid using one IN clause built as text. Example:
        /// [4, 11] builds "4,11,", and the Substring drops the trailing comma to give "in (4,11)".
        /// An empty list leaves str empty, so Substring(0, -1) throws ArgumentOutOfRangeException
        /// before any SQL is sent.
        /// </summary>
        public int Deletemore(List<int> dellid)
        {
            string str = "";
            for (int i = 0; i < dellid.Count;i++)
            {
                str = str + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Mental_Config ");
            strSql.Append(" where ConId in (" + str.Substring(0, str.Length - 1) + ")");
            bool result = db.ExecuteSql(strSql.ToString());
            // ExecuteSql(string) 成功时返回 false
            if (result == false)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns null when no row has the given ConId; otherwise it fills the model from the
        /// first row. Only ConId is checked for an empty value. A NULL in ConTerId, ConTeaDep,
        /// ConTeaId or ConDate becomes an empty string, which makes int.Parse or DateTime.Parse
        /// throw FormatException.
        /// </summary>
        public DB_Model.N25_Mental_Config GetModel(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Mental_Config");
            strSql.Append(" where ConId=@ConId ");
            List<SqlParameter2> parlist = new List<SqlParameter2>();
            parlist.Add(new SqlParameter2("@ConId", AgeId.ToString(), SqlDbType.Int,"0"));
            DB_Model.N25_Mental_Config model = new DB_Model.N25_Mental_Config();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), parlist));
            if (dt.Rows.Count > 0)
            {
                if(dt.Rows[0]["ConId"].ToString() != "")
                {
                    model.ConId = int.Parse(dt.Rows[0]["ConId"].ToString());
                }
                model.ConTerId = int.Parse(dt.Rows[0]["ConTerId"].ToString());
                model.ConTeaDep=int.Parse(dt.Rows[0]["ConTeaDep"].ToString());
                model.ConTeaId=int.Parse(dt.Rows[0]["ConTeaId"].ToString());
                model.ConDate=DateTime.Parse(dt.Rows[0]["ConDate"].ToString());
                

                return model;
            }
            else
            {
                return null;
            }
        }
 
        /// <summary>
        /// Runs the caller's SQL text unchanged and returns the number of rows that came back, not
        /// a value read from them. For example, "select count(*) from N25_Mental_Config" yields 1
        /// whatever the table holds.
        /// </summary>
        public int GetCount(string sql)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(sql);
            DataTable dt = db.DataTable(strSql.ToString());
            return dt.Rows.Count;
        }

     
    }

}
