<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_paper_make" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>组卷</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }
// 抽题领域（知识点树 TreeView1）与选题查询（知识点树 TreeView2）的“选择”
function choose(name, id) { document.getElementById("t_value").innerHTML = name; document.getElementById("t_value_bk").value = name; document.getElementById("h_value").value = id; }
function choose_1(name, id) { document.getElementById("t_2").innerHTML = name; document.getElementById("h_2").value = id; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Button ID="Button3" runat="server" Text="返回" OnClick="Button3_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:HiddenField ID="h_chuti" runat="server" />
<asp:Button ID="btnAdd" runat="server" Text="添加大题" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Tid" runat="server" Value='<%# Eval("Tid") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Tid_xuhao" HeaderText="序号" SortExpression="Tid_xuhao" />
<asp:BoundField DataField="TidTitle" HeaderText="标题" SortExpression="TidTitle" />
<asp:BoundField DataField="Typ_name" HeaderText="题型" SortExpression="Typ_name" />
<asp:BoundField DataField="Tid_Score" HeaderText="每题分数" SortExpression="Tid_Score" />
<asp:TemplateField HeaderText="题数"><ItemTemplate><asp:Label ID="Label2" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:Button ID="btn_look_shiti" runat="server" Text="查看试题" CommandName="look_shiti" CommandArgument='<%# Eval("Tid") %>' />
<asp:Button ID="btn_add_shiti" runat="server" Text="添加试题" CommandName="add_shiti" CommandArgument='<%# Eval("Tid") %>' />
<asp:Button ID="btn_look_set" runat="server" Text="详细设置" CommandName="look_set" CommandArgument='<%# Eval("Tid") %>' />
<asp:Button ID="btn_modify" runat="server" Text="修改" CommandName="modify_shiti" CommandArgument='<%# Eval("Tid") %>' />
<asp:Button ID="btn_dell" runat="server" Text="删除" CommandName="dell_shiti" CommandArgument='<%# Eval("Tid") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<div id="div1">
题型 <asp:Label ID="l_type" runat="server" /> 标题 <asp:Label ID="l_title" runat="server" /> 副标题 <asp:Label ID="l_stitle" runat="server" /><br />
序号 <asp:Label ID="l_xuhao" runat="server" /> 每题分数 <asp:Label ID="l_score" runat="server" /> 题数 <asp:Label ID="l_tishu" runat="server" /><br />
说明 <asp:Label ID="l_detail" runat="server" />
<asp:Panel ID="Detail_1" runat="server">抽题领域 <asp:Label ID="l_chouti" runat="server" /></asp:Panel>
<asp:Panel ID="Detail_2" runat="server">容易 <asp:Label ID="l_easy" runat="server" /> 中等 <asp:Label ID="l_middle" runat="server" /> 困难 <asp:Label ID="l_high" runat="server" /></asp:Panel>
</div>
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
题型 <asp:DropDownList ID="TidType" runat="server" /><br />
标题 <asp:TextBox ID="TidTitle" runat="server" /><asp:HiddenField ID="Tid_sTitle" runat="server" /><br />
序号 <asp:TextBox ID="Tid_xuhao" runat="server" /><br />
每题分数 <asp:TextBox ID="Tid_Score" runat="server" /><br />
说明 <asp:TextBox ID="Tid_Detail" runat="server" TextMode="MultiLine" /><br />
<asp:Panel ID="suiji1" runat="server">
抽题领域 <asp:Label ID="t_value" runat="server" /><asp:HiddenField ID="t_value_bk" runat="server" /><asp:HiddenField ID="h_value" runat="server" Value="0" />
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
<asp:DropDownList ID="kemu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="kemu_SelectedIndexChanged" />
</asp:Panel>
<asp:Panel ID="suiji2" runat="server">
容易 <asp:TextBox ID="easy" runat="server" Text="0" />（可抽 <asp:Label ID="easy_num" runat="server" Text="0" />）
中等 <asp:TextBox ID="middle" runat="server" Text="0" />（可抽 <asp:Label ID="middle_num" runat="server" Text="0" />）
困难 <asp:TextBox ID="high" runat="server" Text="0" />（可抽 <asp:Label ID="high_num" runat="server" Text="0" />）
<asp:HiddenField ID="h_easy" runat="server" Value="0" /><asp:HiddenField ID="h_middle" runat="server" Value="0" /><asp:HiddenField ID="h_high" runat="server" Value="0" />
</asp:Panel>
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div2">
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
知识点 <asp:Label ID="t_2" runat="server" /><asp:HiddenField ID="h_2" runat="server" Value="0" />
<asp:TreeView ID="TreeView2" runat="server" ExpandDepth="FullyExpand" />
题干 <asp:TextBox ID="d_timu" runat="server" />
<asp:DropDownList ID="d_nandu" runat="server">
  <asp:ListItem Value="">请选择难度...</asp:ListItem><asp:ListItem>容易</asp:ListItem><asp:ListItem>中等</asp:ListItem><asp:ListItem>困难</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="Button4" runat="server" Text="查询" OnClick="Button4_Click" />
<asp:Panel ID="Panel2" runat="server">
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Top_id" runat="server" Value='<%# Eval("Top_id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Topic_no" HeaderText="试题编号" />
<asp:TemplateField HeaderText="题干"><ItemTemplate><asp:Label ID="Label1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="K_Name" HeaderText="知识点" />
<asp:BoundField DataField="Top_Diffculty" HeaderText="难度" />
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Aspnetpager1" runat="server" OnPageChanged="Pager_PageChanged1" />
</asp:Panel>
<asp:Button ID="Button5" runat="server" Text="添加所选试题" OnClick="Button5_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
