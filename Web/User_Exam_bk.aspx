<%@ Page Language="C#" AutoEventWireup="true" Inherits="_User_Exam_bk" ClientIDMode="AutoID" ViewStateEncryptionMode="Always" %>
<%@ Register Assembly="Web" Namespace="NewControl" TagPrefix="nc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<%-- 考试（较早的一份）：每答一题存入 tbl_User_Exam；“交卷”只查未答的题，再由脚本 submitExam() 提交。
     答题控件的层次照代码里的 Parent 链：选择在 Panel2，简答在 Panel3，填空在 Panel5 里的 Panel4。
     ClientIDMode="AutoID"：Mono 下嵌套列表里默认的客户端 id 让 CheckBoxList 读回发数据时越界（ArgumentOutOfRangeException），答题回发失败。 --%>
<html>
<head><title>在线考试</title>
<script type="text/javascript" src="js/User_Exam_answer.js"></script>
<script type="text/javascript" src="js/QType.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:HiddenField ID="ctrl" runat="server" Value="1" />
<asp:Literal ID="Literal3" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="paper_list" runat="server" DataKeyField="Tid" OnItemDataBound="paper_list_ItemDataBound">
<ItemTemplate><div id="QType<%# Eval("TidType") %>" class="QType">
<h4><%# Eval("Tid_xuhao") %>、<%# Eval("TidTitle") %>（共 <%# Eval("tishu") %> 题，每题 <%# Eval("Tid_Score") %> 分）</h4>
<nc:ServerHiddenField ID="score" runat="server" Value='<%# Eval("Tid_Score") %>' />
<asp:HiddenField ID="TidType" runat="server" Value='<%# Eval("TidType") %>' />
<asp:DataList ID="DataList1" runat="server" DataKeyField="Exa_Topid" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<asp:Label ID="Label4" runat="server" /><asp:Literal ID="Label1" runat="server" />
<nc:ServerHiddenField ID="answer" runat="server" /><nc:ServerHiddenField ID="guanjianci" runat="server" /><nc:ServerHiddenField ID="fill_count" runat="server" Value="0" />
<asp:Literal ID="Literal1" runat="server" />
<asp:Label ID="Label3" runat="server" Visible="false" />
<asp:Panel ID="Panel5" runat="server">
<asp:Panel ID="Panel4" runat="server">
<asp:Label ID="l0" runat="server" Visible="false" /><asp:TextBox ID="t0" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t0_TextChanged" />
<asp:Label ID="l1" runat="server" Visible="false" /><asp:TextBox ID="t1" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t1_TextChanged" />
<asp:Label ID="l2" runat="server" Visible="false" /><asp:TextBox ID="t2" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t2_TextChanged" />
<asp:Label ID="l3" runat="server" Visible="false" /><asp:TextBox ID="t3" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t3_TextChanged" />
<asp:Label ID="l4" runat="server" Visible="false" /><asp:TextBox ID="t4" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t4_TextChanged" />
<asp:Label ID="l5" runat="server" Visible="false" /><asp:TextBox ID="t5" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t5_TextChanged" />
<asp:Label ID="l6" runat="server" Visible="false" /><asp:TextBox ID="t6" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t6_TextChanged" />
<asp:Label ID="l7" runat="server" Visible="false" /><asp:TextBox ID="t7" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t7_TextChanged" />
<asp:Label ID="l8" runat="server" Visible="false" /><asp:TextBox ID="t8" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t8_TextChanged" />
<asp:Label ID="l9" runat="server" Visible="false" /><asp:TextBox ID="t9" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="t9_TextChanged" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<asp:RadioButtonList ID="singchoose" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="singchoose_SelectedIndexChanged" />
<asp:CheckBoxList ID="doubchoose" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="doubchoose_SelectedIndexChanged" />
</asp:Panel>
<asp:Panel ID="Panel3" runat="server">
<asp:TextBox ID="fill1" runat="server" TextMode="MultiLine" AutoPostBack="true" OnTextChanged="fill1_TextChanged" />
</asp:Panel>
<asp:Panel ID="AnswerMark" runat="server" />
</ItemTemplate>
</asp:DataList>
</div></ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 大题，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
<asp:Button ID="btn_serch" runat="server" Text="刷新" OnClick="btn_serch_Click" />
<asp:Button ID="Button2" runat="server" Text="交卷" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="测试交卷" OnClick="Button1_Click1" />
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Literal ID="Literal2" runat="server" />
</form>
</body>
</html>
