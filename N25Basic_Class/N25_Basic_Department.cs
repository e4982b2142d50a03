/*
 * Keeps department records, each a name keyed by DepId, and offers add, edit, delete, paging,
 * listing and lookup for WebForms pages. An instance only holds one row's values. Every static
 * method uses the one shared database handle and sends writes as commands queued on a NewTable.
 * The lists and the dropdown are ordered by DepId descending, and the batch delete first checks
 * whether teacher records point at each department.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Logic;
using Sharing;

using System.Web.UI.WebControls;

namespace N25Basic_Class
{
    /// <summary>
    /// [类名] N25_Basic_Department 
    /// [用途] 部门信息
    /// [编写时间] 2013-07-20 17:15:00
    /// </summary>
    public class N25_Basic_Department : Main
    {
        #region 类的私有成员变量
        private int _DepId;
        private string _DepName;

        /// <summary>
        /// Built once for the type and shared by all its static methods through one named
        /// connection.
        /// </summary>
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        #endregion
        #region 类的公共属性
        /// <summary>
        /// [属性] DepId 
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public int DepId
        {
            set { this._DepId = value; }
            get { return this._DepId; }
        }
        /// <summary>
        /// [属性] DepName 
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public string DepName
        {
            set { this._DepName = value; }
            get { return this._DepName; }
        }

        #endregion
        #region 添加
        /// <summary>
        /// [方法] Insert 添加
        /// [用途] 添加
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static bool Insert(N25_Basic_Department src)
        {
            NewTable table = new NewTable();
            SubFields sub = new SubFields();
            // Only the name is written; DepId is not included, so it is not taken from src.
            sub.Add("DepName", src.DepName, "nvarchar", "50");
            table.Add(HandleType.INSERT, "N25_Basic_Department", sub, "");

            return db.ExecuteSql(table);
        }
        #endregion
        #region 修改
        /// <summary>
        /// [方法] Update 修改
        /// [用途] 修改
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static bool Update(N25_Basic_Department src, int id)
        {
            NewTable table = new NewTable();

            SubFields sub = new SubFields();
            sub.Add("DepName", src.DepName, "nvarchar", "50");
            // Changes the name of the row whose DepId equals id; id is an int, so the where clause
            // holds only a number.
            table.Add(HandleType.UPDATE, "N25_Basic_Department", sub, String.Format("DepId={0}", id));

            return db.ExecuteSql(table);
        }
        #endregion
        #region 删除
        /// <summary>
        /// [方法] Delete 删除
        /// [用途] 删除
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static bool Delete(int id)
        {
            NewTable table = new NewTable();

            table.Add(HandleType.DELETE, "N25_Basic_Department", "", String.Format("DepId={0}", id));

            return db.ExecuteSql(table);
        }
        /// <summary>
        /// [方法] Delete 删除
        /// [用途] 删除
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static bool Delete(string[] ids)
        {
            // Queues a DELETE for each id that parses as an integer, skips the rest, and runs the
            // batch in one call.
            NewTable table = new NewTable();
            for (int i = 0; i < ids.Length; i++)
            {
                int depId;
                if (!int.TryParse(ids[i], out depId)) continue;
                // Counts the teacher rows whose TeaDepId is this department and shows an alert
                // when there are any.
                int count = db.Scalar("select count(1) from N25_Teachar_Basic where TeaDepId=" + depId + "");
                if (count > 0) utils.JsAlert("抱歉!您不可以删除部门，部门下存在教师相关信息!");
                table.Add(HandleType.DELETE, "N25_Basic_Department", "", String.Format("DepId={0}", depId));
            }
            return db.ExecuteSql(table);
        }
        #endregion
        #region 显示数据列表
        /// <summary>
        /// [方法] BindPageData 显示数据列表
        /// [用途] 显示数据列表
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static void BindPageData(N25_Basic_Department src, NewControl.NewGridView ngv, NewControl.NewPagerSub nps)
        {
            // No filter and no parameters are passed, so every department is listed, highest DepId
            // first, with DepId as the key column.
            Main.BindPageData(
                db,
                "",
                 ngv,
                 nps,
                "1=1",
                "order by DepId desc",
                "N25_Basic_Department",
                "DepId",
                null);
        }
        #endregion
        #region 显示列表记录
        /// <summary>
        /// [方法] GetN25_Basic_Department 显示列表记录
        /// [用途] 显示列表记录
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static List<N25_Basic_Department> GetN25_Basic_Department()
        {
            // Reads every department into objects, highest DepId first; an empty table gives an
            // empty list, not null.
            List<N25_Basic_Department> list = new List<N25_Basic_Department>();

            string strSql = "select * from N25_Basic_Department order by DepId desc";
            DataTable DT = db.DataTable(strSql);
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                N25_Basic_Department src = new N25_Basic_Department();
                src.DepId = Convert.ToInt32(DT.Rows[i]["DepId"].ToString());
                src.DepName = DT.Rows[i]["DepName"].ToString();
                list.Add(src);
            }

            return list;
        }
        #endregion
        #region 显示单条记录
        /// <summary>
        /// [方法] GetN25_Basic_Department 显示单条记录
        /// [用途] 显示单条记录
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static N25_Basic_Department GetN25_Basic_Department(int id)
        {
            // On a miss, the returned object has DepId 0 and a null DepName.
            N25_Basic_Department src = new N25_Basic_Department();

            string strSql = "select * from N25_Basic_Department where DepId={0}";
            strSql = String.Format(strSql, id);
            DataRow dr = db.DataRow(strSql.ToString());
            if (dr != null)
            {
                src.DepId = Convert.ToInt32(dr["DepId"].ToString());
                src.DepName = dr["DepName"].ToString();
            }
            return src;
        }
        #endregion
        #region 判断是否存在
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static bool Exist(string DepName)
        {
            // Matches the exact name across all departments and gives true when any row has it.
            string strSql = "select count(1) from N25_Basic_Department where DepName=@DepName";
            SubFields sub = new SubFields();
            sub.Add("DepName", DepName, "nvarchar", "50");
            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static bool Exist(string DepName, string DepId)
        {
            // Same test, but it excludes the row with the given DepId so a rename is not matched
            // against itself. The id arrives as text and is bound as nvarchar.
            string strSql = "select count(1) from N25_Basic_Department where DepName=@DepName And DepId<>@DepId";
            SubFields sub = new SubFields();
            sub.Add("DepName", DepName, "nvarchar", "50");
            sub.Add("DepId", DepId, "nvarchar", "50");
            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        #endregion
        #region 绑定列表菜单
        /// <summary>
        /// [方法] GetDropList 绑定列表菜单
        /// [用途] 绑定列表菜单
        /// [编写时间] 2013-07-20 17:15:00
        /// </summary>
        public static void GetDropList(DropDownList ddl)
        {
            string strSql = "select DepName,DepId from N25_Basic_Department order by DepId desc";
            DataTable DT = db.DataTable(strSql);
            ddl.Items.Clear();
            // A heading item whose value is a single space comes first. Each following item shows
            // DepName and uses DepId as its value.
            ddl.Items.Add(new ListItem("=部门=", " "));
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(DT.Rows[i]["DepName"].ToString(), DT.Rows[i]["DepId"].ToString()));
            }
        }
        #endregion
    }
}
