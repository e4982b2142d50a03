public partial class index
{
    protected System.Web.UI.WebControls.Label l2;
}
