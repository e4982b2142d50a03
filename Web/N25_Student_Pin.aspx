<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Student_Pin" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><script type="text/javascript" src="js/list.js"></script><script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script></head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
学期 <asp:DropDownList ID="xueqi" runat="server" />
记录标题 <asp:TextBox ID="TextBox1" runat="server" />
评价标题 <asp:TextBox ID="title" runat="server" />
日期 <asp:TextBox ID="time1" runat="server" />-<asp:TextBox ID="time2" runat="server" />
<asp:Button ID="btnsearch" runat="server" Text="查询" OnClick="btnsearch_Click" /><br />
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Button ID="Button3" runat="server" Text="显示" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="隐藏" OnClick="Button4_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="PinId" runat="server" Value='<%# Eval("PinId") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="PinTitle" HeaderText="评价标题" />
<asp:BoundField DataField="RecTitle" HeaderText="记录标题" />
<asp:BoundField DataField="ter" HeaderText="学期" />
<asp:BoundField DataField="PinScore" HeaderText="分数" />
<asp:BoundField DataField="PinContext" HeaderText="评语" />
<asp:BoundField DataField="PinManId" HeaderText="评价人" />
<asp:BoundField DataField="PinDate" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}" />
<asp:BoundField DataField="PinShow" HeaderText="显示" />
</Columns>
</asp:GridView>
<asp:Panel ID="Panel1" runat="server">
共<asp:Label ID="recordcount" runat="server" Text="0" />条 第<asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" Text="1" />页 <asp:Label ID="lb_pageid" runat="server" Text="0" />
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
<asp:TextBox ID="Year_text" runat="server" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
