<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_chapter" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>章节管理</title>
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
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Cha_Id" runat="server" Value='<%# Eval("Cha_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Chapter_no" HeaderText="章节编号" SortExpression="Chapter_no" />
<asp:BoundField DataField="Chapter_name" HeaderText="章节名称" SortExpression="Chapter_name" />
<asp:BoundField DataField="Subject_name" HeaderText="科目" SortExpression="Subject_name" />
<asp:BoundField DataField="Cha_CreateTime" HeaderText="创建时间" SortExpression="Cha_CreateTime" />
<asp:BoundField DataField="Cha_State" HeaderText="状态" SortExpression="Cha_State" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
章节编号 <asp:TextBox ID="Chapter_no" runat="server" /><br />
章节名称 <asp:TextBox ID="Chapter_name" runat="server" /><br />
科目 <asp:DropDownList ID="Cha_Sub_id" runat="server" /><br />
创建时间 <asp:TextBox ID="Cha_CreateTime" runat="server" /><br />
状态 <asp:DropDownList ID="Cha_State" runat="server"><asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem>可用</asp:ListItem><asp:ListItem>不可用</asp:ListItem></asp:DropDownList><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:Button ID="Button2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
</form>
</body>
</html>
