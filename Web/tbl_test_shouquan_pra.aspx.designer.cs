public partial class _tbl_test_shouquan_pra
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button Button3;
    protected System.Web.UI.WebControls.Button Button9;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.GridView GridView2;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom1;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    protected System.Web.UI.WebControls.GridView GridView3;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom2;
    protected System.Web.UI.WebControls.Panel Panel3;
    protected System.Web.UI.WebControls.Button Button5;
    protected System.Web.UI.UpdatePanel UpdatePanel3;
    protected System.Web.UI.WebControls.TreeView TreeView1;
    protected System.Web.UI.WebControls.Button Button7;
    protected System.Web.UI.UpdatePanel UpdatePanel5;
    protected System.Web.UI.WebControls.TreeView TreeView2;
    protected System.Web.UI.WebControls.Button Button8;
    protected System.Web.UI.UpdatePanel UpdatePanel6;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label l2;
}
