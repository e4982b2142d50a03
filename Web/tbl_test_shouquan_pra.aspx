<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_test_shouquan_pra" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>练习授权</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript" src="js/TreeView.js"></script>
<script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="Button1" runat="server" Text="授权部门" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="授权岗位" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="授权人员" OnClick="Button3_Click" />
<asp:Button ID="Button9" runat="server" Text="返回" OnClick="Button9_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="D_Id" runat="server" Value='<%# Eval("D_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Dep_Name" HeaderText="授权部门" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("D_Id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:Panel ID="Panel2" runat="server">
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView2_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="G_Id" runat="server" Value='<%# Eval("G_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Gw_Name" HeaderText="授权岗位" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("G_Id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom1" runat="server" OnPageChanged="Pager_PageChanged1" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
<asp:Button ID="Button5" runat="server" Text="刷新人员" OnClick="Button5_Click" />
<asp:Panel ID="Panel3" runat="server">
<asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView3_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="P_id" runat="server" Value='<%# Eval("P_id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TeaItemNo" HeaderText="编号" />
<asp:BoundField DataField="TeaName" HeaderText="授权人员" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("P_id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom2" runat="server" OnPageChanged="Pager_PageChanged2" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<div id="div_4">
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
<asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="All" ExpandDepth="FullyExpand" OnTreeNodeCheckChanged="TreeView1_TreeNodeCheckChanged" />
<asp:Button ID="Button7" runat="server" Text="确定部门" OnClick="Button7_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div_5">
<asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
<asp:TreeView ID="TreeView2" runat="server" ShowCheckBoxes="All" ExpandDepth="FullyExpand" />
<asp:Button ID="Button8" runat="server" Text="确定岗位" OnClick="Button8_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
