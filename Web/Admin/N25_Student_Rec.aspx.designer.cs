public partial class _admin_N25_Student_Rec
{
    protected System.Web.UI.WebControls.DropDownList banji;
    protected System.Web.UI.WebControls.DropDownList check;
    protected System.Web.UI.WebControls.DropDownList ddl_type;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.HiddenField modify;
    protected System.Web.UI.WebControls.DropDownList nianji;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.DropDownList stu;
    protected System.Web.UI.WebControls.TextBox time1;
    protected System.Web.UI.WebControls.TextBox time2;
    protected System.Web.UI.WebControls.TextBox title;
    protected System.Web.UI.WebControls.DropDownList xueqi;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
