<%@ Page Language="C#" %>
<%-- 通讯录 (menu quanxian 805): the contact-group tree N25_User_Tongxl_left.aspx in if_left, whose nodes open a group's
     members (N25_User_Tongxl_add.aspx?kid=) in if_Right; 分组 opens the groups' page. No first-commit class is this page:
     it only holds the two iframes. --%>
<html>
<head><title>通讯录</title></head>
<body>
<a href="N25_User_EmaType.aspx">分组</a>
<iframe id="if_left" name="if_left" src="N25_User_Tongxl_left.aspx" width="30%" height="500"></iframe>
<iframe id="if_Right" name="if_Right" width="65%" height="500"></iframe>
</body>
</html>
