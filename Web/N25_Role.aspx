<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Role" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>角色管理</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">function jAlert(m) { alert(m.replace(/<\/?br>/g, "\n")); }</script></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="RoleId" runat="server" Value='<%# Eval("RoleId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RoleName" HeaderText="角色名称" SortExpression="RoleName" />
<asp:BoundField DataField="RoleDetail" HeaderText="说明" SortExpression="RoleDetail" />
<asp:BoundField DataField="Rol_sort" HeaderText="排序" SortExpression="Rol_sort" />
<asp:TemplateField><ItemTemplate>
<asp:LinkButton ID="btn_set" runat="server" Text="查看设置" CommandName="set" CommandArgument='<%# Eval("RoleId") %>' />
<asp:LinkButton ID="btn_mod" runat="server" Text="修改" CommandName="mod" CommandArgument='<%# Eval("RoleId") %>' />
<asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("RoleId") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
角色名称 <asp:TextBox ID="RoleName" runat="server" /><br />
说明 <asp:TextBox ID="RoleDetail" runat="server" /><br />
排序 <asp:TextBox ID="Rol_sort" runat="server" /><br />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
