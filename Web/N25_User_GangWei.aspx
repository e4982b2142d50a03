<%@ Page Language="C#" %>
<%-- 岗位管理 (menu quanxian 304): the position tree N25_User_GangWei_left.aspx in if_left, whose nodes open
     N25_User_GangWei_add.aspx in if_Right. No first-commit class is this page: it only holds the two iframes. --%>
<html>
<head><title>岗位管理</title></head>
<body>
<a href="N25_User_GangWei_add.aspx?state=0" target="if_Right">添加岗位</a>
<iframe id="if_left" name="if_left" src="N25_User_GangWei_left.aspx" width="30%" height="500"></iframe>
<iframe id="if_Right" name="if_Right" src="N25_User_GangWei_add.aspx?state=0" width="65%" height="500"></iframe>
</body>
</html>
