<%@ Page Language="C#" AutoEventWireup="true" Inherits="Student_parents_N25_Basicl_Student_parents_add" %>
<html><body>
<form id="form1" runat="server">
班级 <asp:DropDownList ID="banji" runat="server" AutoPostBack="true" OnSelectedIndexChanged="banji_SelectedIndexChanged" /><br />
学生 <asp:DropDownList ID="stu" runat="server" /><br />
家长帐号 <asp:TextBox ID="par_acount" runat="server" /><br />
密码 <asp:TextBox ID="par_password" runat="server" /><br />
姓名 <asp:TextBox ID="par_name" runat="server" /><br />
性别 <asp:DropDownList ID="par_sex" runat="server"><asp:ListItem></asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList><br />
电话 <asp:TextBox ID="par_tel" runat="server" /><br />
地址 <asp:TextBox ID="par_address" runat="server" /><br />
备注 <asp:TextBox ID="Par_Remark" runat="server" /><br />
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body></html>
