<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_User_Email_detail" %>
<html><head><title>查看邮件</title></head><body>
<form id="form1" runat="server">
时间 <asp:Label ID="Label1" runat="server" /><br />
发件人 <asp:Label ID="Label2" runat="server" /><br />
标题 <asp:Label ID="Label3" runat="server" /><br />
<asp:Literal ID="Literal1" runat="server" /><br />
<asp:Label ID="Label4" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<asp:Label ID="fujian" runat="server" />
<asp:DataList ID="DataList2" runat="server">
<ItemTemplate><a href='fujian.ashx?file=<%# Eval("name") %>'><%# Eval("fullname") %></a></ItemTemplate>
</asp:DataList>
</asp:Panel>
<a href='N25_User_Email_modify.aspx?id=<%= HttpUtility.UrlEncode(Request["id"]) %>&type=0&return=<%= HttpUtility.UrlEncode(Request["return"]) %>&page=<%= HttpUtility.UrlEncode(Request["page"]) %>'>回复</a>
<a href='N25_User_Email_modify.aspx?id=<%= HttpUtility.UrlEncode(Request["id"]) %>&type=1&return=<%= HttpUtility.UrlEncode(Request["return"]) %>&page=<%= HttpUtility.UrlEncode(Request["page"]) %>'>转发</a>
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
<asp:Label ID="l2" runat="server" />
</form>
</body></html>
