<%@ Page Language="C#" AutoEventWireup="true" %>
<script runat="server">
    // 联系人分组: N25_User_EmaType_left.aspx 的树节点(?kid=&state=1)修改/删除, ?state=0 添加;
    // 上级分组由 quanxian.CreateTree_N25_User_Ema 选(choose), 删除的下级由 quanxian.Dell_N25_User_Ema_Tree 收集
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();

    System.Data.DataTable Groups()
    {
        System.Collections.Generic.List<DataBase.SqlParameter2> ls = new System.Collections.Generic.List<DataBase.SqlParameter2>();
        ls.Add(new DataBase.SqlParameter2("@u", new OnLineTest_quanxian.GetUser().UserId, System.Data.SqlDbType.Int, "0"));
        return db.DataTable(new DataBase.SqlServerPara2("select * from N25_User_EmaType where Ema_userid=@u", ls));
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            System.Data.DataTable dt = Groups();
            h_value.Value = "0";
            t_value.Text = "$根节点";
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                if (dr["Ema_id"].ToString() == Request["kid"])
                {
                    Ema_Name.Text = dr["Ema_Name"].ToString();
                    h_value.Value = dr["EmaParentId"].ToString();
                }
            }
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                if (dr["Ema_id"].ToString() == h_value.Value) t_value.Text = dr["Ema_Name"].ToString();
            }
            ff.CreateTree_N25_User_Ema(0, null, dt, TreeView1, this.Page);
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Ema_Name.Text == "")
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('请输入分组名称!!');");
            return;
        }
        System.Collections.Generic.List<DataBase.SqlParameter2> ls = new System.Collections.Generic.List<DataBase.SqlParameter2>();
        ls.Add(new DataBase.SqlParameter2("@u", new OnLineTest_quanxian.GetUser().UserId, System.Data.SqlDbType.Int, "0"));
        ls.Add(new DataBase.SqlParameter2("@n", Ema_Name.Text, System.Data.SqlDbType.NVarChar, "0"));
        ls.Add(new DataBase.SqlParameter2("@p", h_value.Value, System.Data.SqlDbType.Int, "0"));
        string sql = "insert into N25_User_EmaType(Ema_userid,Ema_Name,EmaParentId) values(@u,@n,@p)";
        if (Request["state"] == "1")
        {
            ls.Add(new DataBase.SqlParameter2("@id", Request["kid"], System.Data.SqlDbType.Int, "0"));
            sql = "update N25_User_EmaType set Ema_Name=@n,EmaParentId=@p where Ema_id=@id and Ema_userid=@u";
        }
        System.Collections.Generic.List<DataBase.SqlServerPara2> list = new System.Collections.Generic.List<DataBase.SqlServerPara2>();
        list.Add(new DataBase.SqlServerPara2(sql, ls));
        if (db.ExecuteSql(list))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('保存成功!!');parent.if_left.location.href='N25_User_EmaType_left.aspx'");
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        System.Collections.Generic.List<DataBase.SqlServerPara2> list = new System.Collections.Generic.List<DataBase.SqlServerPara2>();
        foreach (string id in (Request["kid"] + "," + ff.Dell_N25_User_Ema_Tree(int.Parse(Request["kid"]), Groups())).Split(','))
        {
            if (id == "") continue;
            System.Collections.Generic.List<DataBase.SqlParameter2> ls = new System.Collections.Generic.List<DataBase.SqlParameter2>();
            ls.Add(new DataBase.SqlParameter2("@id", id, System.Data.SqlDbType.Int, "0"));
            ls.Add(new DataBase.SqlParameter2("@u", new OnLineTest_quanxian.GetUser().UserId, System.Data.SqlDbType.Int, "0"));
            list.Add(new DataBase.SqlServerPara2("delete from N25_User_EmaType where Ema_id=@id and Ema_userid=@u", ls));
        }
        if (db.ExecuteSql(list))
        {
            DataBase.FastPaging.ExeScript(this.Page, UpdatePanel1, "alert('删除成功!!');parent.if_left.location.href='N25_User_EmaType_left.aspx'");
        }
    }
</script>
<html><head><title>联系人分组</title>
<script type="text/javascript">
function choose(name, id) { document.getElementById('t_value').value = name; document.getElementById('h_value').value = id; }
</script>
</head><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
分组名称 <asp:TextBox ID="Ema_Name" runat="server" /><br />
上级分组 <asp:TextBox ID="t_value" runat="server" ReadOnly="true" /><asp:HiddenField ID="h_value" runat="server" />
<asp:TreeView ID="TreeView1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除" OnClick="Button2_Click" />
</ContentTemplate></asp:UpdatePanel>
</form>
</body></html>
