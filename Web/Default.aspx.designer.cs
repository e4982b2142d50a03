public partial class _Default
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TreeView TreeView1;
}
