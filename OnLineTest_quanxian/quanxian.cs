/*
 * Builds ASP.NET TreeView hierarchies from flat DataTables in which each row names its parent's
 * id: knowledge points, paper categories, departments, posts and classes. It also collects the ids
 * of a whole subtree into one comma-separated string. Every builder filters the table by parent id
 * through the shared dv field, adds one node per matching row, then recurses with that row's own
 * id, so one call with the starting parent id builds the whole tree. Variants differ only in node
 * content: a name with a 选择 link that calls a page script function, a plain name linking to
 * NavigateUrl in the if_Right target, or a plain name. The Dell_ methods append into the substr
 * accumulator and do not reset it, so a caller needs it empty before each collection.
 */
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace OnLineTest_quanxian
{
    public partial class quanxian
    {
        /// <summary>
        /// Each builder call reassigns this field at every recursion level. Each foreach keeps
        /// enumerating the view it started with, so the loops are unaffected. After a build,
        /// though, the field holds the view of the last call made, not the top-level filter.
        /// </summary>
        public DataView dv;

        /// <summary>
        /// Turns a cell value into text and HTML-encodes it, so a name containing &lt; or &amp;
        /// shows as text inside the node markup. A DBNull cell gives an empty string; a null
        /// reference throws.
        /// </summary>
        private static string HtmlText(object value)
        {
            return HttpUtility.HtmlEncode(value.ToString());
        }

        /// <summary>
        /// 去掉HTML标签，只留文字（列表和Word里显示题目用）
        /// </summary>
        public static string ParseTags(string html)
        {
            // Removes every run from a < to the next >. For example, "<p>a<b>b</b></p>" becomes
            // "ab", and "a < b > c" becomes "a  c". A < with no later > is kept, and null is
            // treated as empty, so the result is never null.
            return System.Text.RegularExpressions.Regex.Replace(html ?? "", "<[^>]*>", "");
        }

        /// <summary>
        /// 删除Word生成文档时留下的临时文件（~$文件名）
        /// </summary>
        public void delwenjian(string path, HttpContext context)
        {
            // Builds the lock-file name beside the document. For example, C:\docs\paper.doc gives
            // C:\docs\~$paper.doc.
            string tmp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), "~$" + System.IO.Path.GetFileName(path));
            // A missing lock file is not an error; the method then does nothing.
            if (System.IO.File.Exists(tmp))
                System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Encodes for two layers at once. JavaScript encoding comes first, so quotes and
        /// backslashes in the value cannot end the single-quoted argument of the choose functions.
        /// Attribute encoding comes second, because the result sits inside a double-quoted onclick
        /// attribute that the browser decodes before it runs the script.
        /// </summary>
        private static string ChooseArg(object value)
        {
            return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(value.ToString()));
        }

    #region 知识点树
        /// <summary>
        /// Builds the knowledge-point tree with a 选择 link on every node. When node is null, the
        /// rows become top-level TreeView nodes; otherwise they become children of node. The table
        /// must form a tree: a row that is its own ancestor makes the recursion never end.
        /// </summary>
        public void CreateTree_Knowledge(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            // The int is appended as text, so parentID 5 gives the filter [KidParentID]=5, which
            // selects the direct children of row 5.
            dv.RowFilter = "[KidParentID]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                // Only the first call passes a null node. Every recursive call passes the node
                // just created, so from the second level down, nodes go into ChildNodes.
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    // The node text is a small table: the encoded name, then a red link that calls
                    // the page function choose with the name and the KId. The Value keeps the raw
                    // id for server-side use.
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["K_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["K_Name"]) + "','" + ChooseArg(dr["KId"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["KId"].ToString();
                    treeView.Nodes.Add(nodes);
                    // KId must parse as an int. A DBNull or non-numeric id throws FormatException
                    // before any children of this row are added.
                    CreateTree_Knowledge(int.Parse(dr["KId"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    // Same markup as the top level, except that child links also carry the class
                    // a10.
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["K_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["K_Name"]) + "','" + ChooseArg(dr["KId"]) + "')\" " + "class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["KId"].ToString();
                    node.ChildNodes.Add(nodex);
                    CreateTree_Knowledge(int.Parse(dr["KId"].ToString()), nodex, dt, treeView, page);
                }
            }
        }

        /// <summary>
        /// Same recursive build as CreateTree_Knowledge, but the link calls choose_1, and child
        /// links get no a10 class. This lets a second picker on a page tell its selections apart.
        /// </summary>
        public void CreateTree_Knowledge_1(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page) {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[KidParentID]=" + parentID;
            foreach (DataRowView dr in dv) {
                if (node == null) {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["K_Name"]) + "</td><td>" + "<a  onclick=\"choose_1('" + ChooseArg(dr["K_Name"]) + "','" + ChooseArg(dr["KId"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["KId"].ToString();
                    treeView.Nodes.Add(nodes);
                    CreateTree_Knowledge_1(int.Parse(dr["KId"].ToString()), nodes, dt, treeView, page);
                }
                else {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["K_Name"]) + "</td><td>" + "<a  onclick=\"choose_1('" + ChooseArg(dr["K_Name"]) + "','" + ChooseArg(dr["KId"]) + "')\" " + " style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["KId"].ToString();
                    node.ChildNodes.Add(nodex);
                    CreateTree_Knowledge_1(int.Parse(dr["KId"].ToString()), nodex, dt, treeView, page);
                }
            }
        }

        /// <summary>
        /// Builds the knowledge-point tree as plain navigation links. Each node opens NavigateUrl
        /// in the if_Right target, with the node's id as the kid parameter.
        /// </summary>
        public void CreateTree_Knowledge_add(int parentID, TreeNode node, DataTable dt, TreeView treeView, string NavigateUrl, Page page) {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[KidParentID]=" + parentID;
            foreach (DataRowView dr in dv) {
                if (node == null) {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["K_Name"]);
                    nodes.Value = dr["KId"].ToString();
                    nodes.Target = "if_Right";
                    // For example, with NavigateUrl Edit.aspx and KId 7, the link is
                    // Edit.aspx?kid=7&state=1. Because ? is appended directly, NavigateUrl must
                    // not already hold a query string.
                    nodes.NavigateUrl = NavigateUrl + "?kid=" + dr["KId"].ToString() + "&state=1";
                    treeView.Nodes.Add(nodes);
                    CreateTree_Knowledge_add(int.Parse(dr["KId"].ToString()), nodes, dt, treeView, NavigateUrl, page);
                }
                else {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["K_Name"]);
                    nodex.Value = dr["KId"].ToString();
                    nodex.Target = "if_Right";
                    nodex.NavigateUrl = NavigateUrl + "?kid=" + dr["KId"].ToString() + "&state=1";
                    node.ChildNodes.Add(nodex);
                    CreateTree_Knowledge_add(int.Parse(dr["KId"].ToString()), nodex, dt, treeView, NavigateUrl, page);
                }
            }
        }
        /// <summary>
        /// Collects the KId of every descendant of parentID, in depth-first order with a trailing
        /// comma; parentID itself is not included. Example: with rows 1 (parent 0), 2 (parent 1)
        /// and 3 (parent 0), a call with 0 yields "1,2,3,". The same holds only if substr started
        /// empty.
        /// </summary>
        public string Dell_Knowledge_Tree(int parentID, DataTable dt)
        {
            dv = new DataView(dt);
            dv.RowFilter = "[KidParentID]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                // Both branches append the id and then descend, so the starting level is handled
                // like any deeper one.
                if (parentID == 0)
                {
                    substr.Append(dr["KId"].ToString() + ",");
                    // The string returned by the recursive call is ignored; the child ids reach
                    // the caller only through the shared substr.
                    Dell_Knowledge_Tree(int.Parse(dr["KId"].ToString()), dt);
                }
                else
                {
                    substr.Append(dr["KId"].ToString() + ",");
                    Dell_Knowledge_Tree(int.Parse(dr["KId"].ToString()), dt);
                }
            }
            // Returns everything substr now holds, including any text that was in it before this
            // call.
            return substr.ToString();
        }

    #endregion
        #region 试卷类别树
        /// <summary>
        /// Builds the paper-category tree with a 选择 link that calls choose with Lid_name and Lid.
        /// It uses the same recursion and root/child rules as the knowledge-point builder, with the
        /// parent column LidParentId.
        /// </summary>
        public void CreateTree_paperleibie(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            // Selects the categories whose LidParentId equals the given id. With 0, it picks rows
            // stored with parent 0.
            dv.RowFilter = "[LidParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["Lid_name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Lid_name"]) + "','" + ChooseArg(dr["Lid"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["Lid"].ToString();
                    treeView.Nodes.Add(nodes);
                    CreateTree_paperleibie(int.Parse(dr["Lid"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["Lid_name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Lid_name"]) + "','" + ChooseArg(dr["Lid"]) + "')\" " + "class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["Lid"].ToString();
                    node.ChildNodes.Add(nodex);
                    // Lid must parse as an int, or FormatException stops the build partway
                    // through.
                    CreateTree_paperleibie(int.Parse(dr["Lid"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        /// <summary>
        /// Builds the paper-category tree as navigation links into if_Right, one link per node.
        /// </summary>
        public void CreateTree_paperleibie_add(int parentID, TreeNode node, DataTable dt, TreeView treeView, string NavigateUrl, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[LidParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["Lid_name"]);
                    nodes.Value = dr["Lid"].ToString();
                    nodes.Target = "if_Right";
                    // The query key is kid here as well. The target page therefore reads a
                    // category id from kid, for example List.aspx?kid=12&state=1.
                    nodes.NavigateUrl = NavigateUrl + "?kid=" + dr["Lid"].ToString() + "&state=1";
                    treeView.Nodes.Add(nodes);
                    CreateTree_paperleibie_add(int.Parse(dr["Lid"].ToString()), nodes, dt, treeView, NavigateUrl, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["Lid_name"]);
                    nodex.Value = dr["Lid"].ToString();
                    nodex.Target = "if_Right";
                    nodex.NavigateUrl = NavigateUrl + "?kid=" + dr["Lid"].ToString() + "&state=1";
                    node.ChildNodes.Add(nodex);
                    CreateTree_paperleibie_add(int.Parse(dr["Lid"].ToString()), nodex, dt, treeView, NavigateUrl, page);
                }
            }
        }
        /// <summary>
        /// Collects the Lid of every descendant category as "id,id,...," through the shared substr,
        /// using the same depth-first order as Dell_Knowledge_Tree. Nothing is appended when the
        /// category has no children.
        /// </summary>
        public string Dell_paperleibie_Tree(int parentID, DataTable dt)
        {
            dv = new DataView(dt);
            dv.RowFilter = "[LidParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (parentID == 0)
                {
                    substr.Append(dr["Lid"].ToString() + ",");
                    Dell_paperleibie_Tree(int.Parse(dr["Lid"].ToString()), dt);
                }
                else
                {
                    substr.Append(dr["Lid"].ToString() + ",");
                    Dell_paperleibie_Tree(int.Parse(dr["Lid"].ToString()), dt);
                }
            }
            return substr.ToString();
        }
        #endregion
        #region 部门树
        /// <summary>
        /// Builds the department tree as navigation links. Each Dep_id goes into the kid parameter
        /// of NavigateUrl, and each link opens in the if_Right target.
        /// </summary>
        public void CreateTree_N25_User_Dep_add(int parentID, TreeNode node, DataTable dt, TreeView treeView, string NavigateUrl, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            // Departments hang off DepParentId. A department whose parent id matches no Dep_id is
            // never reached from the starting id.
            dv.RowFilter = "[DepParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["Dep_Name"]);
                    nodes.Value = dr["Dep_id"].ToString();
                    nodes.Target = "if_Right";
                    nodes.NavigateUrl = NavigateUrl + "?kid=" + dr["Dep_id"].ToString() + "&state=1";
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_Dep_add(int.Parse(dr["Dep_id"].ToString()), nodes, dt, treeView, NavigateUrl, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["Dep_Name"]);
                    nodex.Value = dr["Dep_id"].ToString();
                    nodex.Target = "if_Right";
                    nodex.NavigateUrl = NavigateUrl + "?kid=" + dr["Dep_id"].ToString() + "&state=1";
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_Dep_add(int.Parse(dr["Dep_id"].ToString()), nodex, dt, treeView, NavigateUrl, page);
                }
            }
        }
        /// <summary>
        /// Builds the department tree with 选择 links that pass Dep_Name and Dep_id to the page
        /// function choose. Child links get the class a10.
        /// </summary>
        public void CreateTree_N25_User_Dep(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[DepParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["Dep_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Dep_Name"]) + "','" + ChooseArg(dr["Dep_id"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["Dep_id"].ToString();
                    treeView.Nodes.Add(nodes);
                    // The recursion descends depth-first, so a department's whole subtree is
                    // attached before its next sibling is processed.
                    CreateTree_N25_User_Dep(int.Parse(dr["Dep_id"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["Dep_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Dep_Name"]) + "','" + ChooseArg(dr["Dep_id"]) + "')\" " + "class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["Dep_id"].ToString();
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_Dep(int.Parse(dr["Dep_id"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        /// <summary>
        /// Returns the Dep_id values under parentID, comma-terminated, accumulated in substr in
        /// depth-first order. Example: if department 4 has children 8 and 9, a call with 4 on an
        /// empty substr gives "8,9,".
        /// </summary>
        public string Dell_N25_User_Dep_Tree(int parentID, DataTable dt)
        {
            dv = new DataView(dt);
            dv.RowFilter = "[DepParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (parentID == 0)
                {
                    substr.Append(dr["Dep_id"].ToString() + ",");
                    Dell_N25_User_Dep_Tree(int.Parse(dr["Dep_id"].ToString()), dt);
                }
                else
                {
                    substr.Append(dr["Dep_id"].ToString() + ",");
                    Dell_N25_User_Dep_Tree(int.Parse(dr["Dep_id"].ToString()), dt);
                }
            }
            return substr.ToString();
        }

        /// <summary>
        /// Builds a department tree whose nodes show only the encoded name, with no link and no
        /// navigation URL. Clicking a node therefore uses the TreeView's default select behaviour,
        /// and the id is read from Value.
        /// </summary>
        public void CreateTree_N25_User_Dep_SQ(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[DepParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["Dep_Name"]);
                    nodes.Value = dr["Dep_id"].ToString();
                    treeView.Nodes.Add(nodes);
                    // The root and child branches differ only in where the node is added.
                    CreateTree_N25_User_Dep_SQ(int.Parse(dr["Dep_id"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["Dep_Name"]);
                    nodex.Value = dr["Dep_id"].ToString();
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_Dep_SQ(int.Parse(dr["Dep_id"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        #endregion

        #region  岗位树
        /// <summary>
        /// Builds the post tree as navigation links. Each GwID is passed as kid to NavigateUrl, and
        /// each link opens in the if_Right target.
        /// </summary>
        public void CreateTree_N25_User_GangWei_add(int parentID, TreeNode node, DataTable dt, TreeView treeView, string NavigateUrl, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            // Posts hang off GwParentId. The starting parentID selects the first level shown.
            dv.RowFilter = "[GwParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["Gw_Name"]);
                    nodes.Value = dr["GwID"].ToString();
                    nodes.Target = "if_Right";
                    nodes.NavigateUrl = NavigateUrl + "?kid=" + dr["GwID"].ToString() + "&state=1";
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_GangWei_add(int.Parse(dr["GwID"].ToString()), nodes, dt, treeView, NavigateUrl, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["Gw_Name"]);
                    nodex.Value = dr["GwID"].ToString();
                    nodex.Target = "if_Right";
                    nodex.NavigateUrl = NavigateUrl + "?kid=" + dr["GwID"].ToString() + "&state=1";
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_GangWei_add(int.Parse(dr["GwID"].ToString()), nodex, dt, treeView, NavigateUrl, page);
                }
            }
        }
        /// <summary>
        /// Builds the post tree with 选择 links that pass Gw_Name and GwID to choose. Child links
        /// carry the class a10.
        /// </summary>
        public void CreateTree_N25_User_GangWei(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[GwParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["Gw_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Gw_Name"]) + "','" + ChooseArg(dr["GwID"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["GwID"].ToString();
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_GangWei(int.Parse(dr["GwID"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["Gw_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Gw_Name"]) + "','" + ChooseArg(dr["GwID"]) + "')\" " + "class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["GwID"].ToString();
                    node.ChildNodes.Add(nodex);
                    // GwID must be an int, because it is parsed to become the parent filter of the
                    // next level.
                    CreateTree_N25_User_GangWei(int.Parse(dr["GwID"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        /// <summary>
        /// Collects every descendant GwID below parentID as a comma-terminated list in substr.
        /// Example: post 2 with children 5 and 6, where 5 has child 11, gives "5,11,6,".
        /// </summary>
        public string Dell_N25_User_GangWei_Tree(int parentID, DataTable dt)
        {
            dv = new DataView(dt);
            dv.RowFilter = "[GwParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (parentID == 0)
                {
                    substr.Append(dr["GwID"].ToString() + ",");
                    Dell_N25_User_GangWei_Tree(int.Parse(dr["GwID"].ToString()), dt);
                }
                else
                {
                    substr.Append(dr["GwID"].ToString() + ",");
                    Dell_N25_User_GangWei_Tree(int.Parse(dr["GwID"].ToString()), dt);
                }
            }
            return substr.ToString();
        }
        /// <summary>
        /// Builds the same post tree as CreateTree_N25_User_GangWei, but the links call choose1.
        /// Two post pickers can then share one page and route their selections to different
        /// handlers.
        /// </summary>
        public void CreateTree_N25_User_GangWei1(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[GwParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["Gw_Name"]) + "</td><td>" + "<a  onclick=\"choose1('" + ChooseArg(dr["Gw_Name"]) + "','" + ChooseArg(dr["GwID"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["GwID"].ToString();
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_GangWei1(int.Parse(dr["GwID"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["Gw_Name"]) + "</td><td>" + "<a  onclick=\"choose1('" + ChooseArg(dr["Gw_Name"]) + "','" + ChooseArg(dr["GwID"]) + "')\" " + "class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["GwID"].ToString();
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_GangWei1(int.Parse(dr["GwID"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        /// <summary>
        /// Builds the post tree with the encoded name only, and sets Value to GwID, so server code
        /// reads the selected post from the node's Value.
        /// </summary>
        public void CreateTree_N25_User_GangWei_SQ(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[GwParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["Gw_Name"]);
                    nodes.Value = dr["GwID"].ToString();
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_GangWei_SQ(int.Parse(dr["GwID"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["Gw_Name"]);
                    nodex.Value = dr["GwID"].ToString();
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_GangWei_SQ(int.Parse(dr["GwID"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        #endregion

        #region 班级树
        /// <summary>
        /// Builds the class tree as navigation links. Each Ema_id goes into kid on NavigateUrl, and
        /// each link opens in the if_Right target.
        /// </summary>
        public void CreateTree_N25_User_Ema_add(int parentID, TreeNode node, DataTable dt, TreeView treeView, string NavigateUrl, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            // Classes hang off EmaParentId. For example, parentID 3 selects the rows with
            // EmaParentId 3.
            dv.RowFilter = "[EmaParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = HtmlText(dr["Ema_Name"]);
                    nodes.Value = dr["Ema_id"].ToString();
                    nodes.Target = "if_Right";
                    nodes.NavigateUrl = NavigateUrl + "?kid=" + dr["Ema_id"].ToString() + "&state=1";
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_Ema_add(int.Parse(dr["Ema_id"].ToString()), nodes, dt, treeView, NavigateUrl, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = HtmlText(dr["Ema_Name"]);
                    nodex.Value = dr["Ema_id"].ToString();
                    nodex.Target = "if_Right";
                    nodex.NavigateUrl = NavigateUrl + "?kid=" + dr["Ema_id"].ToString() + "&state=1";
                    node.ChildNodes.Add(nodex);
                    CreateTree_N25_User_Ema_add(int.Parse(dr["Ema_id"].ToString()), nodex, dt, treeView, NavigateUrl, page);
                }
            }
        }
        /// <summary>
        /// Builds the class tree with 选择 links that pass Ema_Name and Ema_id to choose. Child links
        /// get the class a10.
        /// </summary>
        public void CreateTree_N25_User_Ema(int parentID, TreeNode node, DataTable dt, TreeView treeView, Page page)
        {
            string imagePath = page.Server.MapPath("~/images/");
            dv = new DataView(dt);
            dv.RowFilter = "[EmaParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (node == null)
                {
                    TreeNode nodes = new TreeNode();
                    nodes.Text = "<table><tr><td>" + HtmlText(dr["Ema_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Ema_Name"]) + "','" + ChooseArg(dr["Ema_id"]) + "')\" " + " style='cursor: pointer;color:Red;' >选择</a></td></tr></table>";
                    nodes.Value = dr["Ema_id"].ToString();
                    treeView.Nodes.Add(nodes);
                    CreateTree_N25_User_Ema(int.Parse(dr["Ema_id"].ToString()), nodes, dt, treeView, page);
                }
                else
                {
                    TreeNode nodex = new TreeNode();
                    nodex.Text = "<table><tr><td>" + HtmlText(dr["Ema_Name"]) + "</td><td>" + "<a  onclick=\"choose('" + ChooseArg(dr["Ema_Name"]) + "','" + ChooseArg(dr["Ema_id"]) + "')\" " + "class='a10' style='cursor: pointer;color:Red;'>选择</a></td></tr></table>";
                    nodex.Value = dr["Ema_id"].ToString();
                    node.ChildNodes.Add(nodex);
                    // Recursion stops at a class with no children, because its filter then matches
                    // no rows.
                    CreateTree_N25_User_Ema(int.Parse(dr["Ema_id"].ToString()), nodex, dt, treeView, page);
                }
            }
        }
        /// <summary>
        /// Returns every descendant Ema_id under parentID, comma-terminated, through substr. If
        /// parentID has no children, this call appends nothing and returns whatever substr already
        /// held.
        /// </summary>
        public string Dell_N25_User_Ema_Tree(int parentID, DataTable dt)
        {
            dv = new DataView(dt);
            // Only direct children match here. Deeper levels are reached through the recursive
            // calls below.
            dv.RowFilter = "[EmaParentId]=" + parentID;
            foreach (DataRowView dr in dv)
            {
                if (parentID == 0)
                {
                    substr.Append(dr["Ema_id"].ToString() + ",");
                    Dell_N25_User_Ema_Tree(int.Parse(dr["Ema_id"].ToString()), dt);
                }
                else
                {
                    substr.Append(dr["Ema_id"].ToString() + ",");
                    Dell_N25_User_Ema_Tree(int.Parse(dr["Ema_id"].ToString()), dt);
                }
            }
            return substr.ToString();
        }
        #endregion
    }
}
