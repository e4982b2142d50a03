public partial class _tbl_Topic_view
{
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.WebControls.HiddenField h_value;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.DropDownList timu_state;
    protected System.Web.UI.WebControls.DropDownList Top_Diffculty;
    protected System.Web.UI.WebControls.DropDownList Topic_type;
    protected System.Web.UI.WebControls.DropDownList Top_Cha_id;
    protected System.Web.UI.WebControls.TreeView TreeView1;
}
