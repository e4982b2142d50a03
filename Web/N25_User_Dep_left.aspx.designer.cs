public partial class _N25_User_Dep_left
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.TreeView TreeView1;
}
