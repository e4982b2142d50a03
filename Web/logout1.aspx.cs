/*
 * Every request to this page, postbacks included, calls quanxian.log_out1 and does nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using OnLineTest_quanxian;

public partial class logout1 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        quanxian.log_out1();

    }
}
