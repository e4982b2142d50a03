public partial class admin_N25_quanxian
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.DropDownList Tea;
}
