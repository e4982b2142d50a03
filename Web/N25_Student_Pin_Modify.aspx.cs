/*
 * Edits one N25_Student_Pin row picked by the id request value. On first load it fills the title,
 * the text and the rating from that row, and it ends the response when no id is given. Saving
 * requires a nonzero rating and puts a fixed label for that score in place of empty text. It then
 * updates the title, text, score and date with a parameterized statement and returns to the
 * listing page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SqlDBOperate;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

public partial class _N25_Student_Pin_Modify : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["id"] != null)
            {
                N25_School.start("5");
                GetUser gs = new GetUser();
                // The id is quoted as a string literal with its single quotes doubled. When no row
                // matches, the controls keep their defaults.
                DataTable dt = db.DataTable("select * from N25_Student_Pin where PinId='" + Request["id"].ToString().Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    TextBox1.Text = dt.Rows[0]["PinTitle"].ToString();
                    TextBox2.Text = dt.Rows[0]["PinContext"].ToString();
                    // int.Parse throws if PinScore is empty or not numeric.
                    Rating1.CurrentRating = int.Parse(dt.Rows[0]["PinScore"].ToString());
                }
            }
            else
            {
                Response.End();
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string jLstr = "";
        // A CurrentRating of 0 is treated as no star picked.
        if (Rating1.CurrentRating == 0)
        {
            jLstr += "请选择评价分数!!</br>";
        }
        if (jLstr == "")
        {
            string dsf = "";
            // Empty text is replaced by the label for the score; for example, a rating of 3 stores
            // the third label. Any score outside 1 to 5 would store an empty string.
            if (TextBox2.Text == "")
            {
                if (Rating1.CurrentRating == 1)
                {
                    dsf = "极差";
                }
                else if (Rating1.CurrentRating == 2)
                {
                    dsf = "较差";
                }
                else if (Rating1.CurrentRating == 3)
                {
                    dsf = "一般";
                }
                else if (Rating1.CurrentRating == 4)
                {
                    dsf = "良好";
                }
                else if (Rating1.CurrentRating == 5)
                {
                    dsf = "优秀";
                }
            }
            else
            {
                dsf = TextBox2.Text;
            }
            List<SqlServerPara> lista = new List<SqlServerPara>();

            StringBuilder sb = new StringBuilder();
            sb.Append("update N25_Student_Pin set  PinTitle=@PinTitle,PinContext=@PinContext,PinScore=@PinScore,PinDate=@PinDate where PinId=@PinId");
            SqlServerPara sqlPaMess = new SqlServerPara();
            SqlParameter[] parametersMess = {
			   new SqlParameter("@PinTitle",TextBox1.Text),
				new SqlParameter("@PinContext",dsf),
				new SqlParameter("@PinScore",Rating1.CurrentRating),
				new SqlParameter("@PinDate",DateTime.Now.ToShortDateString()),
				new SqlParameter("@PinId",Request["id"].ToString())};
            sqlPaMess.sql = sb.ToString();
            sqlPaMess.para = parametersMess;
            lista.Add(sqlPaMess);
            if (db.ExecuteSql(lista))
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('评分修改成功!!');window.location.replace(\"N25_Student_Pin.aspx\");");
                return;
            }
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('" + jLstr + "');");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Student_Pin.aspx");
    }
    protected void Rating1_Changed(object sender, AjaxControlToolkit.RatingEventArgs e)
    {
        
    }
}
