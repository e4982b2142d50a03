public partial class _tb_paper_leibie_left
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.TreeView TreeView1;
}
