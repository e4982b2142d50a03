<%@ Page Language="C#" AutoEventWireup="true" Inherits="Exam_tree_test" %>
<%-- 003 Exam_tree_test: a scratch page, the knowledge tree as quanxian.Creat_AjaxTree writes it. --%>
<html><body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
</form>
</body></html>
