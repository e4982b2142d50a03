<%@ Page Language="C#" AutoEventWireup="true" Inherits="_User_Exam_Practice_ajax" %>
<%-- tbl_myPractice.aspx opens this for a single-question practice plan (单卷): the page class builds it with quanxian.Practice_Exam_pager_sing, as User_Exam_Practice_ajax.aspx does. --%>
<html>
<head><title>在线练习</title><script type="text/javascript" src="js/User_Exam_answer.js"></script></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
