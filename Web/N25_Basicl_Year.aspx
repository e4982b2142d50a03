<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_Year" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><script type="text/javascript" src="js/list.js"></script><script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script></head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="YeaId" runat="server" Value='<%# Eval("YeaId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="YeaName" HeaderText="学年" />
<asp:BoundField DataField="YeaDate" HeaderText="日期" />
</Columns>
</asp:GridView>
<asp:Panel ID="Panel1" runat="server">
共<asp:Label ID="recordcount" runat="server" Text="0" />条 第<asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" Text="1" />页 <asp:Label ID="lb_pageid" runat="server" Text="0" />
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<div id="div_win">
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
学年 <asp:TextBox ID="Year_text" runat="server" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</div>
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
