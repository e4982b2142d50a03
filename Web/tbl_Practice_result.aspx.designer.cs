public partial class _tbl_Practice_result
{
    protected System.Web.UI.WebControls.Label ISUNPASS;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label Q_ANSWER_CORRECT;
    protected System.Web.UI.WebControls.Label Q_ANSWER_ERROR;
    protected System.Web.UI.WebControls.Label Q_ANSWER_NULL;
    protected System.Web.UI.WebControls.Label Q_ANSWER_NUM;
    protected System.Web.UI.WebControls.Label Q_NUM;
    protected System.Web.UI.WebControls.Label Q_POINT;
}
