/*
 * Handles rows of the N25_User_Email table and the attachment files named in each row's E_fujian
 * column. Add, Update and GetModel move the model's fields to and from the table through named
 * parameters. Delete and Deletemore first call dell_email_file for each id, which reads E_fujian
 * and removes the matching files under the upload folder; only then do they delete the rows.
 * dell_email_file resolves paths through the current ASP.NET Page, so the delete methods must run
 * inside a page request.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.IO;
using DataBase;
namespace OnLineTest_DAL
{
    public class N25_User_Email
    {
        /// <summary>
        /// All queries in this class, including the attachment lookup in dell_email_file, go
        /// through this one helper.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        public N25_User_Email()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.N25_User_Email model)
        {

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into N25_User_Email(");
            // Eid is not in the insert column list. It is read back by GetModel and serves as the
            // key for Update, Delete and dell_email_file.
            strSql.Append("E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice)");
            strSql.Append("values (");
            strSql.Append("@E_ReceiveId,@E_Title,@E_Context,@E_DATE,@E_SenderId,@E_fujian,@E_Statice);");

            paralist.Add(new SqlParameter2("@E_ReceiveId", model.E_ReceiveId.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@E_Title", model.E_Title, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@E_Context", model.E_Context, SqlDbType.NVarChar, "0"));
            // ToShortDateString sends only the date part of E_DATE, written in the current
            // culture's short format, so any time of day on the model is not passed on.
            paralist.Add(new SqlParameter2("@E_DATE", model.E_DATE.ToShortDateString(), SqlDbType.DateTime, "0"));
            paralist.Add(new SqlParameter2("@E_SenderId", model.E_SenderId.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@E_fujian", model.E_fujian, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@E_Statice", model.E_Statice.ToString(), SqlDbType.Int, "0"));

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
        public int Update(OnLineTest_Model.N25_User_Email model)
        {
            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update N25_User_Email  set ");
            // Every column except Eid is overwritten from the model. A caller should fill the
            // whole model, for example from GetModel, because fields left at their defaults
            // replace the stored values.
            strSql.Append("E_ReceiveId=@E_ReceiveId,E_Title=@E_Title,E_Context=@E_Context,E_DATE=@E_DATE,E_SenderId=@E_SenderId,E_fujian=@E_fujian,E_Statice=@E_Statice where Eid=@Eid");


            paralist.Add(new SqlParameter2("@Eid", model.Eid.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@E_ReceiveId", model.E_ReceiveId.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@E_Title", model.E_Title, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@E_Context", model.E_Context, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@E_DATE", model.E_DATE.ToShortDateString(), SqlDbType.DateTime, "0"));
            paralist.Add(new SqlParameter2("@E_SenderId", model.E_SenderId.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@E_fujian", model.E_fujian, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@E_Statice", model.E_Statice.ToString(), SqlDbType.Int, "0"));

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
            /*删除附件*/
            

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" delete from N25_User_Email  ");
            strSql.Append("  where Eid=@Eid  ");

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@Eid", AgeId.ToString(), SqlDbType.Int, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));
            // The files are removed before the row delete runs, because dell_email_file looks up
            // E_fujian by Eid and would find nothing once the row is gone. If ExecuteSql then
            // reports false, the files are already gone.
            dell_email_file(AgeId.ToString());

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
            string tid = "";
            
            // Each id is both added to the in-list and used at once to delete that email's files,
            // so all attachments are removed before the single delete statement runs. An empty
            // list leaves tid empty, and Substring(0, -1) below then throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < dellid.Count; i++)
            {
                tid = tid + dellid[i].ToString() + ",";
                dell_email_file(dellid[i].ToString());

            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_User_Email ");
            strSql.Append(" where Eid in (" + tid.Substring(0, tid.Length - 1) + ")");
            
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
        public OnLineTest_Model.N25_User_Email GetModel(int AgeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_User_Email ");
            strSql.Append("  where Eid=@Eid ");

            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@Eid", AgeId.ToString(), SqlDbType.Int, "0"));

            OnLineTest_Model.N25_User_Email model = new OnLineTest_Model.N25_User_Email();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), paralist));
            if (dt.Rows.Count > 0)
            {


                // Only Eid is guarded against an empty column. E_ReceiveId, E_DATE, E_SenderId and
                // E_Statice go straight to int.Parse or DateTime.Parse, so a null in any of them,
                // which ToString turns into "", throws FormatException.
                if (dt.Rows[0]["Eid"].ToString() != "")
                {
                    model.Eid = int.Parse(dt.Rows[0]["Eid"].ToString());
                }
                model.E_ReceiveId = int.Parse(dt.Rows[0]["E_ReceiveId"].ToString());
                model.E_Title = dt.Rows[0]["E_Title"].ToString();
                model.E_Context = dt.Rows[0]["E_Context"].ToString();
                // DateTime.Parse reads the column text using the current culture, the same culture
                // in which DataRow's ToString formats the stored date.
                model.E_DATE = DateTime.Parse(dt.Rows[0]["E_DATE"].ToString());
                model.E_SenderId = int.Parse(dt.Rows[0]["E_SenderId"].ToString());
                model.E_fujian = dt.Rows[0]["E_fujian"].ToString();
                model.E_Statice = int.Parse(dt.Rows[0]["E_Statice"].ToString());

                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public void dell_email_file(string Eid)
        {

            // Outside a request HttpContext.Current is null, and if the handler is not a Page the
            // as cast gives null. In either case the lines below throw NullReferenceException.
            Page page = HttpContext.Current.Handler as Page;
            string uploadpath = "../upload";
            // MapPath resolves "../upload" against the current page's folder, so the folder
            // reached depends on where the calling page sits. The backslash is added so that file
            // names can be appended directly.
            string path = page.Server.MapPath(uploadpath) + "\\";
            string Ovimg = "";
            string Ovimg1 = "";

            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            paralist.Add(new SqlParameter2("@Eid", Eid, SqlDbType.Int, "0"));
            // If no row has this Eid, Ovimg stays empty: Split then yields one part, and the loop
            // below runs zero times.
            DataTable dt = db.DataTable(new SqlServerPara2("select top 1 E_fujian from  N25_User_Email where Eid=@Eid; ", paralist));
            if (dt.Rows.Count > 0)
            {
                Ovimg = dt.Rows[0]["E_fujian"].ToString();

            }


            // E_fujian is read as colon-separated file names, and the loop stops one short of the
            // split count, so only names followed by a colon are handled. For example,
            // "a.doc:b.png:" splits into three parts, the last one empty; i runs 0 and 1 and
            // deletes a.doc and b.png. The split is redone on every pass.
            for (int i = 0; i < Ovimg.Split(':').Length - 1; i++)
            {
                Ovimg1 = Ovimg.Split(':')[i].ToString();
                // File.Exists skips names with no file on disk, so a missing attachment does not
                // stop the others from being deleted.
                if (File.Exists(path + Ovimg1))
                {
                    File.Delete(path + Ovimg1);

                }
            }



         
        }

    }
}
