using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _N25_Basicl_Teacher_Detail : System.Web.UI.Page
{
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    SqlDBOperate.N25_School ffx = new SqlDBOperate.N25_School();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            OnLineTest_quanxian.GetUser _GetUser = new OnLineTest_quanxian.GetUser();
           
            if (Request["id"] != null)
            {
                DataTable dt = db.DataTable("select * from N25_Teachar_Basic left join N25_Basic_Department on DepId=TeaDepId where TeaId='" + Request["id"].ToString().Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    txtTeaItemNo.Text = dt.Rows[0]["TeaItemNo"].ToString();
                    txtTeaDepId.Text = dt.Rows[0]["DepName"].ToString();
                    txtTeaPwd.Text = dt.Rows[0]["TeaPwd"].ToString();
                    txtTeaName.Text = dt.Rows[0]["TeaName"].ToString();
                    txtTeaSex.Text = dt.Rows[0]["TeaSex"].ToString();
                    txtTeaBirthDate.Text = DateTime.Parse(dt.Rows[0]["TeaBirthDate"].ToString()).ToShortDateString();
                    txtTeaNational.Text = dt.Rows[0]["TeaNational"].ToString();
                    txtTeaNative.Text = dt.Rows[0]["TeaNative"].ToString();
                    txtTeaPolitical.Text = dt.Rows[0]["TeaPolitical"].ToString();
                    txtTeaJoinDate.Text = DateTime.Parse(dt.Rows[0]["TeaJoinDate"].ToString()).ToShortDateString();
                    txtTeaEducation.Text = dt.Rows[0]["TeaEducation"].ToString();
                    txtTeaDegree.Text = dt.Rows[0]["TeaDegree"].ToString();
                    txtTeaGraduationSchool.Text = dt.Rows[0]["TeaGraduationSchool"].ToString();
                    txtTeaGraduationDate.Text = DateTime.Parse(dt.Rows[0]["TeaGraduationDate"].ToString()).ToShortDateString();
                    txtTeaJoinWork.Text = DateTime.Parse(dt.Rows[0]["TeaJoinWork"].ToString()).ToShortDateString();
                    txtTeaInSchoolDate.Text = DateTime.Parse(dt.Rows[0]["TeaInSchoolDate"].ToString()).ToShortDateString();
                    txtTeaProTecPosi.Text = dt.Rows[0]["TeaProTecPosi"].ToString();
                    txtTeaIdCard.Text = dt.Rows[0]["TeaIdCard"].ToString();
                    txtTeaFamily.Text = dt.Rows[0]["TeaFamily"].ToString();
                    txtTeaTel.Text = dt.Rows[0]["TeaTel"].ToString();
                    txtTeaPersonal.Text = dt.Rows[0]["TeaPersonal"].ToString();
                    txtTeaScientific.Text = dt.Rows[0]["TeaScientific"].ToString();
                    txtTeaStatus.Text = dt.Rows[0]["TeaStatus"].ToString();
                    txtTeaPhoto.Value = dt.Rows[0]["TeaPhoto"].ToString();
                }
            }
            else
            {
                Response.End();
            }
        }
    }
}
