<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_Teacher_Detail" %>
<html><body>
<form id="form1" runat="server">
职工号 <asp:TextBox ID="txtTeaItemNo" runat="server" ReadOnly="true" /><br />
部门 <asp:TextBox ID="txtTeaDepId" runat="server" ReadOnly="true" /><br />
密码 <asp:TextBox ID="txtTeaPwd" runat="server" ReadOnly="true" /><br />
姓名 <asp:TextBox ID="txtTeaName" runat="server" ReadOnly="true" /><br />
性别 <asp:TextBox ID="txtTeaSex" runat="server" ReadOnly="true" /><br />
出生日期 <asp:TextBox ID="txtTeaBirthDate" runat="server" ReadOnly="true" /><br />
民族 <asp:TextBox ID="txtTeaNational" runat="server" ReadOnly="true" /><br />
籍贯 <asp:TextBox ID="txtTeaNative" runat="server" ReadOnly="true" /><br />
政治面貌 <asp:TextBox ID="txtTeaPolitical" runat="server" ReadOnly="true" /><br />
入党日期 <asp:TextBox ID="txtTeaJoinDate" runat="server" ReadOnly="true" /><br />
学历 <asp:TextBox ID="txtTeaEducation" runat="server" ReadOnly="true" /><br />
学位 <asp:TextBox ID="txtTeaDegree" runat="server" ReadOnly="true" /><br />
毕业学校 <asp:TextBox ID="txtTeaGraduationSchool" runat="server" ReadOnly="true" /><br />
毕业日期 <asp:TextBox ID="txtTeaGraduationDate" runat="server" ReadOnly="true" /><br />
参加工作日期 <asp:TextBox ID="txtTeaJoinWork" runat="server" ReadOnly="true" /><br />
到校日期 <asp:TextBox ID="txtTeaInSchoolDate" runat="server" ReadOnly="true" /><br />
职称 <asp:TextBox ID="txtTeaProTecPosi" runat="server" ReadOnly="true" /><br />
身份证号 <asp:TextBox ID="txtTeaIdCard" runat="server" ReadOnly="true" /><br />
家庭成员 <asp:TextBox ID="txtTeaFamily" runat="server" ReadOnly="true" /><br />
电话 <asp:TextBox ID="txtTeaTel" runat="server" ReadOnly="true" /><br />
个人简历 <asp:TextBox ID="txtTeaPersonal" runat="server" ReadOnly="true" /><br />
科研成果 <asp:TextBox ID="txtTeaScientific" runat="server" ReadOnly="true" /><br />
状态 <asp:TextBox ID="txtTeaStatus" runat="server" ReadOnly="true" /><br />
<asp:HiddenField ID="txtTeaPhoto" runat="server" />
</form>
</body></html>
