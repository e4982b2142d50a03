public partial class _N25_quanxian_dep
{
    protected System.Web.UI.WebControls.HiddenField h_value;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label t_value;
    protected System.Web.UI.WebControls.HiddenField t_value_bk;
    protected System.Web.UI.WebControls.TreeView TreeView1;
}
