<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_paper" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>试卷管理</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }
// 试卷领域树的“选择”：对话框开着时填表单，否则按领域查询
function choose(name, id) {
  if (document.getElementById("IsShow").value == "1") {
    document.getElementById("t_value").innerHTML = name; document.getElementById("t_value_bk").value = name; document.getElementById("h_value").value = id;
  } else { document.getElementById("h_2").value = id; document.getElementById("btnSerch1").click(); }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:HiddenField ID="h_2" runat="server" />
<asp:DropDownList ID="p_type" runat="server" />
<asp:DropDownList ID="p_chuti" runat="server">
  <asp:ListItem Value="">请选择出题方式...</asp:ListItem><asp:ListItem>固定试卷</asp:ListItem><asp:ListItem>随机试卷</asp:ListItem><asp:ListItem>固定随机</asp:ListItem>
</asp:DropDownList>
试卷名称 <asp:TextBox ID="p_name" runat="server" />
<asp:DropDownList ID="p_state" runat="server">
  <asp:ListItem Value="">请选择状态...</asp:ListItem><asp:ListItem>可用</asp:ListItem><asp:ListItem>不可用</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="btnSerch1" runat="server" Text="查询" OnClick="btnSerch1_Click" />
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Button ID="btnOut" runat="server" Text="导出Word" OnClick="btnOut_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Pap_id" runat="server" Value='<%# Eval("Pap_id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Paper_no" HeaderText="试卷编号" SortExpression="Paper_no" />
<asp:BoundField DataField="Paper_name" HeaderText="试卷名称" SortExpression="Paper_name" />
<asp:BoundField DataField="Paptypename" HeaderText="试卷类型" SortExpression="Paptypename" />
<asp:BoundField DataField="Lid_name" HeaderText="试卷领域" SortExpression="Lid_name" />
<asp:BoundField DataField="Pap_chuti" HeaderText="出题方式" SortExpression="Pap_chuti" />
<asp:TemplateField HeaderText="总分"><ItemTemplate><asp:Label ID="Label1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Pap_state" HeaderText="状态" SortExpression="Pap_state" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="btn_make" runat="server" Text="组卷" CommandName="paper_type" CommandArgument='<%# Eval("Pap_id") %>' />
<asp:LinkButton ID="btn_look" runat="server" Text="查看设置" CommandName="paper_look" CommandArgument='<%# Eval("Pap_id") %>' />
<asp:LinkButton ID="btn_modf" runat="server" Text="修改" CommandName="paper_modf" CommandArgument='<%# Eval("Pap_id") %>' />
<asp:Button ID="btn_dell" runat="server" Text="删除" CommandName="paper_dell" CommandArgument='<%# Eval("Pap_id") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" /><asp:HiddenField ID="IsShow" runat="server" Value="0" />
试卷领域 <asp:Label ID="t_value" runat="server" /><asp:HiddenField ID="t_value_bk" runat="server" /><asp:HiddenField ID="h_value" runat="server" Value="0" /><br />
试卷编号 <asp:TextBox ID="Paper_no" runat="server" /><br />
试卷名称 <asp:TextBox ID="Paper_name" runat="server" /><br />
试卷类型 <asp:DropDownList ID="Pap_type" runat="server" /><br />
科目 <asp:DropDownList ID="Pap_Sub_id" runat="server" /><br />
出题方式 <asp:DropDownList ID="Pap_chuti" runat="server">
  <asp:ListItem Value="">请选择出题方式...</asp:ListItem><asp:ListItem>固定试卷</asp:ListItem><asp:ListItem>随机试卷</asp:ListItem><asp:ListItem>固定随机</asp:ListItem>
</asp:DropDownList><br />
状态 <asp:DropDownList ID="Pap_state" runat="server"><asp:ListItem>可用</asp:ListItem><asp:ListItem>不可用</asp:ListItem></asp:DropDownList><br />
创建日期 <asp:TextBox ID="Pap_CreatTime" runat="server" /><br />
说明 <asp:TextBox ID="Pap_Detail" runat="server" TextMode="MultiLine" /><br />
总分 <asp:Label ID="Paper_allscores" runat="server" /> 容易 <asp:Label ID="Pap_Topic_easy" runat="server" /> 中等 <asp:Label ID="Pap_Topic_medium" runat="server" /> 困难 <asp:Label ID="Pap_Topic_difficult" runat="server" /><br />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div1">
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
编号 <asp:Label ID="l_bh" runat="server" /> 类型 <asp:Label ID="l_type" runat="server" /> 出题方式 <asp:Label ID="l_chuti" runat="server" /><br />
名称 <asp:Label ID="l_name" runat="server" /> 总分 <asp:Label ID="l_score" runat="server" /> 状态 <asp:Label ID="l_state" runat="server" /><br />
创建时间 <asp:Label ID="l_time" runat="server" /> 说明 <asp:Label ID="l_detail" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
