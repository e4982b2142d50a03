<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_User_PWD_Manage" %>
<html><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
用户名 <asp:Label ID="Label1" runat="server" /><br />
新密码 <asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /><br />
确认密码 <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="l2" runat="server" />
</form>
</body></html>
