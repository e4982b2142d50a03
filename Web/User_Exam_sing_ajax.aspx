<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- tbl_mytest.aspx 的“开始考试”（单题模式，安排的试卷模式为“单卷”）转到这里。第一版里没有这一页的类，也没有考试用的单题生成方法（单题的 Practice_Exam_pager_sing 只读练习表）；这里同整卷一样由
     quanxian.Exam_pager（quanxian.4.cs）生成整张试卷，题目取自“开始考试”时 Get_Exam_paper 放进 tbl_User_Exam 的那一套。
     答题卡的脚本（js/User_Exam_answer.js）把每题的答案和交卷经 User_Exam_answer.ashx 交给 quanxian.sing_choose/mulit_choose1/fill_answer1/Exam_save。 --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request["pid"] != null)
        {
            OnLineTest_quanxian.GetUser use = new OnLineTest_quanxian.GetUser();
            Label1.Text = new OnLineTest_quanxian.quanxian().Exam_pager(Request["pid"], use._UserId, Request["examkey"], Request["planid"], Request["time"], Request["point"], Request["passpoint"], Request["planname"]);
        }
    }
</script>
<html>
<head><title>在线考试</title><script type="text/javascript" src="js/User_Exam_answer.js"></script><script type="text/javascript" src="js/QType.js"></script></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
