<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default2" %>
<%-- 开发时的试验页（不是业务页面）。 --%>
<html>
<head><title>Default2</title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="update1" runat="server"><ContentTemplate>
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
<asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="All" OnSelectedNodeChanged="Tree_SelectedNodeChanged" OnTreeNodeCheckChanged="Tree_TreeNodeCheckChanged" />
<asp:TreeView ID="TreeView2" runat="server" ShowCheckBoxes="All" OnTreeNodeCheckChanged="Tree_TreeNodeCheckChanged" />
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="Button1" runat="server" Text="Button1" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="Button2" OnClick="Button2_Click" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="LinkButton1" OnClick="LinkButton1_Click" />
<asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label3" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
