<%@ Page Language="C#" AutoEventWireup="true" Inherits="_admin_N25_Student_Rec" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><script type="text/javascript" src="js/list.js"></script><script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script></head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
学期 <asp:DropDownList ID="xueqi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="xueqi_SelectedIndexChanged" />
年级 <asp:DropDownList ID="nianji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="nianji_SelectedIndexChanged" />
班级 <asp:DropDownList ID="banji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="banji_SelectedIndexChanged" />
学生 <asp:DropDownList ID="stu" runat="server" />
类型 <asp:DropDownList ID="ddl_type" runat="server" />
审核 <asp:DropDownList ID="check" runat="server"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem Value="1">已审核</asp:ListItem><asp:ListItem Value="0">未审核</asp:ListItem></asp:DropDownList>
标题 <asp:TextBox ID="title" runat="server" />
日期 <asp:TextBox ID="time1" runat="server" />-<asp:TextBox ID="time2" runat="server" />
<asp:Button ID="btnsearch" runat="server" Text="查询" OnClick="btnsearch_Click" /><br />
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Button ID="Button1" runat="server" Text="审核" OnClick="Button1_Click" />
<asp:Button ID="Button4" runat="server" Text="取消审核" OnClick="Button4_Click" />
<asp:Button ID="Button3" runat="server" Text="评分" OnClick="Button3_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="RecId" runat="server" Value='<%# Eval("RecId") %>' /></ItemTemplate></asp:TemplateField>
<asp:HyperLinkField DataTextField="RecTitle" DataNavigateUrlFields="RecId" DataNavigateUrlFormatString="~/Admin/N25_Student_Rec_Detail.aspx?id={0}" HeaderText="标题" />
<asp:BoundField DataField="ter" HeaderText="学期" />
<asp:BoundField DataField="kk" HeaderText="班级" />
<asp:BoundField DataField="StuName" HeaderText="学生" />
<asp:BoundField DataField="ArcTypName" HeaderText="类型" />
<asp:BoundField DataField="RecDate" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
<asp:TemplateField HeaderText="星期"><ItemTemplate><asp:Label ID="Label2" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="RecCheck" HeaderText="审核" />
</Columns>
</asp:GridView>
<asp:Panel ID="Panel1" runat="server">
共<asp:Label ID="recordcount" runat="server" Text="0" />条 第<asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" Text="1" />页 <asp:Label ID="lb_pageid" runat="server" Text="0" />
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
