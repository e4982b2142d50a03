<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- The menu's 阅卷管理: the exam plans this user marks (N25_Test_PJ_SQ, set in Exam/tbl_test_shouquan), through
     quanxian.GetSql_tbl_test_ping; each opens tbl_test_ping_list.aspx, the plan's attempts (评卷), or its statistics per department
     (统计, Exam_plan/Info_list.aspx). No first-commit class is this page. --%>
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
        GridView1.DataSource = db.DataTable("select * from tbl_test inner join tbl_paper on Pap_id=Tst_papid" + OnLineTest_quanxian.quanxian.GetSql_tbl_test_ping("", Tst_name.Text, new OnLineTest_quanxian.GetUser()._UserId) + " order by Tst_Id desc");
        GridView1.DataBind();
    }
    protected void Serch_Click(object sender, EventArgs e)
    {
        bind();
    }
</script>
<html>
<head><title>阅卷管理</title></head>
<body>
<form id="form1" runat="server">
计划名称 <asp:TextBox ID="Tst_name" runat="server" /> <asp:Button ID="Serch" runat="server" Text="查询" OnClick="Serch_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="Tst_name" HeaderText="考试计划" />
<asp:BoundField DataField="Paper_name" HeaderText="试卷" />
<asp:BoundField DataField="Tst_timebegin" HeaderText="开始" />
<asp:BoundField DataField="Tst_timeend" HeaderText="结束" />
<asp:HyperLinkField Text="评卷" DataNavigateUrlFields="Tst_Id" DataNavigateUrlFormatString="tbl_test_ping_list.aspx?planid={0}" />
<asp:HyperLinkField Text="统计" DataNavigateUrlFields="Tst_Id" DataNavigateUrlFormatString="Exam_plan/Info_list.aspx?planid={0}" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
