<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_mytest" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>我的考试</title>
<script type="text/javascript" src="js/list.js"></script>
<script type="text/javascript">
function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }
// 试卷领域树的“选择”：对话框开着时填表单，否则按领域查询
function choose(name, id) {
  if (document.getElementById("IsShow").value == "1") {
    document.getElementById("t_value").value = name; document.getElementById("t_value_bk").value = name; document.getElementById("h_value").value = id;
  } else { document.getElementById("h_2").value = id; document.getElementById("Serch").click(); }
}
// 选卷表里的“选择”
function choosepaper(name, id) {
  document.getElementById("Tst_papid").value = name; document.getElementById("Tst_papid_bk").value = name; document.getElementById("h_papid").value = id;
}
// “开始考试”：quanxian.Get_Exam_paper 出好题后发 opendiv()，显示开始按钮所在的 div_start
function opendiv() { document.getElementById("div_start").style.display = "block"; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Panel ID="btnSerch" runat="server">
<asp:HiddenField ID="h_2" runat="server" /><asp:TextBox ID="t_2" runat="server" />
安排名称 <asp:TextBox ID="test_name" runat="server" />
<asp:Button ID="Serch" runat="server" Text="查询" OnClick="Serch_Click" />
</asp:Panel>
<asp:Panel ID="chkpanel" runat="server">
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="LinkButton6_Click" />
</asp:Panel>
<div id="ctl_panel" runat="server">
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnRowCommand="GridView1_RowCommand" OnSorting="GridView1_Sorting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="Tst_Id" runat="server" Value='<%# Eval("Tst_Id") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="Tst_name" HeaderText="安排名称" SortExpression="Tst_name" />
<asp:BoundField DataField="Lid_name" HeaderText="分类" SortExpression="Lid_name" />
<asp:BoundField DataField="Paper_name" HeaderText="试卷" SortExpression="Paper_name" />
<asp:BoundField DataField="Tst_time" HeaderText="考试时间(分)" SortExpression="Tst_time" />
<asp:BoundField DataField="Tst_cishu" HeaderText="次数" SortExpression="Tst_cishu" />
<asp:BoundField DataField="Tst_timebegin" HeaderText="有效期起" SortExpression="Tst_timebegin" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundField DataField="Tst_timeend" HeaderText="有效期至" SortExpression="Tst_timeend" DataFormatString="{0:yyyy-MM-dd}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="btn_join" runat="server" Text="参加考试" CommandName="jointest" CommandArgument='<%# Eval("Tst_Id") %>' />
<asp:LinkButton ID="btn_look" runat="server" Text="查看设置" CommandName="test_look" CommandArgument='<%# Eval("Tst_Id") %>' />
<asp:LinkButton ID="btn_modf" runat="server" Text="修改" CommandName="test_modf" CommandArgument='<%# Eval("Tst_Id") %>' />
<asp:LinkButton ID="btn_dell" runat="server" Text="删除" CommandName="test_dell" CommandArgument='<%# Eval("Tst_Id") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
</div>
共 <asp:Label ID="recordcount" runat="server" /> 条，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<div id="div_win">
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" /><asp:HiddenField ID="IsShow" runat="server" Value="0" />
安排分类 <asp:TextBox ID="t_value" runat="server" /><asp:HiddenField ID="t_value_bk" runat="server" /><asp:HiddenField ID="h_value" runat="server" Value="0" /><br />
安排名称 <asp:TextBox ID="Tst_name" runat="server" /><br />
考试时间(分) <asp:TextBox ID="Tst_time" runat="server" /> 参加次数 <asp:TextBox ID="Tst_cishu" runat="server" /><br />
试卷分数 <asp:TextBox ID="Tst_score" runat="server" /> 通过分数 <asp:TextBox ID="Tst_pass" runat="server" /><br />
有效时间 <asp:TextBox ID="Tst_timebegin" runat="server" /> 至 <asp:TextBox ID="Tst_timeend" runat="server" /><br />
<asp:RadioButton ID="look1" runat="server" GroupName="look" Text="即时显示分数" />
<asp:RadioButton ID="look2" runat="server" GroupName="look" Text="指定成绩发布时间" /> <asp:TextBox ID="Tst_look" runat="server" /><br />
<asp:RadioButton ID="papermoder1" runat="server" GroupName="papermoder" Text="单题模式" />
<asp:RadioButton ID="papermoder2" runat="server" GroupName="papermoder" Text="整卷模式" /><asp:TextBox ID="Tst_papermoder" runat="server" Visible="false" /><br />
试卷 <asp:TextBox ID="Tst_papid" runat="server" /><asp:HiddenField ID="h_papid" runat="server" /><asp:HiddenField ID="Tst_papid_bk" runat="server" /><br />
备注 <asp:TextBox ID="Tst_bk" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:Button ID="Button2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div_paper">
<asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
<asp:DropDownList ID="DropDownList1" runat="server" />
<asp:DropDownList ID="DropDownList2" runat="server">
  <asp:ListItem Value="">请选择出题方式...</asp:ListItem><asp:ListItem>固定试卷</asp:ListItem><asp:ListItem>随机试卷</asp:ListItem><asp:ListItem>固定随机</asp:ListItem>
</asp:DropDownList>
试卷名称 <asp:TextBox ID="paper_name" runat="server" />
<asp:Button ID="Button4" runat="server" Text="查询试卷" OnClick="Button4_Click" />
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
<div id="div1">
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
分类 <asp:Label ID="anpai_type" runat="server" /> 名称 <asp:Label ID="anpai_name" runat="server" /><br />
时间 <asp:Label ID="anpai_time" runat="server" /> 次数 <asp:Label ID="anpai_cishu" runat="server" /> 分数 <asp:Label ID="anpai_score" runat="server" /> 通过 <asp:Label ID="anpai_pass" runat="server" /><br />
有效期 <asp:Label ID="anpai_begin" runat="server" /> 至 <asp:Label ID="anpai_end" runat="server" /><br />
<asp:Label ID="anpai_xuanxiang" runat="server" /> <asp:Label ID="anpai_morder" runat="server" /> 试卷 <asp:Label ID="anpai_paper" runat="server" /><br />
备注 <asp:Label ID="anpai_bk" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</div>
<div id="div_start" style="display:none">
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
<asp:Label ID="uplanname" runat="server" /> 总分 <asp:Label ID="upoint" runat="server" /> 通过 <asp:Label ID="upasspoint" runat="server" /> 时间 <asp:Label ID="utime" runat="server" /> 分钟 <asp:Label ID="umodule" runat="server" /><br />
<asp:Literal ID="Literal1" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</div>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
