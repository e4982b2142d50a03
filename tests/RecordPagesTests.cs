using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Student growth records and ratings (004). Every page of them opens with N25_School.start("5"), the licence
    /// check of start_index1: in the host they answer the trial-expired text, so they run in-process behind the check.
    /// Rows of these tests: classes 1801-1803, students 1801-1806, records whose titles begin with H18.
    /// </summary>
    public class RecordPagesTests
    {
        static string One(string sql)
        {
            DataTable t = PageHarness.Db.DataTable(sql);
            return t.Rows.Count == 0 ? null : string.Join("|", t.Rows[0].ItemArray);
        }

        /// <summary>A class of grade 1 and a student in it for the current term 1; the student's records and their ratings go.</summary>
        static void Student(int stuId, int claId)
        {
            PageHarness.Sql("delete from N25_Basic_Class where ClaId=" + claId + "; insert into N25_Basic_Class(ClaId,ClaGraId,ClaName) values(" + claId + ",1,'(" + claId + ")班')"
                + "; delete from N25_Student_Pin where PinRecId in (select RecId from N25_Student_Rec where RecStuId=" + stuId + "); delete from N25_Student_Rec where RecStuId=" + stuId
                + "; delete from N25_Student_Basic where StuId=" + stuId + "; delete from N25_Student_Change where ChaStuId=" + stuId
                + "; insert into N25_Student_Basic(StuId,StuItemNo,StuName) values(" + stuId + ",'H18S" + stuId + "','学生" + stuId + "')"
                + "; insert into N25_Student_Change(ChaStuId,ChaTerId,ChaClaId) values(" + stuId + ",1," + claId + ")");
        }

        /// <summary>A record of the student for term 1 (type 1) with its attachments; answers its id.</summary>
        static string Record(int stuId, string title, string date, string files)
        {
            PageHarness.Sql("insert into N25_Student_Rec(RecStuId,RecTitle,Rectype,RecDate,RecContext,Recfile,RecCheck,RecTerId,RecClick) values(" + stuId + ",'" + title + "',1,'" + date + "','','" + files + "',0,1,0)");
            return One("select RecId from N25_Student_Rec where RecTitle='" + title + "'");
        }

        static void Rating(string recId, int score, string rater)
        {
            PageHarness.Sql("insert into N25_Student_Pin(PinRecId,PinTitle,PinContext,PinScore,PinManId,PinManType,PinDate,PinShow) values(" + recId + ",'评价','好'," + score + ",'" + rater + "','教师','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1)");
        }

        /// <summary>The page for the signed-in administrator with the controls of its designer fields, pager labels at page 1.</summary>
        static T Open<T>(string file) where T : Page, new()
        {
            T p = PageHarness.Page<T>(file, "UserId", "1", "Usertype", "1");
            Label l = Get<Label>(p, "page_indexpage");
            if (l != null) l.Text = "1";
            return p;
        }

        static C Get<C>(Page p, string name) where C : Control
        {
            try { return PageHarness.Get<C>(p, name); } catch (NullReferenceException) { return null; }
        }

        /// <summary>Makes the page a post back of its form with the given fields (name, value, ...): the FCKeditor reads
        /// its text from the posted form, and on a post back only.</summary>
        static void Posted(Page p, params string[] fields)
        {
            NameValueCollection f = p.Request.Form;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, false, null);
            for (int i = 0; i + 1 < fields.Length; i += 2) f[fields[i]] = fields[i + 1];
            typeof(Page).GetField("isPostBack", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, true);
        }

        static void Pick(DropDownList d, string value)
        {
            if (d.Items.FindByValue(value) == null) d.Items.Add(value);
            d.SelectedValue = value;
        }

        static string Html(Control c)
        {
            StringWriter w = new StringWriter();
            c.RenderControl(new HtmlTextWriter(w));
            return w.ToString();
        }

        /// <summary>A template as markup would give: make builds the controls of one item.</summary>
        class Tpl : ITemplate
        {
            readonly Action<Control> make;
            public Tpl(Action<Control> make) { this.make = make; }
            public void InstantiateIn(Control c) { make(c); }
        }

        /// <summary>A literal that shows the item's fields joined by '|', as &lt;%# Eval(...) %&gt; does.</summary>
        static void Fields(Control c, params string[] fields)
        {
            Literal l = new Literal();
            l.DataBinding += (s, e) => l.Text = "[" + string.Join("|", Array.ConvertAll(fields, f => Convert.ToString(DataBinder.Eval(((IDataItemContainer)l.NamingContainer).DataItem, f)))) + "]";
            c.Controls.Add(l);
        }

        /// <summary>The list's first column as its markup has it: checkbox1 and the row's key in a hidden field.</summary>
        static GridView Grid(Page p, string key)
        {
            GridView g = Get<GridView>(p, "GridView1");
            g.AutoGenerateColumns = false;
            g.Columns.Add(new TemplateField
            {
                ItemTemplate = new Tpl(c =>
                {
                    c.Controls.Add(new CheckBox { ID = "checkbox1" });
                    HiddenField h = new HiddenField { ID = key };
                    h.DataBinding += (s, e) => h.Value = Convert.ToString(DataBinder.Eval(((GridViewRow)h.NamingContainer).DataItem, key));
                    c.Controls.Add(h);
                })
            });
            return g;
        }

        /// <summary>Binds the list and ticks the row of the given key.</summary>
        static void Tick(Page p, string key, string value)
        {
            PageHarness.Call(p, "bind");
            int n = 0;
            foreach (GridViewRow r in Get<GridView>(p, "GridView1").Rows)
                if (((HiddenField)r.FindControl(key)).Value == value) { ((CheckBox)r.FindControl("checkbox1")).Checked = true; n++; }
            Assert.Equal(1, n);
        }

        static _admin_N25_Student_Rec RecordList(string title)
        {
            _admin_N25_Student_Rec p = Open<_admin_N25_Student_Rec>("N25_Student_Rec.aspx");
            Grid(p, "RecId");
            Get<TextBox>(p, "title").Text = title;
            return p;
        }

        [Fact]
        public void A_record_with_a_picture_and_an_attachment_is_added_approved_and_shown_in_detail()
        {
            Student(1801, 1801);
            string file = "20240304080000000h18.jpg";
            Directory.CreateDirectory(PageHarness.Root + "upload");
            File.WriteAllBytes(PageHarness.Root + "upload/" + file, new byte[] { 0xFF, 0xD8, 0xFF });
            _admin_N25_Student_Rec_Add add = Open<_admin_N25_Student_Rec_Add>("N25_Student_Rec_Add.aspx");
            Pick(Get<DropDownList>(add, "xueqi"), "1");
            Pick(Get<DropDownList>(add, "banji"), "1801");
            PageHarness.Call(add, "banji_SelectedIndexChanged");
            Get<DropDownList>(add, "Stu").SelectedValue = "1801";
            Get<TextBox>(add, "TextBox1").Text = "H18春游";
            Pick(Get<DropDownList>(add, "record_type"), "1");
            Get<TextBox>(add, "TextBox2").Text = "2024-03-04";
            Posted(add, "FCKeditor1", "<p>去春游<img src=\"/upload/h18.png\" /></p>");
            Get<HiddenField>(add, "hf").Value = file + ":";
            PageHarness.Call(add, "Button2_Click");
            Assert.Contains("添加成功!!');window.location.replace(\"Tea_N25_Student_Rec.aspx\")", PageHarness.Scripts(add));
            string id = One("select RecId from N25_Student_Rec where RecTitle='H18春游'");
            Assert.Equal("0|1|/upload/h18.png:|" + file + ":", One("select RecCheck,RecTerId,RecFCKImage,Recfile from N25_Student_Rec where RecId=" + id));

            _admin_N25_Student_Rec list = RecordList("H18春游");
            Tick(list, "RecId", id);
            PageHarness.Call(list, "Button1_Click");
            Assert.Contains("审核成功", PageHarness.Scripts(list));
            Assert.Equal("1", One("select RecCheck from N25_Student_Rec where RecId=" + id));

            // In-process the check's Response.End does not stop the page: Page_Load answers the trial-expired text and
            // then shows the record as it does behind the check.
            _admin_N25_Student_Rec_Detail detail = Open<_admin_N25_Student_Rec_Detail>("N25_Student_Rec_Detail.aspx?id=" + id);
            PageHarness.Call(detail, "Page_Load");
            Assert.StartsWith("抱歉,本软件您的试用期已到期", PageHarness.Text());
            Assert.Equal("学生1801|H18春游|学习|2024-2025学年第一学期|初一(1801)班", string.Join("|", Array.ConvertAll(new[] { "stu", "title", "rec_type", "xueqi", "banji" }, n => Get<Label>(detail, n).Text)));
            Assert.EndsWith("星期一", Get<Label>(detail, "rec_date").Text);
            Assert.Equal("<p>去春游<img src=\"/upload/h18.png\" /></p>", Get<Literal>(detail, "Literal1").Text);
            Assert.Equal("<img src='../upload/" + file + "' />", Get<Literal>(detail, "photo").Text);
            Assert.Equal(1, Get<DataList>(detail, "DataList2").Items.Count);
            Assert.StartsWith("共有0人评价", Get<Label>(detail, "Label6").Text);
        }
    }
}
