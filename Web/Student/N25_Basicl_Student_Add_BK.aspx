<%@ Page Language="C#" AutoEventWireup="true" Inherits="N25_Basicl_Student_Add_BK" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<html><body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" /><asp:Label ID="Label3" runat="server" />
txtStuItemNo <asp:TextBox ID="txtStuItemNo" runat="server" /><br />
ddlClaId <asp:DropDownList ID="ddlClaId" runat="server" /><br />
txtStuNo <asp:TextBox ID="txtStuNo" runat="server" /><br />
txtStuPwd <asp:TextBox ID="txtStuPwd" runat="server" /><br />
txtStuName <asp:TextBox ID="txtStuName" runat="server" /><br />
txtStuSex <asp:DropDownList ID="txtStuSex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList><br />
txtStuNative <asp:DropDownList ID="txtStuNative" runat="server"><asp:ListItem>汉族</asp:ListItem><asp:ListItem>回族</asp:ListItem><asp:ListItem>满族</asp:ListItem><asp:ListItem>蒙古族</asp:ListItem><asp:ListItem>藏族</asp:ListItem><asp:ListItem>维吾尔族</asp:ListItem><asp:ListItem>壮族</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList><br />
txtStuBirthDate <asp:TextBox ID="txtStuBirthDate" runat="server" /><br />
<cc1:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtStuBirthDate" Format="yyyy-MM-dd" />
txtStuProperties <asp:DropDownList ID="txtStuProperties" runat="server"><asp:ListItem>城镇</asp:ListItem><asp:ListItem>农村</asp:ListItem></asp:DropDownList><br />
txtStuFirstName <asp:TextBox ID="txtStuFirstName" runat="server" /><br />
txtStuRegion <asp:TextBox ID="txtStuRegion" runat="server" /><br />
<asp:CheckBox ID="txtStuSoldiers" runat="server" Text="txtStuSoldiers" /><br />
<asp:CheckBox ID="txtStuOverseas" runat="server" Text="txtStuOverseas" /><br />
<asp:CheckBox ID="txtStuTaiwan" runat="server" Text="txtStuTaiwan" /><br />
txtStuPolitical <asp:DropDownList ID="txtStuPolitical" runat="server"><asp:ListItem>群众</asp:ListItem><asp:ListItem>共青团员</asp:ListItem><asp:ListItem>少先队员</asp:ListItem></asp:DropDownList><br />
txtStuFamilyAddress <asp:TextBox ID="txtStuFamilyAddress" runat="server" /><br />
txtStuTel <asp:TextBox ID="txtStuTel" runat="server" /><br />
txtStuPosition <asp:TextBox ID="txtStuPosition" runat="server" /><br />
txtStuIdentity <asp:TextBox ID="txtStuIdentity" runat="server" /><br />
txtStuFromSchool <asp:TextBox ID="txtStuFromSchool" runat="server" /><br />
txtStuSpecialty <asp:TextBox ID="txtStuSpecialty" runat="server" /><br />
txtStuHonor <asp:TextBox ID="txtStuHonor" runat="server" /><br />
txtStuRemark <asp:DropDownList ID="txtStuRemark" runat="server"><asp:ListItem>无</asp:ListItem><asp:ListItem>走读</asp:ListItem><asp:ListItem>住校</asp:ListItem></asp:DropDownList><br />
txtStuStatus <asp:DropDownList ID="txtStuStatus" runat="server"><asp:ListItem>在读</asp:ListItem><asp:ListItem>休学</asp:ListItem><asp:ListItem>转学</asp:ListItem><asp:ListItem>毕业</asp:ListItem></asp:DropDownList><br />
<asp:TextBox ID="ResDate_1" runat="server" /> <asp:TextBox ID="ResDate_1_1" runat="server" /> <asp:TextBox ID="ResDetails_1" runat="server" /><br />
<asp:TextBox ID="ResDate_2" runat="server" /> <asp:TextBox ID="ResDate_2_1" runat="server" /> <asp:TextBox ID="ResDetails_2" runat="server" /><br />
<asp:TextBox ID="ResDate_3" runat="server" /> <asp:TextBox ID="ResDate_3_1" runat="server" /> <asp:TextBox ID="ResDetails_3" runat="server" /><br />
<asp:TextBox ID="FamName_1" runat="server" /> <asp:TextBox ID="FamAppellation_1" runat="server" /> <asp:TextBox ID="FamAge_1" runat="server" /> <asp:TextBox ID="FamPolitical_1" runat="server" /> <asp:TextBox ID="FamDetails_1" runat="server" /> <asp:TextBox ID="FamTel_1" runat="server" /><br />
<asp:TextBox ID="FamName_2" runat="server" /> <asp:TextBox ID="FamAppellation_2" runat="server" /> <asp:TextBox ID="FamAge_2" runat="server" /> <asp:TextBox ID="FamPolitical_2" runat="server" /> <asp:TextBox ID="FamDetails_2" runat="server" /> <asp:TextBox ID="FamTel_2" runat="server" /><br />
<asp:TextBox ID="FamName_3" runat="server" /> <asp:TextBox ID="FamAppellation_3" runat="server" /> <asp:TextBox ID="FamAge_3" runat="server" /> <asp:TextBox ID="FamPolitical_3" runat="server" /> <asp:TextBox ID="FamDetails_3" runat="server" /> <asp:TextBox ID="FamTel_3" runat="server" /><br />
<asp:Image ID="Image2" runat="server" />
<asp:HiddenField ID="photopath" runat="server" /><asp:FileUpload ID="FileUpload1" runat="server" /><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /><br />
<asp:Button ID="btn" runat="server" Text="保存" OnClick="btn_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
</form>
</body></html>
