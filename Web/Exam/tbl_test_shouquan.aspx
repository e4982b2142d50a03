<%@ Page Language="C#" AutoEventWireup="true" Inherits="Exam_tbl_test_shouquan" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>考试授权</title>
<script type="text/javascript" src="../js/list.js"></script>
<script type="text/javascript" src="../js/TreeView.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<h4>部门</h4>
<asp:Button ID="Button1" runat="server" Text="选择部门" OnClick="Button1_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="D_Id" runat="server" Value='<%# Eval("D_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Dep_Name" HeaderText="部门" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("D_Id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除所选" OnClick="LinkButton6_Click" />
<h4>岗位</h4>
<asp:Button ID="Button2" runat="server" Text="选择岗位" OnClick="Button2_Click" />
<asp:Panel ID="Panel2" runat="server">
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView2_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="G_Id" runat="server" Value='<%# Eval("G_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Gw_Name" HeaderText="岗位" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("G_Id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom1" runat="server" OnPageChanged="Pager_PageChanged1" />
</asp:Panel>
<asp:LinkButton ID="LinkButton7" runat="server" Text="删除所选" OnClick="LinkButton7_Click" />
<h4>人员</h4>
<asp:Button ID="Button3" runat="server" Text="选择人员" OnClick="Button3_Click" />
<asp:Button ID="Button5" runat="server" Text="刷新" OnClick="Button5_Click" />
<asp:Panel ID="Panel3" runat="server">
<asp:GridView ID="GridView3" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView3_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="P_id" runat="server" Value='<%# Eval("P_id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TeaItemNo" HeaderText="帐号" />
<asp:BoundField DataField="TeaName" HeaderText="姓名" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("P_id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom2" runat="server" OnPageChanged="Pager_PageChanged2" />
</asp:Panel>
<asp:LinkButton ID="LinkButton5" runat="server" Text="删除所选" OnClick="LinkButton5_Click" />
<h4>阅卷人</h4>
<asp:Button ID="Button4" runat="server" Text="选择阅卷人" OnClick="Button4_Click" />
<asp:Button ID="Button6" runat="server" Text="刷新" OnClick="Button6_Click" />
<asp:Panel ID="Panel4" runat="server">
<asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView4_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Pj_Id" runat="server" Value='<%# Eval("Pj_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TeaItemNo" HeaderText="帐号" />
<asp:BoundField DataField="TeaName" HeaderText="姓名" />
<asp:TemplateField><ItemTemplate><asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("Pj_Id") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom3" runat="server" OnPageChanged="Pager_PageChanged3" />
</asp:Panel>
<asp:LinkButton ID="LinkButton8" runat="server" Text="删除所选" OnClick="LinkButton8_Click" />
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<div id="div_4">
<asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="All" ExpandDepth="FullyExpand" OnTreeNodeCheckChanged="TreeView1_TreeNodeCheckChanged" />
<asp:Button ID="Button7" runat="server" Text="确定" OnClick="Button7_Click" />
</div>
<div id="div_5">
<asp:TreeView ID="TreeView2" runat="server" ShowCheckBoxes="All" ExpandDepth="FullyExpand" />
<asp:Button ID="Button8" runat="server" Text="确定" OnClick="Button8_Click" />
</div>
<asp:Button ID="Button9" runat="server" Text="返回" OnClick="Button9_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
