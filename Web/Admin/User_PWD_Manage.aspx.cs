using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataBase;
using OnLineTest_quanxian;

public partial class Admin_User_PWD_Manage : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    quanxian ff = new quanxian();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = outstr.tt.ToString();
            quanxian.start_index1();
          GetUser dd = new GetUser();
          // The id is kept in ViewState so the update on postback addresses the same TeaId that
          // was looked up here.
          this.ViewState["userid"] = dd.UserId;

          DataTable dt = db.DataTable("select top 1 * from N25_Teachar_Basic  where TeaId='" + dd._UserId + "' ");
          if(dt.Rows.Count>0)
          {
              Label1.Text = dt.Rows[0]["TeaItemNo"].ToString();
          }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Messages are appended so both empty fields are reported in one alert, and the update
        // runs only when none was added.
        string err = "";
        if (TextBox1.Text == "")
        {
            err += "请输入新密码!!";
        }

        if (TextBox2.Text == "")
        {
            err += "请输入确认密码!!";
        }

        if (err == "")
        {
            if(TextBox1.Text==TextBox2.Text)
            {
                // Single quotes are doubled so the password and id stay inside their SQL string
                // literals.
                string update_sql = "update N25_Teachar_Basic set TeaPwd='"+TextBox1.Text.Replace("'", "''")+"' where TeaId='"+this.ViewState["userid"].ToString().Replace("'", "''")+"' ";

                if (!db.ExecuteSql(update_sql))
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改成功!!!');");
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('修改失败!!!');");
                }
            }
            else
            {
                FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('两次输入的密码不相同!!!');");
            }

        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('" + err + "');");
        }

    }
}
