<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_n25_pingfen_manage" %>
<html><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
学期 <asp:DropDownList ID="xueqi" runat="server" />
年级 <asp:DropDownList ID="nianji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="nianji_SelectedIndexChanged" />
班级 <asp:DropDownList ID="banji" runat="server" />
标题 <asp:DropDownList ID="title" runat="server" />
评分日期 <asp:TextBox ID="tim1" runat="server" />-<asp:TextBox ID="tim2" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
<asp:Label ID="page_indexpage" runat="server" Text="1" Visible="false" /><asp:Label ID="lb_pageid" runat="server" Text="0" Visible="false" />
<asp:DataList ID="DataList1" runat="server" OnItemDataBound="DataList1_ItemDataBound"><ItemTemplate>
<%# Eval("stuname") %> <%# Eval("xueqi") %> <%# Eval("kkk") %> 评价<%# Eval("ct") %>次 总分<%# Eval("kk") %> 平均<%# Eval("Stu_avg") %>
<asp:DataList ID="DataList2" runat="server" OnItemDataBound="DataList2_ItemDataBound"><ItemTemplate>
<asp:Label ID="Label1" runat="server" />. <a href='N25_Student_Rec_Detail.aspx?id=<%# Eval("RecId") %>'><%# Eval("RecTitle") %></a> 评价<%# Eval("ct") %>次 总分<%# Eval("kk") %> 平均<%# Eval("Stu_avg") %>
</ItemTemplate></asp:DataList>
</ItemTemplate></asp:DataList>
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
