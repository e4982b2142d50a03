public partial class Exam_tbl_test_shouquan
{
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.GridView GridView2;
    protected System.Web.UI.WebControls.GridView GridView3;
    protected System.Web.UI.WebControls.GridView GridView4;
    protected System.Web.UI.WebControls.Label l2;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom1;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom2;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom3;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.WebControls.Panel Panel3;
    protected System.Web.UI.WebControls.Panel Panel4;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.TreeView TreeView1;
    protected System.Web.UI.WebControls.TreeView TreeView2;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
