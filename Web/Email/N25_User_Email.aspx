<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // 收件箱: 写信页发送后转到此页; 条件由 quanxian.GetSql_N25_User_Email 生成
    protected void Page_Load(object sender, EventArgs e)
    {
        OnLineTest_quanxian.quanxian.start_index_subpage1();
        GridView1.DataSource = new DataBase.SqlServer("connStr[SOLLAZO_School]").DataTable("select Eid,E_Title,E_DATE,E_islook,TeaName from N25_User_Email left join N25_Teachar_Basic on TeaId=E_SenderId" + OnLineTest_quanxian.quanxian.GetSql_N25_User_Email(new OnLineTest_quanxian.GetUser().UserId, E_Title.Text) + " order by Eid desc");
        GridView1.DataBind();
    }
</script>
<html><head><title>收件箱</title></head><body>
<form id="form1" runat="server">
标题 <asp:TextBox ID="E_Title" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" />
<a href="N25_User_Email_add.aspx">写邮件</a>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:HyperLinkField DataTextField="E_Title" DataNavigateUrlFields="Eid" DataNavigateUrlFormatString="N25_User_Email_detail.aspx?id={0}&return=N25_User_Email.aspx&page=1" HeaderText="标题" />
<asp:BoundField DataField="TeaName" HeaderText="发件人" />
<asp:BoundField DataField="E_DATE" HeaderText="时间" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><%# Eval("E_islook").ToString() == "1" ? "已读" : "未读" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body></html>
