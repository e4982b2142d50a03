<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Default55" %>
<html><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="导入" OnClick="Button1_Click" />
<asp:GridView ID="GridView1" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Button ID="Button3" runat="server" Text="time_begin" OnClick="Button3_Click" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
