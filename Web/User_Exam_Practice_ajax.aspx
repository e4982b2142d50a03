<%@ Page Language="C#" AutoEventWireup="true" Inherits="_User_Exam_Practice_ajax" %>
<html>
<head><title>在线练习</title><script type="text/javascript" src="js/User_Exam_answer.js"></script></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
