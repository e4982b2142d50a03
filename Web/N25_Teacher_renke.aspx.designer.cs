public partial class _N25_Teacher_renke
{
    protected System.Web.UI.WebControls.DropDownList xueqi;
    protected System.Web.UI.WebControls.CheckBoxList banji;
    protected System.Web.UI.WebControls.DropDownList DropDownList2;
}
