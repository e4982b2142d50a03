<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_paper_ChooseTopic" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>试卷选题</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }</script></head>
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
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Gid" runat="server" Value='<%# Eval("Gid") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Gpid" HeaderText="试卷" SortExpression="Gpid" />
<asp:BoundField DataField="Gtid" HeaderText="大题" SortExpression="Gtid" />
<asp:BoundField DataField="Gtopid" HeaderText="试题" SortExpression="Gtopid" />
<asp:BoundField DataField="Gorder" HeaderText="顺序" SortExpression="Gorder" />
<asp:BoundField DataField="Gstate" HeaderText="状态" SortExpression="Gstate" />
<asp:BoundField DataField="Gno" HeaderText="题号" SortExpression="Gno" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
试题 <asp:TextBox ID="Gtopid" runat="server" /><br />
顺序 <asp:TextBox ID="Gorder" runat="server" /><br />
状态 <asp:TextBox ID="Gstate" runat="server" /><br />
题号 <asp:TextBox ID="Gno" runat="server" /><br />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
</form>
</body>
</html>
