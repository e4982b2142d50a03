public partial class _tbl_paper_view
{
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label recordcount;
}
