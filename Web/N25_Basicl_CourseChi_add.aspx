<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_CourseChi_add" %>
<html><body>
<form id="form1" runat="server">
<asp:DropDownList ID="xueqi" runat="server" />
<asp:CheckBoxList ID="CheckBoxList1" runat="server" />
<asp:DropDownList ID="course" runat="server" />
条数 <asp:DropDownList ID="list" runat="server" />
<asp:Button ID="btn_set" runat="server" Text="生成" OnClick="btn_set_Click" /><br />
<asp:DataList ID="DataList1" runat="server" ClientIDMode="AutoID" OnItemCommand="DataList1_ItemCommand" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
学期 <asp:DropDownList ID="ter" runat="server" />
课程 <asp:DropDownList ID="kemu" runat="server" />
年级 <asp:CheckBoxList ID="CheckBoxList2" runat="server" RepeatDirection="Horizontal" />
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="delete" CommandArgument='<%# Eval("id") %>' Text="删除" />
</ItemTemplate>
</asp:DataList>
<asp:Button ID="Button3" runat="server" Text="保存" OnClick="Button3_Click" />
<asp:Button ID="Button1" runat="server" Text="重置" OnClick="Button1_Click" />
<asp:Button ID="Button4" runat="server" Text="返回" OnClick="Button4_Click" />
</form>
</body></html>
