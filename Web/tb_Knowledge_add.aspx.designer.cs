public partial class _tb_Knowledge_add
{
    protected System.Web.UI.WebControls.HiddenField h_value;
    protected System.Web.UI.WebControls.TextBox k_detail;
    protected System.Web.UI.WebControls.TextBox k_name;
    protected System.Web.UI.WebControls.TextBox k_order;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.TextBox t_value;
    protected System.Web.UI.WebControls.TreeView TreeView1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
