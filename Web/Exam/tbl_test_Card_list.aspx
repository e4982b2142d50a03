<%@ Page Language="C#" AutoEventWireup="true" Inherits="Exam_tbl_test_Card_list" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>准考证</title>
<script type="text/javascript">
function myPreview1() { window.print(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="Button1" runat="server" Text="打印" OnClick="Button1_Click" />
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound">
<ItemTemplate>
<table border="1">
<tr><td colspan="2">准考证</td></tr>
<tr><td>准考证号</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
<tr><td>考试名称</td><td><%# ViewState["Tst_name"] %></td></tr>
<tr><td>科目</td><td><%# ViewState["kemu"] %></td></tr>
<tr><td>姓名</td><td><%# Eval("TeaName") %></td></tr>
<tr><td>帐号</td><td><%# Eval("TeaItemNo") %></td></tr>
<tr><td>部门</td><td><%# Eval("Dep_Name") %></td></tr>
<tr><td>岗位</td><td><%# Eval("Gw_Name") %></td></tr>
<tr><td>考试时间</td><td><%# ViewState["Tst_timebegin"] %> 至 <%# ViewState["Tst_timeend"] %></td></tr>
</table>
</ItemTemplate>
</asp:DataList>
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
共 <asp:Label ID="recordcount" runat="server" /> 人，第 <asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" /> 页<asp:Label ID="lb_pageid" runat="server" Visible="false" />
</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
