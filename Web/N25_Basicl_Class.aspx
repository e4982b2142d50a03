<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Assembly="Web" Namespace="NewControl" TagPrefix="nc" %>
<script runat="server">
    // 班级列表：N25_Basicl_Class_Add.aspx 添加后回到此页；分页数据由 N25Basic_Class.N25_Basic_Class.BindPageData 绑定（年级为 0 时列出全部班级）
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) Bind(sender, e);
    }
    protected void Bind(object sender, EventArgs e)
    {
        N25Basic_Class.N25_Basic_Class.BindPageData(new N25Basic_Class.N25_Basic_Class(), NewGridView1, NewPagerSub1);
    }
</script>
<html><head runat="server"><title>班级</title></head><body>
<form id="form1" runat="server">
<a href="N25_Basicl_Class_Add.aspx">添加</a>
<nc:NewGridView ID="NewGridView1" runat="server" AutoGenerateColumns="false" PageSize="20">
<Columns>
<asp:BoundField DataField="GraName" HeaderText="年级" />
<asp:BoundField DataField="ClaName" HeaderText="班级" />
<asp:BoundField DataField="ClaCode" HeaderText="班级序号" />
</Columns>
</nc:NewGridView>
<nc:NewPagerSub ID="NewPagerSub1" runat="server" OnSubPager="Bind" />
</form>
</body></html>
