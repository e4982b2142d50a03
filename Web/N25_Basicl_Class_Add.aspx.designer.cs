public partial class N25_Basicl_Class_Add
{
    protected System.Web.UI.WebControls.DropDownList d1;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.WebControls.DropDownList Gread;
}
