<%@ Page Language="C#" AutoEventWireup="true" Inherits="_admin_N25_Student_Rec_Add" %>
<%@ Register Assembly="Web" Namespace="NewControl" TagPrefix="nc" %>
<html><head><script type="text/javascript">function jAlert(m) { alert(m.replace(/<br\s*\/?>/g, "\n")); }</script></head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
学期 <asp:DropDownList ID="xueqi" runat="server" /><br />
班级 <asp:DropDownList ID="banji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="banji_SelectedIndexChanged" />
学生 <asp:DropDownList ID="Stu" runat="server" /><br />
标题 <asp:TextBox ID="TextBox1" runat="server" /><br />
类型 <asp:DropDownList ID="record_type" runat="server" /><br />
时间 <asp:TextBox ID="TextBox2" runat="server" /><br />
内容 <nc:FCKeditor ID="FCKeditor1" runat="server" /><br />
附件 <asp:HiddenField ID="hf" runat="server" />
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="返回" OnClick="Button3_Click" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
