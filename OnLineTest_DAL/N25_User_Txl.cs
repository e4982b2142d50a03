/*
 * Reads and writes rows of the N25_User_Txl table, keyed by Txl_Id, through one SqlServer helper
 * per instance. Add and Update send the model's type, user id, date and detail as named
 * parameters. Delete removes one row by id, while Deletemore removes many through an in-list built
 * into the SQL text. GetModel reads one row back into a model or returns null. No other table is
 * touched when rows are deleted.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using DataBase;
namespace OnLineTest_DAL
{
    public class N25_User_Txl
    {
        /// <summary>
        /// Every method shares this helper; each new N25_User_Txl builds its own from the same
        /// constructor string.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        public N25_User_Txl()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.N25_User_Txl model)
        {

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into N25_User_Txl(");
            // Txl_Id is not in the column list, and the new row's id is not returned; Add reports
            // only 1 or 0 for the ExecuteSql outcome.
            strSql.Append("Txl_type,Txl_userid,Txl_date,Txl_detail)");
            strSql.Append("values (");
            strSql.Append("@Txl_type,@Txl_userid,@Txl_date,@Txl_detail);");

            paralist.Add(new SqlParameter2("@Txl_type", model.Txl_type.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Txl_userid", model.Txl_userid.ToString(), SqlDbType.Int, "0"));
            // Only the date portion of Txl_date is sent, as text in the current culture's short
            // date format, so the time of day is dropped.
            paralist.Add(new SqlParameter2("@Txl_date", model.Txl_date.ToShortDateString(), SqlDbType.DateTime, "0"));
            paralist.Add(new SqlParameter2("@Txl_detail", model.Txl_detail, SqlDbType.NVarChar, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));


            Boolean result = db.ExecuteSql(list);

            if (result)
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
        public int Update(OnLineTest_Model.N25_User_Txl model)
        {
            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update N25_User_Txl  set ");
            // Txl_Id is used only in the where clause, so the id itself never changes. Every other
            // column is overwritten from the model, so unset fields replace the stored values.
            strSql.Append("Txl_type=@Txl_type,Txl_userid=@Txl_userid,Txl_date=@Txl_date,Txl_detail=@Txl_detail where Txl_Id=@Txl_Id");


            paralist.Add(new SqlParameter2("@Txl_Id", model.Txl_Id.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Txl_type", model.Txl_type.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Txl_userid", model.Txl_userid.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Txl_date", model.Txl_date.ToShortDateString(), SqlDbType.DateTime, "0"));
            paralist.Add(new SqlParameter2("@Txl_detail", model.Txl_detail, SqlDbType.NVarChar, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));

            Boolean result = db.ExecuteSql(list);

            if (result)
            {
                return 1;
            }
            else
            {
                return 0;

            }
        }
        /// <summary>
        ///删除一条数据
        /// </summary>
        public int Delete(int AgeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from N25_User_Txl  ");
            strSql.Append("  where Txl_Id=@Txl_Id  ");

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@Txl_Id", AgeId.ToString(), SqlDbType.Int, "0"));
            // Delete queues a single statement through the list form of ExecuteSql and returns 1
            // when it reports true, 0 otherwise.
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));
            Boolean result = db.ExecuteSql(list);
            if (result)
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
            // The ids are joined with trailing commas and the last comma is then cut off: for
            // example, [4, 9] gives "4,9," and then in (4,9). An empty list leaves tid empty, and
            // Substring(0, -1) throws ArgumentOutOfRangeException.
            string tid = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                tid = tid + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_User_Txl ");
            strSql.Append(" where Txl_Id in (" + tid.Substring(0, tid.Length - 1) + ")");
            Boolean result = db.ExecuteSql(strSql.ToString());
            if (!result)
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
        public OnLineTest_Model.N25_User_Txl GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_User_Txl ");
            strSql.Append("  where Txl_Id=@Txl_Id ");

            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@Txl_Id", AgeId.ToString(), SqlDbType.Int, "0"));

            OnLineTest_Model.N25_User_Txl model = new OnLineTest_Model.N25_User_Txl();
            // The query uses top 1 with the id parameter, so at most one row comes back; no row
            // makes the method return null.
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), paralist));
            if (dt.Rows.Count > 0)
            {


                // Txl_Id is checked for empty text, but Txl_type, Txl_userid and Txl_date are
                // parsed directly. A null in any of them becomes "" and makes Parse throw
                // FormatException.
                if (dt.Rows[0]["Txl_Id"].ToString() != "")
                {
                    model.Txl_Id = int.Parse(dt.Rows[0]["Txl_Id"].ToString());
                }
                model.Txl_type = int.Parse(dt.Rows[0]["Txl_type"].ToString());
                model.Txl_userid = int.Parse(dt.Rows[0]["Txl_userid"].ToString());
                model.Txl_date = DateTime.Parse(dt.Rows[0]["Txl_date"].ToString());
                model.Txl_detail = dt.Rows[0]["Txl_detail"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }

    }
}
