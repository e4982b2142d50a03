<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- The menu's 练习评阅: the practice plans, through
     quanxian.GetSql_tbl_Practice_ping; each opens tbl_Practice_ping_list.aspx, the plan's attempts. No first-commit class is this page. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            bind();
        }
    }
    void bind()
    {
        DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        GridView1.DataSource = db.DataTable("select * from tbl_Practice_order inner join tbl_paper on Pap_id=Pra_papid" + OnLineTest_quanxian.quanxian.GetSql_tbl_Practice_ping("", Pra_name.Text, new OnLineTest_quanxian.GetUser()._UserId) + " order by Pra_Id desc");
        GridView1.DataBind();
    }
    protected void Serch_Click(object sender, EventArgs e)
    {
        bind();
    }
</script>
<html>
<head><title>练习评阅</title></head>
<body>
<form id="form1" runat="server">
计划名称 <asp:TextBox ID="Pra_name" runat="server" /> <asp:Button ID="Serch" runat="server" Text="查询" OnClick="Serch_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="Pra_name" HeaderText="练习计划" />
<asp:BoundField DataField="Paper_name" HeaderText="试卷" />
<asp:BoundField DataField="Pra_time" HeaderText="时间" />
<asp:BoundField DataField="Pra_pass" HeaderText="通过分" />
<asp:HyperLinkField Text="评阅" DataNavigateUrlFields="Pra_Id" DataNavigateUrlFormatString="tbl_Practice_ping_list.aspx?planid={0}" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
