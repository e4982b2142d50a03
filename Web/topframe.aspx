<%@ Page Language="C#" AutoEventWireup="true" Inherits="topframe" %>
<html><body><b>学校管理与在线考试</b> &nbsp; <a href="logout1.aspx" target="_top">退出</a></body></html>
