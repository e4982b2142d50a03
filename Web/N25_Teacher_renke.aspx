<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Teacher_renke" %>
<html><body>
<form id="form1" runat="server">
学期 <asp:DropDownList ID="xueqi" runat="server" />
年级 <asp:CheckBoxList ID="banji" runat="server" RepeatDirection="Horizontal" />
部门 <asp:DropDownList ID="DropDownList2" runat="server" />
<asp:Button ID="Button5" runat="server" Text="保存" OnClick="Button5_Click" />
</form>
</body></html>
