<%@ Page Language="C#" AutoEventWireup="true" Inherits="_N25_Basicl_Teacher_Modify" %>
<html><body>
<form id="form1" runat="server">
职工号 <asp:TextBox ID="txtTeaItemNo" runat="server" /><br />
部门 <asp:DropDownList ID="txtTeaDepId" runat="server" /><br />
密码 <asp:TextBox ID="txtTeaPwd" runat="server" /><br />
姓名 <asp:TextBox ID="txtTeaName" runat="server" /><br />
性别 <asp:DropDownList ID="txtTeaSex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList><br />
出生日期 <asp:TextBox ID="txtTeaBirthDate" runat="server" /><br />
民族 <asp:DropDownList ID="txtTeaNational" runat="server"><asp:ListItem>汉族</asp:ListItem><asp:ListItem>回族</asp:ListItem><asp:ListItem>满族</asp:ListItem><asp:ListItem>蒙古族</asp:ListItem><asp:ListItem>藏族</asp:ListItem><asp:ListItem>维吾尔族</asp:ListItem><asp:ListItem>壮族</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList><br />
籍贯 <asp:TextBox ID="txtTeaNative" runat="server" /><br />
政治面貌 <asp:TextBox ID="txtTeaPolitical" runat="server" /><br />
入党日期 <asp:TextBox ID="txtTeaJoinDate" runat="server" /><br />
学历 <asp:DropDownList ID="txtTeaEducation" runat="server"><asp:ListItem>博士研究生</asp:ListItem><asp:ListItem>硕士研究生</asp:ListItem><asp:ListItem>本科</asp:ListItem><asp:ListItem>大专</asp:ListItem><asp:ListItem>中专</asp:ListItem><asp:ListItem>高中</asp:ListItem></asp:DropDownList><br />
学位 <asp:DropDownList ID="txtTeaDegree" runat="server"><asp:ListItem>博士</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>学士</asp:ListItem><asp:ListItem>无</asp:ListItem></asp:DropDownList><br />
毕业学校 <asp:TextBox ID="txtTeaGraduationSchool" runat="server" /><br />
毕业日期 <asp:TextBox ID="txtTeaGraduationDate" runat="server" /><br />
参加工作日期 <asp:TextBox ID="txtTeaJoinWork" runat="server" /><br />
到校日期 <asp:TextBox ID="txtTeaInSchoolDate" runat="server" /><br />
职称 <asp:TextBox ID="txtTeaProTecPosi" runat="server" /><br />
身份证号 <asp:TextBox ID="txtTeaIdCard" runat="server" /><br />
家庭成员 <asp:TextBox ID="txtTeaFamily" runat="server" /><br />
电话 <asp:TextBox ID="txtTeaTel" runat="server" /><br />
个人简历 <asp:TextBox ID="txtTeaPersonal" runat="server" /><br />
科研成果 <asp:TextBox ID="txtTeaScientific" runat="server" /><br />
状态 <asp:DropDownList ID="txtTeaStatus" runat="server"><asp:ListItem>在职</asp:ListItem><asp:ListItem>离职</asp:ListItem><asp:ListItem>退休</asp:ListItem></asp:DropDownList><br />
<asp:HiddenField ID="txtTeaPhoto" runat="server" />
照片 <asp:Image ID="Image1" runat="server" /><asp:FileUpload ID="FileUpload1" runat="server" /><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /><br />
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="返回" OnClick="Button3_Click" />
</form>
</body></html>
