<%@ Page Language="C#" %>
<%-- 试卷分类 (menu quanxian 501): the category tree tb_paper_leibie_left.aspx in if_left, whose nodes open
     tb_paper_leibie_add.aspx in if_Right (which reloads parent.if_left). It only holds the two iframes. --%>
<html>
<head><title>试卷分类</title></head>
<body>
<a href="tb_paper_leibie_add.aspx?state=0" target="if_Right">添加分类</a>
<iframe id="if_left" name="if_left" src="tb_paper_leibie_left.aspx" width="30%" height="500"></iframe>
<iframe id="if_Right" name="if_Right" src="tb_paper_leibie_add.aspx?state=0" width="65%" height="500"></iframe>
</body>
</html>
