/*
 * Stores, changes, removes and reads rows of the N25_Role table through one SqlServer helper per
 * instance. Add, Update, Delete and GetModel bind their values as named parameters and hand the
 * SQL with its parameter list to the helper. Deletemore instead writes its ids straight into the
 * SQL text. Deleting a role also deletes the N25_Role_Manage rows whose RoleID matches, so both
 * tables are cleared together. The int-returning methods turn the helper's Boolean into 1 or 0
 * rather than a row count.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using DataBase;
namespace OnLineTest_DAL
{
    public class N25_Role
    {
        /// <summary>
        /// Every method of this class goes through this one helper. The constructor string is
        /// passed to SqlServer as is, and each new N25_Role builds its own helper.
        /// </summary>
        SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

        public N25_Role()
        { }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OnLineTest_Model.N25_Role model)
        {

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            // RoleId is in the column list, so the caller must set model.RoleId before calling
            // Add; this method does not choose the id.
            strSql.Append("insert into N25_Role(");
            strSql.Append("RoleId,RoleName,RoleDetail,Rol_sort)");
            strSql.Append("values (");
            strSql.Append("@RoleId,@RoleName,@RoleDetail,@Rol_sort);");

            // Integer values are passed as strings tagged SqlDbType.Int. The NVarChar values go in
            // unchanged, including Rol_sort, which the model holds as text.
            paralist.Add(new SqlParameter2("@RoleId", model.RoleId.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@RoleName", model.RoleName, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@RoleDetail", model.RoleDetail, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Rol_sort", model.Rol_sort, SqlDbType.NVarChar, "0"));
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));


            // The list holds a single statement; the Boolean that ExecuteSql returns is mapped to
            // 1 for true and 0 for false.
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
        public int Update(OnLineTest_Model.N25_Role model)
        {
            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句

            StringBuilder strSql = new StringBuilder();
            // RoleId appears only in the where clause, so Update can change a role's name, detail
            // and sort text but never its id.
            strSql.Append("update N25_Role  set ");
            strSql.Append("RoleName=@RoleName,RoleDetail=@RoleDetail,Rol_sort=@Rol_sort where RoleId=@RoleId");

            paralist.Add(new SqlParameter2("@RoleId", model.RoleId.ToString(), SqlDbType.Int, "0"));
            paralist.Add(new SqlParameter2("@RoleName", model.RoleName, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@RoleDetail", model.RoleDetail, SqlDbType.NVarChar, "0"));
            paralist.Add(new SqlParameter2("@Rol_sort", model.Rol_sort, SqlDbType.NVarChar, "0"));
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
            strSql.Append(" delete from N25_Role  ");
            strSql.Append("  where RoleId=@RoleId  ");

            /*多条sql批量操作*/
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@RoleId", AgeId.ToString(), SqlDbType.Int, "0"));
            // Both statements share the same paralist, so @RoleId holds the same id in each. The
            // role row is queued before its N25_Role_Manage rows, and both go to one ExecuteSql
            // call.
            list.Add(new SqlServerPara2(strSql.ToString(), paralist));
            list.Add(new SqlServerPara2("delete from  N25_Role_Manage where RoleID=@RoleId ", paralist));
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
            // tid gathers the ids as comma-ended text: for example, [3, 7] gives "3,7,", and
            // Substring(0, tid.Length - 1) drops the last comma to form in (3,7). With an empty
            // list tid stays "", so Substring(0, -1) throws ArgumentOutOfRangeException; callers
            // must pass at least one id.
            string tid = "";
            for (int i = 0; i < dellid.Count; i++)
            {
                tid = tid + dellid[i].ToString() + ",";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from N25_Role ");
            strSql.Append(" where RoleId in (" + tid.Substring(0, tid.Length - 1) + ");");
            // The two delete statements are joined by semicolons into one text batch. That batch
            // goes through the string overload of ExecuteSql rather than the parameter-list one.
            strSql.Append("delete from N25_Role_Manage where RoleID in (" + tid.Substring(0, tid.Length - 1) + ");");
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
        public OnLineTest_Model.N25_Role GetModel(int AgeId)
        {
           
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from N25_Role ");
            strSql.Append("  where RoleId=@RoleId ");

            //sql语句参数
            List<DataBase.SqlParameter2> paralist = new List<DataBase.SqlParameter2>();
            //sql语句
            paralist.Add(new SqlParameter2("@RoleId", AgeId.ToString(), SqlDbType.Int, "0"));

            // model is created before the query but is returned only when a row is found; with no
            // matching row the method returns null.
            OnLineTest_Model.N25_Role model = new OnLineTest_Model.N25_Role ();
            DataTable dt = db.DataTable(new SqlServerPara2(strSql.ToString(), paralist));
            if (dt.Rows.Count > 0)
            {


                // RoleId is parsed only when its column text is non-empty, because a DBNull value
                // becomes "" through ToString. The string columns simply take "" in that case.
                if (dt.Rows[0]["RoleId"].ToString() != "")
                {
                    model.RoleId = int.Parse(dt.Rows[0]["RoleId"].ToString());
                }
                model.RoleName = dt.Rows[0]["RoleName"].ToString();
                model.RoleDetail = dt.Rows[0]["RoleDetail"].ToString();
                model.Rol_sort = dt.Rows[0]["Rol_sort"].ToString();

                return model;
            }
            else
            {
                return null;
            }
        }


    }
}
