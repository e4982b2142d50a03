/*
 * Handles a form that adds a student record. On first load it fills the term, class and type lists
 * and preselects the term returned by ffx.GetTerId; choosing a class then refills the student
 * list. On save it collects a message for each empty field and refuses a title that already exists
 * in N25_Student_Rec. It then joins the image URLs found in the editor HTML and inserts one row as
 * a single parameterized statement before sending the user to the listing page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using SqlDBOperate;
using System.Data.SqlClient;
using System.Collections.Generic;
using OnLineTest_quanxian;


public partial class _admin_N25_Student_Rec_Add : System.Web.UI.Page
{
    /// <summary>
    /// Both fields are instance fields, so each request gets its own db and ffx.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    N25_School ffx = new N25_School();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            N25_School.start("5");
            SqlDBOperate.GetUser gs = new SqlDBOperate.GetUser();
            ffx.dlist_xueqi(xueqi);
            // The list must be filled first, because the selected value has to match one of the
            // items that dlist_xueqi just added.
            xueqi.SelectedValue = ffx.GetTerId();
            ffx.dlist_class(banji);
            ffx.dlist_type(record_type);
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string jLstr = "";
        // "00" is treated as the unselected term entry. Every check appends its own message, so
        // all missing fields are reported together.
        if (xueqi.SelectedValue == "00")
        {
            jLstr += "请选择学期!!<br/>";
        }
        if (Stu.SelectedValue == "")
        {
            jLstr += "请选择学生!!<br/>";
        }
        if (TextBox1.Text == "")
        {
            jLstr += "请输入标题!!<br/>";
        }
        if (record_type.SelectedValue == "")
        {
            jLstr += "请选择类型!!<br/>";
        }
        if (TextBox2.Text == "")
        {
            jLstr += "请输入时间!!<br/>";
        }
        if (FCKeditor1.Value == "")
        {
            jLstr += "请输入内容!!";
        }
        
        if (jLstr == "")
        {
            // Titles must be unique across every record, not per student or per term. Single
            // quotes are doubled so the title stays one SQL string literal.
            DataTable dtItem = db.DataTable("select count(*) from N25_Student_Rec where RecTitle='" + TextBox1.Text.Replace("'", "''") + "' ");
            int abtn = Int32.Parse(dtItem.Rows[0][0].ToString());
            if (abtn != 0)
            {
                // The title is HTML-encoded and then escaped for JavaScript so that it fits inside
                // the quoted jAlert argument.
                FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('标题为" + HttpUtility.JavaScriptStringEncode(Server.HtmlEncode(TextBox1.Text)) + "的数据已存在!!');");
                return;
            }
            else
            {
                string xxss = "";
                string[] images = new string[100];
                images = N25_School.GetHtmlImageUrlList(FCKeditor1.Value);
                if (images.Length > 0)
                {
                    for (int i = 0; i < images.Length; i++)
                    {
                        // Each URL is followed by a colon, so two images give "a.jpg:b.jpg:" with
                        // a trailing separator, and no images leave an empty string.
                        xxss = xxss + images[i].ToString() + ":";
                    }
                }
                else
                {
                    xxss = "";
                }

                List<SqlServerPara> listpj = new List<SqlServerPara>();
                StringBuilder sbpj = new StringBuilder();
                sbpj.Append("insert into N25_Student_Rec(RecStuId,RecTitle,Rectype,RecDate,RecContext,Recfile,RecCheck,RecTerId,RecClick,RecFCKImage)");
                sbpj.Append(" values(@RecStuId,@RecTitle,@Rectype,@RecDate,@RecContext,@Recfile,@RecCheck,@RecTerId,@RecClick,@RecFCKImage);");
                SqlServerPara sqlPaPj = new SqlServerPara();
                // RecCheck and RecClick both start at "0". The body and the image list are
                // HTML-encoded before storage, while the title and date are stored as typed.
                SqlParameter[] parametersPj = {
			new SqlParameter("@RecStuId",Stu.SelectedValue ),
new SqlParameter("@RecTitle",TextBox1.Text),
new SqlParameter("@Rectype",record_type.SelectedValue),
new SqlParameter("@RecDate",TextBox2.Text),
new SqlParameter("@RecContext",Server.HtmlEncode(FCKeditor1.Value)),
new SqlParameter("@Recfile",hf.Value),
new SqlParameter("@RecCheck","0"),
new SqlParameter("@RecTerId",xueqi.SelectedValue),
new SqlParameter("@RecClick","0"),
new SqlParameter("@RecFCKImage",Server.HtmlEncode(xxss))};
                sqlPaPj.sql = sbpj.ToString();
                sqlPaPj.para = parametersPj;
                listpj.Add(sqlPaPj);
                if (db.ExecuteSql(listpj))
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('添加成功!!');window.location.replace(\"Tea_N25_Student_Rec.aspx\");");
                    return;
                }
            }
        }
        else
        {
            // All collected messages are shown in one jAlert call.
            FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + jLstr + "')");
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Redirect("Tea_N25_Student_Rec.aspx");
    }
    protected void banji_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The list is cleared first so the previous class's students never remain. An empty class
        // value leaves the list empty.
        Stu.Items.Clear();
        if (banji.SelectedValue != "")
        {
            ffx.dlist_stu(Stu, banji.SelectedValue);
        }

    }
}
