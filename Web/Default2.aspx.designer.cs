public partial class _Default2
{
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.TreeView TreeView1;
    protected System.Web.UI.WebControls.TreeView TreeView2;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.UpdatePanel update1;
}
