/*
 * On the first non-postback load, reads all rows of tb_Knowledge and shows the string
 * Creat_AjaxTree returns for them, with arguments 0 and null, in Label1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class Exam_tree_test : System.Web.UI.Page
{
    protected Label Label1;
    protected HtmlForm form1;

    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");

    protected void  Page_Load(object sender, EventArgs e)
    {
        OnLineTest_quanxian.quanxian quanxian = new OnLineTest_quanxian.quanxian();

        // Postbacks skip both the query and the call, so this method leaves Label1.Text as it was.
        if (!Page.IsPostBack)
        {
            DataTable dt = db.DataTable("select * from tb_Knowledge");

            Label1.Text = quanxian.Creat_AjaxTree(0, null, dt);
        }
    }
}
