/*
 * Sets label l2 from outstr.tt on every request, including postbacks, and does nothing else.
 */
using System;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI;
using OnLineTest_quanxian;
using OnLineTest_BLL;
using DataBase;


public partial class _N25_Office2_Email_file_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
    }
}
