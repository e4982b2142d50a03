<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Student_Pin_add_admin" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<html><head><script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script></head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
评分 <cc1:Rating ID="Rating1" runat="server" MaxRating="5" OnChanged="Rating1_Changed" /><br />
标题 <asp:TextBox ID="TextBox1" runat="server" /><br />
评语 <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
