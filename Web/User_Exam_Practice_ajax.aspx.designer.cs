public partial class _User_Exam_Practice_ajax
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label Label1;
}
