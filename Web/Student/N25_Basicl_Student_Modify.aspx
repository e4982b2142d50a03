<%@ Page Language="C#" AutoEventWireup="true" Inherits="_Student_N25_Basicl_Student_Modify" %>
<html><body>
<form id="form1" runat="server">
学籍号 <asp:TextBox ID="txtStuItemNo" runat="server" /><br />
班级 <asp:DropDownList ID="ddlClaId" runat="server" /><br />
学号 <asp:TextBox ID="txtStuNo" runat="server" /><br />
密码 <asp:TextBox ID="txtStuPwd" runat="server" /><br />
姓名 <asp:TextBox ID="txtStuName" runat="server" /><br />
性别 <asp:DropDownList ID="txtStuSex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList><br />
民族 <asp:DropDownList ID="txtStuNative" runat="server"><asp:ListItem>汉族</asp:ListItem><asp:ListItem>回族</asp:ListItem><asp:ListItem>满族</asp:ListItem><asp:ListItem>蒙古族</asp:ListItem><asp:ListItem>藏族</asp:ListItem><asp:ListItem>维吾尔族</asp:ListItem><asp:ListItem>壮族</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList><br />
曾用名 <asp:TextBox ID="txtStuFirstName" runat="server" /><br />
入学年份 <asp:TextBox ID="txtStuInSchoolYear" runat="server" /><br />
学校 <asp:TextBox ID="txtStuSchool" runat="server" /><br />
身份证号 <asp:TextBox ID="txtStuIdentity" runat="server" /><br />
国籍 <asp:TextBox ID="txtStuCountry" runat="server" /><br />
港澳台侨胞 <asp:TextBox ID="txtStu_QiaoBao" runat="server" /><br />
户籍所在地址 <asp:TextBox ID="txtStuRegion" runat="server" /><br />
家庭常住地区 <asp:TextBox ID="txtStuFamilyAddress" runat="server" /><br />
户籍地教育主管部门 <asp:TextBox ID="txtStu_Edu_dep" runat="server" /><br />
学习简历 <asp:TextBox ID="txtStu_JianLi" runat="server" /><br />
是否孤儿 <asp:TextBox ID="txtStu_IsGuer" runat="server" /><br />
是否残疾 <asp:TextBox ID="txtStu_IsCanJi" runat="server" /><br />
是否寄宿 <asp:TextBox ID="txtStu_InSchool" runat="server" /><br />
是否留守儿童 <asp:TextBox ID="txtStu_LiuShou" runat="server" /><br />
学籍状态 <asp:DropDownList ID="txtStuStatus" runat="server"><asp:ListItem>在读</asp:ListItem><asp:ListItem>休学</asp:ListItem><asp:ListItem>转学</asp:ListItem><asp:ListItem>毕业</asp:ListItem></asp:DropDownList><br />
照片 <asp:Image ID="Image1" runat="server" /><asp:HiddenField ID="txtTeaPhoto" runat="server" />
<asp:FileUpload ID="FileUpload1" runat="server" /><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /><br />
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
<asp:Button ID="btn" runat="server" Text="保存" OnClick="btn_Click" />
<asp:Button ID="Button3" runat="server" Text="返回" OnClick="Button3_Click" />
</form>
</body></html>
