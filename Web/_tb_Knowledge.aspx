<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP._tb_Knowledge" %>
<html>
<head><title>知识点管理</title>
<script type="text/javascript">
function add_know() { document.getElementById("if_Right").src = "tb_Knowledge_add.aspx?state=0"; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="lblList" runat="server" Text="知识点管理" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="btnAdd" runat="server" Text="添加知识点" OnClick="btnAdd_Click" />
</ContentTemplate></asp:UpdatePanel>
<iframe id="if_left" name="if_left" src="tb_Knowledge_left.aspx" width="30%" height="500"></iframe>
<iframe id="if_Right" name="if_Right" src="tb_Knowledge_add.aspx?state=0" width="65%" height="500"></iframe>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
