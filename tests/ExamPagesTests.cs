using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Xunit;

using static Tests.PageHarness;
using static Tests.HttpSite;

namespace Tests
{
    /// <summary>
    /// Exam plans and taking an exam (003, 008, 009). Pages behind start_index_subpage1 or no guard run in the site;
    /// tbl_mytest (whose plan CRUD is also Exam/tbl_test.aspx), tbl_myPractice (also tbl_Practice_order.aspx) and Exam/User_Exam run in-process behind start_index1.
    /// Rows of these tests: plans named h15* (practice plans j16*), on the seeded fixed paper 1 (single choice 1 and 2, fill-in 8, short answer 10).
    /// </summary>
    public class ExamPagesTests
    {
        /// <summary>A plan on paper 1 (整卷, pass mark 10) with its window and attempts, granted to the ordinary user as the
        /// person picker (tbl_test_select.aspx, not in the first commit) would; its old attempts go.</summary>
        static string Plan(string name, string begin, string end, int attempts)
        {
            PageHarness.Sql("delete from N25_Test_Person_SQ where P_TstId in (select Tst_Id from tbl_test where Tst_name='" + name + "'); delete from N25_user_Answer where Ans_PlanId in (select Tst_Id from tbl_test where Tst_name='" + name + "'); delete from tbl_test where Tst_name='" + name + "'; "
                + "insert into tbl_test(Tst_type,Tst_name,Tst_time,Tst_cishu,Tst_score,Tst_pass,Tst_timebegin,Tst_timeend,Tst_look,Tst_papermoder,Tst_papid,Tst_bk) values(2,'" + name + "',60," + attempts + ",100,10,'" + begin + "','" + end + "','','整卷',1,'')");
            string id = One("select Tst_Id from tbl_test where Tst_name='" + name + "'");
            PageHarness.Sql("insert into N25_Test_Person_SQ(P_TstId,P_TeaId,P_type) values(" + id + ",2,1)");
            return id;
        }

        /// <summary>tbl_mytest for the ordinary user, as its first load leaves it (the rest of Page_Load needs the tree).</summary>
        static _tbl_mytest MyTests()
        {
            _tbl_mytest p = PageHarness.Page<_tbl_mytest>("tbl_mytest.aspx", "UserId", "2", "Usertype", "2");
            PageHarness.State(p)["userid"] = "2";
            PageHarness.State(p)["sort"] = "";
            PageHarness.Call(p, "bind");
            return p;
        }

        static List<string> Offered(Page p, string key = "Tst_Id")
        {
            List<string> ids = new List<string>();
            foreach (DataRow r in ((DataSet)Get<GridView>(p, "GridView1").DataSource).Tables[0].Rows) ids.Add(r[key].ToString());
            return ids;
        }

        // ---------------- plan, grant, candidates

        [Fact]
        public void The_administrator_makes_a_plan_grants_it_to_a_department_and_a_position_and_lists_its_candidates()
        {
            PageHarness.Sql("delete from tbl_test where Tst_name='h15计划'");
            _tbl_mytest p = PageHarness.Page<_tbl_mytest>("tbl_test.aspx", "UserId", "1", "Usertype", "1");
            PageHarness.State(p)["userid"] = "1";
            PageHarness.State(p)["sort"] = "";
            Get<HiddenField>(p, "h_value").Value = "0";
            Get<TextBox>(p, "Tst_time").Text = "60分钟"; // not a number
            PageHarness.Call(p, "LinkButton1_Click");
            foreach (string m in new[] { "请选安排分类", "请输入安排名称", "请输入考试时间", "请输入参加次数", "请输入试卷分数", "请输入通过分数", "请输入考试有效时间起", "请输入考试有效时间至", "请选择安排选项", "请选择试卷模式", "请选择试卷" })
                Assert.Contains(m, PageHarness.Scripts(p));

            p = PageHarness.Page<_tbl_mytest>("tbl_test.aspx", "UserId", "1", "Usertype", "1");
            PageHarness.State(p)["userid"] = "1";
            PageHarness.State(p)["sort"] = "";
            Get<HiddenField>(p, "h_value").Value = "2";
            Get<TextBox>(p, "Tst_name").Text = "h15计划";
            Get<TextBox>(p, "Tst_time").Text = "60";
            Get<TextBox>(p, "Tst_cishu").Text = "2";
            Get<TextBox>(p, "Tst_score").Text = "100";
            Get<TextBox>(p, "Tst_pass").Text = "60";
            Get<TextBox>(p, "Tst_timebegin").Text = "2024-09-01";
            Get<TextBox>(p, "Tst_timeend").Text = "2099-09-01";
            Get<RadioButton>(p, "look1").Checked = true;
            Get<RadioButton>(p, "papermoder2").Checked = true;
            Get<HiddenField>(p, "h_papid").Value = "1";
            PageHarness.Call(p, "LinkButton1_Click");
            Assert.Contains("添加成功", PageHarness.Scripts(p));
            string id = One("select Tst_Id from tbl_test where Tst_name='h15计划' and Tst_papermoder='整卷' and Tst_papid=1 and Tst_cishu=2");
            Assert.NotNull(id);
            Assert.Equal("", One("select Tst_look from tbl_test where Tst_Id=" + id)); // look1: 即时显示分数

            HttpSite s = Admin();
            string grant = "Exam/tbl_test_shouquan.aspx?id=" + id + "&type=1&page=1", page = s.Get(grant);
            page = s.PostBack(grant, page, F("TreeView1_cs_0", "on", "Button7", "确定"));
            Assert.Contains("教务处", page);
            page = s.PostBack(grant, page, F("TreeView2_cs_0_0", "on", "Button8", "确定"));
            Assert.Contains("班主任", page);
            Assert.Equal("1", One("select D_DepId from N25_Test_Dep_SQ where D_type=1 and D_TstId=" + id));
            Assert.Equal("2", One("select G_GwId from N25_Test_Gw_SQ where G_type=1 and G_TstId=" + id));
            Assert.Contains("Location: /Exam/tbl_test.aspx?page=1", s.PostBack(grant, page, F("Button9", "返回")));

            string cards = s.Get("Exam/tbl_test_Card_list.aspx?id=" + id);
            Assert.Contains("张老师", cards);
            Assert.Contains("h15计划", cards);
        }

        // ---------------- take an exam

        static void Wire(Page p, object control, string evt, string handler)
        {
            EventInfo e = control.GetType().GetEvent(evt);
            e.AddEventHandler(control, Delegate.CreateDelegate(e.EventHandlerType, p, p.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)));
        }

        /// <summary>Exam/User_Exam's two DataLists get the item templates of its markup (the nesting its Parent chains read).</summary>
        static void ExamTemplates(Exam_User_Exam p)
        {
            DataList paper = Get<DataList>(p, "paper_list");
            paper.DataKeyField = "Tid";
            Wire(p, paper, "ItemDataBound", "paper_list_ItemDataBound");
            paper.ItemTemplate = new Template(item =>
            {
                HiddenField score = new HiddenField { ID = "score" };
                score.DataBinding += (s, e) => score.Value = DataBinder.Eval(((DataListItem)score.NamingContainer).DataItem, "Tid_Score").ToString();
                DataList dl = new DataList { ID = "DataList1", DataKeyField = "Exa_Topid" };
                Wire(p, dl, "ItemDataBound", "DataList1_ItemDataBound");
                dl.ItemTemplate = new Template(q =>
                {
                    foreach (string id in new[] { "Label4", "Label1", "Label3" }) q.Controls.Add(new Label { ID = id });
                    foreach (string id in new[] { "answer", "guanjianci" }) q.Controls.Add(new HiddenField { ID = id });
                    q.Controls.Add(new HiddenField { ID = "fill_count", Value = "0" });
                    Panel fills = new Panel { ID = "Panel4" };
                    for (int i = 0; i < 10; i++)
                    {
                        fills.Controls.Add(new Label { ID = "l" + i, Visible = false });
                        fills.Controls.Add(new TextBox { ID = "t" + i, Visible = false });
                    }
                    q.Controls.Add(fills);
                    q.Controls.Add(new Literal { ID = "Literal1" });
                    HtmlTableCell kk = new HtmlTableCell { ID = "kk" };
                    Panel choose = new Panel { ID = "Panel2" }, written = new Panel { ID = "Panel3" };
                    choose.Controls.Add(new RadioButtonList { ID = "singchoose" });
                    choose.Controls.Add(new CheckBoxList { ID = "doubchoose" });
                    written.Controls.Add(new TextBox { ID = "fill1" });
                    kk.Controls.Add(choose);
                    kk.Controls.Add(written);
                    q.Controls.Add(kk);
                });
                item.Controls.Add(score);
                item.Controls.Add(dl);
            });
        }

        /// <summary>The question of topic topid on the exam page (its DataList1 item).</summary>
        static DataListItem Question(Exam_User_Exam p, int topid)
        {
            foreach (DataListItem part in Get<DataList>(p, "paper_list").Items)
            {
                DataList dl = (DataList)part.FindControl("DataList1");
                for (int i = 0; i < dl.Items.Count; i++)
                    if (dl.DataKeys[i].ToString() == topid.ToString()) return dl.Items[i];
            }
            throw new InvalidOperationException("no question " + topid);
        }

        /// <summary>The control's handler on the page, as its postback raises it.</summary>
        static void Answered(Page p, string handler, Control sender)
        {
            p.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void The_ordinary_user_starts_an_open_exam_answers_it_hands_it_in_and_sees_the_score()
        {
            string plan = Plan("h15考试", "2024-09-01", "2099-09-01", 1);
            _tbl_mytest my = MyTests();
            Assert.Contains(plan, Offered(my));

            // 开始考试: Get_Exam_paper puts the paper's questions into tbl_User_Exam under a new exam key
            Session();
            PageHarness.Call(my, "GridView1_RowCommand", new GridViewCommandEventArgs(null, new CommandEventArgs("jointest", plan)));
            Assert.Contains("opendiv();", PageHarness.Scripts(my));
            string link = Get<Literal>(my, "Literal1").Text;
            Assert.Contains("User_Exam_ajax.aspx?user=2&planid=" + plan, link);
            string key = Regex.Match(link, "examkey=(Exm_1_[^ ]+)").Groups[1].Value;
            Assert.Equal("4|1|10", One("select count(*),min(Exa_Topid),max(Exa_Topid) from tbl_User_Exam where Exa_User_id=2 and Exa_PlanId=" + plan + " and Exa_Cishu='" + key + "'"));
            Assert.Contains("计算机的核心部件是", Teacher().Get("User_Exam_ajax.aspx?user=2&planid=" + plan + "&planname=h15&time=60&point=100&passpoint=10&pid=1&examkey=" + key));

            // Exam/User_Exam (Request values as cookies: the harness request has no query string)
            Exam_User_Exam p = PageHarness.Page<Exam_User_Exam>("User_Exam.aspx", "UserId", "2", "Usertype", "2", "pid", "1", "planid", plan, "examkey", key, "time", "60", "point", "100", "passpoint", "10", "page", "1");
            ExamTemplates(p);
            PageHarness.State(p)["userid"] = "2";
            PageHarness.State(p)["sort"] = "";
            PageHarness.Call(p, "bind");
            PageHarness.Call(p, "Button2_Click");
            Assert.Contains("alert('第1,2,3,4,题未作答');", PageHarness.Scripts(p));
            Assert.Equal("0", One("select count(*) from N25_user_Answer where Ans_User_id=2 and Ans_PlanId=" + plan));

            RadioButtonList one = (RadioButtonList)Question(p, 1).FindControl("singchoose"), two = (RadioButtonList)Question(p, 2).FindControl("singchoose");
            one.SelectedValue = "A";
            Answered(p, "singchoose_SelectedIndexChanged", one);
            two.SelectedValue = "A";
            Answered(p, "singchoose_SelectedIndexChanged", two);
            TextBox b0 = (TextBox)Question(p, 8).FindControl("t0");
            b0.Text = "硬件";
            ((TextBox)Question(p, 8).FindControl("t1")).Text = "软件";
            Answered(p, "t0_TextChanged", b0);
            TextBox essay = (TextBox)Question(p, 10).FindControl("fill1");
            essay.Text = "计算机由硬件和软件组成";
            Answered(p, "fill1_TextChanged", essay);
            PageHarness.Call(p, "Button2_Click");
            Assert.Contains("location.href='tbl_answer_result.aspx?time=60&planid=" + plan + "&point=100&passpoint=10&examkey=" + key, PageHarness.Scripts(p));
            Assert.Equal("4|16", One("select count(*),sum(Ans_static) from N25_user_Answer where Ans_User_id=2 and Ans_PlanId=" + plan + " and Ans_cishu='" + key + "'"));

            string result = Teacher().Get("Exam/tbl_answer_result.aspx?time=60&planid=" + plan + "&point=100&passpoint=10&examkey=" + key + "&return=tbl_mytest.aspx&page=1");
            Assert.Contains("<span id=\"Q_POINT\">16.00</span> <span id=\"ISUNPASS\">通过</span>", result);
            Assert.Contains("答对：<span id=\"Q_ANSWER_CORRECT\">3</span> 答错：<span id=\"Q_ANSWER_ERROR\">1</span>", result);
        }

        [Fact]
        public void A_plan_is_offered_only_inside_its_window_and_while_attempts_are_left()
        {
            string open = Plan("h15开放", "2024-09-01", "2099-09-01", 1), over = Plan("h15过期", "2024-09-01", "2024-09-02", 1), used = Plan("h15用完", "2024-09-01", "2099-09-01", 1);
            PageHarness.Sql("insert into N25_user_Answer(Ans_User_id,Ans_PlanId,Ans_PaperId,Ans_Topid,Ans_answer,Ans_static,Ans_cishu) values(2," + used + ",1,1,'A',2,'Exm_1_h15')");
            List<string> offered = Offered(MyTests());
            Assert.Contains(open, offered);
            Assert.DoesNotContain(over, offered);
            Assert.DoesNotContain(used, offered);
            Assert.Equal("通过", Regex.Match(Teacher().Get("tbl_answer_result.aspx?planid=" + used + "&passpoint=2&examkey=Exm_1_h15"), "ISUNPASS\">([^<]*)").Groups[1].Value);
        }

        [Fact]
        public void The_older_exam_page_saves_each_answer_and_names_the_unanswered_questions()
        {
            string plan = Plan("h15旧卷", "2024-09-01", "2099-09-01", 1);
            Page start = PageHarness.Page<Page>("tbl_mytest.aspx", "UserId", "2");
            new OnLineTest_quanxian.quanxian().Get_Exam_paper("2", plan, "1", "固定试卷", "Exm_1_h15bk", start, PageHarness.Add<UpdatePanel>(start, "UpdatePanel5"));
            HttpSite s = Teacher();
            string url = "User_Exam_bk.aspx?user=2&planid=" + plan + "&pid=1&time=60&point=100&passpoint=10&examkey=Exm_1_h15bk&return=tbl_mytest.aspx&page=1", page = s.Get(url);
            Assert.Contains("计算机的核心部件是", page);
            string first = Regex.Match(page, "name=\"([^\"]*singchoose)\"").Groups[1].Value;
            page = s.PostBack(url, page, F(first, "A"));
            Assert.Equal("1|2", One("select Exa_Topid,Exa_static from tbl_User_Exam where Exa_User_id=2 and Exa_PlanId=" + plan + " and Exa_answer='A'"));
            Assert.Equal("jConfirm('第2,3,4,题未作答,是否要交卷?'", Regex.Match(s.PostBack(url, page, F("Button2", "交卷")), "jConfirm\\('[^']*'|Exception[^<]*").Value);
        }

        // ---------------- exam sessions (tbl_exam, scaffold)

        [Fact]
        public void An_exam_session_is_added_and_deleted()
        {
            PageHarness.Sql("delete from tbl_exam where Exam_no='H15'");
            HttpSite s = Admin();
            string page = s.Get("tbl_exam.aspx");
            page = s.PostBack("tbl_exam.aspx", page, F("IsEdit", "0", "Exam_no", "H15", "Exam_name", "期中考场", "Exam_start", "2025-01-10", "Exam_time", "90", "Exam_place", "一号楼", "Exam_paper_id", "1", "Exam_Manager", "管理员", "Exam_State", "可用", "Button1", "保存"));
            Assert.Contains("添加成功", page);
            Assert.Contains("期中考场", page);
            string id = One("select Exam_id from tbl_exam where Exam_no='H15'");
            string row = Regex.Match(page, "name=\"([^\"]+)\\$Exam_id\" value=\"" + id + "\"").Groups[1].Value;
            Assert.Contains("共有1条记录被删除", s.PostBack("tbl_exam.aspx", page, F(row + "$checkbox1", "on", "btnDelete", "删除")));
            Assert.Null(One("select Exam_id from tbl_exam where Exam_no='H15'"));
        }

        // ---------------- practice plans (tbl_Practice_order.aspx and the learner's tbl_myPractice.aspx, one class)

        static _tbl_myPractice Practice(string page, string user)
        {
            _tbl_myPractice p = PageHarness.Page<_tbl_myPractice>(page, "UserId", user, "Usertype", user);
            PageHarness.State(p)["userid"] = user;
            PageHarness.State(p)["sort"] = "";
            return p;
        }

        [Fact]
        public void The_administrator_adds_two_practice_plans_lists_both_and_grants_one_to_the_teachers_department()
        {
            PageHarness.Sql("delete from N25_Test_Dep_SQ where D_type=0 and D_TstId in (select Pra_Id from tbl_Practice_order where Pra_name like 'j16练习_'); delete from tbl_Practice_order where Pra_name like 'j16练习_'");
            _tbl_myPractice p = null;
            foreach (string name in new[] { "j16练习一", "j16练习二" })
            {
                p = Practice("tbl_Practice_order.aspx", "1");
                PageHarness.Call(p, "btnAdd_Click");
                Assert.Equal("1", Get<HiddenField>(p, "IsShow").Value);
                Get<HiddenField>(p, "h_value").Value = "2"; // the tree's choose() while the dialog is open
                Get<HiddenField>(p, "h_papid").Value = "1"; // GridView2's 选择, choosepaper()
                Get<TextBox>(p, "Pra_name").Text = name;
                Get<TextBox>(p, "Pra_time").Text = "30";
                Get<TextBox>(p, "Pra_score").Text = "100";
                Get<TextBox>(p, "Pra_pass").Text = "60";
                Get<CheckBox>(p, "papermoder2").Checked = true;
                Get<CheckBox>(p, "show1").Checked = true;
                PageHarness.Call(p, "LinkButton1_Click");
                Assert.Contains("添加成功", PageHarness.Scripts(p));
            }
            string one = One("select Pra_Id from tbl_Practice_order where Pra_name='j16练习一'"), two = One("select Pra_Id from tbl_Practice_order where Pra_name='j16练习二'");
            Assert.Subset(new HashSet<string>(Offered(p, "Pra_Id")), new HashSet<string> { one, two });

            HttpSite s = Admin();
            string grant = "tbl_test_shouquan_pra.aspx?id=" + one + "&type=0&page=1";
            Assert.Contains("教务处", s.PostBack(grant, s.Get(grant), F("TreeView1_cs_0", "on", "Button7", "确定部门")));
            p = Practice("tbl_myPractice.aspx", "2");
            PageHarness.Call(p, "bind");
            Assert.Contains(one, Offered(p, "Pra_Id"));
            Assert.DoesNotContain(two, Offered(p, "Pra_Id"));
        }
    }
}
