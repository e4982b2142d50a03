public partial class _N25_Basicl_Student_parents_modify
{
    protected System.Web.UI.WebControls.DropDownList banji;
    protected System.Web.UI.WebControls.TextBox par_acount;
    protected System.Web.UI.WebControls.TextBox par_address;
    protected System.Web.UI.WebControls.TextBox par_name;
    protected System.Web.UI.WebControls.TextBox par_password;
    protected System.Web.UI.WebControls.TextBox Par_Remark;
    protected System.Web.UI.WebControls.DropDownList par_sex;
    protected System.Web.UI.WebControls.TextBox par_tel;
    protected System.Web.UI.WebControls.DropDownList stu;
}
