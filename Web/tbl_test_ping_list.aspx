<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Exam_Result_Info_list" %>
<%-- User_Exam_Ping.aspx returns here (tbl_test_ping_list.aspx?planid=): the attempts of one plan, to mark; the same page as Exam_Result/Info_list.aspx. --%>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>考试成绩</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }
// 部门树、岗位树的“选择”：按部门（h_2）或岗位（G_value_2）查询
function choose(name, id) { document.getElementById("h_2").value = id; document.getElementById("Serch").click(); }
function choose1(name, id) { document.getElementById("G_value_2").value = id; document.getElementById("Serch").click(); }
function opendiv() { document.getElementById("div_look").style.display = "block"; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
部门 <asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
岗位 <asp:TreeView ID="TreeView2" runat="server" ExpandDepth="FullyExpand" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:HiddenField ID="h_2" runat="server" /><asp:HiddenField ID="G_value_2" runat="server" />
性别 <asp:DropDownList ID="sex" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList>
姓名/编号 <asp:TextBox ID="name" runat="server" />
<asp:Button ID="Serch" runat="server" Text="查询" OnClick="Serch_Click" />
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Tst_Id" runat="server" Value='<%# Eval("Tst_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="TeaItemNo" HeaderText="编号" SortExpression="TeaItemNo" />
<asp:BoundField DataField="TeaName" HeaderText="姓名" SortExpression="TeaName" />
<asp:BoundField DataField="Dep_Name" HeaderText="部门" SortExpression="Dep_Name" />
<asp:BoundField DataField="Gw_Name" HeaderText="岗位" SortExpression="Gw_Name" />
<asp:BoundField DataField="Tst_name" HeaderText="考试计划" SortExpression="Tst_name" />
<asp:BoundField DataField="Q_ANSWER_number" HeaderText="题数" />
<asp:BoundField DataField="Q_ANSWER_CORRECT" HeaderText="答对" />
<asp:BoundField DataField="Q_ANSWER_ERROR" HeaderText="答错" />
<asp:BoundField DataField="Q_ANSWER_Score" HeaderText="得分" SortExpression="Q_ANSWER_Score" />
<asp:TemplateField HeaderText="结果"><ItemTemplate><asp:Label ID="Label2" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="btn_look" runat="server" Text="查看" CommandName="look" CommandArgument='<%# Eval("ans_cishu") %>' />
<asp:LinkButton ID="btn_ping" runat="server" Text="评卷" CommandName="ping" CommandArgument='<%# Eval("ans_cishu") %>' />
<asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="dell" CommandArgument='<%# Eval("ans_cishu") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<div id="div_look" style="display:none">
考生 <asp:Label ID="up_user" runat="server" /> 计划 <asp:Label ID="uplanname" runat="server" /> 总分 <asp:Label ID="upoint" runat="server" /> 通过分 <asp:Label ID="upasspoint" runat="server" />
时间 <asp:Label ID="utime" runat="server" /> 分钟 模式 <asp:Label ID="umodule" runat="server" />
<asp:HyperLink ID="openExam" runat="server" Text="查看答卷" />
</div>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate><asp:Literal ID="Literal1" runat="server" /></ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" /><asp:HiddenField ID="IsShow" runat="server" Value="0" />
安排分类 <asp:Label ID="t_value" runat="server" /><asp:HiddenField ID="t_value_bk" runat="server" /><asp:HiddenField ID="h_value" runat="server" Value="0" /><br />
安排名称 <asp:TextBox ID="Tst_name" runat="server" /> 考试时间 <asp:TextBox ID="Tst_time" runat="server" /> 参加次数 <asp:TextBox ID="Tst_cishu" runat="server" /><br />
试卷分数 <asp:TextBox ID="Tst_score" runat="server" /> 通过分数 <asp:TextBox ID="Tst_pass" runat="server" /><br />
有效时间 <asp:TextBox ID="Tst_timebegin" runat="server" /> 至 <asp:TextBox ID="Tst_timeend" runat="server" /><br />
<asp:CheckBox ID="look1" runat="server" Text="即时显示分数" /> <asp:CheckBox ID="look2" runat="server" Text="指定成绩发布时间" /> <asp:TextBox ID="Tst_look" runat="server" /><br />
试卷模式 <asp:Label ID="Tst_papermoder" runat="server" /><asp:CheckBox ID="papermoder1" runat="server" Text="单卷" /> <asp:CheckBox ID="papermoder2" runat="server" Text="整卷" /><br />
试卷 <asp:Label ID="Tst_papid" runat="server" /><asp:HiddenField ID="Tst_papid_bk" runat="server" /><asp:HiddenField ID="h_papid" runat="server" /><br />
备注 <asp:TextBox ID="Tst_bk" runat="server" /><br />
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
