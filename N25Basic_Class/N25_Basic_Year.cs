/*
 * Stores and edits school years in the N25_Basic_Year table, using a static database handle for
 * this type and YeaSort as the order key. Writes run as a NewTable batch in one ExecuteSql call.
 * Insert places a new year at the current maximum plus one. The paged grid lists years by YeaSort
 * descending, so the newest show first, while the drop-down and check-box lists use ascending
 * order. MoveUp and MoveDown swap YeaSort between neighbouring grid rows, whose ids come from the
 * DataKeys set in Main.BindPageData.
 */
using System;
using Sharing;
using Logic;
using System.Web.UI.WebControls;

using System.Data;
//学年
namespace N25Basic_Class
{
    public class N25_Basic_Year:Main
    {
        #region//数据库
        /// <summary>
        /// Built once for this type from a named connection, separate from the grade class's own
        /// handle.
        /// </summary>
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        #endregion

        #region //数据类
        private int _YeaId;
        private string _YeaName;
        private int _YeaIsLock;
        private DateTime _YeaDate;
        private int _YeaSort;

        /// <summary>
        /// 年度ID
        /// </summary>
        public int YeaId
        {
            get { return _YeaId; }
            set { _YeaId = value; }
        }

        /// <summary>
        /// 年度名称
        /// </summary>
        public string YeaName
        {
            get { return _YeaName; }
            set { _YeaName = value; }
        }

        /// <summary>
        /// 年度锁定
        /// </summary>
        public int YeaIsLock
        {
            get { return _YeaIsLock; }
            set { _YeaIsLock = value; }
        }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime YeaDate
        {
            get { return _YeaDate; }
            set { _YeaDate = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int YeaSort
        {
            get { return _YeaSort; }
            set { _YeaSort = value; }
        }
        #endregion
        #region 方法

        /// <summary>
        /// 获取最大id
        /// </summary>
        /// <returns></returns>
        public static int GetMaxId()
        {
            // Returns the next free sort value: the maximum YeaSort plus 1, or 1 when the table is
            // empty because isnull maps the null maximum to 0.
            string strSql = "select isnull(max(YeaSort),0)+1 from N25_Basic_Year";
            return db.Scalar(strSql);
        }
        /// <summary>
        /// 插入年度
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool Insert(N25_Basic_Year src)
        {
            NewTable table = new NewTable();
            SubFields fi = new SubFields();
            fi.Add("YeaName", src.YeaName, "nvarchar", "50");
            // The sort is assigned here rather than taken from src; with sorts 1 to 5 present the
            // new year gets 6.
            fi.Add("YeaSort", GetMaxId().ToString(),"int","0");
            table.Add(HandleType.Insert, "N25_Basic_Year", fi, "");

            return db.ExecuteSql(table);
            

        }

        /// <summary>
        /// 更新年度
        /// </summary>
        /// <param name="src"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Update(N25_Basic_Year src, int id)
        {
            NewTable table = new NewTable();
            SubFields fi = new SubFields();
            fi.Add("YeaName", src.YeaName, "nvarchar", "50");
            // Only YeaName is written; YeaSort, YeaIsLock and YeaDate are left as they are.
            table.Add(HandleType.Update, "N25_Basic_Year", fi, String.Format("YeaId={0}",id));

            return db.ExecuteSql(table);
        }

        public static bool Delete(int id)
        {
            NewTable table = new NewTable();
            table.Add(HandleType.Delete, "N25_Basic_Year", "",String.Format("YeaId={0}",id));
            return db.ExecuteSql(table);

        }

        public static bool Delete(string[] ids)
        {
            NewTable table = new NewTable();
            for (int i = 0; i < ids.Length; i++)
            {
                // Checks N25_Basic_Term.Exist with each parsed id; int.Parse throws
                // FormatException on any id that is not a whole number, before the batch runs.
                bool flag = N25_Basic_Term.Exist(int.Parse(ids[i]));
                if(flag==true)utils.JsAlert("抱歉!您可以删除该学年!因为该学年下有学期!");
                table.Add(HandleType.Delete, "N25_Basic_Year", "",String.Format("YeaId={0}",int.Parse(ids[i])));
            }
            // All queued deletes go to the database in this one call.
            return db.ExecuteSql(table);
        }

        /// <summary>
        ///  分页
        /// </summary>
        public static void BindPageData(N25_Basic_Year src, NewControl.NewGridView ngv, NewControl.NewPagerSub nps)
        {
            // Descending YeaSort puts the highest sort value, which Insert gives to new years, at
            // the top unless the grid has its own sort.
            Main.BindPageData(db, "", ngv, nps, "1=1", "order by YeaSort desc", "N25_Basic_Year", "YeaId", null);

        }

        /// <summary>
        /// 以实体类形式返回
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static N25_Basic_Year GetN25_Basic_Year(int id)
        {
            N25_Basic_Year src = new N25_Basic_Year();
            string strSql = @"select * from N25_Basic_Year where YeaId={0}";
            strSql = String.Format(strSql, id);
            DataRow dr = db.DataRow(strSql.ToString());
            // With no matching row the result has YeaId and YeaSort 0 and YeaName null; YeaIsLock
            // and YeaDate are not read here.
            if (dr != null)
            {
                src.YeaId = Convert.ToInt32(dr["YeaId"].ToString());
                src.YeaName = dr["YeaName"].ToString();
                src.YeaSort = Convert.ToInt32(dr["YeaSort"].ToString());
            }
            return src;
        }

        /// <summary>
        /// 判断年度是否存在
        /// </summary>
        /// <param name="YeaName"></param>
        /// <returns></returns>
        public static bool Exist(string YeaName)
        {
            SubFields fi = new SubFields();
            string strSql = "select count(1) from N25_Basic_Year where YeaName=@YeaName";
            fi.Add("YeaName", YeaName, "nvarchar", "50");
            if (db.Scalar(strSql, fi) > 0)

                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断修改年度是否存在
        /// </summary>
        /// <param name="YeaName"></param>
        /// <param name="YeaId"></param>
        /// <returns></returns>
        public static bool Exist(string YeaName, string YeaId)
        {
            SubFields fi = new SubFields();
            // Excludes the year being edited, so keeping its own name is not reported as a
            // duplicate.
            string strSql = "select count(1) from N25_Basic_Year where YeaName=@YeaName And YeaId<>@YeaId";
            fi.Add("YeaName", YeaName, "nvarchar", "50");
            fi.Add("YeaId",YeaId,"nvarchar","50");
            if (db.Scalar(strSql, fi) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 下拉框
        /// </summary>
        /// <param name="ddl"></param>
        public static void GetDropList(DropDownList ddl)
        {
            string strSql = "select YeaName,YeaId from N25_Basic_Year order by YeaSort asc";
            DataTable dt = db.DataTable(strSql);
            ddl.Items.Clear();
            // The first item is a placeholder whose value is a single space rather than a year id.
            ddl.Items.Add(new ListItem("=学年=", " "));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(dt.Rows[i]["YeaName"].ToString(), dt.Rows[i]["YeaId"].ToString()));
            }


        }

        /// <summary>
        /// Same rows and order as the drop-down version, but with no placeholder item; Items is
        /// cleared first so repeated calls do not duplicate entries.
        /// </summary>
        public static void GetDropList(CheckBoxList ddl)
        {
            string strSql = "select YeaName,YeaId from N25_Basic_Year order by YeaSort asc";
            DataTable dt = db.DataTable(strSql);
            ddl.Items.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(dt.Rows[i]["YeaName"].ToString(), dt.Rows[i]["YeaId"].ToString()));
            }
        }
        /// <summary>
        /// 向上
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ngv"></param>
        /// <returns></returns>
        public static bool MoveUp(int index, NewControl.NewGridView ngv)
        {
            NewTable table = new NewTable();
            
                // index counts rows on the current grid page, so it must be at least 1 for the row
                // above to exist.
                int id = Convert.ToInt32(ngv.DataKeys[index].Value.ToString());
                int preId = Convert.ToInt32(ngv.DataKeys[index - 1].Value.ToString());

                // Both YeaSort values are fetched while the statements are built, so the pair
                // swaps: if id 7 has sort 4 and the row above, id 3, has sort 5, id 7 gets 5 and
                // id 3 gets 4.
                table.Add(HandleType.Sql, String.Format("Update N25_Basic_Year set YeaSort={0} where YeaId={1}", GetN25_Basic_Year(preId).YeaSort, id),"","");
                table.Add(HandleType.Sql, String.Format("Update N25_Basic_Year set YeaSort={0} where YeaId={1}", GetN25_Basic_Year(id).YeaSort, preId),"","");
            return db.ExecuteSql(table);
        }

        /// <summary>
        /// 向下
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ngv"></param>
        /// <returns></returns>
        public static bool MoveDown(int index, NewControl.NewGridView ngv)
        {
            NewTable table = new NewTable();

            int id = Convert.ToInt32(ngv.DataKeys[index].Value.ToString());
            // Throws for the last row on the page, where index + 1 has no data key.
            int nextId = Convert.ToInt32(ngv.DataKeys[index + 1].Value.ToString());

            table.Add(HandleType.Sql, String.Format("Update N25_Basic_Year set YeaSort={0} where YeaId={1}", GetN25_Basic_Year(nextId).YeaSort, id),"","");
            table.Add(HandleType.Sql, String.Format("Update N25_Basic_Year set YeaSort={0} where YeaId={1}", GetN25_Basic_Year(id).YeaSort, nextId),"","");
            return db.ExecuteSql(table);
        }

        #endregion
    }
}
