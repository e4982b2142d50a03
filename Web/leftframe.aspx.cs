/*
 * On first load only, calls quanxian.start_index1, then stores the current user's id, parsed as an
 * integer, in the public userid field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using OnLineTest_quanxian;

public partial class leftframe : System.Web.UI.Page
{
    public int userid;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            quanxian.start_index1();


            GetUser glu = new GetUser();
            userid = int.Parse(glu.UserId);
        }

    }
}
