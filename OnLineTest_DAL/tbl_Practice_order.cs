/*
 * Manages rows of tbl_Practice_order and, on delete, the rows in five other tables that refer to
 * the same id. Add, Update and GetModel move the model's nine data columns to and from the table
 * through named parameters, with Pra_Id as the key. Delete queues six statements that share one
 * @Pra_Id parameter and passes them to one ExecuteSql call. Deletemore writes the same six deletes
 * into a single text batch with the ids inlined. In the three _SQ tables, only rows whose type
 * column is 0 are removed.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using DataBase;
namespace OnLineTest_DAL
{
    public class tbl_Practice_order
    {
        /// <summary>
        /// All queries in this class, including the cascading deletes, run through this one helper
        /// built from the constructor string.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        public tbl_Practice_order()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.tbl_Practice_order model)
        {

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbl_Practice_order(");
            // Pra_Id is not in the column list. Each of the nine listed columns gets one parameter
            // below, in the same order as the values clause.
            strSql.Append("Pra_type,Pra_name,Pra_time,Pra_score,Pra_pass,Pra_papermoder,Pra_papid,Pra_bk,Pra_showanswer)");
            strSql.Append("values (");
            strSql.Append("@Pra_type,@Pra_name,@Pra_time,@Pra_score,@Pra_pass,@Pra_papermoder,@Pra_papid,@Pra_bk,@Pra_showanswer);");

            // Pra_type, Pra_time, Pra_score, Pra_pass and Pra_papid are integers sent as strings
            // tagged SqlDbType.Int. Pra_name, Pra_papermoder, Pra_bk and Pra_showanswer go as
            // NVarChar text.
            paralist.Add(new SqlParameter2("@Pra_type", model.Pra_type.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_name", model.Pra_name, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Pra_time", model.Pra_time.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_score", model.Pra_score.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_pass", model.Pra_pass.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_papermoder", model.Pra_papermoder, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Pra_papid", model.Pra_papid.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_bk", model.Pra_bk, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Pra_showanswer", model.Pra_showanswer, SqlDbType.NVarChar, "0"));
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
        public int Update(OnLineTest_Model.tbl_Practice_order model)
        {
            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbl_Practice_order  set ");
            // All nine data columns are rewritten from the model, and Pra_Id is only matched.
            // Update therefore needs a fully filled model, such as one from GetModel, to keep the
            // fields that are not meant to change.
            strSql.Append("Pra_type=@Pra_type,Pra_name=@Pra_name,Pra_time=@Pra_time,Pra_score=@Pra_score,Pra_pass=@Pra_pass,Pra_papermoder=@Pra_papermoder,Pra_papid=@Pra_papid,Pra_bk=@Pra_bk,Pra_showanswer=@Pra_showanswer where Pra_Id=@Pra_Id");


            paralist.Add(new SqlParameter2("@Pra_Id", model.Pra_Id.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_type", model.Pra_type.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_name", model.Pra_name, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Pra_time", model.Pra_time.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_score", model.Pra_score.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_pass", model.Pra_pass.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_papermoder", model.Pra_papermoder, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Pra_papid", model.Pra_papid.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@Pra_bk", model.Pra_bk, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Pra_showanswer", model.Pra_showanswer, SqlDbType.NVarChar, "0"));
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
            strSql.Append(" delete from tbl_Practice_order  ");
            strSql.Append("  where Pra_Id=@Pra_Id  ");

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@Pra_Id", AgeId.ToString(), SqlDbType.Int, "0"));
            // The practice row is queued first, then the rows that depend on it. Every statement
            // reuses the same paralist, so @Pra_Id carries AgeId in all six.
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));
            // The three _SQ deletes add D_type=0, G_type=0 and P_type=0, so rows in those tables
            // with the same test id but another type value are kept.
            list.Add(new SqlServerPara2("delete from N25_Test_Dep_SQ where   D_type=0 and  D_TstId=@Pra_Id ", paralist));
            list.Add(new SqlServerPara2("delete from N25_Test_Gw_SQ where   G_type=0 and  G_TstId=@Pra_Id ", paralist));
            list.Add(new SqlServerPara2("delete from N25_Test_Person_SQ where   P_type=0 and  P_TstId=@Pra_Id ", paralist));
            // tbl_User_Practice is matched on Exa_PlanId and N25_user_Practice on Pra_PlanId, both
            // against the practice id.
            list.Add(new SqlServerPara2("delete from tbl_User_Practice where    Exa_PlanId=@Pra_Id ", paralist));
            list.Add(new SqlServerPara2("delete from N25_user_Practice where    Pra_PlanId=@Pra_Id ", paralist));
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
            // tid holds each id followed by a comma: for example, [2, 5] gives "2,5,", and each
            // in-list below cuts off the last comma to form (2,5). An empty list makes
            // Substring(0, -1) throw ArgumentOutOfRangeException before any SQL runs.
            string tid = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                tid = tid + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbl_Practice_order ");
            strSql.Append(" where Pra_Id in (" + tid.Substring(0, tid.Length - 1) + ")");
            // Each following delete is appended straight after the previous one, and the whole
            // text goes to ExecuteSql as one string. The type filters and key columns match those
            // used in Delete.
            strSql.Append("delete from N25_Test_Dep_SQ where D_TstId in (" + tid.Substring(0, tid.Length - 1) + ") and D_type=0 ");
            strSql.Append("delete from N25_Test_Gw_SQ where G_TstId in (" + tid.Substring(0, tid.Length - 1) + ") and G_type=0 ");
            strSql.Append("delete from N25_Test_Person_SQ where P_TstId in (" + tid.Substring(0, tid.Length - 1) + ") and P_type=0 ");
            strSql.Append("delete from tbl_User_Practice where Exa_PlanId in (" + tid.Substring(0, tid.Length - 1) + ") ");
            strSql.Append("delete from N25_user_Practice where Pra_PlanId in (" + tid.Substring(0, tid.Length - 1) + ") ");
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
        public OnLineTest_Model.tbl_Practice_order GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from tbl_Practice_order ");
            strSql.Append("  where Pra_Id=@Pra_Id ");

            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@Pra_Id", AgeId.ToString(), SqlDbType.Int, "0"));

            OnLineTest_Model.tbl_Practice_order model = new OnLineTest_Model.tbl_Practice_order();
            // top 1 means at most one row comes back; when none does, the method returns null
            // instead of the empty model.
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), paralist));
            if (dt.Rows.Count > 0)
            {


                // Only Pra_Id is checked for empty text. The other integer columns go straight to
                // int.Parse, so a null in any of them, turned into "" by ToString, throws
                // FormatException; the text columns simply take "".
                if (dt.Rows[0]["Pra_Id"].ToString() != "")
                {
                    model.Pra_Id = int.Parse(dt.Rows[0]["Pra_Id"].ToString());
                }
                model.Pra_type = int.Parse(dt.Rows[0]["Pra_type"].ToString());
                model.Pra_name = dt.Rows[0]["Pra_name"].ToString();
                model.Pra_time = int.Parse(dt.Rows[0]["Pra_time"].ToString());
                model.Pra_score = int.Parse(dt.Rows[0]["Pra_score"].ToString());
                model.Pra_pass = int.Parse(dt.Rows[0]["Pra_pass"].ToString());
                model.Pra_papermoder = dt.Rows[0]["Pra_papermoder"].ToString();
                model.Pra_papid = int.Parse(dt.Rows[0]["Pra_papid"].ToString());
                model.Pra_bk = dt.Rows[0]["Pra_bk"].ToString();
                model.Pra_showanswer = dt.Rows[0]["Pra_showanswer"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }


    }
}
