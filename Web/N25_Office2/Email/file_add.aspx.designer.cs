public partial class _N25_Office2_Email_file_add
{
    protected System.Web.UI.WebControls.Label l2;
}
