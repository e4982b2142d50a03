using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

using static Tests.HttpSite;

namespace Tests
{
    // Internal mail, contact groups and the editor's uploads (006, 007, 021), over HTTP against the site that ./test starts.
    // The seed: administrator 1 and user 2 (张老师) each hold a group '同事' with the other in it.
    public class MailPagesTests
    {
        const string Add = "Email/N25_User_Email_add.aspx";

        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static byte[] Fetch(string path, string referer)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(HttpSite.Root + path);
            req.Referer = referer;
            using (WebResponse res = req.GetResponse())
            using (MemoryStream m = new MemoryStream())
            {
                res.GetResponseStream().CopyTo(m);
                return m.ToArray();
            }
        }

        static string Value(string page, string id)
        {
            Match m = Regex.Match(Regex.Match(page, "<input[^>]*id=\"" + id + "\"[^>]*>").Value, "value=\"([^\"]*)\"");
            return m.Success ? System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value) : "";
        }

        // Picks the tree's first contact (the other seeded user) as the receiver: Button7.
        static string PickReceiver(HttpSite s, string path, string page)
        {
            return s.PostBack(path, page, F("TreeView1_cs_0_0", "on", "Button7", "确定收件人"));
        }

        [Fact]
        public void Administrator_sends_a_message_with_an_attachment_the_user_reads_it_and_downloads_the_attachment()
        {
            string att = new HttpSite().Upload("Email/fujian.ashx?action=upload", "Filedata", "Plan A.txt", Encoding.UTF8.GetBytes("attached text"));
            Assert.Matches("^\\d{17}Plan_A\\.txt$", att);
            HttpSite admin = Admin();
            string page = PickReceiver(admin, Add, admin.Get(Add));
            Assert.Equal("张老师", Value(page, "TextBox1"));
            Assert.Equal("2,", Value(page, "h1"));
            string title = Unique("h12mail");
            page = admin.PostBack(Add, page, F("TextBox2", title, "FCKeditor1", "<p>正文</p>", "hf", att + ":", "Button4", "发送"));
            Assert.Contains("邮件发送成功", page);

            HttpSite user = Teacher();
            string inbox = user.Get("Email/N25_User_Email.aspx");
            Match row = Regex.Match(inbox, "N25_User_Email_detail.aspx\\?id=(\\d+)[^\"]*\">" + title + "</a>.*?</tr>", RegexOptions.Singleline);
            Assert.True(row.Success);
            Assert.Contains("管理员", row.Value);
            Assert.Contains("未读", row.Value);
            string detail = user.Get("Email/N25_User_Email_detail.aspx?id=" + row.Groups[1].Value + "&return=N25_User_Email.aspx&page=1");
            Assert.Contains("<p>正文</p>", detail);
            Assert.Contains("附件( 1 个)", detail);
            string link = Regex.Match(detail, "href='(fujian.ashx\\?file=[^']+)'>Plan_A.txt").Groups[1].Value;
            Assert.Equal("attached text", user.Get("Email/" + link));
            Assert.DoesNotContain(title, admin.Get("Email/N25_User_Email.aspx"));
        }

        [Fact]
        public void Sending_with_no_receiver_or_no_title_shows_its_message()
        {
            HttpSite admin = Admin();
            string page = admin.Get(Add);
            Assert.Contains("请选择收件人!!请输入消息标题!!请输入消息内容!!", admin.PostBack(Add, page, F("Button4", "发送")));
            page = PickReceiver(admin, Add, page);
            string answer = admin.PostBack(Add, page, F("FCKeditor1", "正文", "Button2", "存草稿"));
            Assert.Contains("alert('请输入消息标题!!!!')", answer);
            Assert.DoesNotContain("邮件已保存", answer);
        }

        [Fact]
        public void Kept_in_the_sent_box_and_as_a_draft_then_the_draft_is_sent()
        {
            HttpSite admin = Admin();
            string page = PickReceiver(admin, Add, admin.Get(Add));
            string sent = Unique("h12sent"), draft = Unique("h12draft");
            Assert.Contains("邮件已保存到发件箱", admin.PostBack(Add, page, F("TextBox2", sent, "FCKeditor1", "正文", "CheckBox1", "on", "Button4", "发送")));
            Assert.Contains("邮件已保存到草稿箱", admin.PostBack(Add, page, F("TextBox2", draft, "FCKeditor1", "草稿", "Button2", "存草稿")));
            Assert.Contains(sent, admin.Get("Email/N25_User_Email_send.aspx"));
            string drafts = admin.Get("Email/N25_User_Email_caogao.aspx");
            Assert.DoesNotContain(sent, drafts);
            string open = System.Web.HttpUtility.HtmlDecode(Regex.Match(drafts, "href=\"(N25_User_Email_modify.aspx\\?id=\\d+&amp;type=1[^\"]*)\">" + draft).Groups[1].Value);
            page = admin.Get("Email/" + open);
            Assert.Equal(draft, Value(page, "TextBox2"));
            page = PickReceiver(admin, "Email/" + open, page);
            Assert.Contains("邮件发送成功", admin.PostBack("Email/" + open, page, F("FCKeditor1", "草稿", "Button4", "发送")));
            Assert.Contains(draft, Teacher().Get("Email/N25_User_Email.aspx"));
        }

        [Fact]
        public void The_user_replies_forwards_and_deletes_an_attachment_of_a_message()
        {
            string att = new HttpSite().Upload("Email/fujian.ashx?action=upload", "Filedata", "old.txt", Encoding.UTF8.GetBytes("old"));
            string title = Unique("h12orig");
            PageHarness.Sql("insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(2,'" + title + "','原文','2026-01-02 03:04:05',1,'" + att + ":',0,0)");
            string id = PageHarness.Db.DataTable("select Eid from N25_User_Email where E_Title='" + title + "'").Rows[0][0].ToString();
            HttpSite user = Teacher();
            string reply = "Email/N25_User_Email_modify.aspx?id=" + id + "&type=0&return=N25_User_Email.aspx&page=1";
            string page = user.Get(reply);
            Assert.Equal("回复" + title, Value(page, "TextBox2"));
            Assert.Equal("1,", Value(page, "h1"));
            Assert.Contains("xmlsend('0','" + att + "','" + id + "','N25_Office2_Email','1')", page);
            Assert.Contains("邮件发送成功", user.PostBack(reply, page, F("FCKeditor1", "收到", "Button4", "发送")));
            Assert.Contains("回复" + title, Admin().Get("Email/N25_User_Email.aspx"));

            page = user.Get("Email/N25_User_Email_modify.aspx?id=" + id + "&type=1");
            Assert.Equal(title, Value(page, "TextBox2"));
            Assert.Contains("原文", page);

            string other = new HttpSite().Upload("Email/fujian.ashx?action=upload", "Filedata", "other.txt", Encoding.UTF8.GetBytes("other"));
            Assert.Equal("", user.Get("Email/fujian.ashx?action=dell&filename=" + other + "&id=" + id + "&tbname=N25_Office2_Email&type=1"));
            Assert.Contains("other", user.Get("Email/fujian.ashx?file=" + other));
            Assert.Equal(att, user.Get("Email/fujian.ashx?action=dell&filename=" + att + "&id=" + id + "&tbname=N25_Office2_Email&type=1"));
            Assert.Equal("", PageHarness.Db.DataTable("select E_fujian from N25_User_Email where Eid=" + id).Rows[0][0].ToString());
            Assert.Contains("不存在", user.Get("Email/fujian.ashx?file=" + att));
        }

        [Fact]
        public void A_contact_group_is_added_a_colleague_joins_it_in_the_address_book_and_leaves_it()
        {
            HttpSite user = Teacher();
            string name = Unique("h12组");
            string path = "N25_User_EmaType_add.aspx?state=0";
            string page = user.Get(path);
            Assert.Contains("alert('请输入分组名称!!')", user.PostBack(path, page, F("Button1", "保存")));
            Assert.Contains("保存成功", user.PostBack(path, page, F("Ema_Name", name, "h_value", "2", "Button1", "保存")));
            string kid = PageHarness.Db.DataTable("select Ema_id from N25_User_EmaType where Ema_Name='" + name + "' and Ema_userid=2 and EmaParentId=2").Rows[0][0].ToString();
            Assert.Contains("N25_User_Tongxl_add.aspx?kid=" + kid + "&amp;state=1", user.Get("N25_User_Tongxl_left.aspx"));
            Assert.DoesNotContain(name, Admin().Get("N25_User_EmaType_left.aspx"));

            string book = "N25_User_Tongxl_add.aspx?kid=" + kid + "&state=1";
            page = user.PostBack(book, user.Get(book), F("Txl_userid", "1", "Button1", "加入分组"));
            Assert.Contains("<td>管理员</td>", page);
            Assert.Contains(name, user.Get(Add));
            page = user.PostBack(book, page, F("__EVENTTARGET", "GridView1", "__EVENTARGUMENT", "Delete$0"));
            Assert.DoesNotContain("<td>管理员</td>", page);
        }

        [Fact]
        public void An_image_is_uploaded_as_a_watermarked_thumbnail_listed_guarded_against_hot_links_and_deleted()
        {
            MemoryStream png = new MemoryStream();
            using (Bitmap b = new Bitmap(40, 30)) b.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string name = Unique("h12img") + ".png";
            string answer = new HttpSite().Upload("upload.aspx", "NewFile", name, png.ToArray(), "IsThumbnail", "1", "ThumbWidth", "20", "ThumbHeight", "10", "ThumbMode", "Full",
                "IsWatermark", "1", "W_fontText", "h12", "W_font", "", "W_Size", "8", "W_fontColor", "#0000ff", "W_PosStyle", "9", "W_Type", "text", "WatemarkImg", "~/images/nolink.gif");
            Assert.Contains("OnUploadCompleted(0,'/upload/" + name + "','" + name + "','')", answer);
            Assert.Contains("OnUploadCompleted(202,", new HttpSite().Upload("upload.aspx", "NewFile", "h12.txt", Encoding.UTF8.GetBytes("text")));
            using (Bitmap thumb = new Bitmap(new MemoryStream(Fetch("upload/" + name, HttpSite.Root))))
                Assert.Equal(new Size(20, 10), thumb.Size);
            using (Bitmap other = new Bitmap(new MemoryStream(Fetch("upload/" + name, "http://other.example/"))))
                Assert.Equal(new Size(1, 1), other.Size);

            HttpSite admin = Admin();
            Assert.Contains("/upload/" + name, admin.Get("Manage/fileManage.aspx"));
            admin.Get("Manage/fileManage.aspx?action=dele&path=/upload/" + name);
            Assert.DoesNotContain(name, admin.Get("Manage/fileManage.aspx"));
        }
    }
}
