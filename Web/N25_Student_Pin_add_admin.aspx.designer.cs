public partial class _N25_Student_Pin_add_admin
{
    protected AjaxControlToolkit.Rating Rating1;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
