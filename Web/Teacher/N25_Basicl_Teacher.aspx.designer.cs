public partial class _N25_Basicl_Teacher
{
    protected System.Web.UI.WebControls.DropDownList dep;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.HiddenField IsEdit;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.HiddenField modify;
    protected System.Web.UI.WebControls.Label name;
    protected System.Web.UI.WebControls.TextBox newpwd;
    protected System.Web.UI.WebControls.TextBox newpwd_enter;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.Label stuno;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
