<%@ Page Language="C#" AutoEventWireup="true" %>
<%-- N25_User_GangWei_add.aspx reloads this page in if_left. No first-commit class is it; it is N25_User_Dep_left.aspx's
     code on the position table, whose tree quanxian.CreateTree_N25_User_GangWei_add builds. --%>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            System.Data.DataTable dt = new DataBase.SqlServer("connStr[SOLLAZO_School]").DataTable("select * from N25_User_GangWei");
            new OnLineTest_quanxian.quanxian().CreateTree_N25_User_GangWei_add(0, null, dt, TreeView1, "N25_User_GangWei_add.aspx", this.Page);
        }
    }
</script>
<html><body>
<form id="form1" runat="server">
<asp:TreeView ID="TreeView1" runat="server" ExpandDepth="FullyExpand" />
<asp:Label ID="l2" runat="server" />
</form>
</body></html>
