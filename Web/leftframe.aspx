<%@ Page Language="C#" AutoEventWireup="true" Inherits="leftframe" %>
<html><body><form id="form1" runat="server"><a href="_leftframe1.aspx">菜单</a></form></body></html>
