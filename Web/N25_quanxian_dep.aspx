<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_quanxian_dep" %>
<html>
<head><title>部门权限</title>
<script type="text/javascript" src="js/N25_QuanXian.js"></script>
<script type="text/javascript">
function choose(name, id) {
    document.getElementById("t_value").innerHTML = name; document.getElementById("t_value_bk").value = name;
    document.getElementById("h_value").value = id; get_quanxian_Dep1(id);
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
部门 <asp:Label ID="t_value" runat="server" /><asp:HiddenField ID="t_value_bk" runat="server" /><asp:HiddenField ID="h_value" runat="server" />
<div id="div_quanxian"></div>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
