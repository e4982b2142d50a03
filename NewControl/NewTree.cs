/*
 * Renders an empty tree container and exposes Ajax-marked methods that read and edit a
 * self-referencing category table. The table and its column names come from string properties kept
 * in ViewState, which return "" when unset. The data methods splice those names into SQL and run
 * it through the db object, which exists only after DriverType is assigned. GetTopCategoryID and
 * GetBottomCategoryID find a neighbour's ID, and the two move methods swap sort values with that
 * neighbour. GetAddHtml and GetModifyHtml build form HTML whose buttons call client functions, and
 * the add and modify methods save the posted values.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Logic;
using NewControl.Handler;
namespace NewControl
{
    /// <summary>
    /// The class keeps only column and table names plus switches in ViewState. All row data is
    /// fetched again on each Ajax call, and none of it is cached in fields.
    /// </summary>
    [ToolboxData("<{0}:NewTree runat=\"server\"></{0}:NewTree>")]
    [AjaxNamespace("Tree")]
    [System.ComponentModel.DefaultProperty("Text")]
    public class NewTree : CompositeControl
    {
        /// <summary>
        /// Starts out null and is assigned only by run(), which only the DriverType setter calls.
        /// Restoring ViewState on a postback does not call property setters, so DriverType has to
        /// be assigned on each request before any data method runs.
        /// </summary>
        IDb db = null;
        public string DriverType
        {
            get
            {
                // Same pattern as every string property here: an unset key reads as "", and the
                // methods test against "" to decide whether an optional clause or column is used.
                object o = ViewState["DriverType"];
                if (o != null)
                    return ViewState["DriverType"].ToString();
                else
                    return "";
            }
            set
            {
                ViewState["DriverType"] = value;
                // The connection object is rebuilt each time the driver name changes, so assigning
                // DriverType again replaces db.
                run();
            }
        }
        private void run()
        {
            // Reads the value straight from ViewState rather than through the getter; the
            // DbFactory result is cast to IDb and kept for all later queries.
            db = (IDb)new Logic.DbFactory().DriverDb(this.ViewState["DriverType"].ToString());
        }
        /// <summary>
        /// 表名 (必选)
        /// </summary>
        public string Table
        {
            get
            {
                // Used verbatim as the table name in every query and insert, so it must be a name
                // the database accepts as written.
                object o = ViewState["Table"];
                if (o != null)
                    return ViewState["Table"].ToString();
                else
                    return "";
            }
            set { ViewState["Table"] = value; }
        }
        /// <summary>
        /// 主键 (必选)
        /// </summary>
        public string CategoryID
        {
            get
            {
                object o = ViewState["CategoryID"];
                if (o != null)
                    return ViewState["CategoryID"].ToString();
                else
                    return "";
            }
            set { ViewState["CategoryID"] = value; }
        }
        /// <summary>
        /// 分类名字 (必选)
        /// </summary>
        public string CategoryName
        {
            get
            {
                object o = ViewState["CategoryName"];
                if (o != null)
                    return ViewState["CategoryName"].ToString();
                else
                    return "";
            }
            set { ViewState["CategoryName"] = value; }
        }
        /// <summary>
        /// 父ID (必选)
        /// </summary>
        public string FatherID
        {
            get
            {
                object o = ViewState["FatherID"];
                if (o != null)
                    return ViewState["FatherID"].ToString();
                else
                    return "";
            }
            set { ViewState["FatherID"] = value; }
        }
        /// <summary>
        /// 排序(可选)
        /// </summary>
        public string Sort
        {
            get
            {
                // When "" the child and category queries get no Order By, and the add methods
                // store no sort value. The move methods, however, always use it and need it set.
                object o = ViewState["Sort"];
                if (o != null)
                    return ViewState["Sort"].ToString();
                else
                    return "";
            }
            set { ViewState["Sort"] = value; }
        }
        /// <summary>
        ///  扩展字段名 以","号分割
        /// </summary>
        public string FieldNames
        {
            get
            {
                object o = ViewState["FieldNames"];
                if (o != null)
                    return ViewState["FieldNames"].ToString();
                else
                    return "";
            }
            set { ViewState["FieldNames"] = value; }
        }
        /// <summary>
        /// 扩展字段  以","号分割
        /// </summary>
        public string Fields
        {
            get
            {
                object o = ViewState["Fields"];
                if (o != null)
                    return ViewState["Fields"].ToString();
                else
                    return "";
            }
            set { ViewState["Fields"] = value; }
        }
        /// <summary>
        /// 扩展字段类型 以","号分割 仅限int,nvarchar,float,ntext,bit
        /// </summary>
        public string FieldTypes
        {
            get
            {
                object o = ViewState["FieldTypes"];
                if (o != null)
                    return ViewState["FieldTypes"].ToString();
                else
                    return "";
            }
            set { ViewState["FieldTypes"] = value; }
        }
        /// <summary>
        /// 是否禁用无权限的分类
        /// </summary>
        public string IsLock
        {
            get
            {
                // Despite the comment, the text is not read as a flag. When not "", it is appended
                // after the parent condition in GetSubCategory and IsChild, so it has to be SQL
                // that continues the WHERE clause, for example a leading "and ..." condition.
                object o = ViewState["IsLock"];
                if (o != null)
                    return ViewState["IsLock"].ToString();
                else
                    return "";
            }
            set { ViewState["IsLock"] = value; }
        }

        /// <summary>
        /// 是否带菜单(可选)
        /// </summary>
        public string IsMenu
        {
            get
            {
                // Compared only against the exact text "True" in OnPreRender; any other value,
                // including "true", selects the script without the menu.
                object o = ViewState["IsMenu"];
                if (o != null)
                    return ViewState["IsMenu"].ToString();
                else
                    return "";
            }
            set { ViewState["IsMenu"] = value; }
        }
        /// <summary>
        /// 是否带选择框
        /// </summary>
        public string IsCheckbox
        {
            get
            {
                // Only the exact text "True" makes OnPreRender emit check=true; everything else
                // emits check=false.
                object o = ViewState["IsCheckbox"];
                if (o != null)
                    return ViewState["IsCheckbox"].ToString();
                else
                    return "";
            }
            set { ViewState["IsCheckbox"] = value; }
        }
        #region 呈现

        protected override void Render(HtmlTextWriter output)
        {

            // Children are rebuilt at render time instead of only through EnsureChildControls, so
            // the output always comes from the current BuildControlHierarchy.
            CreateChildControls();
            base.Render(output);

        }
        protected override void CreateChildControls()
        {
            // Clearing both the controls and their child view state before rebuilding keeps
            // repeated calls from adding a second container literal.
            this.Controls.Clear();
            this.ClearChildViewState();
            BuildControlHierarchy();

        }

        #endregion
        #region 构建html结构界面
        /// <summary>
        /// 构建html结构界面
        /// </summary>
        public void BuildControlHierarchy()
        {
            Literal layout = new Literal();
            // The server output is only this empty div; the id CategoryTree and class TreeMenu are
            // what the registered script and stylesheet target.
            layout.Text = "<div id=\"CategoryTree\" class=\"TreeMenu\"></div>";
            Controls.Add(layout);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {

            // Registration happens on every Load, before base.OnLoad, so the AjaxMethod members
            // below are tied to this live instance with its current property values.
            AjaxManager.Register(typeof(NewTree), this);
            base.OnLoad(e);
        }
        /// <summary>
        /// 获取前移分类ID
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [AjaxMethod()]
        public string GetTopCategoryID(int CategoryID)
        {
            // Picks the sibling just before the given node: same FatherID, largest Sort below the
            // node's Sort. For siblings with Sort 1, 3 and 5, asking for the node at 5 returns the
            // ID of the node at 3.
            string sql = "Select Top 1 " + this.CategoryID + " from " + Table + " where " + Sort + "<(Select " + Sort + " from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString() + ") And " + FatherID + "=(Select " + FatherID + " from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString() + " ) Order By " + Sort + " desc";
            DataTable dr = db.DataTable(sql);
            if (dr.Rows.Count > 0)
            {
                // "stop" means there is nothing to move past: a blank ID, or no earlier sibling,
                // as for the node at Sort 1 in the example above.
                return dr.Rows[0][0].ToString().Trim() == "" ? "stop" : dr.Rows[0][0].ToString().Trim();
            }
            else
            {
                return "stop";
            }
        }

        /// <summary>
        /// 前移改变顺序
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="TopCategoryID"></param>
        /// <returns></returns>
        [AjaxMethod()]
        public string TopMoveUpdate(int CategoryID, int TopCategoryID)
        {
            // Both current sort values are read before anything is written, so the two updates can
            // exchange them.
            string sqlPos = "Select " + Sort + " from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString();
            string sqlPosTop = "Select " + Sort + " from " + Table + " where " + this.CategoryID + "=" + TopCategoryID.ToString();
            DataTable drPos = db.DataTable(sqlPos);
            DataTable drPosTop = db.DataTable(sqlPosTop);
            // If either ID matches no row, nothing is written and the result is "fail".
            if (drPos.Rows.Count > 0 && drPosTop.Rows.Count > 0)
            {
                NewTable newTable = new NewTable();
                // The neighbour gets the moved node's sort value and the moved node gets the
                // neighbour's. With node 8 at Sort 5 and neighbour 4 at Sort 3, node 4 becomes 5
                // and node 8 becomes 3. Both statements go into one NewTable and one ExecuteSql
                // call.
                newTable.Add(HandleType.Sql, "update " + Table + " set " + this.Sort + "=" + drPos.Rows[0][0].ToString() + " where " + this.CategoryID + "=" + TopCategoryID.ToString(), "", "");
                newTable.Add(HandleType.Sql, "update " + Table + " set " + this.Sort + "=" + drPosTop.Rows[0][0].ToString() + " where " + this.CategoryID + "=" + CategoryID + "", "", "");
                // "succ" only when both rows were found and ExecuteSql reports true; a false
                // result falls through to "fail".
                if (db.ExecuteSql(newTable))
                    return "succ";
            }
            return "fail";
        }
        /// <summary>
        /// 获取移动后分类ID
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [AjaxMethod()]
        public string GetBottomCategoryID(int CategoryID)
        {
            // Mirror of GetTopCategoryID: the same FatherID and the smallest Sort above the node's
            // own, so with siblings at 1, 3 and 5 the node at 1 yields the node at 3, and the node
            // at 5 yields "stop".
            string sql = "Select Top 1 " + this.CategoryID + " from " + Table + " where " + Sort + ">(Select " + Sort + " from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString() + ") And " + FatherID + "=(Select " + FatherID + " from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString() + " ) Order By " + Sort + " asc";
            DataTable dr = db.DataTable(sql);
            if (dr.Rows.Count > 0)
            {
                return dr.Rows[0][0].ToString().Trim() == "" ? "stop" : dr.Rows[0][0].ToString().Trim();
            }
            else
            {
                return "stop";
            }
        }

        /// <summary>
        /// 后移改变顺序
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="BottomCategoryID"></param>
        /// <returns></returns>
        [AjaxMethod()]
        public string BottomMoveUpdate(int CategoryID, int BottomCategoryID)
        {
            // Same exchange as TopMoveUpdate with the following sibling. sqlPosTop here holds the
            // neighbour's sort value, despite its name.
            string sqlPos = "Select " + Sort + " from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString();
            string sqlPosTop = "Select " + Sort + " from " + Table + " where " + this.CategoryID + "=" + BottomCategoryID.ToString();
            DataTable drPos = db.DataTable(sqlPos);
            DataTable drPosTop = db.DataTable(sqlPosTop);
            if (drPos.Rows.Count > 0 && drPosTop.Rows.Count > 0)
            {
                NewTable newTable = new NewTable();
                newTable.Add(HandleType.Sql, "update " + Table + " set " + this.Sort + "=" + drPos.Rows[0][0].ToString() + " where " + this.CategoryID + "=" + BottomCategoryID.ToString(), "", "");
                newTable.Add(HandleType.Sql, "update " + Table + " set " + this.Sort + "=" + drPosTop.Rows[0][0].ToString() + " where " + this.CategoryID + "=" + CategoryID + "", "", "");
                if (db.ExecuteSql(newTable))
                    return "succ";
            }
            return "fail";
        }

        private DataTable CreateStructure()
        {
            DataTable TableData = new DataTable();
            // Fixed result shape for GetSubCategory, independent of the configured column names.
            // FatherID is typed as string here while CategoryID is int.
            TableData.Columns.Add(new DataColumn("CategoryID", typeof(int)));
            TableData.Columns.Add(new DataColumn("CategoryName", typeof(string)));
            TableData.Columns.Add(new DataColumn("FatherID", typeof(string)));
            TableData.Columns.Add(new DataColumn("IsChild", typeof(bool)));
            return TableData;
        }

        /// <summary>
        /// 根据分类节点ID获取子类
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public DataTable GetSubCategory(int CategoryID)
        {
            DataTable TableData = CreateStructure();

            DataTable dt = null;
            // The text begins with spaces so it can be appended straight after the parent
            // condition.
            string Sort2 = Sort != "" ? "  Order By " + Sort + " asc" : "";
            if (IsLock != "")
            {
                // IsLock goes between the parent condition and the ordering, separated by a space;
                // the other branch appends the ordering directly.
                dt = db.DataTable("Select * from " + Table + " where " + FatherID + "=" + CategoryID.ToString() + " " + IsLock + Sort2);
            }
            else
            {
                dt = db.DataTable("Select * from " + Table + " where " + FatherID + "=" + CategoryID.ToString() + "" + Sort2);
            }
            // Each child triggers one more count query through IsChild, so a level with n children
            // costs n+1 queries.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                DataRow dr = TableData.NewRow();
                dr["CategoryID"] = dt.Rows[j][this.CategoryID];
                dr["CategoryName"] = dt.Rows[j][CategoryName];
                dr["FatherID"] = dt.Rows[j][this.FatherID];
                // int.Parse throws if the key column's value is not an integer. IsChild is true
                // here when the node has no children of its own, which is the value stored in the
                // IsChild column.
                dr["IsChild"] = IsChild(int.Parse(dt.Rows[j][this.CategoryID].ToString()));
                TableData.Rows.Add(dr);
            }
            return TableData;
        }

        /// <summary>
        /// 判断父分类ID是否存在子类
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public bool IsChild(int CategoryId)
        {
            SubFields sub = new SubFields();
            // Unlike the other queries, the parent ID is passed as a parameter named "@" plus the
            // FatherID column name, with type int.
            sub.Add(FatherID, CategoryId.ToString(), "int", "0");
            int IsChild = 0;
            if (IsLock != "")
                IsChild = db.Scalar("Select count(1) from " + Table + " where " + FatherID + "=@" + FatherID + " " + IsLock, sub);
            else
                IsChild = db.Scalar("Select count(1) from " + Table + " where " + FatherID + "=@" + FatherID + "", sub);
            // The result is inverted relative to the count: a node with rows pointing to it
            // returns false, and a node with none returns true. For example, node 7 with two
            // children gives count 2 and false. DeleteNodeTree and GetSubCategory both rely on
            // this meaning.
            if (IsChild > 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 根据分类ID获取分类名称
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string GetNameByCategoryID(string CategoryID)
        {
            int id;
            // Non-integer input such as "12a" returns "" without touching the database; only the
            // parsed integer reaches the query.
            if (!int.TryParse(CategoryID, out id))
                return "";
            DataTable dt = db.DataTable("Select Top 1 * from " + Table + " where " + this.CategoryID + "=" + id.ToString() + "");
            if (dt.Rows.Count > 0)
            {
                // The value is read by the CategoryName column name, so a configured name missing
                // from the result throws rather than returning "".
                return dt.Rows[0][CategoryName].ToString();
            }
            else
                return "";
        }
        /// <summary>
        /// 根据分类节点ID获取分类
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public DataTable GetCategory(int CategoryID)
        {
            string Sort2 = Sort != "" ? "  Order By " + Sort + " asc" : "";
            // Returns the raw rows with the table's own column names, not the fixed shape of
            // CreateStructure; the Order By is appended even though the key match selects one row.
            DataTable dt = db.DataTable("Select * from " + Table + " where " + this.CategoryID + "=" + CategoryID + "" + Sort2);
            return dt;

        }
        /// <summary>
        /// 根据分类节点ID删除节点
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string DeleteNodeTree(int CategoryID)
        {
            // IsChild false means other rows name this node as parent; such a node is not deleted
            // and the caller gets "Next".
            if (!IsChild(CategoryID))
            {
                return "Next";
            }
            else
            {
                // Only the single row is deleted. This branch is reached only for nodes with no
                // children, so no child rows are left pointing at it.
                string sql = "Delete from " + Table + " where " + this.CategoryID + "=" + CategoryID.ToString() + "";
                bool res = db.ExecuteSql(sql);
                // The result is "True" or "False" from bool.ToString.
                return res.ToString();
            }
        }
        /// <summary>
        /// 根据分类节点ID获取添加界面html源码
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string GetAddHtml(int CategoryID, int FatherID, string str)
        {
            System.Text.StringBuilder str1 = new System.Text.StringBuilder();
            string addtype = "";
            // str sets the label text and is also reused below as the client function name in the
            // add button's onclick. An unknown value is blanked, so the call has no function name
            // in front of its argument list.
            switch (str)
            {
                case "AddFather":
                    addtype = "同级";
                    break;
                case "AddChild":
                    addtype = "子级";
                    break;
                default:
                    addtype = "未知";
                    str = "";
                    break;
            }
            str1.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
            str1.Append("  <tr>");
            str1.AppendFormat("    <td align=\"right\" style=\"width:100px\">{0}</td>", addtype + "分类：");
            str1.Append("    <td>");
            str1.AppendFormat("<input name=\"CategoryName\" type=\"text\" id=\"CategoryName\" value=\"{0}\" size=\"40\" />", "");
            str1.Append("     </td>");
            str1.Append("  </tr>");
            System.Text.StringBuilder strfeil = new System.Text.StringBuilder();
            // Extra fields appear only when all three lists are non-empty. They are matched by
            // position, so FieldNames and FieldTypes need at least as many comma-separated entries
            // as Fields, or indexing throws IndexOutOfRangeException.
            if (Fields != "" && FieldTypes != "" && FieldNames != "")
            {
                string[] FieldNameses = FieldNames.Split(',');
                string[] Fieldses = Fields.Split(',');
                string[] FieldTypeses = FieldTypes.Split(',');
                for (int i = 0; i < Fieldses.Length; i++)
                {
                    // Collects the field names for the button. For Fields "Url,Show" this becomes
                    // "Url,Show," and is trimmed to 'Url,Show' below.
                    strfeil.AppendFormat("{0},", Fieldses[i]);
                    str1.Append("  <tr>");
                    str1.AppendFormat("    <td  align=\"right\">{0}：</td>", FieldNameses[i]);
                    str1.Append("    <td>");
                    // Types other than the five listed produce a labelled row with an empty cell.
                    switch (FieldTypeses[i])
                    {
                        case "int":
                            str1.AppendFormat("<input name=\"{0}\" type=\"text\" id=\"{0}\" value=\"\" size=\"40\" />", Fieldses[i]);
                            break;
                        case "nvarchar":
                            str1.AppendFormat("<input name=\"{0}\" type=\"text\" id=\"{0}\" value=\"\" size=\"40\"/>", Fieldses[i]);
                            break;
                        case "float":
                            str1.AppendFormat("<input name=\"{0}\" type=\"text\" id=\"{0}\" value=\"\" size=\"40\" />", Fieldses[i]);
                            break;
                        case "ntext":
                            str1.AppendFormat("<textarea name=\"{0}\" cols=\"\" rows=\"5\" id=\"{0}\"></textarea>", Fieldses[i]);
                            break;
                        case "bit":
                            str1.AppendFormat("<select name=\"{0}\" id=\"{0}\">", Fieldses[i]);
                            // The select posts "1" or "0", which the add and modify methods turn
                            // into "True" or "False".
                            str1.Append("  <option value=\"1\">是</option>");
                            str1.Append("  <option value=\"0\">否</option>");
                            str1.Append("</select>");
                            break;
                    }
                    str1.Append("     </td>");
                    str1.Append("  </tr>");
                }
            }
            str1.Append("  <tr>");
            str1.AppendFormat("    <td>{0}</td>", "");
            str1.Append("    <td>");
            if (strfeil.ToString() != "")
            {
                // The argument order (CategoryID, FatherID, name, field list) is what the client
                // function receives. The names in the list match the input ids, so their values
                // can be gathered by the same names.
                str1.AppendFormat("<input type=\"button\" value=\"添加\" onclick={0}({1},{2},$('#CategoryName').val(),'{3}') />", str, CategoryID, FatherID, strfeil.ToString().TrimEnd(','));
            }
            else
            {
                str1.AppendFormat("<input type=\"button\" value=\"添加\" onclick={0}({1},{2},$('#CategoryName').val()) />", str, CategoryID, FatherID);
            }
            str1.Append("&nbsp;<input type=\"button\" value=\"关闭\" onclick=\"ShowRemove()\" />");
            str1.Append("     </td>");
            str1.Append("  </tr>");
            str1.Append("</table>");
            return str1.ToString();
        }
        /// <summary>
        /// 根据ID添加节点(同级目录)
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string AddNodeFatherTree(int CategoryID, int FatherID, string CategoryName)
        {
            NewTable newTable = new NewTable();
            SubFields sub = new SubFields();
            string str = "";
            if (Sort != "")
            {
                // The new sort value is one more than the highest Sort in the whole table, not
                // among the siblings, so a new node is ordered after every existing one.
                str = db.Scalar("Select Max(isnull(" + Sort + ",0))+1 from " + Table + "").ToString();
            }
            // The new key is computed rather than taken from the database: with keys up to 9 the
            // row gets 10. It is returned to the caller after the colon.
            int LastID = db.Scalar("Select Max(isnull(" + this.CategoryID + ",0))+1 from " + Table + "");
            sub.Add(this.CategoryID, LastID.ToString(), "int", "0");
            sub.Add(this.CategoryName, CategoryName, "nvarchar", "50");
            // For a same-level node the parent comes from the FatherID argument, so the new node
            // joins the given node's parent. The CategoryID argument does not affect the row.
            sub.Add(this.FatherID, FatherID.ToString(), "int", "0");
            if (Fields != "" && FieldTypes != "" && FieldNames != "")
            {
                string[] Fieldses = Fields.Split(',');
                string[] FieldTypeses = FieldTypes.Split(',');
                for (int i = 0; i < Fieldses.Length; i++)
                {
                    switch (FieldTypeses[i])
                    {
                        case "bit":
                            // Extra field values are read from the posted form under each field's
                            // own name, not from the method arguments; bit fields become "True"
                            // only when the posted value is exactly "1".
                            sub.Add(Fieldses[i], NewControl.Handler.AjaxRequestMethod.req.Form[Fieldses[i]] == "1" ? "True" : "False", FieldTypeses[i], "0");
                            break;
                        default:
                            sub.Add(Fieldses[i], NewControl.Handler.AjaxRequestMethod.req.Form[Fieldses[i]], FieldTypeses[i], "0");
                            break;
                    }
                }
            }
            if (str != "")
            {
                // The Sort column is written only when Sort is configured and a value was computed
                // above.
                sub.Add(Sort, str, "int", "0");
            }
            newTable.Add(Logic.HandleType.Insert, this.Table, sub, "");
            bool res = db.ExecuteSql(newTable);

            // The result is in the form "True:10" or "False:10". The ID is reported even if the
            // insert failed.
            return res.ToString() + ":" + LastID.ToString();

        }
        /// <summary>
        /// 根据ID添加节点(子目录)
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string AddNodeChildTree(int CategoryID, int FatherID, string CategoryName)
        {
            NewTable newTable = new NewTable();
            SubFields sub = new SubFields();
            string str = "";
            if (Sort != "")
            {
                str = db.Scalar("Select Max(isnull(" + Sort + ",0))+1 from " + Table + "").ToString();
            }
            int LastID = db.Scalar("Select Max(isnull(" + this.CategoryID + ",0))+1 from " + Table + "");
            sub.Add(this.CategoryID, LastID.ToString(), "int", "0");
            sub.Add(this.CategoryName, CategoryName, "nvarchar", "50");
            // Unlike AddNodeFatherTree, the parent is the CategoryID argument, so the new row
            // becomes a child of the clicked node. The FatherID argument is not used for the row.
            sub.Add(this.FatherID, CategoryID.ToString(), "int", "0");
            if (Fields != "" && FieldTypes != "" && FieldNames != "")
            {
                string[] Fieldses = Fields.Split(',');
                string[] FieldTypeses = FieldTypes.Split(',');
                for (int i = 0; i < Fieldses.Length; i++)
                {
                    switch (FieldTypeses[i])
                    {
                        case "bit":
                            sub.Add(Fieldses[i], NewControl.Handler.AjaxRequestMethod.req.Form[Fieldses[i]] == "1" ? "True" : "False", FieldTypeses[i], "0");
                            break;
                        default:
                            sub.Add(Fieldses[i], NewControl.Handler.AjaxRequestMethod.req.Form[Fieldses[i]], FieldTypeses[i], "0");
                            break;
                    }
                }
            }
            if (str != "")
            {
                sub.Add(Sort, str, "int", "0");
            }
            newTable.Add(Logic.HandleType.Insert, this.Table, sub, "");
            bool res = db.ExecuteSql(newTable);

            return res.ToString() + ":" + LastID.ToString();
        }
        /// <summary>
        /// 根据分类节点ID获取修改界面html源码
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string GetModifyHtml(int CategoryID)
        {
            // An ID with no matching row makes the method return "" instead of a form.
            DataTable tableData = db.DataTable("Select top 1 * from " + Table + " where " + this.CategoryID + "=" + CategoryID + "");
            if (tableData.Rows.Count > 0)
            {
                System.Text.StringBuilder str1 = new System.Text.StringBuilder();
                str1.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
                str1.Append("  <tr>");
                str1.AppendFormat("    <td style=\"width:100px\" align=\"right\">{0}</td>", "修改分类：");
                str1.Append("    <td>");
                // Stored values are HTML-encoded before being placed in value attributes or
                // textarea content, so quotes and angle brackets in data do not break the markup.
                str1.AppendFormat("<input name=\"CategoryName\" type=\"text\" id=\"CategoryName\" value=\"{0}\" size=\"40\"  />", System.Web.HttpUtility.HtmlAttributeEncode(tableData.Rows[0][CategoryName].ToString()));
                str1.Append("     </td>");
                str1.Append("  </tr>");
                System.Text.StringBuilder strfeil = new System.Text.StringBuilder();
                if (Fields != "" && FieldTypes != "" && FieldNames != "")
                {
                    string[] FieldNameses = FieldNames.Split(',');
                    string[] Fieldses = Fields.Split(',');
                    string[] FieldTypeses = FieldTypes.Split(',');
                    for (int i = 0; i < Fieldses.Length; i++)
                    {
                        strfeil.AppendFormat("{0},", Fieldses[i]);
                        str1.Append("  <tr>");
                        str1.AppendFormat("    <td  align=\"right\">{0}：</td>", FieldNameses[i]);
                        str1.Append("    <td>");
                        switch (FieldTypeses[i])
                        {
                            case "int":
                                str1.AppendFormat("<input name=\"{0}\" type=\"text\" id=\"{0}\" value=\"{1}\" size=\"40\"  />", Fieldses[i], System.Web.HttpUtility.HtmlAttributeEncode(tableData.Rows[0][Fieldses[i]].ToString()));
                                break;
                            case "nvarchar":
                                str1.AppendFormat("<input name=\"{0}\" type=\"text\" id=\"{0}\" value=\"{1}\" size=\"40\" />", Fieldses[i], System.Web.HttpUtility.HtmlAttributeEncode(tableData.Rows[0][Fieldses[i]].ToString()));

                                break;
                            case "float":
                                str1.AppendFormat("<input name=\"{0}\" type=\"text\" id=\"{0}\" value=\"{1}\" size=\"40\"  />", Fieldses[i], System.Web.HttpUtility.HtmlAttributeEncode(tableData.Rows[0][Fieldses[i]].ToString()));

                                break;
                            case "ntext":
                                str1.AppendFormat("<textarea name=\"{0}\" cols=\"\" rows=\"5\" id=\"{0}\">{1}</textarea>", Fieldses[i], System.Web.HttpUtility.HtmlEncode(tableData.Rows[0][Fieldses[i]].ToString()));

                                break;
                            case "bit":
                                str1.AppendFormat("<select name=\"{0}\" id=\"{0}\">", Fieldses[i]);
                                // A bit column's value converts to the text "True" or "False", so
                                // the check selects the matching option and anything else selects
                                // 否.
                                if (tableData.Rows[0][Fieldses[i]].ToString() == "True")
                                {
                                    str1.Append("  <option value=\"1\" selected=\"selected\">是</option>");
                                    str1.Append("  <option value=\"0\">否</option>");
                                }
                                else
                                {
                                    str1.Append("  <option value=\"1\">是</option>");
                                    str1.Append("  <option value=\"0\" selected=\"selected\">否</option>");
                                }
                                str1.Append("</select>");
                                break;
                        }
                        str1.Append("     </td>");
                        str1.Append("  </tr>");
                    }
                }
                str1.Append("  <tr>");
                str1.AppendFormat("    <td>{0}</td>", "");
                str1.Append("    <td>");
                if (strfeil.ToString() != "")
                {
                    // The modify call passes only the ID, the name and the field list; the field
                    // values themselves are posted as form fields that ModifyNodeTree reads by
                    // name.
                    str1.Append("<input type=\"button\" value=\"修改\" onclick=\"Modify(" + CategoryID + ",$('#CategoryName').val(),'" + strfeil.ToString().TrimEnd(',') + "')\" />");
                }
                else
                {
                    str1.Append("<input type=\"button\" value=\"修改\" onclick=\"Modify(" + CategoryID + ",$('#CategoryName').val())\" />");
                }
                str1.Append("&nbsp;<input type=\"button\" value=\"关闭\" onclick=\"ShowRemove()\" />");
                str1.Append("     </td>");
                str1.Append("  </tr>");
                str1.Append("</table>");
                return str1.ToString();
            }
            else
                return "";
        }
        /// <summary>
        /// 根据分类节点ID修改节点名称
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        [NewControl.Handler.AjaxMethod()]
        public string ModifyNodeTree(int CategoryID, string CategoryName)
        {
            NewTable newTable = new NewTable();
            SubFields sub = new SubFields();
            // Only the name and the extra fields are updated; the parent and the sort position
            // stay as they are.
            sub.Add(this.CategoryName, CategoryName, "nvarchar", "50");
            if (Fields != "" && FieldTypes != "" && FieldNames != "")
            {
                string[] Fieldses = Fields.Split(',');
                string[] FieldTypeses = FieldTypes.Split(',');
                for (int i = 0; i < Fieldses.Length; i++)
                {
                    switch (FieldTypeses[i])
                    {
                        case "bit":
                            sub.Add(Fieldses[i], NewControl.Handler.AjaxRequestMethod.req.Form[Fieldses[i]] == "1" ? "True" : "False", FieldTypeses[i], "0");
                            break;
                        default:
                            sub.Add(Fieldses[i], NewControl.Handler.AjaxRequestMethod.req.Form[Fieldses[i]], FieldTypeses[i], "0");
                            break;
                    }
                }
            }
            // The WHERE text is built as the key column name, "=" and the integer ID, for example
            // "ID=8" when the key column is ID.
            newTable.Add(Logic.HandleType.Update, Table, sub, string.Format(this.CategoryID + "={0}", CategoryID));
            bool res = db.ExecuteSql(newTable);
            return res.ToString();
        }
        #region Css
        /// <summary>
        /// header的Css样式
        /// </summary>
        public string HeaderCssClass
        {
            get
            {
                // A direct cast, so the getter returns null when the value is unset, unlike the ""
                // returned by the other properties.
                return (string)ViewState["_HeaderCssClass.NewTree"];
            }
            set
            {
                ViewState["_HeaderCssClass.NewTree"] = value;
            }
        }
        #endregion
        #region 设置
        protected override void OnPreRender(EventArgs e)
        {
            #region Css

            // Setting any HeaderCssClass value only stops the built-in stylesheet from being
            // linked; the value itself is not used anywhere else here.
            if (string.IsNullOrEmpty(HeaderCssClass))
            {
                string str1 = "<link href='" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.NewTree.css") + "' rel='stylesheet' type='text/css' />\r";
                string key1 = "NewTreecss";
                // The literal's ID doubles as a marker, so several trees on one page add the
                // stylesheet once. Without a server-side head, no stylesheet is added.
                if (this.Page.Header != null && this.Page.Header.FindControl(key1) == null)
                {
                    var css = new Literal();
                    css.ID = key1;
                    css.Text = str1;
                    this.Page.Header.Controls.Add(css);
                }
            }
            string sb = "<script type=\"text/javascript\">";
            if (IsCheckbox == "True")
            {
                sb += " var check=true;";
            }
            else
            {
                sb += " var check=false;";
            }
            sb += "</script>\r";
            // Page-level startup scripts with a fixed key are emitted once per page. The check and
            // sgif globals are registered before the tree script, so they are defined when that
            // script runs.
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "NewTreeCheck", string.Format("{0}", sb), false);
            string strgif = "<script type=\"text/javascript\"> var sgif=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.css.s.gif") + "\";</script>\r";
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "NewTreeGif", string.Format("{0}", strgif), false);
            string sb1 = "";
            if (IsMenu == "True")
            {
                // Exactly one of the two embedded scripts is registered, under its own key,
                // depending on whether IsMenu is the text "True".
                sb1 = "<script src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.NewTree.js") + "\" type=\"text/javascript\"></script>\r";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "NewTree", string.Format("{0}", sb1), false);
            }
            else
            {
                sb1 = "<script src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.NewTreeNoMenu.js") + "\" type=\"text/javascript\"></script>\r";
                this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "NewTreeNoMenu", string.Format("{0}", sb1), false);
            }



            #endregion
            base.OnPreRender(e);
        }
        #endregion

    }
}
