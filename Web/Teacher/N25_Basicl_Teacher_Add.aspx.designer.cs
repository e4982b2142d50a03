public partial class Teacher_N25_Basicl_Teacher_Add
{
    protected System.Web.UI.WebControls.FileUpload FileUpload1;
    protected System.Web.UI.WebControls.Image Image1;
    protected System.Web.UI.WebControls.TextBox txtTeaBirthDate;
    protected System.Web.UI.WebControls.DropDownList txtTeaDegree;
    protected System.Web.UI.WebControls.DropDownList txtTeaDepId;
    protected System.Web.UI.WebControls.DropDownList txtTeaEducation;
    protected System.Web.UI.WebControls.TextBox txtTeaFamily;
    protected System.Web.UI.WebControls.TextBox txtTeaGraduationDate;
    protected System.Web.UI.WebControls.TextBox txtTeaGraduationSchool;
    protected System.Web.UI.WebControls.TextBox txtTeaIdCard;
    protected System.Web.UI.WebControls.TextBox txtTeaInSchoolDate;
    protected System.Web.UI.WebControls.TextBox txtTeaItemNo;
    protected System.Web.UI.WebControls.TextBox txtTeaJoinDate;
    protected System.Web.UI.WebControls.TextBox txtTeaJoinWork;
    protected System.Web.UI.WebControls.TextBox txtTeaName;
    protected System.Web.UI.WebControls.DropDownList txtTeaNational;
    protected System.Web.UI.WebControls.TextBox txtTeaNative;
    protected System.Web.UI.WebControls.TextBox txtTeaPersonal;
    protected System.Web.UI.WebControls.HiddenField txtTeaPhoto;
    protected System.Web.UI.WebControls.TextBox txtTeaPolitical;
    protected System.Web.UI.WebControls.TextBox txtTeaProTecPosi;
    protected System.Web.UI.WebControls.TextBox txtTeaPwd;
    protected System.Web.UI.WebControls.TextBox txtTeaScientific;
    protected System.Web.UI.WebControls.DropDownList txtTeaSex;
    protected System.Web.UI.WebControls.DropDownList txtTeaStatus;
    protected System.Web.UI.WebControls.TextBox txtTeaTel;
}
