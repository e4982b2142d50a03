<%@ Page Language="C#" AutoEventWireup="true" Inherits="index_login" %>
<html>
<head><title>登录</title>
<script type="text/javascript">
function jAlert(m) { alert(m.replace(/<br>/g, "\n")); }
function ffx() { document.getElementById("codeimg").src = "ValidateCode.aspx?" + new Date().getTime(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:DropDownList ID="user_type" runat="server">
  <asp:ListItem Value="00">请选择用户类型</asp:ListItem>
  <asp:ListItem Value="1">管理员</asp:ListItem>
  <asp:ListItem Value="2">普通用户</asp:ListItem>
</asp:DropDownList><br />
用户名 <asp:TextBox ID="user_name" runat="server" /><br />
密码 <asp:TextBox ID="user_password" runat="server" TextMode="Password" /><br />
验证码 <asp:TextBox ID="TextBox1" runat="server" /> <img id="codeimg" src="ValidateCode.aspx" alt="" onclick="ffx()" /><br />
<asp:CheckBox ID="CheckBox1" runat="server" Text="记住我" /><br />
<asp:ImageButton ID="enter" runat="server" AlternateText="登录" OnClick="enter_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Label ID="Label1" runat="server" /><asp:Label ID="l2" runat="server" />
</form>
</body>
</html>
