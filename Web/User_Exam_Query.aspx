<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- tbl_answer_result.aspx returns here (return=User_Exam_Query.aspx): my exam attempts, through
     quanxian.GetSql_Exam_user_Info_list (我的考试查询). No first-commit class is this page. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            bind();
        }
    }
    void bind()
    {
        DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        GridView1.DataSource = db.DataTable("select Ans_cishu,Tst_name,Tst_score,Tst_pass,sum(Ans_static) as score from N25_user_Answer inner join tbl_test on Tst_Id=Ans_PlanId" + OnLineTest_quanxian.quanxian.GetSql_Exam_user_Info_list("", Tst_name.Text, new OnLineTest_quanxian.GetUser()._UserId) + " group by Ans_cishu,Tst_name,Tst_score,Tst_pass order by Ans_cishu desc");
        GridView1.DataBind();
    }
    protected void Serch_Click(object sender, EventArgs e)
    {
        bind();
    }
</script>
<html>
<head><title>我的考试查询</title></head>
<body>
<form id="form1" runat="server">
计划名称 <asp:TextBox ID="Tst_name" runat="server" /> <asp:Button ID="Serch" runat="server" Text="查询" OnClick="Serch_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="Tst_name" HeaderText="考试计划" />
<asp:BoundField DataField="Tst_score" HeaderText="总分" />
<asp:BoundField DataField="Tst_pass" HeaderText="通过分" />
<asp:BoundField DataField="score" HeaderText="得分" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
