<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tb_Knowledge_add" %>
<html>
<head>
<script type="text/javascript">
// the code closes a jQuery dialog (#div_win) after a delete; this page has none
var $ = function () { return { dialog: function () { } }; };
function choose(name, id) { document.getElementById("t_value").value = name; document.getElementById("h_value").value = id; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
上级 <asp:TextBox ID="t_value" runat="server" ReadOnly="true" /><asp:HiddenField ID="h_value" runat="server" /><br />
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" OnSelectedNodeChanged="TreeView1_SelectedNodeChanged" />
名称 <asp:TextBox ID="k_name" runat="server" /><br />
排序 <asp:TextBox ID="k_order" runat="server" /><br />
说明 <asp:TextBox ID="k_detail" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
