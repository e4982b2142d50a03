/*
 * Code-behind for the top frame. Its Page_Load is empty, so the page does no server-side work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using OnLineTest_quanxian;

public partial class topframe : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
