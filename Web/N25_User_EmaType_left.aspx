<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_User_EmaType_left" %>
<html><body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" />
<asp:Label ID="l2" runat="server" />
</form>
</body></html>
