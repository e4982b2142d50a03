<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_Topic_type" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>题型管理</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }</script></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="TypId" runat="server" Value='<%# Eval("TypId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Typ_name" HeaderText="题型名称" SortExpression="Typ_name" />
<asp:BoundField DataField="tbl_Mbname" HeaderText="试题模版" SortExpression="tbl_Mbname" />
<asp:BoundField DataField="Typ_state" HeaderText="状态" SortExpression="Typ_state" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
题型名称 <asp:TextBox ID="Typ_name" runat="server" /><br />
状态 <asp:DropDownList ID="Typ_state" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem>可用</asp:ListItem><asp:ListItem>不可用</asp:ListItem></asp:DropDownList><br />
试题模版 <asp:DropDownList ID="Typ_val" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:Button ID="Button2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
