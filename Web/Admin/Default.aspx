<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Default" %>
<html><body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="查看" OnClick="Button1_Click" />
<asp:Label ID="Label1" runat="server" />
</form>
</body></html>
