public partial class _Sub_Choice
{
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.HiddenField modify;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.TextBox SubCho_Answer_Content;
    protected System.Web.UI.WebControls.TextBox SubCho_IsTrueAnswer;
    protected System.Web.UI.WebControls.TextBox SubCho_spareAnswers_no;
    protected System.Web.UI.WebControls.TextBox SubCho_Topic_id;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
}
