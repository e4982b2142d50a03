<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_Student_Detail" %>
<html><body>
<form id="form1" runat="server">
学籍号 <asp:TextBox ID="txtStuItemNo" runat="server" ReadOnly="true" /><br />
班级 <asp:TextBox ID="ddlClaId" runat="server" ReadOnly="true" /><br />
学号 <asp:TextBox ID="txtStuNo" runat="server" ReadOnly="true" /><br />
密码 <asp:TextBox ID="txtStuPwd" runat="server" ReadOnly="true" /><br />
姓名 <asp:TextBox ID="txtStuName" runat="server" ReadOnly="true" /><br />
性别 <asp:TextBox ID="txtStuSex" runat="server" ReadOnly="true" /><br />
民族 <asp:TextBox ID="txtStuNative" runat="server" ReadOnly="true" /><br />
曾用名 <asp:TextBox ID="txtStuFirstName" runat="server" ReadOnly="true" /><br />
入学年份 <asp:TextBox ID="txtStuInSchoolYear" runat="server" ReadOnly="true" /><br />
学校 <asp:TextBox ID="txtStuSchool" runat="server" ReadOnly="true" /><br />
身份证号 <asp:TextBox ID="txtStuIdentity" runat="server" ReadOnly="true" /><br />
国籍 <asp:TextBox ID="txtStuCountry" runat="server" ReadOnly="true" /><br />
港澳台侨胞 <asp:TextBox ID="txtStu_QiaoBao" runat="server" ReadOnly="true" /><br />
户籍所在地址 <asp:TextBox ID="txtStuRegion" runat="server" ReadOnly="true" /><br />
家庭常住地区 <asp:TextBox ID="txtStuFamilyAddress" runat="server" ReadOnly="true" /><br />
户籍地教育主管部门 <asp:TextBox ID="txtStu_Edu_dep" runat="server" ReadOnly="true" /><br />
学习简历 <asp:TextBox ID="txtStu_JianLi" runat="server" ReadOnly="true" /><br />
是否孤儿 <asp:TextBox ID="txtStu_IsGuer" runat="server" ReadOnly="true" /><br />
是否残疾 <asp:TextBox ID="txtStu_IsCanJi" runat="server" ReadOnly="true" /><br />
是否寄宿 <asp:TextBox ID="txtStu_InSchool" runat="server" ReadOnly="true" /><br />
是否留守儿童 <asp:TextBox ID="txtStu_LiuShou" runat="server" ReadOnly="true" /><br />
学籍状态 <asp:TextBox ID="txtStuStatus" runat="server" ReadOnly="true" /><br />
照片 <asp:Image ID="Image1" runat="server" /><asp:HiddenField ID="txtTeaPhoto" runat="server" />
</form>
</body></html>
