public partial class _tbl_paper_type
{
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.HiddenField modify;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.DropDownList Papstate;
    protected System.Web.UI.WebControls.TextBox Paptypename;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
}
