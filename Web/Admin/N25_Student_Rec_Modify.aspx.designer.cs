public partial class _admin_N25_Student_Rec_Modify
{
    protected System.Web.UI.WebControls.DropDownList banji;
    protected System.Web.UI.HtmlControls.HtmlGenericControl dd1;
    protected NewControl.FCKeditor FCKeditor1;
    protected System.Web.UI.WebControls.HiddenField hf;
    protected System.Web.UI.WebControls.DropDownList record_type;
    protected System.Web.UI.WebControls.DropDownList Stu;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.HtmlControls.HtmlGenericControl xq;
    protected System.Web.UI.WebControls.DropDownList xueqi;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
