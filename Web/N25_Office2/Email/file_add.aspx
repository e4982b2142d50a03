<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Office2_Email_file_add" %>
<html><head><title>添加附件</title>
<script type="text/javascript">
// 上传到 ../../Email/fujian.ashx?action=upload; 回答的文件名加到写信页的 hf(以 ':' 分隔)
function uploaded(f) {
    var name = f.contentWindow.document.body ? f.contentWindow.document.body.innerHTML : '';
    if (name == '' || name == '0' || !window.opener) return;
    var hf = window.opener.document.getElementById(location.search.replace(/.*[?&]hf=([^&]*).*/, '$1') || 'hf');
    hf.value = hf.value + name + ':';
    window.opener.show_fujian('');
    window.close();
}
</script>
</head><body>
<form method="post" enctype="multipart/form-data" action="../../Email/fujian.ashx?action=upload" target="up">
<input type="file" name="Filedata" /> <input type="submit" value="上传" />
</form>
<iframe name="up" style="display:none" onload="uploaded(this)"></iframe>
<asp:Label ID="l2" runat="server" />
</body></html>
