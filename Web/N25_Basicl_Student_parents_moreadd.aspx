<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_Student_parents_moreadd" %>
<html><body>
<form id="form1" runat="server">
班级 <asp:DropDownList ID="banji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="banji_SelectedIndexChanged" /><br />
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<asp:Label ID="Label1" runat="server" /> <%# Eval("StuName") %>
<asp:HiddenField ID="stuid" runat="server" Value='<%# Eval("StuId") %>' />
家长帐号 <asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("StuItemNo") %>' />
家长姓名 <asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("ParName") %>' />
</ItemTemplate>
</asp:DataList>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click1" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click1" />
</form>
</body></html>
