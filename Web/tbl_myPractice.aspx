<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_myPractice" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>我的练习</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }
// 试卷领域树的“选择”：对话框开着时填表单，否则按领域（h_2）查询
function choose(name, id) {
  if (document.getElementById("IsShow").value == "1") {
    document.getElementById("t_value").innerText = name; document.getElementById("t_value_bk").value = name; document.getElementById("h_value").value = id;
  } else { document.getElementById("h_2").value = id; document.getElementById("Serch").click(); }
}
// 选卷表里的“选择”
function choosepaper(name, id) {
  document.getElementById("Pra_papid").innerText = name; document.getElementById("Tst_papid_bk").value = name; document.getElementById("h_papid").value = id;
}
// “开始练习”：quanxian.Get_Practice_paper 出好题后发 opendiv()，显示开始按钮所在的 div_start
function opendiv() { document.getElementById("div_start").style.display = "block"; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
试卷领域 <asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:HiddenField ID="h_2" runat="server" />
名称 <asp:TextBox ID="test_name" runat="server" />
<asp:Button ID="Serch" runat="server" Text="查询" OnClick="Serch_Click" />
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Pra_Id" runat="server" Value='<%# Eval("Pra_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Pra_name" HeaderText="练习名称" SortExpression="Pra_name" />
<asp:BoundField DataField="Lid_name" HeaderText="分类" SortExpression="Lid_name" />
<asp:BoundField DataField="Paper_name" HeaderText="试卷" SortExpression="Paper_name" />
<asp:BoundField DataField="Pra_time" HeaderText="时间" />
<asp:BoundField DataField="Pra_score" HeaderText="总分" />
<asp:BoundField DataField="Pra_pass" HeaderText="通过分" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="btn_join" runat="server" Text="开始练习" CommandName="joinPractice" CommandArgument='<%# Eval("Pra_Id") %>' />
<asp:LinkButton ID="btn_look" runat="server" Text="查看设置" CommandName="test_look" CommandArgument='<%# Eval("Pra_Id") %>' />
<asp:LinkButton ID="btn_modf" runat="server" Text="修改" CommandName="test_modf" CommandArgument='<%# Eval("Pra_Id") %>' />
<asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="test_dell" CommandArgument='<%# Eval("Pra_Id") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_start" style="display:none">
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
计划 <asp:Label ID="uplanname" runat="server" /> 总分 <asp:Label ID="upoint" runat="server" /> 通过分 <asp:Label ID="upasspoint" runat="server" /> 时间 <asp:Label ID="utime" runat="server" /> 分钟 模式 <asp:Label ID="umodule" runat="server" />
<asp:Literal ID="Literal1" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div1">
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
分类 <asp:Label ID="anpai_type" runat="server" /> 名称 <asp:Label ID="anpai_name" runat="server" /> 时间 <asp:Label ID="anpai_time" runat="server" /> 总分 <asp:Label ID="anpai_score" runat="server" /> 通过分 <asp:Label ID="anpai_pass" runat="server" />
模式 <asp:Label ID="anpai_morder" runat="server" /> 试卷 <asp:Label ID="anpai_paper" runat="server" /> 备注 <asp:Label ID="anpai_bk" runat="server" /> 答案 <asp:Label ID="anpai_answer" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" /><asp:HiddenField ID="IsShow" runat="server" Value="0" />
练习分类 <asp:Label ID="t_value" runat="server" /><asp:HiddenField ID="t_value_bk" runat="server" /><asp:HiddenField ID="h_value" runat="server" Value="0" /><br />
练习名称 <asp:TextBox ID="Pra_name" runat="server" /> 练习时间 <asp:TextBox ID="Pra_time" runat="server" /><br />
试卷分数 <asp:TextBox ID="Pra_score" runat="server" /> 通过分数 <asp:TextBox ID="Pra_pass" runat="server" /><br />
试卷模式 <asp:CheckBox ID="papermoder1" runat="server" Text="单卷" /> <asp:CheckBox ID="papermoder2" runat="server" Text="整卷" /><br />
显示答案 <asp:CheckBox ID="show1" runat="server" Text="显示" /> <asp:CheckBox ID="show2" runat="server" Text="不显示" /><br />
试卷 <asp:Label ID="Pra_papid" runat="server" /><asp:HiddenField ID="Tst_papid_bk" runat="server" /><asp:HiddenField ID="h_papid" runat="server" /><br />
备注 <asp:TextBox ID="Pra_bk" runat="server" /><br />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" /> <asp:LinkButton ID="LinkButton2" runat="server" Text="返回" OnClick="LinkButton2_Click" />
<asp:DropDownList ID="DropDownList1" runat="server" /><asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="">请选择出题方式...</asp:ListItem><asp:ListItem>固定试卷</asp:ListItem><asp:ListItem>随机试卷</asp:ListItem><asp:ListItem>固定随机</asp:ListItem></asp:DropDownList>
试卷名称 <asp:TextBox ID="paper_name" runat="server" /> <asp:Button ID="Button4" runat="server" Text="查找试卷" OnClick="Button4_Click" />
<asp:Panel ID="Panel2" runat="server">
<asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="Paper_no" HeaderText="试卷编号" />
<asp:BoundField DataField="Paper_name" HeaderText="试卷名称" />
<asp:BoundField DataField="Paptypename" HeaderText="试卷类型" />
<asp:BoundField DataField="Pap_chuti" HeaderText="出题方式" />
<asp:TemplateField><ItemTemplate><a onclick="choosepaper('<%# HttpUtility.JavaScriptStringEncode(Eval("Paper_name").ToString()) %>','<%# Eval("Pap_id") %>')">选择</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="Aspnetpager1" runat="server" OnPageChanged="Pager_PageChanged1" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
