using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    // Sign-in, the frame set and menu, sign-out, changing one's password.
    public class StartPagesTests
    {
        static index_login Login(string type, string code, string name, string password, bool remember = true)
        {
            index_login p = PageHarness.Page<index_login>("index_login.aspx");
            // The session holds the code in upper case, while the sign-ins below type it in lower
            // case and pass, so the check ignores case.
            PageHarness.Session()["Identify"] = "WPDD";
            DropDownList t = PageHarness.Get<DropDownList>(p, "user_type");
            // The list is filled here so SelectedValue can take the type. "00" is the entry that
            // asks the user to choose a type.
            foreach (string v in new[] { "00", "1", "2" }) t.Items.Add(v);
            t.SelectedValue = type;
            PageHarness.Get<TextBox>(p, "TextBox1").Text = code;
            PageHarness.Get<TextBox>(p, "user_name").Text = name;
            PageHarness.Get<TextBox>(p, "user_password").Text = password;
            PageHarness.Get<CheckBox>(p, "CheckBox1").Checked = remember;
            PageHarness.Call(p, "enter_Click", new ImageClickEventArgs(0, 0));
            return p;
        }

        [Fact]
        public void Sign_in_shows_each_checks_message_and_signs_in_with_the_right_code()
        {
            // One attempt with no type and no code reports both messages together.
            string s = PageHarness.Scripts(Login("00", "", "admin", "123456"));
            Assert.Contains("请选择用户类型!!", s);
            Assert.Contains("请输入验证码!!", s);
            Assert.Contains("验证码错误", PageHarness.Scripts(Login("1", "ABCD", "admin", "123456")));
            Assert.Contains("输入的用户名或密码有误", PageHarness.Scripts(Login("1", "wpdd", "admin", "wrong")));
            index_login ok = Login("1", "wpdd", "admin", "123456");
            Assert.Contains("window.location.href='index.aspx'", PageHarness.Scripts(ok));
            Assert.Equal("1", ok.Response.Cookies["UserId"].Value);
            // Without 记住我 the sign-in cookies last for the browser session.
            Assert.Equal(System.DateTime.MinValue, Login("1", "wpdd", "admin", "123456", false).Response.Cookies["UserId"].Expires);
        }

        [Fact]
        public void Changing_ones_password_checks_both_boxes_and_the_next_sign_in_needs_the_new_one()
        {
            PageHarness.Sql("delete from N25_Teachar_Basic where TeaId=901; insert into N25_Teachar_Basic(TeaId,TeaItemNo,TeaPwd,TeaName,Tea_type) values(901,'t901','old',' t901',0)");
            // Three attempts: both boxes empty, boxes that differ, and boxes that match.
            string[] pair = { "", "", "a", "b", "new", "new" };
            List<string> said = new List<string>();
            for (int i = 0; i < pair.Length; i += 2)
            {
                // Each attempt gets a new page, so the scripts read afterwards belong to that
                // click only.
                Admin_User_PWD_Manage p = PageHarness.Page<Admin_User_PWD_Manage>("User_PWD_Manage.aspx", "UserId", "901", "Usertype", "2");
                PageHarness.State(p)["userid"] = "901";
                PageHarness.Get<TextBox>(p, "TextBox1").Text = pair[i];
                PageHarness.Get<TextBox>(p, "TextBox2").Text = pair[i + 1];
                PageHarness.Call(p, "Button1_Click");
                said.Add(PageHarness.Scripts(p));
            }
            // With both boxes empty, both messages are given, one after the other.
            Assert.Contains("请输入新密码!!请输入确认密码!!", said[0]);
            Assert.Contains("两次输入的密码不相同", said[1]);
            Assert.Contains("修改成功", said[2]);
            // Once the password changes, the old one is refused.
            Assert.Contains("输入的用户名或密码有误", PageHarness.Scripts(Login("2", "wpdd", "t901", "old")));
            Assert.Equal("901", Login("2", "wpdd", "t901", "new").Response.Cookies["UserId"].Value);
        }

        [Fact]
        public void The_site_opens_the_login_form_frames_the_menu_behind_the_licence_check_and_signs_out()
        {
            HttpSite site = new HttpSite();
            Assert.Contains("name=\"user_password\"", site.Get(""));
            Assert.Contains("charset=utf-8", site.ContentType);
            HttpSite admin = HttpSite.SignedIn(1, "1", "管理员");
            // Even a signed-in administrator gets the trial-expiry message from index.aspx, while
            // the menu frame below is still served directly.
            Assert.Contains("抱歉,本软件您的试用期已到期", admin.Get("index.aspx"));
            string menu = admin.Get("_leftframe1.aspx");
            Assert.Contains("基础数据", menu);
            Assert.Contains("<a href='N25_Basicl_Year.aspx' target='main'>学年管理</a>", menu);
            Assert.Contains("window.location.replace(\"index_login.aspx\")", admin.Get("logout1.aspx"));
            // Signing out leaves no cookie for the site root.
            Assert.Empty(admin.Cookies.GetCookies(new System.Uri(HttpSite.Root)));
        }
    }
}
