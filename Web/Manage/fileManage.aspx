<%@ Page Language="C#" AutoEventWireup="true" Inherits="Manage.fileManage" %>
<html><head><title>图片管理</title></head><body>
<form id="form1" runat="server">
<asp:DataList ID="DataList1" runat="server" RepeatColumns="4">
<ItemTemplate>
<img src='<%# Eval("Name") %>' width="100" height="100" /><br />
<asp:CheckBox ID="chkSelect" runat="server" /><asp:HiddenField ID="UpLoadFile" runat="server" Value='<%# Eval("Name") %>' />
<%# Eval("LastTime") %> <a href='fileManage.aspx?action=dele&path=<%# HttpUtility.UrlEncode((string)Eval("Name")) %>'>删除</a>
</ItemTemplate>
</asp:DataList>
<asp:LinkButton ID="lkPre" runat="server" Text="上一页" CommandArgument="pre" OnClick="IndexChanging" />
<asp:LinkButton ID="lkNext" runat="server" Text="下一页" CommandArgument="next" OnClick="IndexChanging" />
<asp:Button ID="btnAddNew" runat="server" Text="选择" OnClick="btnAddNew_Click" />
</form>
</body></html>
