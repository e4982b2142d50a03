<%@ Page Language="C#" AutoEventWireup="true" Inherits="_User_Exam_Practice" ViewStateEncryptionMode="Always" %>
<%@ Register Assembly="Web" Namespace="NewControl" TagPrefix="nc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>在线练习</title>
<script type="text/javascript" src="js/User_Exam_answer.js"></script>
<script type="text/javascript" src="js/QType.js"></script>
<style type="text/css">.hide { display: none; }</style>
<script type="text/javascript">
// 人工评卷的单选：得分填入 n_<题号>，评语（正确/错误/半对）填入 v_<题号>
function ffx(s, id, p) { document.getElementById("t_" + id).value = s; document.getElementsByName("v_" + id)[0].value = p; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Literal ID="Literal3" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:HiddenField ID="ctrl" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="paper_list" runat="server" ClientIDMode="AutoID" OnItemDataBound="paper_list_ItemDataBound">
<ItemTemplate><div id="QType<%# Eval("TidType") %>" class="QType">
<h4><%# Eval("Tid_xuhao") %>、<%# Eval("TidTitle") %>（每题 <%# Eval("Tid_Score") %> 分）</h4>
<asp:HiddenField ID="TidType" runat="server" Value='<%# Eval("TidType") %>' /><nc:ServerHiddenField ID="score" runat="server" Value='<%# Eval("Tid_Score") %>' />
<asp:DataList ID="DataList1" runat="server" DataKeyField="Exa_Topid" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<asp:Label ID="Label4" runat="server" /><asp:Literal ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" />
<nc:ServerHiddenField ID="answer" runat="server" /><nc:ServerHiddenField ID="guanjianci" runat="server" /><nc:ServerHiddenField ID="fill_count" runat="server" Value="0" />
<asp:Panel ID="Panel2" runat="server"><asp:Literal ID="Literal1" runat="server" />
<asp:RadioButtonList ID="singchoose" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="singchoose_SelectedIndexChanged" />
<asp:CheckBoxList ID="doubchoose" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="doubchoose_SelectedIndexChanged" /></asp:Panel>
<asp:Panel ID="Panel3" runat="server"><asp:TextBox ID="fill1" runat="server" TextMode="MultiLine" OnTextChanged="fill1_TextChanged" /></asp:Panel>
<asp:Panel ID="Panel4" runat="server"><asp:Panel ID="Panel6" runat="server">
<asp:Label ID="l0" runat="server" Visible="false" /><asp:TextBox ID="t0" runat="server" Visible="false" OnTextChanged="t0_TextChanged" />
<asp:Label ID="l1" runat="server" Visible="false" /><asp:TextBox ID="t1" runat="server" Visible="false" OnTextChanged="t1_TextChanged" />
<asp:Label ID="l2" runat="server" Visible="false" /><asp:TextBox ID="t2" runat="server" Visible="false" OnTextChanged="t2_TextChanged" />
<asp:Label ID="l3" runat="server" Visible="false" /><asp:TextBox ID="t3" runat="server" Visible="false" OnTextChanged="t3_TextChanged" />
<asp:Label ID="l4" runat="server" Visible="false" /><asp:TextBox ID="t4" runat="server" Visible="false" OnTextChanged="t4_TextChanged" />
<asp:Label ID="l5" runat="server" Visible="false" /><asp:TextBox ID="t5" runat="server" Visible="false" OnTextChanged="t5_TextChanged" />
<asp:Label ID="l6" runat="server" Visible="false" /><asp:TextBox ID="t6" runat="server" Visible="false" OnTextChanged="t6_TextChanged" />
<asp:Label ID="l7" runat="server" Visible="false" /><asp:TextBox ID="t7" runat="server" Visible="false" OnTextChanged="t7_TextChanged" />
<asp:Label ID="l8" runat="server" Visible="false" /><asp:TextBox ID="t8" runat="server" Visible="false" OnTextChanged="t8_TextChanged" />
<asp:Label ID="l9" runat="server" Visible="false" /><asp:TextBox ID="t9" runat="server" Visible="false" OnTextChanged="t9_TextChanged" />
</asp:Panel></asp:Panel>
<asp:Panel ID="AnswerAdmin" runat="server"><asp:Panel ID="Panel5" runat="server" CssClass="hide">答案：<asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label5" runat="server" /></asp:Panel></asp:Panel>
<asp:Panel ID="AnswerMark" runat="server"><asp:Literal ID="Literal4" runat="server" /></asp:Panel>
</ItemTemplate>
</asp:DataList>
</div></ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 大题，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<asp:Button ID="btn_serch" runat="server" Text="刷新" OnClick="btn_serch_Click" />
<asp:Literal ID="Literal2" runat="server" />
<asp:Button ID="Button2" runat="server" Text="交卷" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="测试交卷" OnClick="Button1_Click1" />
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
