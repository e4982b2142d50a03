public partial class Admin_Default
{
    protected System.Web.UI.WebControls.Label Label1;
}
