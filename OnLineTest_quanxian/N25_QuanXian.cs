/*
 * Builds and saves menu permissions kept in the quanxian menu table for three kinds of holders:
 * single users in N25_User_Manage, departments in N25_Dep_Manage and roles in N25_Role_Manage.
 * Each read path loads the whole menu table and walks it recursively from parent 0. The walk
 * writes an HTML checkbox tree into the shared str buffer and checks the boxes that match the
 * holder's stored rows. Each save path deletes the holder's rows, walks the same tree again, reads
 * the posted checkboxes by the names the read path gave them, and runs the SQL gathered in sqlstr.
 * Walk state (Zoor_Id, child_Id, the counters, dv) lives in fields, so two walks overlapping on
 * one instance would mix their state. load_qx and load_man_nav separately produce a JSON menu and
 * HTML navigation items for one person.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;



namespace OnLineTest_quanxian
{
    public class N25_QuanXian
    {
        /// <summary>
        /// HTML buffer shared by BuildPermissionTree, CreateTree_Dep and CreateTree_role. Every
        /// recursion level appends to it and returns its whole text, so the get_ entry methods
        /// empty it before they start a walk.
        /// </summary>
        private StringBuilder str = new StringBuilder();
        /// <summary>
        /// SQL text gathered by the three save walks. It is only appended to in this class, so
        /// statements from every save walk run on the same instance stay in it.
        /// </summary>
        private StringBuilder sqlstr = new StringBuilder();
        /// <summary>
        /// Each recursive call replaces this with a new filtered view. A caller's foreach keeps
        /// enumerating the view it started with, so the reassignment inside a nested call does not
        /// disturb the outer loop.
        /// </summary>
        private DataView dv;
        /// <summary>
        /// Full menu table loaded by the get_ and save_ entry methods and passed down to the walks.
        /// </summary>
        private System.Data.DataTable dt;
        /// <summary>
        /// Every query and statement in the class goes through this one instance.
        /// </summary>
        private DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        /// <summary>
        /// Position of a page under the current sub-item in the user tree. It is reset at each
        /// sub-item and used to start extra rows in the HTML.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Same role as count, for the department tree in CreateTree_Dep.
        /// </summary>
        int count3 = 0;
        /// <summary>
        /// Same role as count, for the role tree in CreateTree_role.
        /// </summary>
        int count1 = 0;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. For
            // example, O'Neil becomes O''Neil. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///读取权限菜单加载页面导航
        /// </summary>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string load_qx(string teaid)
        {
            // The result stays empty when no N25_Teachar_Basic row matches, when Tea_type is
            // neither "1" nor "0", or when the menu query returns no rows.
            StringBuilder m_str = new StringBuilder();
            //判断选择人员是教师还是学生
            System.Data.DataTable cc = db.DataTable("select Tea_type from  N25_Teachar_Basic where TeaId='" + SqlText(teaid) + "' ");
            string sql;
            System.Data.DataTable dt;
            // Only the first matching row's Tea_type is used to pick the branch.
            if (cc.Rows.Count > 0)
            {
                if (cc.Rows[0]["Tea_type"].ToString()=="1")
                {
                    //查询学生权限
                    sql = "select a.menuName as xm,quanxian.menuName as zxm,quanxian.menuUrl as url,a.men_title from quanxian a left join quanxian on quanxian.menuParentID=a.menuID  where a.menuParentID=0";
                    // For type "1", every top-level menu (menuParentID 0) is paired with each of
                    // its children by the left join, so a top item without children still gives
                    // one row with empty child columns. The aliases xm, zxm, url, men_title fill
                    // BuildJson's first four columns in that order.
                    dt = db.DataTable(sql);

                    if (dt.Rows.Count > 0)
                    {
                        // BuildJson does not read the table name; it always writes the fixed key
                        // "student".
                        dt.TableName = "student";
                        m_str.Append(BuildJson(dt,teaid));
                    }

                }
                else if (cc.Rows[0]["Tea_type"].ToString() == "0")
                {
                    // For type "0", only the sub-items assigned to this person in N25_User_Manage
                    // are read, with kk holding the name of each one's top-level item. menuID is a
                    // fifth column that BuildJson never reads, but it still takes part in the
                    // distinct.
                    sql = "select distinct  (select distinct menuName from quanxian where menuID=a.user_mainid  ) as kk,menuName,menuUrl,men_title,menuID  from N25_User_Manage a inner join quanxian on menuID=user_partid  where user_teaid='" + SqlText(teaid) + "' ";
                    dt = db.DataTable(sql);

                    if (dt.Rows.Count > 0)
                    {
                        dt.TableName = "student";
                        m_str.Append(BuildJson(dt, teaid));
                    }

                }

            }
            
            return m_str.ToString();
        }

        /// <summary>
        /// /将数据表转换为json字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public string BuildJson(System.Data.DataTable dt,string t)
        {
            // Output shape is {"student":[{"tea0":…,"tea1":…,"tea2":…,"tea3":…},…]}, one object
            // per row, in indented form. For example, a row (Exams, Scores, score.aspx, Teaching)
            // becomes {"tea0":"Exams","tea1":"Scores","tea2":"score.aspx","tea3":"Teaching"}. The
            // parameter t is not read.
            NetServ.Net.Json.JsonWriter Jw = new NetServ.Net.Json.IndentedJsonWriter();
            NetServ.Net.Json.JsonObject Jo = new NetServ.Net.Json.JsonObject();
            NetServ.Net.Json.JsonArray Ja = new NetServ.Net.Json.JsonArray();
            NetServ.Net.Json.JsonObject Job;
            // With zero rows the array is empty and the result is {"student":[]}. load_qx never
            // calls this with zero rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Job = new NetServ.Net.Json.JsonObject();
                // Only columns 0 to 3 are written, so the table needs at least four columns. Null
                // cells come out as empty strings, because DBNull.ToString returns "".
                for (int j = 0; j < 4; j++)
                {
                    Job.Add("tea" + j + "", dt.Rows[i][j].ToString());
                }
                Ja.Add(Job);
            }
            Jo.Add("student", Ja);
            Jo.Write(Jw);
            return Jw.ToString();
        }

        /// <summary>
        /// 加载权限页面的主菜单
        /// </summary>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string load_man_nav(string teaid)
        {
            // Produces one <ul><li> element per distinct men_title. Each element's onclick passes
            // its own id and the title to the client function list_sub_nav. The result is empty
            // when the person is not found or has no titles.
            StringBuilder m_str = new StringBuilder();
            //判断选择人员是教师还是学生
            System.Data.DataTable cc = db.DataTable("select Tea_type from  N25_Teachar_Basic where TeaId='" + SqlText(teaid) + "' ");
            if (cc.Rows.Count > 0)
            {
                if (cc.Rows[0]["Tea_type"].ToString() == "1")
                {
                    //查询学生权限
                    System.Data.DataTable dt = db.DataTable("select distinct men_title from  quanxian  where menuParentID=0");
                    if (dt.Rows.Count > 0)
                    {
                        int ii = 0;
                        // Rows are written from last to first while ii counts up. With three
                        // titles, the third row gets man_nav_1 and the first row gets man_nav_3.
                        for (int i = dt.Rows.Count - 1; i >= 0; i--)
                        {
                            ii++;
                            m_str.Append("<ul><li id='man_nav_" + ii + "'"+"  onclick=list_sub_nav(id,'" + dt.Rows[i]["men_title"].ToString() + "') class='bg_image'>" + dt.Rows[i]["men_title"].ToString() + "</li></ul>");
                        }

                    }
                }
                else if (cc.Rows[0]["Tea_type"].ToString() == "0")
                {
                    // Titles of the top-level items assigned to this person, reached through
                    // user_mainid. An assignment whose user_mainid has no menu row gives a null
                    // title, which ToString turns into an empty list item.
                    System.Data.DataTable dt = db.DataTable("select distinct men_title from N25_User_Manage left join quanxian on menuID=user_mainid  where user_teaid='" + SqlText(teaid) + "'");
                    if (dt.Rows.Count > 0)
                    {
                        int ii = 0;
                        for (int i = dt.Rows.Count - 1; i >= 0; i--)
                        {
                            ii++;
                            m_str.Append("<ul><li id='man_nav_" + ii + "'" + "  onclick=list_sub_nav(id,'" + dt.Rows[i]["men_title"].ToString() + "') class='bg_image'>" + dt.Rows[i]["men_title"].ToString() + "</li></ul>");
                        }       
                    }
                }
            }
            return m_str.ToString();
        }
        public string get_quanxian(string teaid)
        {
            // The menu table is loaded once and filtered in memory during the walk. Stored
            // assignments are still queried once per node.
            dt = db.DataTable("select * from quanxian ");
            // str is shared across recursion levels, so it must be emptied here or the previous
            // tree's HTML would lead the result.
            str.Remove(0, str.Length);
            // The id "00" skips the walk and gets an empty table shell.
            if (teaid != "00")
            {
                // Returns the full contents of str built by the whole recursion. The return values
                // of the inner recursive calls are ignored.
                return BuildPermissionTree(0, dt, teaid);
            }
            else
            {
                return "<table><tr><td></td></tr></table>";
            }
        }

        /// <summary>
        /// 权限菜单通过用户权限限读取用户角色
        /// </summary>
        /// <param name="parentID"></param>
        /// <param name="dt"></param>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string BuildPermissionTree(Int32 parentID, System.Data.DataTable dt, string teaid)
        {
            System.Web.UI.Page page = System.Web.HttpContext.Current.Handler as System.Web.UI.Page;
            dv = new System.Data.DataView(dt);
            // Filters numerically on menuParentID. A node with no children gives an empty view,
            // which ends that branch of the recursion.
            dv.RowFilter = @"[menuParentID]=" + parentID;
            int cc = 0;
            foreach (DataRowView drv in dv)
            {               
                // parentID 0 marks a top-level item. Deeper rows are split by comparing their
                // parent to Zoor_Id: a direct child of the current top item is a sub-item, and
                // anything else is a page.
                if (parentID == 0)
                {
                    cc = cc + 1;
                    string check = "";
                    // The top-level box is checked when the user has any row with this item as
                    // user_mainid.
                    System.Data.DataTable f = db.DataTable("select * from N25_User_Manage where user_mainid='" + drv["menuID"].ToString() + "' and user_teaid='" + SqlText(teaid) + "'");
                    if (f.Rows.Count > 0)
                    {
                        check = "checked='true' value='true' ";
                    }
                    else
                    {
                        check = " value='false'";
                    }
                    // Opens the top-level block: a checkbox named zoor_{menuID}, two anchors with
                    // the same name for hide and show, and a div whose id is the menuID holding an
                    // inner table. Descendants are written into that table, and the closing tags
                    // are added after the recursion returns.
                    str.Append("<div  style='padding:0px' class='panel'>"
                    + "<table border='0' cellpadding='1' cellspacing='1'"
                         + "style='background-color:#4499EE;'width='100%';>"
                            + "<tr>"
                                 + "<td style='width:15px'>"
                                     + "<input   type='checkbox'  " + check + " id='zoor_" + drv["menuID"].ToString()
                    + "' name='zoor_" + drv["menuID"].ToString() + "'   onclick=selectCheckBoxes('" + drv["menuID"].ToString() + "',this.checked,this)  style='cursor:pointer;'/>"
                                 + "</td>"
                                 + "<td style='height:35px'>"
                                 + "<a id='hide_" + drv["menuID"].ToString() + "' onclick='ll_hide(" + drv["menuID"].ToString() + ")' style='font-size:large; font-style:normal;  font-family:仿宋_GB2312; font-weight:bold;cursor:pointer; '>" + drv["menuName"].ToString()
                                 + "</a>"
                                 + "<a  id='show_" + drv["menuID"].ToString() + "' onclick='ll_show(" + drv["menuID"].ToString() + ")' style='font-size:large; font-style:normal;  font-family:仿宋_GB2312; font-weight:bold;display:none;cursor:pointer; '>" + drv["menuName"].ToString()
                                 + "</a>"
                                 + "</td>"
                             + "</tr>"
                         + "</table> <div style='padding-left:30px;padding-top:3px' id=" + drv["menuID"].ToString() + ">"
                            + "<table border='0' cellpadding='1' cellspacing='1'"
                                + "style='padding:10px;'    >");
                    // Must be set before recursing, so that the children can recognise themselves
                    // as sub-items of this top item.
                    Zoor_Id = drv["menuID"].ToString();
                    BuildPermissionTree(int.Parse(drv["menuID"].ToString()), dt, teaid);
                    str.Append("</table></div></div>");
                }
                else
                {
                    string check = "";
                    // True only for direct children of the current top item. Pages have a sub-item
                    // as their parent, so they fall to the else branch, and so does any deeper
                    // level.
                    if (Zoor_Id == drv["menuParentID"].ToString())
                    {
                        // Reset for each sub-item, so the row-break test counts only that
                        // sub-item's pages.
                        count = 0;
                        // The sub-item is checked when a row matches it as user_partid under this
                        // top item for this user.
                        System.Data.DataTable f = db.DataTable("select * from N25_User_Manage where user_partid='" + drv["menuID"].ToString() + "' and user_mainid='" + drv["menuParentID"].ToString() + "' and user_teaid='" + SqlText(teaid) + "'  ");
                        if (f.Rows.Count > 0)
                        {
                            check = "checked='true' value='true'";
                        }
                        else
                        {
                            check = " value='false'";
                        }
                        str.Append("<tr><td align='left' ><table border='0' cellpadding='0' cellspacing='0'  >"
                                 + "<tr>"
                                        + "<td style='background-color:#8EC2F5;height:30px' align='left' width='120px'>"
                                              + "<input type='checkbox' " + check + " style='cursor:pointer;' onclick=list_chick_1(this," + drv["menuParentID"].ToString() + "," + drv["menuID"].ToString() + ") id='ck_" + drv["menuID"].ToString() + "' name='ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString()
                                            + "'/> " + drv["menuName"].ToString() + "");
                        // menuParentID here is the top-level id, so child_Id equals Zoor_Id. It is
                        // used in the page checkbox names and queries below.
                        child_Id = drv["menuParentID"].ToString();
                        BuildPermissionTree(int.Parse(drv["menuID"].ToString()), dt, teaid);
                        str.Append("</td></tr></table></td></tr>");
                    }
                    else
                    {
                        // The page is checked only when a row matches page, sub-item, top item and
                        // user together.
                        System.Data.DataTable f = db.DataTable("select * from N25_User_Manage where user_page='" + drv["menuID"].ToString() + "'and user_partid='" + drv["menuParentID"].ToString() + "' and user_mainid='" + child_Id + "' and user_teaid='" + SqlText(teaid) + "' ");
                        if (f.Rows.Count > 0)
                        {
                            check = "checked='true' value='true'";
                        }
                        else
                        {
                            check = " value='false'";
                        }
                        count++;
                        // The 11th, 21st, 31st and 41st page under one sub-item write a <tr> with
                        // an empty leading cell before their own cell, and add </tr> after their
                        // subtree. For example, with 12 pages, page 11 is wrapped in such a row
                        // and pages 1–10 and 12 are not.
                        if (count == 11 || count == 21 || count == 31 || count == 41)
                        {
                            str.Append("<tr><td style='background-color:#8EC2F5;height:30px' align='left' width='120px' ></td>");
                        }
                        // The posted name is child_{top}_{page}, which is what the save walk looks
                        // up. The id child_{sub} is the same for all pages of one sub-item.
                        str.Append("<td align='left'style='height:30px;width:95px;border-right: darkgray 1px solid; border-top: darkgray 1px solid;  border-bottom: darkgray 1px solid;'   >"
                        + "<input style='cursor:pointer;' type='checkbox' " + check + " id='child_" + drv["menuParentID"].ToString() + "' onclick='child_check(this," + child_Id + "," + drv["menuParentID"].ToString() + ")' name='child_" + child_Id + "_" + drv["menuID"].ToString()
                     + "'/>" + drv["menuName"].ToString() + "");
                        // Rows below page level are visited here too and use the same child_Id and
                        // counter.
                        BuildPermissionTree(int.Parse(drv["menuID"].ToString()), dt, teaid);
                        if (count == 11 || count == 21 || count == 31 || count == 41)
                        {
                            str.Append("</tr>");
                        }
                    }
                }
            }
            return str.ToString();
        }


        /// <summary>
        /// 权限菜单通过用户权限限保存用户角色
        /// </summary>
        /// <param name="parentID"></param>
        /// <param name="dt"></param>
        /// <param name="page"></param>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string CreateTree_save(Int32 parentID, System.Data.DataTable dt, System.Web.UI.Page page, string teaid)
        {
            // Mirrors BuildPermissionTree's traversal and checkbox names, but adds SQL statements
            // to sqlstr instead of HTML. Top-level items add no statement of their own; rows come
            // from leaf sub-items and pages.
            dv = new System.Data.DataView(dt);
            dv.RowFilter = @"[menuParentID]=" + parentID;
            int cc = 0;
            foreach (DataRowView drv in dv)
            {
                if (parentID == 0)
                {
                    cc = cc + 1;
                    string check = "";
                    string checked_str = "";
                    // Browsers post only checked checkboxes, so a missing key leaves check empty.
                    // A posted value other than "true" is treated the same way.
                    if (page.Request.Form["zoor_" + drv["menuID"].ToString() + ""] != null)
                    {
                        check = page.Request.Form["zoor_" + drv["menuID"].ToString() + ""].ToString();
                    }
                    checked_str = "";
                    if (check == "true")
                    {
                        checked_str = "checked='true' value='true'";
                    }
                    else
                    {
                        checked_str = " value='false'";
                    }
                    // Set before recursing, for the same level test the read walk uses.
                    Zoor_Id = drv["menuID"].ToString();
                    CreateTree_save(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                }
                else
                {
                    string check = "";
                    if (Zoor_Id.ToString() == drv["menuParentID"].ToString())
                    {
                        check = "";
                        // Children are counted in the database rather than in dt. Each sub-item
                        // costs one query.
                        System.Data.DataTable coo = db.DataTable("select count(*) from quanxian where menuParentID='" + drv["menuID"].ToString() + "' ");
                        int cout_sql = int.Parse(coo.Rows[0][0].ToString());
                        // A sub-item that has pages stores nothing itself; only its checked pages
                        // produce rows.
                        if (cout_sql > 0)
                        {
                            if (page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""] != null)
                            {
                                check = page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""].ToString();
                            }
                            string checked_str = "";
                            if (check == "true")
                            {
                                checked_str = "checked='true' value='true'";
                            }
                            else
                            {
                                checked_str = " value='false'";
                            }
                        }
                        else
                        {
                            if (page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""] != null)
                            {
                                check = page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""].ToString();
                                if (check == "true")
                                {
                                    // Leaf sub-item row: user_partid and user_page both hold the
                                    // sub-item id, with an empty user_action. For example, top 3
                                    // and sub-item 12 give ('id','3','12','12','').
                                    sqlstr.Append("insert into N25_User_Manage (user_teaid,user_mainid,user_partid,user_page,user_action)values('" + SqlText(teaid) + "','" + Zoor_Id.ToString() + "','" + drv["menuID"].ToString() + "','" + drv["menuID"].ToString() + "','')");
                                }
                                else
                                {
                                }
                            }
                        }
                        // child_Id becomes the top-level id, so the pages below can rebuild the
                        // names child_{top}_{page}.
                        child_Id = drv["menuParentID"].ToString();
                        z_xm_id = drv["menuID"].ToString();
                        CreateTree_save(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                    }
                    else
                    {
                        check = "";
                        string checked_str = "";
                        if (page.Request.Form["child_" + child_Id + "_" + drv["menuID"].ToString() + ""] != null)
                        {
                            check = page.Request.Form["child_" + child_Id + "_" + drv["menuID"].ToString() + ""].ToString();
                            if (check == "true")
                            {
                                checked_str = "checked='true' value='true'";
                                // Page row: user_mainid is the top item, user_partid the sub-item,
                                // user_page the page, and user_action the escaped menu name.
                                sqlstr.Append("insert into N25_User_Manage (user_teaid,user_mainid,user_partid,user_page,user_action)values('" + SqlText(teaid) + "','" + Zoor_Id.ToString() + "','" + drv["menuParentID"].ToString() + "','" + drv["menuID"].ToString() + "','" + SqlText(drv["menuName"].ToString()) + "')");
                            }
                            else
                            {
                                checked_str = " value='false'";
                            }
                        }
                        CreateTree_save(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                    }
                }
            }
            // Returns everything sqlstr holds, including statements added on this instance before
            // this walk.
            return sqlstr.ToString();
        }


        /// <summary>
        /// 保存菜单权限
        /// </summary>
        /// <param name="teaid"></param>
        /// <param name="page"></param>
        public void save_qx(string teaid, System.Web.UI.Page page)
        {
            // Deletes first because the walk only produces inserts. The old rows are gone before
            // the new batch runs, whatever its outcome.
            db.ExecuteSql("delete from N25_User_Manage where user_teaid='" + SqlText(teaid) + "'");
            dt = db.DataTable("select * from quanxian ");
            // All inserts come back as one string and are run in a single ExecuteSql call.
            string sql = CreateTree_save(0, dt, page, teaid);
            // A false return leads to the first script, which also calls get_quanxian() on the
            // client. Any other return shows only the second alert.
            if (db.ExecuteSql(sql) == false)
            {
                page.ClientScript.RegisterStartupScript(typeof(string), "fds", "<script>alert('权限添加成功!!!');get_quanxian()</script>");
            }
            else
            {
                page.ClientScript.RegisterStartupScript(typeof(string), "fds", "<script>alert('权限添加失败!!!');</script>");
            }
        }

        //...............................系...............................权...................................限...............需..............................................................................//

        /// <summary>
        /// 读取部门权限菜单
        /// </summary>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string get_quanxian_Dep(string teaid)
        {
            // Same as get_quanxian, but the id is a department id and the tree reads department
            // assignments.
            dt = db.DataTable("select * from quanxian ");
            str.Remove(0, str.Length);
            if (teaid != "00")
            {
                return CreateTree_Dep(0, dt, teaid);
            }
            else
            {
                return "<table><tr><td></td></tr></table>";
            }
        }

        /// <summary>
        /// Same traversal, HTML and checkbox names as BuildPermissionTree, but the checks come from
        /// N25_Dep_Manage by Dep_Id and the pages are counted with count3. It shares str, Zoor_Id
        /// and child_Id with the other walks.
        /// </summary>
        public string CreateTree_Dep(Int32 parentID, System.Data.DataTable dt, string teaid)
        {
            
            System.Web.UI.Page page = System.Web.HttpContext.Current.Handler as System.Web.UI.Page;
            dv = new System.Data.DataView(dt);
            dv.RowFilter = @"[menuParentID]=" + parentID;
            int cc = 0;
            foreach (DataRowView drv in dv)
            {
                if (parentID == 0)
                {
                    cc = cc + 1;
                    string check = "";
                    // The top-level box is checked when the department has any row with this item
                    // as Dep_mainid.
                    System.Data.DataTable f = db.DataTable("select * from N25_Dep_Manage where Dep_mainid='" + drv["menuID"].ToString() + "' and Dep_Id='" + SqlText(teaid) + "'");
                    if (f.Rows.Count > 0)
                    {
                        check = "checked='true' value='true' ";
                    }
                    else
                    {
                        check = " value='false'";
                    }
                    str.Append("<div  style='padding:0px' class='panel'>"
                    + "<table border='0' cellpadding='1' cellspacing='1'"
                         + "style='background-color:#4499EE;'width='100%';>"
                            + "<tr>"
                                 + "<td style='width:15px'>"
                                     + "<input   type='checkbox'  " + check + " id='zoor_" + drv["menuID"].ToString()
                    + "' name='zoor_" + drv["menuID"].ToString() + "'   onclick=selectCheckBoxes('" + drv["menuID"].ToString() + "',this.checked,this)  style='cursor:pointer;'/>"
                                 + "</td>"
                                 + "<td style='height:35px'>"
                                 + "<a id='hide_" + drv["menuID"].ToString() + "' onclick='ll_hide(" + drv["menuID"].ToString() + ")' style='font-size:large; font-style:normal;  font-family:仿宋_GB2312; font-weight:bold;cursor:pointer; '>" + drv["menuName"].ToString()
                                 + "</a>"
                                 + "<a  id='show_" + drv["menuID"].ToString() + "' onclick='ll_show(" + drv["menuID"].ToString() + ")' style='font-size:large; font-style:normal;  font-family:仿宋_GB2312; font-weight:bold;display:none;cursor:pointer; '>" + drv["menuName"].ToString()
                                 + "</a>"
                                 + "</td>"
                             + "</tr>"
                         + "</table> <div style='padding-left:30px;padding-top:3px' id=" + drv["menuID"].ToString() + ">"
                            + "<table border='0' cellpadding='1' cellspacing='1'"
                                + "style='padding:10px;'    >");
                    Zoor_Id = drv["menuID"].ToString();
                    CreateTree_Dep(int.Parse(drv["menuID"].ToString()), dt, teaid);
                    str.Append("</table></div></div>");
                }
                else
                {
                    string check = "";
                    if (Zoor_Id == drv["menuParentID"].ToString())
                    {
                        count3 = 0;
                        // The sub-item is checked when a row matches it as Dep_partid under this
                        // top item.
                        System.Data.DataTable f = db.DataTable("select * from N25_Dep_Manage where Dep_partid='" + drv["menuID"].ToString() + "' and Dep_mainid='" + drv["menuParentID"].ToString() + "' and Dep_Id='" + SqlText(teaid) + "'  ");
                        if (f.Rows.Count > 0)
                        {
                            check = "checked='true' value='true'";
                        }
                        else
                        {
                            check = " value='false'";
                        }
                        str.Append("<tr><td align='left' ><table border='0' cellpadding='0' cellspacing='0'  >"
                                 + "<tr>"
                                        + "<td style='background-color:#8EC2F5;height:30px' align='left' width='120px'>"
                                              + "<input type='checkbox' " + check + " style='cursor:pointer;' onclick=list_chick_1(this," + drv["menuParentID"].ToString() + "," + drv["menuID"].ToString() + ") id='ck_" + drv["menuID"].ToString() + "' name='ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString()
                                            + "'/> " + drv["menuName"].ToString() + "");
                        child_Id = drv["menuParentID"].ToString();
                        CreateTree_Dep(int.Parse(drv["menuID"].ToString()), dt, teaid);
                        str.Append("</td></tr></table></td></tr>");
                    }
                    else
                    {
                        // The page is checked when a row matches Dep_page, Dep_partid, Dep_mainid
                        // and Dep_Id together.
                        System.Data.DataTable f = db.DataTable("select * from N25_Dep_Manage where Dep_page='" + drv["menuID"].ToString() + "'and Dep_partid='" + drv["menuParentID"].ToString() + "' and Dep_mainid='" + child_Id + "' and Dep_Id='" + SqlText(teaid) + "' ");
                        if (f.Rows.Count > 0)
                        {
                            check = "checked='true' value='true'";
                        }
                        else
                        {
                            check = " value='false'";
                        }
                        count3++;
                        if (count3 == 11 || count3 == 21 || count3 == 31 || count3 == 41)
                        {
                            str.Append("<tr><td style='background-color:#8EC2F5;height:30px' align='left' width='120px' ></td>");
                        }
                        str.Append("<td align='left'style='height:30px;width:95px;border-right: darkgray 1px solid; border-top: darkgray 1px solid;  border-bottom: darkgray 1px solid;'   >"
                        + "<input style='cursor:pointer;' type='checkbox' " + check + " id='child_" + drv["menuParentID"].ToString() + "' onclick='child_check(this," + child_Id + "," + drv["menuParentID"].ToString() + ")' name='child_" + child_Id + "_" + drv["menuID"].ToString()
                     + "'/>" + drv["menuName"].ToString() + "");
                        CreateTree_Dep(int.Parse(drv["menuID"].ToString()), dt, teaid);
                        if (count3 == 11 || count3 == 21 || count3 == 31 || count3 == 41)
                        {
                            str.Append("</tr>");
                        }
                    }
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Like CreateTree_save for department rows, and it also changes the N25_User_Manage rows
        /// of every teacher whose TeaDepId equals the department id. Checked items are added for
        /// those teachers, and unchecked or unposted items are deleted from them.
        /// </summary>
        public string CreateTree_save_dep(Int32 parentID, System.Data.DataTable dt, System.Web.UI.Page page, string teaid)
        {
            dv = new System.Data.DataView(dt);
            dv.RowFilter = @"[menuParentID]=" + parentID;
            int cc = 0;
            foreach (DataRowView drv in dv)
            {
                if (parentID == 0)
                {
                    cc = cc + 1;
                    string check = "";
                    string checked_str = "";
                    if (page.Request.Form["zoor_" + drv["menuID"].ToString() + ""] != null)
                    {
                        check = page.Request.Form["zoor_" + drv["menuID"].ToString() + ""].ToString();
                    }
                    checked_str = "";
                    if (check == "true")
                    {
                        checked_str = "checked='true' value='true'";
                    }
                    else
                    {
                        checked_str = " value='false'";
                    }
                    Zoor_Id = drv["menuID"].ToString();
                    CreateTree_save_dep(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                }
                else
                {
                    string check = "";
                    if (Zoor_Id.ToString() == drv["menuParentID"].ToString())
                    {
                        check = "";
                        System.Data.DataTable coo = db.DataTable("select count(*) from quanxian where menuParentID='" + drv["menuID"].ToString() + "' ");
                        int cout_sql = int.Parse(coo.Rows[0][0].ToString());

                        if (cout_sql > 0)
                        {
                            if (page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""] != null)
                            {
                                check = page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""].ToString();
                            }
                            string checked_str = "";
                            if (check == "true")
                            {
                                checked_str = "checked='true' value='true'";
                            }
                            else
                            {
                                checked_str = " value='false'";
                            }
                        }
                        else
                        {
                            if (page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""] != null)
                            {
                                check = page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""].ToString();
                                if (check == "true")
                                {
                                    // Department row for a leaf sub-item, with Dep_partid and
                                    // Dep_page both holding the sub-item id.
                                    sqlstr.Append("insert into N25_Dep_Manage (Dep_Id,Dep_mainid,Dep_partid,Dep_page,Dep_action)values('" + SqlText(teaid) + "','" + Zoor_Id.ToString() + "','" + drv["menuID"].ToString() + "','" + drv["menuID"].ToString() + "','')");

                                    // Members are looked up again for every item that needs them.
                                    System.Data.DataTable dt2 = db.DataTable("select TeaId from N25_Teachar_Basic where TeaDepId='" + SqlText(teaid) + "'");
                                    if (dt2.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < dt2.Rows.Count; j++)
                                        {
                                            System.Data.DataTable dtt;
                                            dtt = db.DataTable("select count(*) from N25_User_Manage where  user_teaid='" + dt2.Rows[j]["TeaId"].ToString() + "' and  user_page='" + drv["menuID"].ToString() + "' ");
                                            int k = 0;
                                            k = int.Parse(dtt.Rows[0][0].ToString());
                                            // A member gets the row only when they have no row at
                                            // all with this user_page. The count reflects the
                                            // database at build time, before this batch runs.
                                            if (k == 0)
                                            {
                                                sqlstr.Append("insert into N25_User_Manage (user_teaid,user_mainid,user_partid,user_page,user_action)values('" + dt2.Rows[j]["TeaId"].ToString() + "','" + Zoor_Id.ToString() + "','" + drv["menuID"].ToString() + "','" + drv["menuID"].ToString() + "','') ");
                                            }
                                        }
                                    }


                                }
                                else
                                {
                                    // A posted value other than "true" removes this leaf sub-item
                                    // from every member of the department.
                                    System.Data.DataTable dt2 = db.DataTable("select TeaId from N25_Teachar_Basic where TeaDepId='" + SqlText(teaid) + "'");
                                    if (dt2.Rows.Count > 0)
                                    {
                                        for (int j = 0; j < dt2.Rows.Count; j++)
                                        {
                                            sqlstr.Append("delete from  N25_User_Manage  where user_teaid='" + dt2.Rows[j]["TeaId"].ToString() + "' and user_mainid ='" + Zoor_Id.ToString() + "' and user_partid= '" + drv["menuID"].ToString() + "' and user_page='" + drv["menuID"].ToString() + "'; ");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An unposted leaf sub-item, which means the box was unchecked,
                                // removes it from every member as well. Each delete ends with a
                                // semicolon.
                                System.Data.DataTable dt2 = db.DataTable("select TeaId from N25_Teachar_Basic where TeaDepId='" + SqlText(teaid) + "'");
                                if (dt2.Rows.Count > 0)
                                {
                                    for (int j = 0; j < dt2.Rows.Count; j++)
                                    {
                                        sqlstr.Append("delete from  N25_User_Manage  where user_teaid='" + dt2.Rows[j]["TeaId"].ToString() + "' and user_mainid ='" + Zoor_Id.ToString() + "' and user_partid= '" + drv["menuID"].ToString() + "' and user_page='" + drv["menuID"].ToString() + "'; ");
                                    }
                                }
                            }
                        }
                        child_Id = drv["menuParentID"].ToString();
                        z_xm_id = drv["menuID"].ToString();
                        CreateTree_save_dep(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                    }
                    else
                    {
                        check = "";
                        string checked_str = "";
                        if (page.Request.Form["child_" + child_Id + "_" + drv["menuID"].ToString() + ""] != null)
                        {
                            check = page.Request.Form["child_" + child_Id + "_" + drv["menuID"].ToString() + ""].ToString();
                            if (check == "true")
                            {
                                checked_str = "checked='true' value='true'";
                                // Department row for a checked page: Dep_mainid is the top item,
                                // Dep_partid the sub-item, Dep_page the page and Dep_action the
                                // menu name.
                                sqlstr.Append("insert into N25_Dep_Manage (Dep_Id,Dep_mainid,Dep_partid,Dep_page,Dep_action)values('" + SqlText(teaid) + "','" + Zoor_Id.ToString() + "','" + drv["menuParentID"].ToString() + "','" + drv["menuID"].ToString() + "','" + SqlText(drv["menuName"].ToString()) + "')");
                                System.Data.DataTable dt2 = db.DataTable("select TeaId from N25_Teachar_Basic where TeaDepId='" + SqlText(teaid) + "'");
                                if (dt2.Rows.Count > 0)
                                {
                                    for (int j = 0; j < dt2.Rows.Count; j++)
                                    {
                                        System.Data.DataTable dtt;
                                        dtt = db.DataTable("select count(*) from N25_User_Manage where  user_teaid='" + dt2.Rows[j]["TeaId"].ToString() + "' and  user_page='" + drv["menuID"].ToString() + "' ");
                                        int k = 0;
                                        k = int.Parse(dtt.Rows[0][0].ToString());
                                        if (k == 0)
                                        {
                                            // A member without any row for this page gets one with
                                            // the same columns as the department row.
                                            sqlstr.Append("insert into N25_User_Manage (user_teaid,user_mainid,user_partid,user_page,user_action)values('" + dt2.Rows[j]["TeaId"].ToString() + "','" + Zoor_Id.ToString() + "','" + drv["menuParentID"].ToString() + "','" + drv["menuID"].ToString() + "','" + SqlText(drv["menuName"].ToString()) + "') ");
                                        }
                                    }
                                }

                            }
                            else
                            {
                                checked_str = " value='false'";
                            }
                        }
                        else
                        {
                            // An unposted page is deleted from every member. A posted value other
                            // than "true" adds nothing and deletes nothing.
                            System.Data.DataTable dt2 = db.DataTable("select TeaId from N25_Teachar_Basic where TeaDepId='" + SqlText(teaid) + "'");
                            if (dt2.Rows.Count > 0)
                            {
                                for (int j = 0; j < dt2.Rows.Count; j++)
                                {
                                    sqlstr.Append("delete from  N25_User_Manage  where user_teaid='" + dt2.Rows[j]["TeaId"].ToString() + "' and user_mainid ='" + Zoor_Id.ToString() + "' and user_partid= '" + drv["menuParentID"].ToString() + "' and user_page='" + drv["menuID"].ToString() + "'; ");
                                }
                            }
                        }
                        CreateTree_save_dep(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                    }
                }
            }
            return sqlstr.ToString();
        }

        public void save_qx_dep(string teaid, System.Web.UI.Page page)
        {
            // Only the department's own rows are cleared here. Member rows change only through the
            // deletes and inserts in the batch.
            db.ExecuteSql("delete from N25_Dep_Manage where Dep_Id='" + SqlText(teaid) + "';");
            dt = db.DataTable("select * from quanxian ");
            string sql = CreateTree_save_dep(0, dt, page, teaid);
            if (db.ExecuteSql(sql) == false)
            {
                // teaid is JSON-encoded with surrounding quotes, so it can be passed as the string
                // argument to get_quanxian_Dep1.
                page.ClientScript.RegisterStartupScript(typeof(string), "fds", "<script>alert('权限添加成功!!!');get_quanxian_Dep1(" + HttpUtility.JavaScriptStringEncode(teaid, true) + ");</script>");
            }
            else
            {
                page.ClientScript.RegisterStartupScript(typeof(string), "fds", "<script>alert('权限添加失败!!!');</script>");
            }
        }

        /// <summary>
        /// 读取用户角色角色权限菜单
        /// </summary>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string get_quanxian_role(string teaid)
        {
            // Same as get_quanxian, but the id is a role id and the tree reads role assignments.
            dt = db.DataTable("select * from quanxian ");
            str.Remove(0, str.Length);
            if (teaid != "00")
            {
                return CreateTree_role(0, dt, teaid);
            }
            else
            {
                return "<table><tr><td></td></tr></table>";
            }
        }
      

        /// <summary>
        /// 权限菜单通过角色权限限读取角色权限
        /// </summary>
        /// <param name="parentID"></param>
        /// <param name="dt"></param>
        /// <param name="teaid"></param>
        /// <returns></returns>
        public string CreateTree_role(Int32 parentID, System.Data.DataTable dt, string teaid)
        {
            // Same traversal and HTML as BuildPermissionTree, using N25_Role_Manage. There zoorid
            // holds the top item, partid the sub-item and menuID the page, all matched by RoleID.
            // Pages are counted with count1.
            System.Web.UI.Page page = System.Web.HttpContext.Current.Handler as System.Web.UI.Page;
            dv = new System.Data.DataView(dt);
            dv.RowFilter = @"[menuParentID]=" + parentID;
            int cc = 0;
            foreach (DataRowView drv in dv)
            {
                if (parentID == 0)
                {
                    cc = cc + 1;
                    string check = "";
                    // The top-level box is checked when the role has any row with this item as
                    // zoorid.
                    System.Data.DataTable f = db.DataTable("select * from N25_Role_Manage where zoorid='" + drv["menuID"].ToString() + "' and RoleID='" + SqlText(teaid) + "'");
                    if (f.Rows.Count > 0)
                    {
                        check = "checked='true' value='true' ";
                    }
                    else
                    {
                        check = " value='false'";
                    }
                    str.Append("<div  style='padding:0px' class='panel'>"
                    + "<table border='0' cellpadding='1' cellspacing='1'"
                         + "style='background-color:#4499EE;'width='100%';>"
                            + "<tr>"
                                 + "<td style='width:15px'>"
                                     + "<input   type='checkbox'  " + check + " id='zoor_" + drv["menuID"].ToString()
                    + "' name='zoor_" + drv["menuID"].ToString() + "'   onclick=selectCheckBoxes('" + drv["menuID"].ToString() + "',this.checked,this)  style='cursor:pointer;'/>"
                                 + "</td>"
                                 + "<td style='height:35px'>"
                                 + "<a id='hide_" + drv["menuID"].ToString() + "' onclick='ll_hide(" + drv["menuID"].ToString() + ")' style='font-size:large; font-style:normal;  font-family:仿宋_GB2312; font-weight:bold;cursor:pointer; '>" + drv["menuName"].ToString()
                                 + "</a>"
                                 + "<a  id='show_" + drv["menuID"].ToString() + "' onclick='ll_show(" + drv["menuID"].ToString() + ")' style='font-size:large; font-style:normal;  font-family:仿宋_GB2312; font-weight:bold;display:none;cursor:pointer; '>" + drv["menuName"].ToString()
                                 + "</a>"
                                 + "</td>"
                             + "</tr>"
                         + "</table> <div style='padding-left:30px;padding-top:3px' id=" + drv["menuID"].ToString() + ">"
                            + "<table border='0' cellpadding='1' cellspacing='1'"
                                + "style='padding:10px;'    >");
                    Zoor_Id = drv["menuID"].ToString();
                    CreateTree_role(int.Parse(drv["menuID"].ToString()), dt, teaid);
                    str.Append("</table></div></div>");
                }
                else
                {
                    string check = "";
                    if (Zoor_Id == drv["menuParentID"].ToString())
                    {
                        count1 = 0;
                        // The sub-item is checked when a row has it as partid under this zoorid.
                        System.Data.DataTable f = db.DataTable("select * from N25_Role_Manage where partid='" + drv["menuID"].ToString() + "' and zoorid='" + drv["menuParentID"].ToString() + "' and RoleID='" + SqlText(teaid) + "'  ");
                        if (f.Rows.Count > 0)
                        {
                            check = "checked='true' value='true'";
                        }
                        else
                        {
                            check = " value='false'";
                        }
                        str.Append("<tr><td align='left' ><table border='0' cellpadding='0' cellspacing='0'  >"
                             + "<tr>"
                                    + "<td style='background-color:#8EC2F5;height:30px' align='left' width='120px'>"
                                          + "<input type='checkbox' " + check + " style='cursor:pointer;' onclick=list_chick_1(this," + drv["menuParentID"].ToString() + "," + drv["menuID"].ToString() + ") id='ck_" + drv["menuID"].ToString() + "' name='ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString()
                                        + "'/> " + drv["menuName"].ToString() + "");

                        child_Id = drv["menuParentID"].ToString();
                        CreateTree_role(int.Parse(drv["menuID"].ToString()), dt, teaid);


                        str.Append("</td></tr></table></td></tr>");
                    }
                    else
                    {
                        // The page is checked when menuID, partid and zoorid all match for this
                        // role.
                        System.Data.DataTable f = db.DataTable("select * from N25_Role_Manage where menuID='" + drv["menuID"].ToString() + "'and partid='" + drv["menuParentID"].ToString() + "' and zoorid='" + child_Id + "' and RoleID='" + SqlText(teaid) + "' ");
                        if (f.Rows.Count > 0)
                        {
                            check = "checked='true' value='true'";
                        }
                        else
                        {
                            check = " value='false'";
                        }
                        count1++;
                        if (count1 == 11 || count1 == 21 || count1 == 31 || count1 == 41)
                        {
                            str.Append("<tr><td style='background-color:#8EC2F5;height:30px' align='left' width='120px' ></td>");
                        }
                        str.Append("<td align='left'style='height:30px;width:95px;border-right: darkgray 1px solid; border-top: darkgray 1px solid;  border-bottom: darkgray 1px solid;'   >"
                        + "<input style='cursor:pointer;' type='checkbox' " + check + " id='child_" + drv["menuParentID"].ToString() + "' onclick='child_check(this," + child_Id + "," + drv["menuParentID"].ToString() + ")' name='child_" + child_Id + "_" + drv["menuID"].ToString()
                     + "'/>" + drv["menuName"].ToString() + "");
                        CreateTree_role(int.Parse(drv["menuID"].ToString()), dt, teaid);
                        if (count1 == 11 || count1 == 21 || count1 == 31 || count1 == 41)
                        {
                            str.Append("</tr>");
                        }
                    }
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Mirrors CreateTree_save for roles and adds only inserts into N25_Role_Manage. Top-level
        /// items add nothing of their own.
        /// </summary>
        public string CreateTree_save_role(Int32 parentID, System.Data.DataTable dt, System.Web.UI.Page page, string teaid)
        {
            dv = new System.Data.DataView(dt);
            dv.RowFilter = @"[menuParentID]=" + parentID;
            int cc = 0;
            foreach (DataRowView drv in dv)
            {
                if (parentID == 0)
                {
                    cc = cc + 1;
                    string check = "";
                    string checked_str = "";
                    if (page.Request.Form["zoor_" + drv["menuID"].ToString() + ""] != null)
                    {
                        check = page.Request.Form["zoor_" + drv["menuID"].ToString() + ""].ToString();
                    }
                    checked_str = "";
                    if (check == "true")
                    {
                        checked_str = "checked='true' value='true'";
                    }
                    else
                    {
                        checked_str = " value='false'";
                    }
                    Zoor_Id = drv["menuID"].ToString();
                    CreateTree_save_role(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                }
                else
                {
                    string check = "";
                    if (Zoor_Id.ToString() == drv["menuParentID"].ToString())
                    {
                        check = "";
                        System.Data.DataTable coo = db.DataTable("select count(*) from quanxian where menuParentID='" + drv["menuID"].ToString() + "' ");
                        int cout_sql = int.Parse(coo.Rows[0][0].ToString());

                        if (cout_sql > 0)
                        {
                            if (page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""] != null)
                            {
                                check = page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""].ToString();
                            }
                            string checked_str = "";
                            if (check == "true")
                            {
                                checked_str = "checked='true' value='true'";
                            }
                            else
                            {
                                checked_str = " value='false'";
                            }
                        }
                        else
                        {
                            if (page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""] != null)
                            {
                                check = page.Request.Form["ck_" + drv["menuParentID"].ToString() + "_" + drv["menuID"].ToString() + ""].ToString();
                                if (check == "true")
                                {
                                    // Leaf sub-item row: menuID and partid both hold the sub-item
                                    // id, zoorid holds the top item, and rol_action is empty.
                                    sqlstr.Append("insert into N25_Role_Manage (RoleID,menuID,partid,zoorid,rol_action)values('" + SqlText(teaid) + "','" + drv["menuID"].ToString() + "','" + drv["menuID"].ToString() + "','" + Zoor_Id + "','' )");
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }
                        child_Id = drv["menuParentID"].ToString();
                        z_xm_id = drv["menuID"].ToString();
                        CreateTree_save_role(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                    }
                    else
                    {
                        check = "";
                        string checked_str = "";
                        if (page.Request.Form["child_" + child_Id + "_" + drv["menuID"].ToString() + ""] != null)
                        {
                            check = page.Request.Form["child_" + child_Id + "_" + drv["menuID"].ToString() + ""].ToString();
                            if (check == "true")
                            {
                                checked_str = "checked='true' value='true'";
                                // Page row: menuID is the page, partid the sub-item, zoorid the
                                // top item, and rol_action the escaped menu name.
                                sqlstr.Append("insert into N25_Role_Manage (RoleID,menuID,partid,zoorid,rol_action)values('" + SqlText(teaid) + "','" + drv["menuID"].ToString() + "','" + drv["menuParentID"].ToString() + "','" + Zoor_Id + "','" + SqlText(drv["menuName"].ToString()) + "')");

                            }
                            else
                            {
                                checked_str = " value='false'";
                            }
                        }
                        else
                        {
                        }
                        CreateTree_save_role(int.Parse(drv["menuID"].ToString()), dt, page, teaid);
                    }
                }
            }
            return sqlstr.ToString();
        }

        public void save_qx_role(string teaid, System.Web.UI.Page page)
        {
            // Clears the role's rows before the walk, because the walk only inserts.
            db.ExecuteSql("delete from N25_Role_Manage where RoleID='" + SqlText(teaid) + "';");
            dt = db.DataTable("select * from quanxian ");
            string sql = CreateTree_save_role(0, dt, page, teaid);
            // A false return shows an alert and sends the browser to N25_Role.aspx. Any other
            // return only alerts.
            if (db.ExecuteSql(sql) == false)
            {
                page.ClientScript.RegisterStartupScript(typeof(string), "fds", "<script>alert('添加成功!!!');window.location.href='N25_Role.aspx';</script>");
            }
            else
            {
                page.ClientScript.RegisterStartupScript(typeof(string), "fds", "<script>alert('添加失败!!!');</script>");
            }
        }

        /// <summary>
        /// Top-level id of the sub-item being walked, used in page names and queries. It keeps its
        /// last value between calls.
        /// </summary>
        private string child_Id = "";
        /// <summary>
        /// Id of the top-level item currently being walked. It is empty until the first top-level
        /// row is visited, and it is shared by all walks on the instance.
        /// </summary>
        private string Zoor_Id = "";
        private string z_xm_id = "";
    }

    /// <summary>
    /// TORLETOR_Role_modify 用的权限类，即 N25_QuanXian
    /// </summary>
    public class TORLETOR_QuanXian : N25_QuanXian { }
}
