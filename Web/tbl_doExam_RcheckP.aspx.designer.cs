public partial class _tbl_doExam_RcheckP
{
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.HiddenField modify;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.TextBox Rec_DoExam_id;
    protected System.Web.UI.WebControls.TextBox Rec_Mark;
    protected System.Web.UI.WebControls.TextBox Rec_rCheckPep_id;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
}
