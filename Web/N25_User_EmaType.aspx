<%@ Page Language="C#" %>
<%-- 联系人分组 (分组 on N25_User_Tongxl.aspx): the group tree N25_User_EmaType_left.aspx in if_left, whose nodes open
     N25_User_EmaType_add.aspx in if_Right; a save or a delete there reloads if_left. No first-commit class is this page:
     it only holds the two iframes. --%>
<html>
<head><title>联系人分组</title></head>
<body>
<a href="N25_User_EmaType_add.aspx?state=0" target="if_Right">添加分组</a>
<iframe id="if_left" name="if_left" src="N25_User_EmaType_left.aspx" width="30%" height="500"></iframe>
<iframe id="if_Right" name="if_Right" src="N25_User_EmaType_add.aspx?state=0" width="65%" height="500"></iframe>
</body>
</html>
