<%@ Page Language="C#" AutoEventWireup="true" Inherits="_FDSFSFSF444444" %>
<%-- 开发时的试验页（不是业务页面）：quanxian.ParseTags。 --%>
<html>
<head><title>FDSFSFSF444444</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
<asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>
