public partial class _User_Exam_bk
{
    protected System.Web.UI.WebControls.HiddenField ctrl;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.DataList paper_list;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
