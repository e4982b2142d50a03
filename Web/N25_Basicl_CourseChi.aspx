<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // 年级课程列表：N25_Basicl_CourseChi_add.aspx 返回此页；查询条件由 quanxian.GetSqlString_N25_Basicl_CourseChi 生成
    SqlDBOperate.N25_School ff = new SqlDBOperate.N25_School();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ff.dlist_xueqi(xueqi);
            ff.dlist_gread(gread);
            xueqi.SelectedValue = ff.GetTerId();
        }
        GridView1.DataSource = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]").DataTable("select YeaName+TerName as ter,GraName,CouName from N25_Basic_CourseChi left join N25_Basic_Term on TerId=ChiTerId left join N25_Basic_Year on YeaId=TerYeaId left join N25_Basic_Grade on GraId=ChiGraId left join N25_Basic_Course on CouId=ChiCouId" + OnLineTest_quanxian.quanxian.GetSqlString_N25_Basicl_CourseChi(xueqi.SelectedValue, gread.SelectedValue));
        GridView1.DataBind();
    }
</script>
<html><body>
<form id="form1" runat="server">
学期 <asp:DropDownList ID="xueqi" runat="server" />
年级 <asp:DropDownList ID="gread" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="查询" />
<a href="N25_Basicl_CourseChi_add.aspx">添加</a>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="ter" HeaderText="学期" />
<asp:BoundField DataField="GraName" HeaderText="年级" />
<asp:BoundField DataField="CouName" HeaderText="课程" />
</Columns>
</asp:GridView>
</form>
</body></html>
