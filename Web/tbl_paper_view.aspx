<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_paper_view" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>已选试题</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
<asp:Button ID="btn_serch" runat="server" Text="刷新" OnClick="btn_serch_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound" OnItemCommand="DataList1_ItemCommand">
<ItemTemplate>
<%# Eval("Gorder") %>. [<%# Eval("Typ_name") %>] [<%# Eval("K_Name") %>] [<%# Eval("Top_Diffculty") %>] <asp:Label ID="Label1" runat="server" />
<asp:LinkButton ID="btn_dell" runat="server" Text="移除" CommandName="delete" CommandArgument='<%# Eval("Gid") %>' />
<asp:Literal ID="Literal1" runat="server" />
答案：<asp:Label ID="Label3" runat="server" />
</ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 题，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
