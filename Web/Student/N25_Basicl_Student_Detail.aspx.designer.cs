public partial class _N25_Basicl_Student_Detail
{
    protected System.Web.UI.WebControls.TextBox ddlClaId;
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.TextBox txtStu_Edu_dep;
    protected System.Web.UI.WebControls.TextBox txtStu_InSchool;
    protected System.Web.UI.WebControls.TextBox txtStu_IsCanJi;
    protected System.Web.UI.WebControls.TextBox txtStu_IsGuer;
    protected System.Web.UI.WebControls.TextBox txtStu_JianLi;
    protected System.Web.UI.WebControls.TextBox txtStu_LiuShou;
    protected System.Web.UI.WebControls.TextBox txtStu_QiaoBao;
    protected System.Web.UI.WebControls.TextBox txtStuCountry;
    protected System.Web.UI.WebControls.TextBox txtStuFamilyAddress;
    protected System.Web.UI.WebControls.TextBox txtStuFirstName;
    protected System.Web.UI.WebControls.TextBox txtStuIdentity;
    protected System.Web.UI.WebControls.TextBox txtStuInSchoolYear;
    protected System.Web.UI.WebControls.TextBox txtStuItemNo;
    protected System.Web.UI.WebControls.TextBox txtStuName;
    protected System.Web.UI.WebControls.TextBox txtStuNative;
    protected System.Web.UI.WebControls.TextBox txtStuNo;
    protected System.Web.UI.WebControls.TextBox txtStuPwd;
    protected System.Web.UI.WebControls.TextBox txtStuRegion;
    protected System.Web.UI.WebControls.TextBox txtStuSchool;
    protected System.Web.UI.WebControls.TextBox txtStuSex;
    protected System.Web.UI.WebControls.TextBox txtStuStatus;
    protected System.Web.UI.WebControls.HiddenField txtTeaPhoto;
}
