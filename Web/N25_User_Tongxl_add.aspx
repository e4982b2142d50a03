<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // 通讯录: N25_User_Tongxl_left.aspx 的分组节点(?kid=)打开此页; 分组中的人由 quanxian.GetSqlString_N25_User_Txl 查,
    // 由 OnLineTest_DAL.N25_User_Txl 加入和移出
    OnLineTest_DAL.N25_User_Txl dal = new OnLineTest_DAL.N25_User_Txl();

    protected void Page_Load(object sender, EventArgs e)
    {
        DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            Txl_userid.DataSource = db.DataTable("select TeaId,TeaName from N25_Teachar_Basic");
            Txl_userid.DataBind();
        }
        Bind();
    }

    void Bind()
    {
        GridView1.DataSource = new DataBase.SqlServer("connStr[SOLLAZO_School]").DataTable("select * from N25_User_Txl left join N25_Teachar_Basic on TeaId=Txl_userid" + OnLineTest_quanxian.quanxian.GetSqlString_N25_User_Txl("", "", "", TeaName.Text, Request["kid"]));
        GridView1.DataBind();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        OnLineTest_Model.N25_User_Txl model = new OnLineTest_Model.N25_User_Txl();
        model.Txl_type = int.Parse(Request["kid"]);
        model.Txl_userid = int.Parse(Txl_userid.SelectedValue);
        model.Txl_date = DateTime.Now;
        model.Txl_detail = "";
        dal.Add(model);
        Bind();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        dal.Delete(int.Parse(GridView1.DataKeys[e.RowIndex].Value.ToString()));
        Bind();
    }
</script>
<html><head><title>通讯录</title></head><body>
<form id="form1" runat="server">
姓名 <asp:TextBox ID="TeaName" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="查询" />
<asp:DropDownList ID="Txl_userid" runat="server" DataTextField="TeaName" DataValueField="TeaId" />
<asp:Button ID="Button1" runat="server" Text="加入分组" OnClick="Button1_Click" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Txl_Id" OnRowDeleting="GridView1_RowDeleting">
<Columns>
<asp:BoundField DataField="TeaName" HeaderText="姓名" />
<asp:BoundField DataField="TeaSex" HeaderText="性别" />
<asp:BoundField DataField="TeaTel" HeaderText="电话" />
<asp:CommandField ShowDeleteButton="true" DeleteText="移出" />
</Columns>
</asp:GridView>
</form>
</body></html>
