<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default" %>
<%-- 003 _Default: a scratch page (trees, SetControlsVisible, check_answer). --%>
<html><body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" />
<asp:Panel ID="Panel1" runat="server">Panel1</asp:Panel>
<asp:Button ID="Button5" runat="server" Text="SetControlsVisible" OnClick="Button5_Click" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="FindCount" OnClick="LinkButton1_Click1" />
<asp:Button ID="Button9" runat="server" Text="Practice_check_answer" OnClick="Button9_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
</form>
</body></html>
