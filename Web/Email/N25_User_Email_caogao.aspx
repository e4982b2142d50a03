<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // 草稿箱: 写信页存草稿后转到此页; 草稿在 N25_User_Email_modify.aspx 中再发送; 条件由 quanxian.GetSql_N25_User_Email_caogao 生成
    protected void Page_Load(object sender, EventArgs e)
    {
        OnLineTest_quanxian.quanxian.start_index_subpage1();
        GridView1.DataSource = new DataBase.SqlServer("connStr[SOLLAZO_School]").DataTable("select Eid,E_Title,E_DATE,E_islook,TeaName from N25_User_Email left join N25_Teachar_Basic on TeaId=E_ReceiveId" + OnLineTest_quanxian.quanxian.GetSql_N25_User_Email_caogao(new OnLineTest_quanxian.GetUser().UserId, E_Title.Text) + " order by Eid desc");
        GridView1.DataBind();
    }
</script>
<html><head><title>草稿箱</title></head><body>
<form id="form1" runat="server">
标题 <asp:TextBox ID="E_Title" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" />
<a href="N25_User_Email_add.aspx">写邮件</a>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:HyperLinkField DataTextField="E_Title" DataNavigateUrlFields="Eid" DataNavigateUrlFormatString="N25_User_Email_modify.aspx?id={0}&type=1&return=N25_User_Email_caogao.aspx&page=1" HeaderText="标题" />
<asp:BoundField DataField="TeaName" HeaderText="收件人" />
<asp:BoundField DataField="E_DATE" HeaderText="时间" />
</Columns>
</asp:GridView>
</form>
</body></html>
