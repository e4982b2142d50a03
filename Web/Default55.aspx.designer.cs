public partial class _Default55
{
    protected System.Web.UI.WebControls.FileUpload FileUpload1;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
