/*
 * Stores and edits school grades in the N25_Basic_Grade table through one static database handle
 * shared by the static methods. Each write builds a NewTable of queued operations and runs it in a
 * single ExecuteSql call, so a multi-id delete or a two-row sort swap goes out as one batch.
 * GraSort sets the display order: Insert gives a new grade the current maximum plus one so it
 * lands last. MoveUp and MoveDown swap two neighbours' values, using the grid keys set by
 * Main.BindPageData. The list methods fill drop-downs, check boxes and data lists in that same
 * ascending order.
 */
using System;
using Sharing;
using Logic;
using System.Web.UI.WebControls;

using System.Data;

//年级
namespace N25Basic_Class
{
    public class N25_Basic_Grade:Main
    {
        #region//数据库
        /// <summary>
        /// Created once for this type from a named connection; the static methods below all use it.
        /// </summary>
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        #endregion

        #region //数据类
        private int _GraId;
        private string _GraName;
        private DateTime _GraDate;
        private int _GraSort;

        /// <summary>
        /// 年级ID
        /// </summary>
        public int GraId
        {
            get { return _GraId; }
            set { _GraId = value; }
        }

        /// <summary>
        /// 年级名称
        /// </summary>
        public string GraName
        {
            get { return _GraName; }
            set { _GraName = value; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime GraDate
        {
            get { return _GraDate; }
            set { _GraDate = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int GraSort
        {
            get { return _GraSort; }
            set { _GraSort = value; }
        }
        #endregion
        #region 方法

        /// <summary>
        /// 插入年级
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool Insert(N25_Basic_Grade src)
        {
            NewTable table = new NewTable();
            SubFields fi = new SubFields();
            fi.Add("GraName", src.GraName , "nvarchar", "50");
            // GraSort comes from GetMaxId, not from src, so a new grade sorts after the existing
            // ones; with sorts 1, 2 and 3 present it gets 4.
            fi.Add("GraSort", GetMaxId().ToString(), "int", "0");
            table.Add(HandleType.Insert, "N25_Basic_Grade", fi, "");

            return db.ExecuteSql(table);


        }

        /// <summary>
        /// 更新年级
        /// </summary>
        /// <param name="src"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Update(N25_Basic_Grade src, int id)
        {
            NewTable table = new NewTable();
            SubFields fi = new SubFields();
            fi.Add("GraName", src.GraName , "nvarchar", "50");
            // Only the name changes; GraSort and the key stay as they are, and the id is formatted
            // into the where clause.
            table.Add(HandleType.Update, "N25_Basic_Grade", fi, String.Format("GraId={0}",id));
            return db.ExecuteSql(table);
        }

        public static bool Delete(int id)
        {
            NewTable table = new NewTable();
            table.Add(HandleType.Delete, "N25_Basic_Grade", "",String.Format("GraId={0}",id));
            return db.ExecuteSql(table);

        }

        public static bool Delete(string[] ids)
        {
            NewTable table = new NewTable();
            // Each id goes through int.Parse, which throws FormatException for text that is not a
            // whole number; the delete statements are collected and run together after the loop.
            for (int i = 0; i < ids.Length; i++)
            {
                //判断是否可以删除该年级
                bool flag=N25_Basic_Class.Exist(int.Parse(ids[i]));
                if(flag)utils.JsAlert("抱歉!您可以删除该年级!因为该年级下有班级!");

                int num = 0;
                // Counts N25_Basic_CourseChi rows whose ChiGraId is this grade's id.
                num = db.Scalar("select count(1) from N25_Basic_CourseChi where ChiGraId=" + int.Parse(ids[i]) + "");
                if (num > 0) utils.JsAlert("抱歉!您不可以删除年级!年级下存在学期科目!");
                table.Add(HandleType.Delete, "N25_Basic_Grade", "", String.Format("GraId={0}",int.Parse(ids[i])));
            }
            return db.ExecuteSql(table);

        }
        /// <summary>
        ///  分页
        /// </summary>
        public static void BindPageData(N25_Basic_Grade src, NewControl.NewGridView ngv, NewControl.NewPagerSub nps)
        {
            // Passes an empty field list and a fixed ascending GraSort order, which a sort chosen
            // on the grid overrides.
            Main.BindPageData(db, "", ngv, nps, "1=1", "order by GraSort asc", "N25_Basic_Grade", "GraId", null);

        }
        /// <summary>
        /// 以实体类形式返回
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static N25_Basic_Grade GetN25_Basic_Grade(int id)
        {
            N25_Basic_Grade src = new N25_Basic_Grade();
            string strSql = @"select * from N25_Basic_Grade where GraId={0}";
            strSql = String.Format(strSql, id);
            DataRow dr = db.DataRow(strSql.ToString());
            // When no row matches, the entity comes back with GraId and GraSort at 0 and GraName
            // null; GraDate is not filled here.
            if (dr != null)
            {
                src.GraId = Convert.ToInt32(dr["GraId"].ToString());
                src.GraName = dr["GraName"].ToString();
                src.GraSort = Convert.ToInt32(dr["GraSort"].ToString());
            }
            return src;
        }
        /// <summary>
        /// 判断年级是否存在
        /// </summary>
        /// <param name="GraName"></param>
        /// <returns></returns>
        public static bool Exist(string GraName)
        {
            SubFields fi = new SubFields();
            string strSql = "select count(1) from N25_Basic_Grade where GraName=@GraName";
            fi.Add("GraName", GraName , "nvarchar", "50");
            // Counts rows with the same name, so true means the name is already taken before an
            // insert.
            if (db.Scalar(strSql, fi) > 0)

                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断修改年级是否存在
        /// </summary>
        /// <param name="GraName"></param>
        /// <param name="GraId"></param>
        /// <returns></returns>
        public static bool Exist(string GraName, string GraId)
        {
            SubFields fi = new SubFields();
            // Leaves out the row with the given id, so keeping a grade's current name during an
            // edit does not count as a clash.
            string strSql = "select count(1) from N25_Basic_Grade where GraName=@GraName And GraId<>@GraId";
            fi.Add("GraName", GraName , "nvarchar", "50");
            fi.Add("GraId", GraId , "nvarchar", "50");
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
            string strSql = "select GraName,GraId from N25_Basic_Grade order by GraSort asc";
            DataTable dt = db.DataTable(strSql);
            ddl.Items.Clear();
            // The placeholder's value is a single space, not a grade id, so a selection left on it
            // does not parse as an int.
            ddl.Items.Add(new ListItem("=年级=", " "));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(dt.Rows[i]["GraName"].ToString(), dt.Rows[i]["GraId"].ToString()));
            }


        }

        public static void GetDataList(DataList dl)
        {
            // Adds a 总数 column holding, for each grade, the number of N25_Basic_Class rows whose
            // ClaGraId equals its GraId.
            string strSql = "select *,(select count(1) from N25_Basic_Class where ClaGraId=GraId) As 总数 from N25_Basic_Grade Order By GraSort asc";
            DataTable dt = db.DataTable(strSql);

            dl.DataSource = dt;
            dl.DataBind();
        }

        public static void GetChkList(CheckBoxList chk)
        {
            string strSql = "select GraName,GraId from N25_Basic_Grade order by GraSort asc";
            DataTable dt = db.DataTable(strSql);
            chk.DataSource = dt;
            chk.DataTextField = "GraName";
            chk.DataValueField = "GraId";
            chk.DataBind();
        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <returns></returns>
        public static int GetMaxId()
        {
            // isnull turns the empty-table maximum of null into 0, so the first grade gets sort 1.
            string strSql = "select isnull(max(GraSort),0)+1 from N25_Basic_Grade";
            return db.Scalar(strSql);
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

            // index is the row position on the current grid page, so it must be at least 1, and
            // DataKeys must already have been filled by Main.BindPageData.
            int id = Convert.ToInt32(ngv.DataKeys[index].Value.ToString());
            int preId = Convert.ToInt32(ngv.DataKeys[index - 1].Value.ToString());

            // Both sort values are read and formatted into the SQL before anything runs, so the
            // two updates swap them: if this row (id 5) has sort 3 and the row above (id 2) has
            // sort 2, id 5 gets 2 and id 2 gets 3.
            table.Add(HandleType.Sql, String.Format("Update N25_Basic_Grade set GraSort={0} where GraId={1}", GetN25_Basic_Grade(preId).GraSort, id), "", "");
            table.Add(HandleType.Sql, String.Format("Update N25_Basic_Grade set GraSort={0} where GraId={1}", GetN25_Basic_Grade(id).GraSort, preId), "", "");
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
            // index + 1 must be a row on the same grid page; the last row has no next key.
            int nextId = Convert.ToInt32(ngv.DataKeys[index + 1].Value.ToString());

            table.Add(HandleType.Sql, String.Format("Update N25_Basic_Grade set GraSort={0} where GraId={1}", GetN25_Basic_Grade(nextId).GraSort, id), "", "");
            table.Add(HandleType.Sql, String.Format("Update N25_Basic_Grade set GraSort={0} where GraId={1}", GetN25_Basic_Grade(id).GraSort, nextId), "", "");
            return db.ExecuteSql(table);
        }

        #endregion
    }
}
