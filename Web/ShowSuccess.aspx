<%@ Page Language="C#" AutoEventWireup="true" Inherits="N25Basic_Class.ShowSuccess" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>操作成功</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>操作成功!</h3>
        <div id="info" runat="server"></div>
    </form>
</body>
</html>
