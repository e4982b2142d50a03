public partial class _N25_Student_Pin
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
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox time1;
    protected System.Web.UI.WebControls.TextBox time2;
    protected System.Web.UI.WebControls.TextBox title;
    protected System.Web.UI.WebControls.DropDownList xueqi;
    protected System.Web.UI.WebControls.TextBox Year_text;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
