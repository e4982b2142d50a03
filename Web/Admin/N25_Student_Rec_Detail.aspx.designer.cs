public partial class _admin_N25_Student_Rec_Detail
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.Label xueqi;
    protected System.Web.UI.WebControls.Label banji;
    protected System.Web.UI.WebControls.Label stu;
    protected System.Web.UI.WebControls.Label rec_date;
    protected System.Web.UI.WebControls.Label rec_type;
    protected System.Web.UI.WebControls.Label title;
    protected System.Web.UI.WebControls.Literal Literal1;
    protected System.Web.UI.WebControls.Literal music;
    protected System.Web.UI.WebControls.Literal video;
    protected System.Web.UI.WebControls.Literal photo;
    protected System.Web.UI.WebControls.DataList DataList2;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.DataList DataList1;
    protected Wuqi.Webdiyer.AspNetPager PagerButtom;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lb_pageid;
    protected System.Web.UI.WebControls.Label recordcount;
    protected System.Web.UI.WebControls.Label page_indexpage;
    protected System.Web.UI.WebControls.Label page_count;
}
