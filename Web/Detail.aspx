<%@ Page Language="C#" AutoEventWireup="true" Inherits="_torletor_pingfen_manage_Detail" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
学期 <asp:Label ID="xueqi" runat="server" /> 班级 <asp:Label ID="banji" runat="server" /> 学生 <asp:Label ID="stu" runat="server" /><br />
标题 <asp:Label ID="title" runat="server" /> 类型 <asp:Label ID="rec_type" runat="server" /> 日期 <asp:Label ID="rec_date" runat="server" /><br />
<asp:Literal ID="Literal1" runat="server" /><br />
<asp:Label ID="music" runat="server" /><br /><asp:Label ID="video" runat="server" />
<asp:DataList ID="DataList2" runat="server"><ItemTemplate><a href='../upload/<%# Eval("name") %>'><%# Eval("fullname") %></a></ItemTemplate></asp:DataList>
<asp:Label ID="Label6" runat="server" /><br />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
评价人 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem>学生</asp:ListItem><asp:ListItem>教师</asp:ListItem><asp:ListItem>家长</asp:ListItem></asp:DropDownList>
<asp:DataList ID="DataList1" runat="server"><ItemTemplate><%# Eval("PinScore") %>分 <%# Eval("PinDate") %></ItemTemplate></asp:DataList>
<asp:Panel ID="Panel1" runat="server">
共<asp:Label ID="recordcount" runat="server" Text="0" />条 第<asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" Text="1" />页 <asp:Label ID="lb_pageid" runat="server" Text="0" />
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
