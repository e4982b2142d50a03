/*
 * Edits one N25_Student_Rec record, chosen by the id query value. On the first request Page_Load
 * loads the record and its joined type, student, class and grade columns into the form. It also
 * decodes the stored content into the editor and lists each attachment still found under ~/upload.
 * Button2_Click checks the required fields, refuses a title used by another record and writes one
 * parameterized update keyed by the same id. Changing banji refills Stu, which must hold a
 * selection for the save to pass.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.IO;

public partial class _admin_N25_Student_Rec_Modify : System.Web.UI.Page
{

    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    SqlDBOperate.N25_School ffx = new SqlDBOperate.N25_School();
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        { 
            SqlDBOperate.N25_School.start("5");
            SqlDBOperate.GetUser user = new SqlDBOperate.GetUser();

            ffx.dlist_xueqi(xueqi);
            ffx.dlist_class(banji);
            ffx.dlist_type(record_type);

            // Without an id the else branch ends the response; an id with no matching row leaves
            // the form empty.
            if (Request["id"] != null)
            {
                // Left joins keep the record when a joined row is missing; that row's columns then
                // read as empty strings.
                DataTable table = db.DataTable("select * from  N25_Student_Rec left join N25_Basic_ArcType on ArcTypId=Rectype left join N25_Student_Basic on StuId=RecStuId left join N25_Student_Change on ChaStuId=RecStuId left join N25_Basic_Class on  ClaId=ChaClaId left join N25_Basic_Grade on GraId=ClaGraId where RecId='" + Request["id"].ToString().Replace("'", "''") + "'");
                if(table.Rows.Count>0)
                { 
                banji.SelectedValue = table.Rows[0]["ClaId"].ToString();
                // Stu is filled for the record's class before its SelectedValue is set, so the
                // stored student id is among the items when it is selected.
                ffx.dlist_stu(Stu, banji.SelectedValue);

                Stu.SelectedValue = table.Rows[0]["RecStuId"].ToString();
                TextBox1.Text = table.Rows[0]["RecTitle"].ToString();
                xueqi.SelectedValue = table.Rows[0]["RecTerId"].ToString();
                record_type.SelectedValue = table.Rows[0]["Rectype"].ToString();
                TextBox2.Text = DateTime.Parse(table.Rows[0]["RecDate"].ToString()).ToShortDateString();

                DateTime dt = DateTime.Parse(table.Rows[0]["RecDate"].ToString());

                string xqi = "";
                xqi = dt.DayOfWeek.ToString();
                string nn = "";
                // Maps the English DayOfWeek name to a Chinese weekday label; all seven days have
                // a branch.
                if (xqi == "Monday")
                {
                    nn = "星期一";
                }
                else if (xqi == "Tuesday")
                {
                    nn = "星期二";
                }
                else if (xqi == "Wednesday")
                {
                    nn = "星期三";
                }
                else if (xqi == "Thursday")
                {
                    nn = "星期四";
                }
                else if (xqi == "Friday")
                {
                    nn = "星期五";
                }
                else if (xqi == "Saturday")
                {
                    nn = "星期六";
                }
                else if (xqi == "Sunday")
                {
                    nn = "星期日";
                }

                xq.InnerHtml = nn;

                // Button2_Click stores the content HTML-encoded, so it is decoded here before
                // going back into the editor.
                FCKeditor1.Value = Server.HtmlDecode(table.Rows[0]["RecContext"].ToString());
                int mm = 0;
                int mm2 = 0;

                if (table.Rows[0]["Recfile"].ToString() != "")
                {
                    // Recfile holds file names, each followed by a colon, as rebuilt below. a
                    // counts the colons: for "x:y:" Split gives three parts, a is 2, and only x
                    // and y are visited.
                    int a = table.Rows[0]["Recfile"].ToString().Split(':').Length - 1;

                    for (mm = a, mm2 = 0; mm2 < mm; mm2++)
                    {
                        string ss1 = Server.MapPath("~/upload/" + table.Rows[0]["Recfile"].ToString().Split(':')[mm2].ToString());
                        // Missing files are neither shown nor carried into the list saved as
                        // Recfile, so the next save drops them.
                        if (File.Exists(ss1))
                        {
                            FileInfo file = new FileInfo(ss1);

                            long ss = file.Length;
                            double df = double.Parse(ss.ToString());
                            // Converts bytes to KB with two decimals; above 1000 KB it divides by
                            // 1000 to get MB. Example: 1,536,000 bytes is 1500 KB, so 1.5 MB; 2048
                            // bytes is 2 KB.
                            double df1 = Math.Round(df / 1024 * 100) * 0.01;
                            string name1 = "KB";
                            if (df1 > 1000)
                            {
                                df1 = Math.Round((df1 * 0.001) * 100) * 0.01;
                                name1 = "MB";
                            }

                            // The table id and xmlsend's first argument are both the loop index.
                            // The visible name drops the stored name's first 17 characters, so a
                            // shorter name makes Substring throw. The file name is URL-encoded,
                            // then JavaScript-escaped, then HTML-encoded for the onclick
                            // attribute.
                            dd1.InnerHtml = dd1.InnerHtml + "<table id='" + mm2 + "'  border='0'><tr><td><img src='../images/atchm.gif'></td><td>" + HttpUtility.HtmlEncode(table.Rows[0]["Recfile"].ToString().Split(':')[mm2].ToString().Substring(17, table.Rows[0]["Recfile"].ToString().Split(':')[mm2].Length - 17)) + "  <span style='color: Green; font-size: 11;'>" + df1.ToString() + name1 + " </span></td><td> <a      onclick=\"xmlsend('" + mm2 + "','" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(table.Rows[0]["Recfile"].ToString().Split(':')[mm2].ToString()))) + "','" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Request["id"].ToString())) + "','N25_Student_Rec','1')\" class='btn'  >删除</a></td></tr></table>";
                            hf.Value = hf.Value + table.Rows[0]["Recfile"].ToString().Split(':')[mm2].ToString() + ":";
                        }
                    }
                }
                    }
            }
            else
            { 
                Response.End();     
            }
        }
    }


    protected void Button2_Click(object sender, EventArgs e)
    {
        string show_err = "";
        // All checks run before any query, and their messages are joined with <br/>, so one alert
        // lists every missing field; the xueqi value "00" counts as no term chosen.
        if (xueqi.SelectedValue == "00")
        {
            show_err += "请选择学期!!<br/>";
        }

        if (Stu.SelectedValue == "")
        {
            show_err += "请选择学生!!<br/>";
        }
        if (TextBox1.Text == "")
        {
            show_err += "请输入标题!!<br/>";
        }
        if (record_type.SelectedValue == "")
        {
            show_err += "请选择类型!!<br/>";
        }
        if (TextBox2.Text == "")
        {
            show_err += "请输入时间!!<br/>";
        }
        if (FCKeditor1.Value == "")
        {
            show_err += "请输入内容!!";
        }

        if (show_err == "")
        { 
        // Excluding the record's own RecId lets a save that keeps the same title pass.
        DataTable table2 = db.DataTable("select count(*) from N25_Student_Rec where RecTitle='" + TextBox1.Text.Replace("'", "''") + "' and RecId!='"+Request["id"].ToString().Replace("'", "''")+"'   ");
        int count = int.Parse(table2.Rows[0][0].ToString());
        if (count == 0)
        {

        string html = "";
        string[] StrList = new string[100];
        // The strings GetHtmlImageUrlList returns for the editor HTML are joined with a colon
        // after each. For example, a.jpg and b.png give "a.jpg:b.png:", and an empty result gives
        // an empty string.
        StrList = SqlDBOperate.N25_School.GetHtmlImageUrlList(FCKeditor1.Value);


        if (StrList.Length > 0)
        {
            for (int jj = 0; jj < StrList.Length; jj++)
            {
                html = html + StrList[jj].ToString()+":";
            }
        }
        else
        {
            html = "";
        }


        List<SqlDBOperate.SqlServerPara> sqllist = new List<SqlDBOperate.SqlServerPara>();
        StringBuilder strSql = new StringBuilder();
        // Each save rewrites every listed column for the matching RecId and resets RecCheck to
        // "0".
        strSql.Append("update N25_Student_Rec set RecTerId=@RecTerId,RecStuId=@RecStuId,RecTitle=@RecTitle,Rectype=@Rectype,RecDate=@RecDate,RecContext=@RecContext,Recfile=@Recfile,RecCheck=@RecCheck,RecFCKImage=@RecFCKImage where RecId=@RecId");
        SqlDBOperate.SqlServerPara sp = new SqlDBOperate.SqlServerPara();
        SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@RecTerId", xueqi.SelectedValue), 
					new SqlParameter("@RecStuId", Stu.SelectedValue), 
					new SqlParameter("@RecTitle", TextBox1.Text),
					new SqlParameter("@Rectype", record_type.SelectedValue),
					new SqlParameter("@RecDate", TextBox2.Text),
					new SqlParameter("@RecContext", Server.HtmlEncode(FCKeditor1.Value)),
					new SqlParameter("@Recfile", hf.Value),
					new SqlParameter("@RecCheck", "0"),
					new SqlParameter("@RecFCKImage", html),
					new SqlParameter("@RecId", Request["id"].ToString())
                    };

        sp.sql = strSql.ToString();
        sp.para = parameters;
        sqllist.Add(sp);
        if (db.ExecuteSql(sqllist))
        {
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改成功!!');window.location.replace(\"Tea_N25_Student_Rec.aspx\");");
        }

        }
        else
        {
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('标题为" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(TextBox1.Text)) + "的数据已存在!!');");
        }
        }
        else
        {
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + show_err + "');");
 
        }

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Redirect("Tea_N25_Student_Rec.aspx");
    }

    protected void banji_SelectedIndexChanged(object sender, EventArgs e)
    {
        Stu.Items.Clear();
        // With no banji selection Stu stays empty, so Button2_Click then reports the missing
        // student.
        if (banji.SelectedValue != "")
        {
            ffx.dlist_stu(Stu, banji.SelectedValue);
        }
    }
}
