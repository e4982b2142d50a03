public partial class _N25_Role_lookset
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.TextBox Rol_sort;
    protected System.Web.UI.WebControls.TextBox RoleDetail;
    protected System.Web.UI.WebControls.TextBox RoleName;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
