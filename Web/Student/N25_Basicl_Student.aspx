<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_Student" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html><head><script type="text/javascript" src="../js/list.js"></script><script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script></head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
学期 <asp:DropDownList ID="xueqi" runat="server" />
年级 <asp:DropDownList ID="nianji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="nianji_SelectedIndexChanged" />
班级 <asp:DropDownList ID="banji" runat="server" />
学籍号 <asp:TextBox ID="TextBox1" runat="server" />
学号 <asp:TextBox ID="TextBox2" runat="server" />
姓名 <asp:TextBox ID="TextBox3" runat="server" />
入学时间 <asp:TextBox ID="tim1" runat="server" />-<asp:TextBox ID="tim2" runat="server" />
<asp:Button ID="btnSearch1" runat="server" Text="查询" OnClick="btnSearch1_Click" />
<asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
<asp:Button ID="btnModify" runat="server" Text="修改" OnClick="btnModify_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="删除" OnClick="LinkButton6_Click" />
<asp:Button ID="Button3" runat="server" Text="重置密码" OnClick="Button3_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="checkbox1" runat="server" /><asp:HiddenField ID="StuId" runat="server" Value='<%# Eval("StuId") %>' /><asp:Image ID="Image1" runat="server" ImageUrl='<%# Eval("StuPhoto") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="StuItemNo" HeaderText="学籍号" />
<asp:BoundField DataField="StuNo" HeaderText="学号" />
<asp:BoundField DataField="StuName" HeaderText="姓名" />
<asp:BoundField DataField="StuSex" HeaderText="性别" />
<asp:BoundField DataField="kk" HeaderText="班级" />
</Columns>
</asp:GridView>
<asp:Panel ID="Panel1" runat="server">
共<asp:Label ID="recordcount" runat="server" Text="0" />条 第<asp:Label ID="page_indexpage" runat="server" Text="1" />/<asp:Label ID="page_count" runat="server" Text="1" />页 <asp:Label ID="lb_pageid" runat="server" Text="0" />
<webdiyer:AspNetPager ID="PagerButtom" runat="server" OnPageChanged="Pager_PageChanged" />
</asp:Panel>
<div id="div_win">
<asp:HiddenField ID="IsEdit" runat="server" /><asp:HiddenField ID="modify" runat="server" />
学籍号 <asp:Label ID="stuno" runat="server" /> 姓名 <asp:Label ID="name" runat="server" />
新密码 <asp:TextBox ID="newpwd" runat="server" TextMode="Password" />
确认密码 <asp:TextBox ID="newpwd_enter" runat="server" TextMode="Password" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="保存" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="取消" OnClick="LinkButton2_Click" />
</div>
</ContentTemplate></asp:UpdatePanel>
年级 <asp:DropDownList ID="gread" runat="server" />
<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Button ID="Button5" runat="server" Text="导入" OnClick="Button5_Click" />
<asp:Button ID="Button4" runat="server" Text="导出" OnClick="Button4_Click" />
</form>
</body></html>
