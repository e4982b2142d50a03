/*
 * Shows one student's stored details, selected by the id request value, and ends the response if
 * no id is given. It joins the student to the class-change, class and grade rows so that the class
 * appears as the grade name followed by the class name. It then keeps the TerId of the current
 * term in ViewState, or an empty string when no term has TerNow=1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SqlDBOperate;
using OnLineTest_quanxian;
using System.Data.SqlClient;

public partial class _N25_Basicl_Student_Detail : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // These calls run before the id check, so they apply even to requests that then end.
            quanxian.start_index_subpage1();
            OnLineTest_quanxian.GetUser gs = new OnLineTest_quanxian.GetUser();
            if (Request["id"] != null)
            {
                // Left joins keep the student even without a change, class or grade row. In that
                // case yy comes back null and shows as empty text. A student with several change
                // rows yields several rows, and only the first is shown.
                DataTable dt = db.DataTable("select *,GraName+ClaName as kk,GraName+ClaName as yy from N25_Student_Basic left join N25_Student_Change on ChaStuId=StuId left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId where StuId='" + Request["id"].ToString().Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    txtStuItemNo.Text = dt.Rows[0]["StuItemNo"].ToString();
                    ddlClaId.Text = dt.Rows[0]["yy"].ToString();
                    txtStuNo.Text = dt.Rows[0]["StuNo"].ToString();
                    txtStuPwd.Text = dt.Rows[0]["StuPwd"].ToString();
                    txtStuName.Text = dt.Rows[0]["StuName"].ToString();
                    txtStuSex.Text = dt.Rows[0]["StuSex"].ToString();
                    txtStuNative.Text = dt.Rows[0]["StuNative"].ToString();
                    txtStuFirstName.Text = dt.Rows[0]["StuFirstName"].ToString();
                    txtStuRegion.Text = dt.Rows[0]["StuRegion"].ToString();
                    txtStuFamilyAddress.Text = dt.Rows[0]["StuFamilyAddress"].ToString();
                    txtStuIdentity.Text = dt.Rows[0]["StuIdentity"].ToString();
                    // The same stored path feeds both the image and the txtTeaPhoto value.
                    Image1.ImageUrl=dt.Rows[0]["StuPhoto"].ToString();
                    txtTeaPhoto.Value = dt.Rows[0]["StuPhoto"].ToString();
                    txtStuStatus.Text = dt.Rows[0]["StuStatus"].ToString();
                    txtStuSchool.Text = dt.Rows[0]["StuSchool"].ToString();
                    txtStuInSchoolYear.Text = dt.Rows[0]["StuInSchoolYear"].ToString();
                    txtStuCountry.Text = dt.Rows[0]["StuCountry"].ToString();
                    txtStu_QiaoBao.Text = dt.Rows[0]["Stu_QiaoBao"].ToString();
                    txtStu_Edu_dep.Text = dt.Rows[0]["Stu_Edu_dep"].ToString();
                    txtStu_JianLi.Text = dt.Rows[0]["Stu_JianLi"].ToString();
                    txtStu_IsGuer.Text = dt.Rows[0]["Stu_IsGuer"].ToString();
                    txtStu_IsCanJi.Text = dt.Rows[0]["Stu_IsCanJi"].ToString();
                    txtStu_InSchool.Text = dt.Rows[0]["Stu_InSchool"].ToString();
                    txtStu_LiuShou.Text = dt.Rows[0]["Stu_LiuShou"].ToString();
                }
                // If more than one term has TerNow=1, the first row returned is used.
                DataTable dtt = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
                if (dtt.Rows.Count > 0)
                {
                    ViewState["terid"] = dtt.Rows[0]["TerId"].ToString();
                }
                else
                {
                    ViewState["terid"] = "";
                }
            }
            else
            {
                Response.End();
            }

        }
    }
}
