<%@ Page Language="C#" AutoEventWireup="true" Inherits="_tbl_Practice_result" %>
<html>
<head><title>练习结果</title></head>
<body>
<form id="form1" runat="server">
得分 <asp:Label ID="Q_POINT" runat="server" /> <asp:Label ID="ISUNPASS" runat="server" /><br />
题数 <asp:Label ID="Q_NUM" runat="server" /> 答对 <asp:Label ID="Q_ANSWER_CORRECT" runat="server" /> 答错 <asp:Label ID="Q_ANSWER_ERROR" runat="server" />
已答 <asp:Label ID="Q_ANSWER_NUM" runat="server" /> 未答 <asp:Label ID="Q_ANSWER_NULL" runat="server" /><br />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
<asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
