<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Role_lookset" %>
<html>
<head><title>查看设置</title>
<script type="text/javascript" src="js/N25_QuanXian.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
角色名称 <asp:TextBox ID="RoleName" runat="server" /><br />
说明 <asp:TextBox ID="RoleDetail" runat="server" /><br />
排序 <asp:TextBox ID="Rol_sort" runat="server" /><br />
</ContentTemplate></asp:UpdatePanel>
<div id="div_quanxian"></div>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
