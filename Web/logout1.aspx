<%@ Page Language="C#" AutoEventWireup="true" Inherits="logout1" %>
<html><body><form id="form1" runat="server"></form></body></html>
