<%@ Page Language="C#" AutoEventWireup="true" Inherits="index" %>
<html>
<head><title>学校管理与在线考试</title></head>
<frameset rows="60,*">
  <frame name="top" src="topframe.aspx" scrolling="no" />
  <frameset cols="200,*">
    <frame name="left" src="_leftframe1.aspx" />
    <frame name="main" src="mainframe.aspx" />
  </frameset>
</frameset>
<noframes><body><asp:Label ID="l2" runat="server" /></body></noframes>
</html>
