<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- The results pages' 查看 (User_Exam_histry.aspx?user=&planid=&pid=&examkey=&return=&page=): one attempt's answers,
     section by section, through quanxian.GetSql_tbl_paperview and quanxian.Get_Exam_histry. No first-commit class is this page. --%>
<script runat="server">
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
            paper_list.DataSource = db.DataTable("select * from tbl_paper_make inner join tbl_Topic_type on TypId=TidType" + OnLineTest_quanxian.quanxian.GetSql_tbl_paperview(Request["pid"]) + " order by Tid_xuhao");
            paper_list.DataBind();
        }
    }
    protected void paper_list_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        DataList dl = (DataList)e.Item.FindControl("DataList1");
        dl.DataSource = ff.Get_Exam_histry(Request["user"], Request["planid"], Request["pid"], DataBinder.Eval(e.Item.DataItem, "Tid").ToString(), Request["examkey"]);
        dl.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect(Request["return"] + "?page=" + Request["page"]);
    }
</script>
<html>
<head><title>答卷查看</title></head>
<body>
<form id="form1" runat="server">
<asp:DataList ID="paper_list" runat="server" OnItemDataBound="paper_list_ItemDataBound">
<ItemTemplate>
<h4><%# Eval("Tid_xuhao") %>、<%# Eval("TidTitle") %>（每题 <%# Eval("Tid_Score") %> 分）</h4>
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<%# Container.ItemIndex + 1 %>. <%# OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(Eval("Top_Theme").ToString())) %><br />
答案：<%# Eval("Ans_answer") %> 标准答案：<%# Eval("Top_answer") %> 得分：<%# Eval("Ans_static") %> <%# Eval("Ans_Ping") %>
</ItemTemplate>
</asp:DataList>
</ItemTemplate>
</asp:DataList>
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</form>
</body>
</html>
