<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_N25_quanxian" %>
<html>
<head><title>用户权限</title>
<script type="text/javascript" src="../js/N25_QuanXian.js"></script>
</head>
<body onload="get_quanxian()">
<form id="form1" runat="server">
用户 <asp:DropDownList ID="Tea" runat="server" onchange="get_quanxian()" />
<div id="div_quanxian"></div>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
