<%@ Page Language="C#" %>
<%-- 组织机构 (menu quanxian 303): the department tree N25_User_Dep_left.aspx in if_left, whose nodes open
     N25_User_Dep_add.aspx in if_Right. No first-commit class is this page: it only holds the two iframes. --%>
<html>
<head><title>组织机构</title></head>
<body>
<a href="N25_User_Dep_add.aspx?state=0" target="if_Right">添加部门</a>
<iframe id="if_left" name="if_left" src="N25_User_Dep_left.aspx" width="30%" height="500"></iframe>
<iframe id="if_Right" name="if_Right" src="N25_User_Dep_add.aspx?state=0" width="65%" height="500"></iframe>
</body>
</html>
