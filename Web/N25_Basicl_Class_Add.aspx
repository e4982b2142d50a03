<%@ Page Language="C#" AutoEventWireup="true" Inherits="N25_Basicl_Class_Add" %>
<html><body>
<form id="form1" runat="server">
<asp:DropDownList ID="Gread" runat="server" />
班级数 <asp:DropDownList ID="d1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="生成" OnClick="Button1_Click" /><br />
<asp:DataList ID="DataList1" runat="server" OnItemCommand="DataList1_ItemCommand" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
年级 <asp:DropDownList ID="nianji" runat="server" />
班级名称 <asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("classname") %>' />
班级序号 <asp:TextBox ID="TextBox2" runat="server" Text='<%# Eval("classxuhao") %>' />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="delete" CommandArgument='<%# Eval("id") %>' Text="删除" />
</ItemTemplate>
</asp:DataList>
<asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="返回" OnClick="Button4_Click" />
</form>
</body></html>
