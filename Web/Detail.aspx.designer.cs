public partial class _torletor_pingfen_manage_Detail
{
    protected System.Web.UI.WebControls.Label banji;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected System.Web.UI.WebControls.DataList DataList2;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.WebControls.Label music;
    protected System.Web.UI.WebControls.Label page_count;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Label rec_date;
    protected System.Web.UI.WebControls.Label rec_type;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.Label stu;
    protected System.Web.UI.WebControls.Label title;
    protected System.Web.UI.WebControls.Label video;
    protected System.Web.UI.WebControls.Label xueqi;
}
