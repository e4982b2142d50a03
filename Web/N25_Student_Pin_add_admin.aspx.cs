/*
 * Adds one rating, with an optional comment, to the record given by the id query value. On the
 * first request with an id, the user's id and type go into ViewState so the click handler can
 * still read them on postback; without an id the response ends. Button1_Click requires a rating
 * and turns the user into a display name and a type label. It then refuses a second rating of the
 * same record under that name on the same day, inserts one N25_Student_Pin row and redirects to
 * Tea_N25_Student_Rec.aspx.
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


public partial class _N25_Student_Pin_add_admin :System.Web.UI.Page 
{
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        { 
            SqlDBOperate.N25_School.start("5");
            SqlDBOperate.GetUser user = new SqlDBOperate.GetUser();
            if (Request["id"] != null)
            {
                // ViewState keeps these values on the page, so later postbacks use the first
                // request's user without creating GetUser again.
                ViewState["UserId"] = user.UserId;
                ViewState["UserType"] = user.UserType;
            }
            else
            {
                // Without an id the response ends, so nothing after this runs for the request.
                Response.End();
            
            }
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        string show_err = "";
        // A CurrentRating of 0 is rejected as no rating.
        if (Rating1.CurrentRating == 0)
        {
            show_err += "请选择评价分数!!</br>";
        }

        if (show_err == "")
        {
            string username = "";
            string usertype = "";
            // UserType "1" takes the name from N25_Student_Basic, and "2", "3" or "5" take it from
            // N25_Teachar_Basic. Any other type, or a missing row, leaves username and usertype
            // empty.
            if (ViewState["UserType"].ToString() == "1")
            {
                DataTable table1 = db.DataTable("select * from N25_Student_Basic where StuId='" + ViewState["UserId"].ToString().Replace("'", "''") + "' ");
                if (table1.Rows.Count > 0)
                {
                    username = table1.Rows[0]["StuName"].ToString();
                    usertype = "学生";
                }
            }
            else if (ViewState["UserType"].ToString() == "2" || ViewState["UserType"].ToString() == "3" || ViewState["UserType"].ToString() == "5")
            {
                DataTable table1 = db.DataTable("select * from N25_Teachar_Basic where TeaId='" + ViewState["UserId"].ToString().Replace("'", "''") + "' ");
                if (table1.Rows.Count > 0)
                {
                    username = table1.Rows[0]["TeaName"].ToString();
                    usertype = "教师";
                }
            }
            else if (ViewState["UserType"].ToString() == "3")
            {
                DataTable table1 = db.DataTable("select * from N25_Student_Parents where ParId='" + ViewState["UserId"].ToString().Replace("'", "''") + "' ");
                if (table1.Rows.Count > 0)
                {
                    // With an empty ParName, the label is built from the linked student's grade
                    // and class names, a <br/> and the student's name.
                    if (table1.Rows[0]["ParName"].ToString() != "")
                    {
                        username = table1.Rows[0]["ParName"].ToString();
                    }
                    else
                    {
                        // top 1 picks a single linked student when the parent has several.
                        DataTable table2 = db.DataTable("select *,GraName+ClaName as ck from  N25_Student_Basic inner join N25_Student_Change on ChaStuId=StuId inner join N25_Basic_Class on ClaId=ChaClaId inner join N25_Basic_Grade on GraId=ClaGraId  where StuId=(select top 1 ParStuId from N25_Student_Parents where ParId='" + ViewState["UserId"].ToString().Replace("'", "''") + "' )");
                        if (table2.Rows.Count > 0)
                        {
                            username = table2.Rows[0]["ck"].ToString() + "<br/>" + table2.Rows[0]["StuName"].ToString()+"的家长";

                        }
                        
                    }
                    usertype = "家长";
                }
            
            }
            // Allows one rating per record, per display name, per calendar day: style 120 turns
            // PinDate into yyyy-mm-dd text, which is compared with today's date in the same form.
            DataTable table = db.DataTable("select  count(*)  from  N25_Student_Pin where PinRecId='" + Request["id"].ToString().Replace("'", "''") + "'and PinManId='" + username.Replace("'", "''") + "' and convert(varchar(10),PinDate,120)='" + DateTime.Now.ToString("yyyy-MM-dd") + "'  ");
            int count = int.Parse(table.Rows[0][0].ToString());
            if (count != 0)
            {
                // A repeat shows an alert and inserts nothing.
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('抱歉您已经评过分了，请不要重复评分!!');");

            }
            else
            { 
            string content = "";

            // With no comment typed, the rating 1 to 5 picks a fixed word from lowest to highest;
            // typed text replaces that word.
            if (TextBox2.Text == "")
            {
                if (Rating1.CurrentRating == 1)
                {
                    content = "极差";
                }
                else if (Rating1.CurrentRating == 2)
                {
                    content = "较差";
                }
                else if (Rating1.CurrentRating == 3)
                {
                    content = "一般";
                }
                else if (Rating1.CurrentRating == 4)
                {
                    content = "良好";
                }
                else if (Rating1.CurrentRating == 5)
                {
                    content = "优秀";
                }
            
            }
            else
            {
                content = TextBox2.Text;
            }

            List<SqlDBOperate.SqlServerPara> sqllist = new List<SqlDBOperate.SqlServerPara>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into N25_Student_Pin(PinRecId,PinTitle,PinContext,PinScore,PinManId,PinManType,PinDate,PinShow)");
            strSql.Append(" values(@PinRecId,@PinTitle,@PinContext,@PinScore,@PinManId,@PinManType,@PinDate,@PinShow);");
            SqlDBOperate.SqlServerPara sp = new SqlDBOperate.SqlServerPara();
            // PinManId receives the display name, not the user id, matching the duplicate check
            // above; PinShow is "1" and PinDate is the current time.
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@PinRecId",Request["id"].ToString()), 
					new SqlParameter("@PinTitle", TextBox1.Text), 
					new SqlParameter("@PinContext", content),
					new SqlParameter("@PinScore", Rating1.CurrentRating),
					new SqlParameter("@PinManId",  username),
					new SqlParameter("@PinManType",usertype),
					new SqlParameter("@PinDate", DateTime.Now),
					new SqlParameter("@PinShow", "1")
					};

            sp.sql = strSql.ToString();
            sp.para = parameters;
            sqllist.Add(sp);
            // If ExecuteSql returns false, no message is sent.
            if (db.ExecuteSql(sqllist))
            {
                SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('评分成功!!');window.location.replace(\"Tea_N25_Student_Rec.aspx\");");
            }
        }
           


        }
        else
        {
            // Only the rating check feeds show_err, so this alert shows that one message.
            SqlDBOperate.FastPaging.ExeScript(this.Page, UpdatePanel1, "jAlert('" + show_err + "');");
 
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Tea_N25_Student_Rec.aspx");
    }
    protected void Rating1_Changed(object sender, AjaxControlToolkit.RatingEventArgs e)
    {

    }
}
