<%@ Page Language="C#" AutoEventWireup="true" Inherits="N25_Basicl_Student_Detail_BK" %>
<html><body>
<form id="form1" runat="server">
txtStuItemNo <asp:TextBox ID="txtStuItemNo" runat="server" ReadOnly="true" /><br />
ddlClaId <asp:TextBox ID="ddlClaId" runat="server" ReadOnly="true" /><br />
txtStuNo <asp:TextBox ID="txtStuNo" runat="server" ReadOnly="true" /><br />
txtStuName <asp:TextBox ID="txtStuName" runat="server" ReadOnly="true" /><br />
txtStuSex <asp:TextBox ID="txtStuSex" runat="server" ReadOnly="true" /><br />
txtStuNative <asp:TextBox ID="txtStuNative" runat="server" ReadOnly="true" /><br />
txtStuBirthDate <asp:TextBox ID="txtStuBirthDate" runat="server" ReadOnly="true" /><br />
txtStuFirstName <asp:TextBox ID="txtStuFirstName" runat="server" ReadOnly="true" /><br />
txtStuRegion <asp:TextBox ID="txtStuRegion" runat="server" ReadOnly="true" /><br />
txtStuPolitical <asp:TextBox ID="txtStuPolitical" runat="server" ReadOnly="true" /><br />
txtStuFamilyAddress <asp:TextBox ID="txtStuFamilyAddress" runat="server" ReadOnly="true" /><br />
txtStuTel <asp:TextBox ID="txtStuTel" runat="server" ReadOnly="true" /><br />
txtStuPosition <asp:TextBox ID="txtStuPosition" runat="server" ReadOnly="true" /><br />
txtStuFromSchool <asp:TextBox ID="txtStuFromSchool" runat="server" ReadOnly="true" /><br />
txtStuSpecialty <asp:TextBox ID="txtStuSpecialty" runat="server" ReadOnly="true" /><br />
txtStuHonor <asp:TextBox ID="txtStuHonor" runat="server" ReadOnly="true" /><br />
txtStuRemark <asp:TextBox ID="txtStuRemark" runat="server" ReadOnly="true" /><br />
txtStuStatus <asp:TextBox ID="txtStuStatus" runat="server" ReadOnly="true" /><br />
<asp:Label ID="ResDate_1" runat="server" /> <asp:Label ID="ResDate_1_1" runat="server" /> <asp:Label ID="ResDetails_1" runat="server" /><br />
<asp:Label ID="ResDate_2" runat="server" /> <asp:Label ID="ResDate_2_1" runat="server" /> <asp:Label ID="ResDetails_2" runat="server" /><br />
<asp:Label ID="ResDate_3" runat="server" /> <asp:Label ID="ResDate_3_1" runat="server" /> <asp:Label ID="ResDetails_3" runat="server" /><br />
<asp:Label ID="FamName_1" runat="server" /> <asp:Label ID="FamAppellation_1" runat="server" /> <asp:Label ID="FamAge_1" runat="server" /> <asp:Label ID="FamPolitical_1" runat="server" /> <asp:Label ID="FamDetails_1" runat="server" /> <asp:Label ID="FamTel_1" runat="server" /><br />
<asp:Label ID="FamName_2" runat="server" /> <asp:Label ID="FamAppellation_2" runat="server" /> <asp:Label ID="FamAge_2" runat="server" /> <asp:Label ID="FamPolitical_2" runat="server" /> <asp:Label ID="FamDetails_2" runat="server" /> <asp:Label ID="FamTel_2" runat="server" /><br />
<asp:Label ID="FamName_3" runat="server" /> <asp:Label ID="FamAppellation_3" runat="server" /> <asp:Label ID="FamAge_3" runat="server" /> <asp:Label ID="FamPolitical_3" runat="server" /> <asp:Label ID="FamDetails_3" runat="server" /> <asp:Label ID="FamTel_3" runat="server" /><br />
<asp:Image ID="Image2" runat="server" />
</form>
</body></html>
