public partial class _tb_Knowledge_left
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.TreeView TreeView1;
}
