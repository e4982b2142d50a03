<%@ Page Language="C#" AutoEventWireup="true" Inherits="_leftframe1" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<html><body>
<form id="form1" runat="server">
<cc1:Accordion ID="MyAccordion" runat="server" />
</form>
</body></html>
