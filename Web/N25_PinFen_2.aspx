<%@ Page Language="C#" AutoEventWireup="true" Inherits="N25_PinFen_2" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
学期 <asp:DropDownList ID="xueqi" runat="server" />
年级 <asp:DropDownList ID="nianji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="nianji_SelectedIndexChanged" />
班级 <asp:DropDownList ID="banji" runat="server" />
标题 <asp:DropDownList ID="title" runat="server" />
记录日期 <asp:TextBox ID="tim1" runat="server" />-<asp:TextBox ID="tim2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound"><ItemTemplate>
<%# Eval("stuname") %> <%# Eval("xueqi") %> <%# Eval("kk") %> 记录<%# Eval("ct") %>条
<asp:DataList ID="DataList2" runat="server" OnItemCreated="DataList2_ItemCreated" OnItemDataBound="DataList2_ItemDataBound"><ItemTemplate>
<asp:Label ID="Label1" runat="server" />. <a href='Admin/N25_Student_Rec_Detail.aspx?id=<%# Eval("RecId") %>'><%# Eval("RecTitle") %></a> <%# Eval("ArcTypName") %> <%# Eval("RecDate", "{0:yyyy-MM-dd}") %>
</ItemTemplate></asp:DataList>
</ItemTemplate></asp:DataList>
<asp:Panel ID="Panel1" runat="server">
<asp:Label ID="page_indexpage" runat="server" Text="1" /> <asp:Label ID="lb_pageid" runat="server" Text="0" />
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
