public partial class _tbl_paperview
{
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.DataList paper_list;
    protected System.Web.UI.WebControls.Label paper_score;
    protected System.Web.UI.WebControls.Label paper_title;
    protected System.Web.UI.WebControls.Label recordcount;
}
