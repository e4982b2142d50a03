public partial class _N25_User_Email_detail
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label fujian;
    protected System.Web.UI.WebControls.DataList DataList2;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Label l2;
}
