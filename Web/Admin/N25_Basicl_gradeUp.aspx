<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_N25_Basicl_gradeUp" %>
<html><body>
<form id="form1" runat="server">
源学期 <asp:DropDownList ID="ter" runat="server" />
目标学期 <asp:DropDownList ID="ter1" runat="server" /><br />
<asp:ListBox ID="ListBox1" runat="server" />
<asp:ListBox ID="ListBox2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="移除" OnClick="Button2_Click" />
<asp:ListBox ID="ListBox3" runat="server" SelectionMode="Multiple" />
<asp:Button ID="Button3" runat="server" Text="升迁" OnClick="Button3_Click" />
</form>
</body></html>
