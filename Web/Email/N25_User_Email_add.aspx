<%@ Page Language="C#" AutoEventWireup="true" Inherits="Email_N25_User_Email_add" %>
<%@ Register Assembly="Web" Namespace="NewControl" TagPrefix="nc" %>
<html><head><title>写邮件</title>
<script type="text/javascript">
// 编辑器的浏览器脚本(../editor/fckeditor.js)不在: FCKeditor 的文本框后备(浏览器不兼容时 Create 写出的 textarea)即正文。
if (typeof FCKeditor == 'undefined') {
    FCKeditor = function (name) { this.InstanceName = name; this.Value = ''; };
    FCKeditor.prototype.Create = function () { document.write('<textarea name="' + this.InstanceName + '" rows="12" cols="80">' + this.Value.replace(/&/g, '&amp;').replace(/</g, '&lt;') + '</textarea>'); };
}
// 附件: file_add.aspx 上传后把文件名加到 hf(以 ':' 分隔)
function select_open1(f, h, h2) { window.open('../N25_Office2/Email/file_add.aspx?hf=' + h, 'file_add', 'width=420,height=160'); }
function show_fujian(v) { document.getElementById('fujian_list').innerHTML = document.getElementById('hf').value.split(':').join(' '); }
</script>
</head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
收件人 <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /><asp:HiddenField ID="h1" runat="server" />
<asp:TreeView ID="TreeView1" runat="server" ShowCheckBoxes="Leaf" />
<asp:Button ID="Button7" runat="server" Text="确定收件人" OnClick="Button7_Click" />
</ContentTemplate></asp:UpdatePanel>
标题 <asp:TextBox ID="TextBox2" runat="server" /><br />
<nc:FCKeditor ID="FCKeditor1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:LinkButton ID="LinkButton2" runat="server" Text="添加附件" OnClick="LinkButton2_Click1" />
</ContentTemplate></asp:UpdatePanel>
<span id="fujian_list"></span><asp:HiddenField ID="hf" runat="server" /><asp:HiddenField ID="fujian" runat="server" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
<asp:CheckBox ID="CheckBox1" runat="server" Text="保存到发件箱" />
<asp:Button ID="Button4" runat="server" Text="发送" OnClick="Button4_Click" />
<asp:Button ID="Button2" runat="server" Text="存草稿" OnClick="Button2_Click" />
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="Button3" runat="server" Text="返回" OnClick="Button3_Click" />
<asp:Label ID="l2" runat="server" />
</form>
</body></html>
