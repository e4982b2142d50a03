/*
 * Login page: the first load fills Label1 and l2 from outstr and ticks CheckBox1. Clicking enter
 * checks the user type and the verification code, then either calls quanxian.Init1 or shows the
 * collected errors in one jAlert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DataBase;
using OnLineTest_quanxian;


public partial class index_login : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    quanxian ff = new quanxian();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Label1.Text = outstr.bottom.ToString();
            l2.Text = outstr.tt.ToString();
            CheckBox1.Checked = true;

        }
    }

    protected void enter_Click(object sender, ImageClickEventArgs e)
    {
        String check_str = "";
        if (user_type.SelectedValue == "00")
        {
            check_str = "请选择用户类型!!<br>";
        }


        // A missing Session["Identify"] counts as a wrong code, and the match ignores case.
        if (TextBox1.Text == "")
            check_str += "请输入验证码!!<br>";
        else if (Session["Identify"] == null
            || String.Compare(Session["Identify"].ToString(), TextBox1.Text, true) != 0)
            check_str += "验证码错误，请输入正确的验证码!!<br>";

        // Both messages can appear together, and Init1 runs only when neither was added.
        if (check_str == "")
        {
            quanxian.Init1();
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel1,
                "jAlert('" + check_str + "');");
        }

    }
}
