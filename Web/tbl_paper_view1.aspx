<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- tbl_paper_make.aspx links here for a fixed-plus-random section ("固定随机"): the fixed questions picked for it
     (tbl_paper_GSChooseTopic). No first-commit class is this page; quanxian.GetSql_tbl_paper_view1 is its query. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
            DataList1.DataSource = db.DataTable("select * from tbl_Topic inner join tbl_Topic_type on TypId=Topic_type inner join tbl_paper_GSChooseTopic on GStopid=Top_id" + OnLineTest_quanxian.quanxian.GetSql_tbl_paper_view1(Request["tid"]) + " order by GSorder");
            DataList1.DataBind();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("tbl_paper_make.aspx?id=" + Request["pid"] + "&page=" + Request["page"]);
    }
</script>
<html>
<head><title>已选固定试题</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
<asp:DataList ID="DataList1" runat="server">
<ItemTemplate>
<%# Eval("GSorder") %>. [<%# Eval("Typ_name") %>] [<%# Eval("Top_Diffculty") %>] <%# OnLineTest_quanxian.quanxian.ParseTags(Server.HtmlDecode(Eval("Top_Theme").ToString())) %>
</ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
