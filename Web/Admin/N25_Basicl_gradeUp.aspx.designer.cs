public partial class Admin_N25_Basicl_gradeUp
{
    protected System.Web.UI.WebControls.ListBox ListBox1;
    protected System.Web.UI.WebControls.ListBox ListBox2;
    protected System.Web.UI.WebControls.ListBox ListBox3;
    protected System.Web.UI.WebControls.DropDownList ter;
    protected System.Web.UI.WebControls.DropDownList ter1;
}
