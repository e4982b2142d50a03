public partial class N25_PinFen_2
{
    protected System.Web.UI.WebControls.DropDownList banji;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.DropDownList nianji;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.TextBox tim1;
    protected System.Web.UI.WebControls.TextBox tim2;
    protected System.Web.UI.WebControls.DropDownList title;
    protected System.Web.UI.WebControls.DropDownList xueqi;
}
