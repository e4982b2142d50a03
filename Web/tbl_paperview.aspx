<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_paperview" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>试卷预览</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="paper_title" runat="server" /><asp:Label ID="paper_score" runat="server" /></h3>
<asp:Button ID="btn_serch" runat="server" Text="刷新" OnClick="btn_serch_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="paper_list" runat="server" OnItemDataBound="paper_list_ItemDataBound">
<ItemTemplate>
<h4><%# Eval("Tid_xuhao") %>、<%# Eval("TidTitle") %>（每题 <%# Eval("Tid_Score") %> 分）</h4>
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<%# Container.ItemIndex + 1 %>. <asp:Label ID="Label1" runat="server" />
<asp:Literal ID="Literal1" runat="server" />
答案：<asp:Label ID="Label3" runat="server" />
</ItemTemplate>
</asp:DataList>
</ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 大题，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
