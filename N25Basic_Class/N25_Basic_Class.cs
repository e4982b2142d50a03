/*
 * Stores, edits, lists and reorders classes, each tied to a grade row through ClaGraId, for
 * ASP.NET WebForms pages. An instance only carries one row's values, and every operation is a
 * static method that goes through one shared database handle. Writes are queued as commands on a
 * NewTable and sent in a single ExecuteSql call, so a batch insert or delete is built fully before
 * anything runs. Display order comes from joining the grade table and sorting by GraSort, then
 * ClaSort. GetMaxId assigns ClaSort on insert, and MoveUp and MoveDown swap it between
 * neighbouring rows.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;

using Logic;
using Sharing;

using System.Web.UI.WebControls;

namespace N25Basic_Class
{
    /// <summary>
    /// [类名] N25_Basic_Class 
    /// [用途] 班级管理
    /// [编写时间] 2011-05-28 09:09:17
    /// </summary>
    public class N25_Basic_Class : Main
    {
        #region 类的私有成员变量
        private int _ClaId;
        private int _ClaGraId;
        private string _ClaName;
        private DateTime _ClaDate;
        /// <summary>
        /// The position used for ordering classes within the lists. Insert fills it from GetMaxId
        /// rather than from the instance, and Update leaves it untouched.
        /// </summary>
        private int _ClaSort;
        private string _ClaCode;

        /// <summary>
        /// Created once when the type is first used and shared by every static method here, so all
        /// class queries go through the same named connection.
        /// </summary>
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        #endregion
        #region 类的公共属性
        /// <summary>
        /// [属性] ClaId 
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public int ClaId
        {
            set { this._ClaId = value; }
            get { return this._ClaId; }
        }
        /// <summary>
        /// [属性] ClaGraId 
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public int ClaGraId
        {
            set { this._ClaGraId = value; }
            get { return this._ClaGraId; }
        }
        /// <summary>
        /// [属性] ClaName 
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public string ClaName
        {
            set { this._ClaName = value; }
            get { return this._ClaName; }
        }
        /// <summary>
        /// [属性] ClaDate 
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public DateTime ClaDate
        {
            set { this._ClaDate = value; }
            get { return this._ClaDate; }
        }
        /// <summary>
        /// [属性] ClaSort 
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public int ClaSort
        {
            set { this._ClaSort = value; }
            get { return this._ClaSort; }
        }
        public string ClaCode
        {
            set { this._ClaCode = value; }
            get { return this._ClaCode; }
        }

        #endregion
        #region 获取最大编号
        /// <summary>
        /// [方法] GetMaxId 获取最大编号
        /// [用途] 获取最大编号
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static int GetMaxId()
        {
            // isnull turns the NULL MAX of an empty table into 0, so the first class gets 1. With
            // sorts 1, 2 and 5 present, the result is 6. The value is the next free ClaSort, not a
            // row identifier.
            string strSql = "select isnull(max(ClaSort),0)+1 from N25_Basic_Class";
            return db.Scalar(strSql);
        }
        #endregion
        #region 添加
        /// <summary>
        /// [方法] Insert 添加
        /// [用途] 添加
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Insert(N25_Basic_Class src)
        {
            NewTable table = new NewTable();
            SubFields sub = new SubFields();
            sub.Add("ClaGraId", Convert.ToString(src.ClaGraId), "int", "0");
            sub.Add("ClaName", src.ClaName, "nvarchar", "50");
            sub.Add("ClaCode", src.ClaCode, "nvarchar", "50");
            // The new class is placed after all existing ones by taking the next sort value; any
            // ClaSort set on src is not used.
            sub.Add("ClaSort", GetMaxId().ToString(), "int", "0");
            table.Add(HandleType.INSERT, "N25_Basic_Class", sub, "");

            // The queued INSERT runs through one call, and the returned bool comes straight from
            // ExecuteSql.
            return db.ExecuteSql(table);
        }
        /// <summary>
        /// [方法] Insert 添加
        /// [用途] 添加
        /// [编写时间] 2011-08-18 11:03:50 修改于 2011-05-28 09:09:17
        /// </summary>
        public static bool Insert(NewControl.NewGridView ngv)
        {
            // Builds one INSERT for each grid row whose grade and name are both filled, reading
            // the GraId dropdown and the ClaName and ClaCode text boxes of that row, and sends
            // them all in one ExecuteSql call. list holds the names already seen in this
            // submission and compares by name alone, whatever the grade.
            ArrayList list = new ArrayList();
            NewTable table = new NewTable();
            for (int i = 0; i < ngv.Rows.Count; i++)
            {
                SubFields sub = new SubFields();
                // FindControl looks the controls up by their IDs in the row template. If a row
                // lacks one of them, FindControl returns null and the .Text access below throws.
                DropDownList GraId = (DropDownList)ngv.Rows[i].FindControl("GraId");
                TextBox ClaName = (TextBox)ngv.Rows[i].FindControl("ClaName");
                TextBox ClaCode = (TextBox)ngv.Rows[i].FindControl("ClaCode");

                // DropDownList.Text is the selected value, so a selection whose value is blank or
                // only spaces trims to empty and the whole row is skipped. A row with an empty
                // name is skipped the same way.
                if (GraId.Text.Trim() != "" && ClaName.Text.Trim() != "")
                {
                    if (!list.Contains(ClaName.Text.Trim()))
                    {
                        list.Add(ClaName.Text.Trim());
                    }
                    else
                    {
                        utils.JsAlert("抱歉！班级不重复！");
                    }
                    SubFields sf = new SubFields();
                    sf.Add("ClaGraId", GraId.Text.Trim(), "nvarchar", "50");
                    sf.Add("ClaName", ClaName.Text.Trim(), "nvarchar", "50");
                    // Counts stored classes with the same grade and name as this row, binding both
                    // as parameters instead of splicing the typed text into the SQL.
                    int count = db.Scalar("select count(1) from N25_Basic_Class where ClaGraId=@ClaGraId "//年级
                        + " And ClaName=@ClaName ", sf);
                    if (count > 0)
                    {
                        // The message joins the selected grade's display text directly with the
                        // trimmed class name.
                        utils.JsAlert("抱歉!您输入的班级名称为：" + GraId.SelectedItem.Text + "" + ClaName.Text.Trim() + " 已经存在!");
                    }

                    // Unlike Insert(src), this path adds no ClaSort field for the row.
                    sub.Add("ClaGraId", Convert.ToString(GraId.Text.Trim()), "int", "0");
                    sub.Add("ClaName", ClaName.Text.Trim(), "nvarchar", "50");
                    sub.Add("ClaCode", ClaCode.Text.Trim(), "nvarchar", "50");
                    table.Add(HandleType.INSERT, "N25_Basic_Class", sub, "");
                }
            }
            // If no row passed the filter, table reaches ExecuteSql holding no commands.
            return db.ExecuteSql(table);
        }
        #endregion
        #region 修改
        /// <summary>
        /// [方法] Update 修改
        /// [用途] 修改
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Update(N25_Basic_Class src, int id)
        {
            // Rewrites the grade, name and code of the row whose ClaId equals id. ClaSort is not
            // included, so the class keeps its place in the ordering.
            NewTable table = new NewTable();

            SubFields sub = new SubFields();
            sub.Add("ClaGraId", Convert.ToString(src.ClaGraId), "int", "0");
            sub.Add("ClaName", src.ClaName, "nvarchar", "50");
            sub.Add("ClaCode", src.ClaCode, "nvarchar", "50");
            table.Add(HandleType.UPDATE, "N25_Basic_Class", sub, String.Format("ClaId={0}", id));

            return db.ExecuteSql(table);
        }
        #endregion
        #region 删除
        /// <summary>
        /// [方法] Delete 删除
        /// [用途] 删除
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Delete(int id)
        {
            NewTable table = new NewTable();

            // A delete passes no fields; the where clause selects the row by ClaId.
            table.Add(HandleType.DELETE, "N25_Basic_Class", "", String.Format("ClaId={0}", id));

            return db.ExecuteSql(table);
        }
        /// <summary>
        /// [方法] Delete 删除
        /// [用途] 删除
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Delete(string[] ids)
        {
            // Queues one DELETE for each id that parses as an integer and runs them together.
            // Entries such as an empty string or letters are skipped by TryParse rather than
            // raising an error.
            NewTable table = new NewTable();
            for (int i = 0; i < ids.Length; i++)
            {
                int claId;
                if (!int.TryParse(ids[i], out claId)) continue;
                // Looks for student change records that point at this class through ChaClaId.
                // claId is an int, so only a number is put into the SQL text.
                int count = db.Scalar("select count(1) from N25_Student_Change where ChaClaId=" + claId + "");
                if (count > 0)
                {
                    // The alert is raised once for each selected class that still has student
                    // change records.
                    utils.JsAlert("抱歉!您不可以删除所选班级!班级下存在学生相关信息!");
                }
                table.Add(HandleType.DELETE, "N25_Basic_Class", "", String.Format("ClaId={0}", claId));
            }
            return db.ExecuteSql(table);
        }
        #endregion
        #region 显示数据列表
        /// <summary>
        /// [方法] BindPageData 显示数据列表
        /// [用途] 显示数据列表
        /// [编写时间] 2011-05-28 09:56:37
        /// </summary>
        public static void BindPageData(N25_Basic_Class src, NewControl.NewGridView ngv, NewControl.NewPagerSub nps)
        {
            SubFields sub = new SubFields();
            StringBuilder strSql = new StringBuilder();

            // A ClaGraId of 0 means no grade filter. The parameter and the extra condition are
            // added only for a non-zero grade: for example, 3 appends "And ClaGraId=@ClaGraId"
            // with @ClaGraId bound to 3.
            if (src.ClaGraId != 0)
            {
                sub.Add("ClaGraId", Convert.ToString(src.ClaGraId), "int", "0");
                strSql.Append(" And ClaGraId=@ClaGraId ");
            }

            // The where text joins each class to its grade so that GraSort can lead the order, and
            // the table list names both tables. MoveUp and MoveDown read the grid's DataKeys as
            // ClaId values, so they rely on the grid being keyed on ClaId.
            Main.BindPageData(
                db,
                "",
                 ngv,
                 nps,
                "1=1 And N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId " + strSql.ToString(),
                "order by GraSort asc,ClaSort asc",
                "N25_Basic_Class,N25_Basic_Grade",
                "ClaId",
                 sub);
        }
        #endregion
        #region 显示单条记录
        /// <summary>
        /// [方法] GetN25_Basic_Class 显示单条记录
        /// [用途] 显示单条记录
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static N25_Basic_Class GetN25_Basic_Class(int id)
        {
            // When no row matches, the new instance is returned with ClaId, ClaGraId and ClaSort
            // at 0 and null strings, so a ClaId of 0 marks a miss.
            N25_Basic_Class src = new N25_Basic_Class();

            string strSql = "select * from N25_Basic_Class where ClaId={0}";
            strSql = String.Format(strSql, id);
            DataRow dr = db.DataRow(strSql.ToString());
            if (dr != null)
            {
                // Each column is turned into text and parsed back. A NULL column gives an empty
                // string, which Convert.ToInt32(string) rejects with a FormatException.
                src.ClaId = Convert.ToInt32(dr["ClaId"].ToString());
                src.ClaGraId = Convert.ToInt32(dr["ClaGraId"].ToString());
                src.ClaName = dr["ClaName"].ToString();
                src.ClaCode = dr["ClaCode"].ToString();
                src.ClaSort = Convert.ToInt32(dr["ClaSort"].ToString());
            }
            return src;
        }
        #endregion
        #region 判断是否存在
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Exist(string ClaName, int ClaGraId)
        {
            // Counts the classes in the given grade that have exactly this name; any count above
            // zero gives true.
            string strSql = "select count(1) from N25_Basic_Class where ClaName=@ClaName And ClaGraId=@ClaGraId";
            SubFields sub = new SubFields();
            sub.Add("ClaName", ClaName, "nvarchar", "50");
            sub.Add("ClaGraId", ClaGraId.ToString(), "int", "0");

            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Exist(string ClaName, int ClaGraId, int ClaId)
        {
            // Same check, but it ignores the row with the given ClaId so that a class being edited
            // does not match itself. Keeping ClaId 4's own name yields false unless another class
            // in that grade has that name.
            string strSql = "select count(1) from N25_Basic_Class where ClaName=@ClaName And ClaGraId=@ClaGraId And ClaId<>@ClaId";
            SubFields sub = new SubFields();
            sub.Add("ClaName", ClaName, "nvarchar", "50");
            sub.Add("ClaGraId", ClaGraId.ToString(), "int", "0");
            sub.Add("ClaId", ClaId.ToString(), "int", "0");

            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        /// <summary>
        /// [方法] Exist 判断是否存在
        /// [用途] 判断是否存在
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static bool Exist(int ClaGraId)
        {
            // True when at least one class belongs to the grade, whatever its name.
            string strSql = "select count(1) from N25_Basic_Class where ClaGraId=@ClaGraId";
            SubFields sub = new SubFields();
            sub.Add("ClaGraId", ClaGraId.ToString(), "nvarchar", "50");

            return db.Scalar(strSql, sub) > 0 ? true : false;
        }
        #endregion
        #region 绑定列表菜单
        /// <summary>
        /// [方法] GetDropList 绑定列表菜单
        /// [用途] 绑定列表菜单
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static void GetDropList(DropDownList ddl)
        {
            // Lists every class with its grade name, in the same GraSort-then-ClaSort order as the
            // paged list.
            string strSql = "select GraName,ClaId,ClaName from N25_Basic_Grade,N25_Basic_Class where N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId order by GraSort asc,ClaSort asc";
            DataTable DT = db.DataTable(strSql);
            ddl.Items.Clear();
            // The first item has a single space as its value, so a page can detect "nothing
            // chosen" by trimming the selected value.
            ddl.Items.Add(new ListItem("=班级=", " "));
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                // The display text is the grade name followed directly by the class name with no
                // separator, and the value is ClaId.
                ddl.Items.Add(new ListItem(DT.Rows[i]["GraName"].ToString() + DT.Rows[i]["ClaName"].ToString(), DT.Rows[i]["ClaId"].ToString()));
            }
        }
        /// <summary>
        /// Fills a CheckBoxList from the same query but adds no heading item, so every entry is a
        /// real class.
        /// </summary>
        public static void GetDropList(CheckBoxList ddl)
        {
            string strSql = "select GraName,ClaId,ClaName from N25_Basic_Grade,N25_Basic_Class where N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId order by GraSort asc,ClaSort asc";
            DataTable DT = db.DataTable(strSql);
            ddl.Items.Clear();
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(DT.Rows[i]["GraName"].ToString() + DT.Rows[i]["ClaName"].ToString(), DT.Rows[i]["ClaId"].ToString()));
            }
        }
        /// <summary>
        /// [方法] GetDropList 绑定列表菜单
        /// [用途] 绑定列表菜单
        /// [编写时间] 2011-09-01 09:00:45
        /// </summary>
        public static void GetDropList(DropDownList ddl, int GraId)
        {
            // GraId is an int, so the appended condition holds just a number. A grade with no
            // classes leaves the dropdown with only the heading item.
            string strSql = "select GraName,ClaId,ClaName from N25_Basic_Grade,N25_Basic_Class where N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId " + " And ClaGraId=" + GraId.ToString() + " order by GraSort asc,ClaSort asc";
            DataTable DT = db.DataTable(strSql);
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("=班级=", " "));
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(DT.Rows[i]["GraName"].ToString() + DT.Rows[i]["ClaName"].ToString(), DT.Rows[i]["ClaId"].ToString()));
            }
        }
        /// <summary>
        /// Grade-filtered version for a CheckBoxList, again without a heading item; a grade with no
        /// classes leaves the list empty.
        /// </summary>
        public static void GetDropList(CheckBoxList ddl, int GraId)
        {
            string strSql = "select GraName,ClaId,ClaName from N25_Basic_Grade,N25_Basic_Class where N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId " + " And ClaGraId=" + GraId.ToString() + " order by GraSort asc,ClaSort asc";
            DataTable DT = db.DataTable(strSql);
            ddl.Items.Clear();
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(DT.Rows[i]["GraName"].ToString() + DT.Rows[i]["ClaName"].ToString(), DT.Rows[i]["ClaId"].ToString()));
            }
        }
        /// <summary>
        /// [方法] GetDropList 绑定列表菜单
        /// [用途] 绑定列表菜单
        /// [编写时间] 2011-05-28 09:09:17
        /// </summary>
        public static void GetDropList(ListBox ddl)
        {
            // ListBox version of the unfiltered dropdown fill, including the heading item.
            string strSql = "select GraName,ClaId,ClaName from N25_Basic_Grade,N25_Basic_Class where N25_Basic_Grade.GraId=N25_Basic_Class.ClaGraId order by GraSort asc,ClaSort asc";
            DataTable DT = db.DataTable(strSql);
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem("=班级=", " "));
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                ddl.Items.Add(new ListItem(DT.Rows[i]["GraName"].ToString() + DT.Rows[i]["ClaName"].ToString(), DT.Rows[i]["ClaId"].ToString()));
            }
        }
        #endregion
        #region 编辑上移和下移
        /// <summary>
        /// [方法] 上移
        /// [用途] 上移
        /// [编写时间] 2011-08-29 00:12:27
        /// </summary>
        public static bool MoveUp(int index, NewControl.NewGridView ngv)
        {
            // Swaps ClaSort between the grid row at index and the row above it. Both
            // GetN25_Basic_Class calls run while the commands are built, before ExecuteSql, so
            // each UPDATE carries the other row's original value. If ClaId 7 has sort 3 and ClaId
            // 5 above it has sort 2, 7 gets 2 and 5 gets 3. index must be at least 1 so that index
            // - 1 names a real row.
            NewTable table = new NewTable();
            int src1 = Convert.ToInt32(ngv.DataKeys[index].Value.ToString());
            int src2 = Convert.ToInt32(ngv.DataKeys[index - 1].Value.ToString());
            table.Add(HandleType.CMD, string.Format("Update N25_Basic_Class set ClaSort={0} where ClaId={1}"
                , N25_Basic_Class.GetN25_Basic_Class(src2).ClaSort, src1), "", "");
            table.Add(HandleType.CMD, string.Format("Update N25_Basic_Class set ClaSort={0} where ClaId={1}"
                , N25_Basic_Class.GetN25_Basic_Class(src1).ClaSort, src2), "", "");
            
            return db.ExecuteSql(table);
        }
        /// <summary>
        /// [方法] 下移
        /// [用途] 下移
        /// [编写时间] 2011-08-29 00:12:27
        /// </summary>
        public static bool MoveDown(int index, NewControl.NewGridView ngv)
        {
            // Mirror of MoveUp using the row below, so index + 1 must be a real row. Both sort
            // values are read before either update runs, so the two rows exchange their sorts.
            NewTable table = new NewTable();
            int src1 = Convert.ToInt32(ngv.DataKeys[index].Value.ToString());
            int src2 = Convert.ToInt32(ngv.DataKeys[index + 1].Value.ToString());
            table.Add(HandleType.CMD, string.Format("Update N25_Basic_Class set ClaSort={0} where ClaId={1}"
                , N25_Basic_Class.GetN25_Basic_Class(src2).ClaSort, src1), "", "");
            table.Add(HandleType.CMD, string.Format("Update N25_Basic_Class set ClaSort={0} where ClaId={1}"
                , N25_Basic_Class.GetN25_Basic_Class(src1).ClaSort, src2), "", "");
            
            return db.ExecuteSql(table);
        }
        #endregion
    }
}
