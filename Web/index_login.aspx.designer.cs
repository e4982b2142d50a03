public partial class index_login
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.DropDownList user_type;
    protected System.Web.UI.WebControls.TextBox user_name;
    protected System.Web.UI.WebControls.TextBox user_password;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.CheckBox CheckBox1;
    protected System.Web.UI.WebControls.ImageButton enter;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label l2;
}
