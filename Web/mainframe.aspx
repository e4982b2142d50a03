<%@ Page Language="C#" AutoEventWireup="true" Inherits="mainframe" %>
<html><body>欢迎使用</body></html>
