<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_exam" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>考场安排</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Label ID="lblList" runat="server" />
<div id="chkpanel" runat="server">
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="LinkButton6_Click" />
</div>
<div id="ctl_panel" runat="server">
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Exam_id" runat="server" Value='<%# Eval("Exam_id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Exam_no" HeaderText="编号" SortExpression="Exam_no" />
<asp:BoundField DataField="Exam_name" HeaderText="名称" SortExpression="Exam_name" />
<asp:BoundField DataField="Exam_start" HeaderText="开始" SortExpression="Exam_start" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundField DataField="Exam_time" HeaderText="时长" SortExpression="Exam_time" />
<asp:BoundField DataField="Exam_place" HeaderText="考场" SortExpression="Exam_place" />
<asp:BoundField DataField="Exam_paper_id" HeaderText="试卷" SortExpression="Exam_paper_id" />
<asp:BoundField DataField="Exam_Manager" HeaderText="监考" SortExpression="Exam_Manager" />
<asp:BoundField DataField="Exam_State" HeaderText="状态" SortExpression="Exam_State" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
</div>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
编号 <asp:TextBox ID="Exam_no" runat="server" /> 名称 <asp:TextBox ID="Exam_name" runat="server" /><br />
开始 <asp:TextBox ID="Exam_start" runat="server" /> 时长 <asp:TextBox ID="Exam_time" runat="server" /><br />
考场 <asp:TextBox ID="Exam_place" runat="server" /> 试卷 <asp:TextBox ID="Exam_paper_id" runat="server" /><br />
监考 <asp:TextBox ID="Exam_Manager" runat="server" /> 状态 <asp:TextBox ID="Exam_State" runat="server" /><br />
其他 <asp:TextBox ID="Exam_Other" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:Button ID="Button2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
</form>
</body>
</html>
