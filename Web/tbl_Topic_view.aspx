<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_Topic_view" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>试题浏览</title>
<script type="text/javascript">
function choose(name, id) { document.getElementById("t_value").innerHTML = name; document.getElementById("h_value").value = id; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
知识点 <span id="t_value"></span><asp:HiddenField ID="h_value" runat="server" />
<asp:DropDownList ID="Top_Cha_id" runat="server" />
<asp:DropDownList ID="Topic_type" runat="server" />
<asp:DropDownList ID="Top_Diffculty" runat="server">
  <asp:ListItem Value="">请选择难度...</asp:ListItem><asp:ListItem>容易</asp:ListItem><asp:ListItem>中等</asp:ListItem><asp:ListItem>困难</asp:ListItem>
</asp:DropDownList>
<asp:DropDownList ID="timu_state" runat="server">
  <asp:ListItem Value="">请选择状态...</asp:ListItem><asp:ListItem>可用</asp:ListItem><asp:ListItem>不可用</asp:ListItem>
</asp:DropDownList>
题干 <asp:TextBox ID="TextBox2" runat="server" />
<asp:Button ID="btn_serch" runat="server" Text="查询" OnClick="btn_serch_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<%# Eval("Topic_no") %> [<%# Eval("Typ_name") %>] [<%# Eval("K_Name") %>] [<%# Eval("Top_Diffculty") %>] <asp:Label ID="Label1" runat="server" />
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
