/*
 * Records and reads system operation log entries, each holding a user, a remark text and a date.
 * It opens its own database handle from a connection name different from the one the class and
 * department types use, so log rows are kept apart from the school data. WriteLog adds an entry
 * stamped with the current time. The other static methods cover edit, delete, paging, listing and
 * single-row lookup, and all of them queue commands on a NewTable and run them with ExecuteSql.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Logic;
using Sharing;

namespace N25Basic_Class
{
    /// <summary>
    /// [类名] N25_Basic_Log 
    /// [用途] 系统操作日志
    /// [编写时间] 2012-07-05 16:59:58
    /// </summary>
    public class N25_Basic_Log : Main
    {
        #region 类的私有成员变量
        private int _LogId;
        private string _LogUser;
        private string _LogRemark;
        private DateTime _LogDate;

        /// <summary>
        /// Shared by every static method of this type; the named connection differs from the one
        /// used by the class and department types.
        /// </summary>
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_Log");

        #endregion
        #region 类的公共属性
        /// <summary>
        /// [属性] LogId 
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public int LogId
        {
            set { this._LogId = value; }
            get { return this._LogId; }
        }
        /// <summary>
        /// [属性] LogUser 
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public string LogUser
        {
            set { this._LogUser = value; }
            get { return this._LogUser; }
        }
        /// <summary>
        /// [属性] LogRemark 
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public string LogRemark
        {
            set { this._LogRemark = value; }
            get { return this._LogRemark; }
        }
        /// <summary>
        /// [属性] LogDate 
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public DateTime LogDate
        {
            set { this._LogDate = value; }
            get { return this._LogDate; }
        }

        #endregion
        #region 添加
        /// <summary>
        /// [方法] Insert 添加
        /// [用途] 添加
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static bool Insert(N25_Basic_Log src)
        {
            NewTable table = new NewTable();
            SubFields sub = new SubFields();
            sub.Add("LogUser", src.LogUser, "nvarchar", "50");
            // LogUser is bound as nvarchar with length 50, and LogRemark as ntext.
            sub.Add("LogRemark", src.LogRemark, "ntext", "0");
            // The date is sent as text made by Convert.ToString, so its format follows the current
            // thread culture.
            sub.Add("LogDate", Convert.ToString(src.LogDate), "datetime", "0");
            table.Add(HandleType.INSERT, "N25_Basic_Log", sub, "");

            return db.ExecuteSql(table);
        }
        #endregion
        #region 修改
        /// <summary>
        /// [方法] Update 修改
        /// [用途] 修改
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static bool Update(N25_Basic_Log src, int id)
        {
            NewTable table = new NewTable();

            SubFields sub = new SubFields();
            sub.Add("LogUser", src.LogUser, "nvarchar", "50");
            sub.Add("LogRemark", src.LogRemark, "ntext", "0");
            sub.Add("LogDate", Convert.ToString(src.LogDate), "datetime", "0");
            // Overwrites the user, remark and date of the entry whose LogId equals id.
            table.Add(HandleType.UPDATE, "N25_Basic_Log", sub, String.Format("LogId={0}", id));

            return db.ExecuteSql(table);
        }
        #endregion
        #region 删除
        /// <summary>
        /// [方法] Delete 删除
        /// [用途] 删除
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static bool Delete(int id)
        {
            NewTable table = new NewTable();

            table.Add(HandleType.DELETE, "N25_Basic_Log", "", String.Format("LogId={0}", id));

            return db.ExecuteSql(table);
        }
        /// <summary>
        /// [方法] Delete 删除
        /// [用途] 删除
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static bool Delete(string[] ids)
        {
            // Each id that parses as an integer becomes a DELETE, and the others are skipped. No
            // reference check is made first, unlike the class and department batch deletes.
            NewTable table = new NewTable();
            for (int i = 0; i < ids.Length; i++)
            {
                int logId;
                if (!int.TryParse(ids[i], out logId)) continue;
                table.Add(HandleType.DELETE, "N25_Basic_Log", "", String.Format("LogId={0}", logId));
            }
            return db.ExecuteSql(table);
        }
        #endregion
        #region 显示数据列表
        /// <summary>
        /// [方法] BindPageData 显示数据列表
        /// [用途] 显示数据列表
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static void BindPageData(N25_Basic_Log src, NewControl.NewGridView ngv, NewControl.NewPagerSub nps)
        {
            // Lists all entries, newest LogId first, with no filter parameters.
            Main.BindPageData(
                db,
                "",
                 ngv,
                 nps,
                "1=1",
                "order by LogId desc",
                "N25_Basic_Log",
                "LogId",
                null);
        }
        #endregion
        #region 显示列表记录
        /// <summary>
        /// [方法] GetN25_Basic_Log 显示列表记录
        /// [用途] 显示列表记录
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static List<N25_Basic_Log> GetN25_Basic_Log()
        {
            // Loads every entry into memory in LogId descending order. LogDate is parsed back from
            // its text form with Convert.ToDateTime, which also follows the current culture.
            List<N25_Basic_Log> list = new List<N25_Basic_Log>();

            string strSql = "select * from N25_Basic_Log order by LogId desc";
            DataTable DT = db.DataTable(strSql);
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                N25_Basic_Log src = new N25_Basic_Log();
                src.LogId = Convert.ToInt32(DT.Rows[i]["LogId"].ToString());
                src.LogUser = DT.Rows[i]["LogUser"].ToString();
                src.LogRemark = DT.Rows[i]["LogRemark"].ToString();
                src.LogDate = Convert.ToDateTime(DT.Rows[i]["LogDate"].ToString());
                list.Add(src);
            }

            return list;
        }
        #endregion
        #region 显示单条记录
        /// <summary>
        /// [方法] GetN25_Basic_Log 显示单条记录
        /// [用途] 显示单条记录
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static N25_Basic_Log GetN25_Basic_Log(int id)
        {
            // A miss returns an object with LogId 0, null strings and DateTime.MinValue as
            // LogDate.
            N25_Basic_Log src = new N25_Basic_Log();

            string strSql = "select * from N25_Basic_Log where LogId={0}";
            strSql = String.Format(strSql, id);
            DataRow dr = db.DataRow(strSql.ToString());
            if (dr != null)
            {
                src.LogId = Convert.ToInt32(dr["LogId"].ToString());
                src.LogUser = dr["LogUser"].ToString();
                src.LogRemark = dr["LogRemark"].ToString();
                src.LogDate = Convert.ToDateTime(dr["LogDate"].ToString());
            }
            return src;
        }
        #endregion
        #region 判断是否存在
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static bool Exist(string LogUser)
        {
            // True when the user has at least one log entry.
            string strSql = "select count(1) from N25_Basic_Log where LogUser=@LogUser";
            SubFields sub = new SubFields();
            sub.Add("LogUser", LogUser, "nvarchar", "50");
            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2012-07-05 16:59:58
        /// </summary>
        public static bool Exist(string LogUser, string LogId)
        {
            // True when the user has an entry other than the one with this LogId; the id is bound
            // as nvarchar text.
            string strSql = "select count(1) from N25_Basic_Log where LogUser=@LogUser And LogId<>@LogId";
            SubFields sub = new SubFields();
            sub.Add("LogUser", LogUser, "nvarchar", "50");
            sub.Add("LogId", LogId, "nvarchar", "50");
            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        #endregion
        #region 写入日志
        /// <summary>
        /// [方法] WriteLog 写入日志
        /// [用途] 写入日志
        /// [编写时间] 2012-07-24 09:53:57 修改于 2012-07-05 16:59:58
        /// </summary>
        public static bool WriteLog(string Details)
        {
            // Adds an entry holding only the remark and the server's current local time; LogUser
            // is not set on this path.
            NewTable table = new NewTable();
            SubFields sub = new SubFields();
            sub.Add("LogRemark", Details, "ntext", "0");
             sub.Add("LogDate", DateTime.Now.ToString(), "datetime", "0");
            table.Add(HandleType.INSERT, "N25_Basic_Log", sub, "");

            return db.ExecuteSql(table);
        }
        #endregion
    }
}
