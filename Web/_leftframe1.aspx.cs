/*
 * On first load only, reads the current user's id as a number, then calls Display_all(1) on this
 * page's own quanxian instance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using OnLineTest_quanxian;

public partial class _leftframe1 : System.Web.UI.Page
{
    quanxian dd = new quanxian();

    public int userid;
    protected void Page_Load(object sender, EventArgs e)
    {


        if (!IsPostBack)
        {

            GetUser glu = new GetUser();
            // int.Parse throws if UserId is not a number.
            userid = int.Parse(glu.UserId);

          dd.Display_all(1);
       

        }
    }
}
