public partial class _N25_Basicl_CourseChi_add
{
    protected System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
    protected System.Web.UI.WebControls.DropDownList course;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.WebControls.DropDownList list;
    protected System.Web.UI.WebControls.DropDownList xueqi;
}
