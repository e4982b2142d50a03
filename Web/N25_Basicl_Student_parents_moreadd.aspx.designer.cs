public partial class _N25_Basicl_Student_parents_moreadd
{
    protected System.Web.UI.WebControls.DropDownList banji;
    protected System.Web.UI.WebControls.DataList DataList1;
}
