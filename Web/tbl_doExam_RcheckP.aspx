<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_doExam_RcheckP" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>阅卷复核</title>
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
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Rec_id" runat="server" Value='<%# Eval("Rec_id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Rec_DoExam_id" HeaderText="答卷" SortExpression="Rec_DoExam_id" />
<asp:BoundField DataField="Rec_rCheckPep_id" HeaderText="复核人" SortExpression="Rec_rCheckPep_id" />
<asp:BoundField DataField="Rec_Mark" HeaderText="分数" SortExpression="Rec_Mark" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
答卷 <asp:TextBox ID="Rec_DoExam_id" runat="server" /><br />
复核人 <asp:TextBox ID="Rec_rCheckPep_id" runat="server" /><br />
分数 <asp:TextBox ID="Rec_Mark" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:Button ID="Button2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
</form>
</body>
</html>
