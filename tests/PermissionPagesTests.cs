using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

using static Tests.PageHarness;
using static Tests.HttpSite;

namespace Tests
{
    /// <summary>
    /// Organisation tree and permissions. The tree forms, the role forms and N25_QuanXian.ashx run in the site
    /// after sign-in; the pages behind start_index1 (N25_Role, Admin/N25_quanxian, N25_quanxian_dep) run in-process
    /// behind the check. Rows of these tests: names 'H13…', teachers 1301-1303, roles from 1301.
    /// </summary>
    public class PermissionPagesTests
    {
        /// <summary>An ordinary user (Tea_type 0) of a department, with no rights.</summary>
        static void User(int teaId, string depId)
        {
            // Deletes before inserting so the test can be run again. Removing the teacher's
            // N25_User_Manage rows makes the user start with no rights. depId goes into the SQL
            // unquoted, so it must be a numeric department id.
            Sql("delete from N25_Teachar_Basic where TeaId=" + teaId + "; delete from N25_User_Manage where user_teaid=" + teaId
                + "; insert into N25_Teachar_Basic(TeaId,TeaItemNo,TeaPwd,TeaName,TeaDepId,Tea_type) values(" + teaId + ",'h13u" + teaId + "','1','用户" + teaId + "'," + depId + ",0)");
        }

        // ---------------- department and position trees (start_index_subpage1 forms, unguarded left trees)

        /// <summary>Adds a node and a child under it, renames the child, then deletes the node with its child, as the tree form does.</summary>
        static void Tree(string name, string table, string id, string parent, string nameCol)
        {
            // Clears H13 rows left by an earlier run, so the name lookups below find only this
            // run's nodes.
            Sql("delete from " + table + " where " + nameCol + " like 'H13%'");
            HttpSite s = Admin();
            // Both adds post back the page from this one GET. The second differs only in h_value,
            // which puts the new node under top.
            string add = name + "_add.aspx?state=0", page = s.Get(add);
            Assert.Contains("添加成功", s.PostBack(add, page, F("k_name", "H13上", "k_order", "1", "Button1", "保存")));
            string top = One("select " + id + " from " + table + " where " + nameCol + "='H13上'");
            Assert.Contains("添加成功", s.PostBack(add, page, F("k_name", "H13下", "k_order", "2", "h_value", top, "Button1", "保存")));
            string child = One("select " + id + " from " + table + " where " + nameCol + "='H13下'");
            Assert.Equal(top, One("select " + parent + " from " + table + " where " + id + "=" + child));
            // The left tree writes its links HTML-encoded, so the & in the query appears as &amp;.
            Assert.Contains(name + "_add.aspx?kid=" + child + "&amp;state=1", s.Get(name + "_left.aspx"));

            string edit = name + "_add.aspx?kid=" + child + "&state=1";
            page = s.Get(edit);
            Assert.Contains("value=\"H13下\"", page);
            // The edit post sends no h_value, and the next assertion checks that the parent is
            // still top after the rename.
            Assert.Contains("修改成功", s.PostBack(edit, page, F("k_name", "H13下二", "Button1", "保存")));
            Assert.Equal(top + "|H13下二", One("select " + parent + "," + nameCol + " from " + table + " where " + id + "=" + child));
            edit = name + "_add.aspx?kid=" + top + "&state=1";
            // Deletes top, not the child: the following check expects both ids gone, so the child
            // goes with its parent.
            Assert.Contains("删除成功", s.PostBack(edit, s.Get(edit), F("Button2", "删除")));
            Assert.Null(One("select " + id + " from " + table + " where " + id + " in (" + top + "," + child + ")"));
        }

        /// <summary>The four tree forms: page, table, id, parent, name.</summary>
        static readonly string[][] Trees = { new[] { "N25_User_Dep", "N25_User_Dep", "Dep_id", "DepParentId", "Dep_Name" }, new[] { "N25_User_GangWei", "N25_User_GangWei", "GwID", "GwParentId", "Gw_Name" },
            new[] { "tb_Knowledge", "tb_Knowledge", "KId", "KidParentID", "K_Name" }, new[] { "tb_paper_leibie", "tbl_paper_leibei", "Lid", "LidParentId", "Lid_name" } };

        /// <summary>Nodes 130-1303 of a tree form's table given as id, parent, id, parent ...; answers "count|min id" of them after <paramref name="post"/> on node kid's page.</summary>
        static string Nodes(string[] t, int kid, string[] post, params int[] idParent)
        {
            // The range 130-1303 covers every id these tests insert, so each call starts from only
            // the pairs given.
            string sql = "delete from " + t[1] + " where " + t[2] + " between 130 and 1303";
            // Reads the arguments in (id, parent) pairs. A trailing odd value is ignored because
            // of the i + 1 bound.
            for (int i = 0; i + 1 < idParent.Length; i += 2)
                sql += "; insert into " + t[1] + "(" + t[2] + "," + t[3] + "," + t[4] + ") values(" + idParent[i] + "," + idParent[i + 1] + ",'H13" + idParent[i] + "')";
            Sql(sql);
            HttpSite s = Admin();
            string edit = t[0] + "_add.aspx?kid=" + kid + "&state=1";
            // Matches "成功" only, so the same check accepts the delete and the save messages.
            Assert.Contains("成功", s.PostBack(edit, s.Get(edit), F(post)));
            return One("select count(*),min(" + t[2] + ") from " + t[1] + " where " + t[2] + " between 130 and 1303");
        }

        [Fact]
        public void Delete_on_a_node_s_page_deletes_that_node_and_its_subtree_not_its_parent()
        {
            // Seeds the chain 1301 ← 1302 ← 1303. Deleting 1302 also removes 1303 and leaves only
            // 1301, giving "1|1301".
            foreach (string[] t in Trees)
                Assert.Equal("1|1301", Nodes(t, 1302, new[] { "Button2", "删除" }, 1301, 0, 1302, 1301, 1303, 1302));
        }

        [Fact]
        public void A_node_moves_under_one_whose_id_is_a_substring_of_its_children_s_ids()
        {
            foreach (string[] t in Trees)
            {
                // 130 and 1301 are both roots, and 1302 sits under 1301. The text "130" occurs in
                // both "1301" and "1302", yet the move under 130 must still go through.
                Nodes(t, 1301, new[] { "k_order", "1", "h_value", "130", "Button1", "保存" }, 130, 0, 1301, 0, 1302, 1301);
                Assert.Equal("130", One("select " + t[3] + " from " + t[1] + " where " + t[2] + "=1301"));
            }
        }

        [Fact]
        public void A_node_keeps_its_parent_when_moved_under_its_grandchild_or_itself()
        {
            foreach (string[] t in Trees)
            {
                // 1303 is the grandchild of 1301, so this move is refused and 1301 stays a root
                // (parent 0).
                Nodes(t, 1301, new[] { "k_order", "1", "h_value", "1303", "Button1", "保存" }, 1301, 0, 1302, 1301, 1303, 1302);
                Assert.Equal("0", One("select " + t[3] + " from " + t[1] + " where " + t[2] + "=1301"));
                // Nodes re-seeds the chain first, so this case starts from the same three rows. A
                // node saved under itself keeps its parent 1302.
                Nodes(t, 1303, new[] { "k_order", "1", "h_value", "1303", "Button1", "保存" }, 1301, 0, 1302, 1301, 1303, 1302);
                Assert.Equal("1302", One("select " + t[3] + " from " + t[1] + " where " + t[2] + "=1303"));
            }
        }

        [Fact]
        public void Departments_are_added_under_each_other_renamed_and_deleted_with_their_children()
        {
            Tree("N25_User_Dep", "N25_User_Dep", "Dep_id", "DepParentId", "Dep_Name");
        }

        [Fact]
        public void Positions_are_added_under_each_other_renamed_and_deleted_with_their_children()
        {
            Tree("N25_User_GangWei", "N25_User_GangWei", "GwID", "GwParentId", "Gw_Name");
        }

        [Fact]
        public void The_tree_and_role_forms_ask_for_their_empty_fields()
        {
            HttpSite s = Admin();
            foreach (string add in new[] { "N25_User_Dep_add.aspx?state=0", "N25_User_GangWei_add.aspx?state=0" })
            {
                // An empty post must report both missing fields at once, not just the first.
                string r = s.PostBack(add, s.Get(add), F("Button1", "保存"));
                Assert.Contains("请输入排序顺序", r);
                Assert.Contains(add.Contains("Dep") ? "请输入部门名称" : "请输入岗位名称", r);
            }
            foreach (string form in new[] { "N25_Role_add.aspx", "N25_Role_lookset.aspx?id=1", "N25_Role_modify.aspx?id=1" })
                Assert.Contains("请输入角色名称", s.PostBack(form, s.Get(form), F("RoleName", "", "Button1", "保存")));
        }

        // ---------------- roles (the forms in the site; the list in-process)

        [Fact]
        public void A_role_is_added_with_rights_then_viewed_and_modified()
        {
            // Rights go first because their subquery finds the roles by name, which is only
            // possible while the roles still exist.
            Sql("delete from N25_Role_Manage where RoleID in (select RoleId from N25_Role where RoleName like 'H13%'); delete from N25_Role where RoleName like 'H13%'");
            HttpSite s = Admin();
            string page = s.Get("N25_Role_add.aspx");
            // The add page shows the id the new role will get. The later checks expect the saved
            // role to get exactly max(RoleId)+1.
            string id = One("select max(RoleId)+1 from N25_Role");
            Assert.Contains("get_quanxian_role('" + id + "')", page);
            // A box named ck_<zone>_<part> maps to one N25_Role_Manage row: zoorid 3, partid 303,
            // menuID 303.
            Assert.Contains("name='ck_3_303'", s.Get("N25_QuanXian.ashx?fn=get_quanxian_role&id=" + id));
            string r = s.PostBack("N25_Role_add.aspx", page, F("RoleName", "H13角色", "RoleDetail", "说明", "zoor_3", "true", "ck_3_303", "true", "Button1", "保存"));
            Assert.Contains("window.location.href='N25_Role.aspx'", r);
            Assert.Equal("H13角色|说明", One("select RoleName,RoleDetail from N25_Role where RoleId=" + id));
            Assert.Equal("3|303|303", One("select zoorid,partid,menuID from N25_Role_Manage where RoleID=" + id));

            string look = "N25_Role_lookset.aspx?id=" + id;
            Assert.Contains("value=\"H13角色\"", s.Get(look));
            Assert.Contains("checked='true' value='true' style='cursor:pointer;' onclick=list_chick_1(this,3,303)", s.Get("N25_QuanXian.ashx?fn=get_quanxian_role&id=" + id));

            string modify = "N25_Role_modify.aspx?id=" + id;
            page = s.Get(modify);
            s.PostBack(modify, page, F("RoleName", "H13角色二", "ck_3_304", "true", "Button1", "保存"));
            Assert.Equal("H13角色二", One("select RoleName from N25_Role where RoleId=" + id));
            // Only ck_3_304 is posted, so saving replaces the rights: one row remains, and 303 is
            // gone.
            Assert.Equal("1|304", One("select count(*),min(partid) from N25_Role_Manage where RoleID=" + id));
            // The back button answers a redirect, and its Location must end in
            // /TORLETOR_Role.aspx.
            Assert.Matches("^Location: \\S*/TORLETOR_Role.aspx\n", s.PostBack(modify, page, F("Button2", "返回")));
        }

        [Fact]
        public void The_role_list_opens_the_view_and_modify_pages_of_the_ticked_role_and_deletes_one()
        {
            Sql("delete from N25_Role where RoleId=1301; insert into N25_Role(RoleId,RoleName,RoleDetail,Rol_sort) values(1301,'H13列表','','1')");
            _N25_Role p = Open<_N25_Role>("N25_Role.aspx", "");
            GridView g = Grid(p, "RoleId", "RoleName");
            State(p)["sort"] = "";
            // Nothing is ticked yet, so modify only asks for a selection.
            Call(p, "btnModify_Click");
            Assert.Contains("请选择修改项目", Scripts(p));
            Call(p, "bind");
            // bind writes the trial-expired text but goes on to fill the grid, because in-process
            // Response.End does not stop the page.
            Assert.Contains("抱歉,本软件您的试用期已到期", Text());
            GridViewRow row = null;
            // The row is found by the name in its second cell. If no row matches, row stays null
            // and the next line throws.
            foreach (GridViewRow r in g.Rows) if (r.Cells[1].Text == "H13列表") row = r;
            ((CheckBox)row.FindControl("checkbox1")).Checked = true;
            Call(p, "btnModify_Click");
            Assert.Contains("window.location.href='N25_Role_modify.aspx?id=1301'", Scripts(p));
            Command(p, "set", "1301");
            Assert.Contains("window.location.href='N25_Role_lookset.aspx?id=1301'", Scripts(p));
            Command(p, "dell", "1301");
            Assert.Contains("删除成功", Scripts(p));
            Assert.Null(One("select RoleId from N25_Role where RoleId=1301"));
        }

        // ---------------- rights of a user and of a department (start_index1 pages, in-process)

        [Fact]
        public void Rights_given_to_a_user_let_the_user_into_those_pages_only()
        {
            User(1301, "1");
            // The posted boxes are what Button1_Click stores: zone 3, part 303.
            admin_N25_quanxian p = Open<admin_N25_quanxian>("N25_quanxian.aspx", "zoor_3=true&ck_3_303=true");
            Call(p, "Page_Load");
            DropDownList tea = Get<DropDownList>(p, "Tea");
            // Picks the user that Page_Load put into the list. Setting a value that is not in the
            // list throws.
            tea.SelectedValue = "1301";
            Call(p, "Button1_Click");
            Assert.Contains("权限添加成功", Scripts(p));
            Assert.Equal("3|303|303", One("select user_mainid,user_partid,user_page from N25_User_Manage where user_teaid=1301"));

            // Part 303 opens the department form for this user, while the position form, with no
            // right given, is refused.
            HttpSite u = HttpSite.SignedIn(1301, "2", "用户1301");
            Assert.Contains("name=\"k_name\"", u.Get("N25_User_Dep_add.aspx?state=0"));
            Assert.Contains("抱歉,你无权访问此页面！！", u.Get("N25_User_GangWei_add.aspx?state=0"));
            HttpSite a = Admin();
            Assert.Contains("checked='true' value='true' style='cursor:pointer;' onclick=list_chick_1(this,3,303)", a.Get("N25_QuanXian.ashx?fn=get_quanxian&id=1301"));
            Assert.Contains("list_sub_nav(id,'系统管理')", a.Get("N25_QuanXian.ashx?fn=load_man_nav&id=1301"));
            Assert.Contains("组织机构", a.Get("N25_QuanXian.ashx?fn=load_qx&id=1301"));
            // A client that has not signed in gets an empty answer from the handler.
            Assert.Equal("", new HttpSite().Get("N25_QuanXian.ashx?fn=get_quanxian&id=1301"));
        }

        [Fact]
        public void Rights_given_to_a_department_are_copied_to_its_users()
        {
            // The department id is generated on insert, so it is read back by name.
            Sql("delete from N25_User_Dep where Dep_Name='H13权限部'; insert into N25_User_Dep(DepParentId,Dep_Name,Dep_Order) values(0,'H13权限部','9')");
            string dep = One("select Dep_id from N25_User_Dep where Dep_Name='H13权限部'");
            Sql("delete from N25_Dep_Manage where Dep_Id=" + dep);
            User(1302, dep);
            User(1303, dep);
            // User 1303 already holds part 305. After the department save, the check on that user
            // expects only 304, so department rights replace a user's own rights instead of adding
            // to them.
            Sql("insert into N25_User_Manage(user_teaid,user_mainid,user_partid,user_page,user_action) values(1303,3,305,305,'')");
            _N25_quanxian_dep p = Open<_N25_quanxian_dep>("N25_quanxian_dep.aspx", "zoor_3=true&ck_3_304=true");
            Call(p, "Page_Load");
            string tree = "";
            // Each department node's text carries a choose('name','id') call. The texts are joined
            // only to search them.
            foreach (TreeNode n in Get<TreeView>(p, "TreeView1").Nodes) tree += n.Text;
            Assert.Contains("choose('H13权限部','" + dep + "')", tree);
            // These are the two hidden fields a click on the tree node would fill.
            Get<HiddenField>(p, "h_value").Value = dep;
            Get<HiddenField>(p, "t_value_bk").Value = "H13权限部";
            Call(p, "Button1_Click");
            Assert.Contains("get_quanxian_Dep1(\"" + dep + "\")", Scripts(p));
            Assert.Equal("3|304|304", One("select Dep_mainid,Dep_partid,Dep_page from N25_Dep_Manage where Dep_Id=" + dep));
            Assert.Equal("1|304", One("select count(*),min(user_page) from N25_User_Manage where user_teaid=1302"));
            Assert.Equal("1|304", One("select count(*),min(user_page) from N25_User_Manage where user_teaid=1303"));
            Assert.Contains("name='ck_3_304'", Admin().Get("N25_QuanXian.ashx?fn=get_quanxian_Dep&id=" + dep));
        }

        // ---------------- in-process helpers

        /// <summary>The page for the administrator, a POST of <paramref name="form"/> as its first load (Page_Load fills its lists then only),
        /// with the controls of its designer fields and a ScriptManager.</summary>
        static T Open<T>(string file, string form) where T : Page, new()
        {
            // The cookies UserId 1 and Usertype 1 sign in as the administrator.
            T p = Page<T>(file, Encoding.UTF8.GetBytes(form), "UserId", "1", "Usertype", "1");
            PostBack(p, false);
            return p;
        }
    }
}
