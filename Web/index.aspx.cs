/*
 * On every request, postbacks included, shows outstr.tt in l2, calls quanxian.start_index1, then
 * constructs a GetUser.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using OnLineTest_quanxian;

public partial class index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        l2.Text = outstr.tt.ToString();
        quanxian.start_index1();
        GetUser glu = new GetUser();
    }
}
