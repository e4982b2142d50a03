/*
 * Displays one student's details read-only, only on the first request; postbacks change nothing.
 * The student id comes from the request's id value and is passed through utils.CheckStr. It is
 * then used in three queries: student basics with class and grade, family members, and resume
 * entries. Each query's result is copied into fixed text boxes. The id of the term flagged TerNow
 * = 1 is kept in ViewState. Without an id the response is ended before anything is filled.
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
public partial class N25_Basicl_Student_Detail_BK : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            N25_School.start("5");
            GetUser gu = new GetUser();
            if (Request["id"] != null)
            {
                // Every student query below embeds this value inside quotes.
                string id = SqlDBOperate.utils.CheckStr(Request["id"].ToString());
                // Column kk joins grade and class names for display in ddlClaId. When the joins
                // return several rows, only the first is shown.
                DataTable dt = db.DataTable("select *,GraName+ClaName as kk from N25_Student_Basic left join N25_Student_Change on ChaStuId=StuId left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId where StuId='" + id + "'");
                if (dt.Rows.Count > 0)
                {
                    txtStuItemNo.Text = dt.Rows[0]["StuItemNo"].ToString();
                    ddlClaId.Text = dt.Rows[0]["kk"].ToString();
                    txtStuNo.Text = dt.Rows[0]["StuNo"].ToString();
                    txtStuName.Text = dt.Rows[0]["StuName"].ToString();
                    txtStuSex.Text = dt.Rows[0]["StuSex"].ToString();
                    txtStuNative.Text = dt.Rows[0]["StuNative"].ToString();
                    txtStuFirstName.Text = dt.Rows[0]["StuFirstName"].ToString();
                    txtStuRegion.Text = dt.Rows[0]["StuRegion"].ToString();
                    txtStuPolitical.Text = dt.Rows[0]["StuPolitical"].ToString();
                    txtStuFamilyAddress.Text = dt.Rows[0]["StuFamilyAddress"].ToString();
                    txtStuTel.Text = dt.Rows[0]["StuTel"].ToString();
                    txtStuPosition.Text = dt.Rows[0]["StuPosition"].ToString();
                    txtStuFromSchool.Text = dt.Rows[0]["StuFromSchool"].ToString();
                    txtStuSpecialty.Text = dt.Rows[0]["StuSpecialty"].ToString();
                    txtStuHonor.Text = dt.Rows[0]["StuHonor"].ToString();
                    Image2.ImageUrl = dt.Rows[0]["StuPhoto"].ToString();
                    // DateTime.Parse throws if the birth date is empty or null, because DBNull
                    // becomes an empty string. The value is reformatted as a short date in the
                    // server's culture.
                    txtStuBirthDate.Text = DateTime.Parse(dt.Rows[0]["StuBirthDate"].ToString()).ToShortDateString();
                    txtStuRemark.Text = dt.Rows[0]["StuRemark"].ToString();
                    txtStuStatus.Text = dt.Rows[0]["StuStatus"].ToString();
                }
                // Family rows fill slots _1 to _3 in the order the query returns them. Only counts
                // of exactly 1, 2 or 3 match a branch, so with four or more rows every slot stays
                // empty.
                dt = db.DataTable("select * from N25_Student_Family where FamStuId='" + id + "'");
                if (dt.Rows.Count > 0)
                {
                    // Each larger branch repeats the smaller ones' assignments and adds one more
                    // slot.
                    if (dt.Rows.Count == 1)
                    {
                        FamName_1.Text = dt.Rows[0]["FamName"].ToString();
                        FamAppellation_1.Text = dt.Rows[0]["FamAppellation"].ToString();
                        FamAge_1.Text = dt.Rows[0]["FamAge"].ToString();
                        FamPolitical_1.Text = dt.Rows[0]["FamPolitical"].ToString();
                        FamDetails_1.Text = dt.Rows[0]["FamDetails"].ToString();
                        FamTel_1.Text = dt.Rows[0]["FamTel"].ToString();
                    }
                    else if (dt.Rows.Count == 2)
                    {
                        FamName_1.Text = dt.Rows[0]["FamName"].ToString();
                        FamAppellation_1.Text = dt.Rows[0]["FamAppellation"].ToString();
                        FamAge_1.Text = dt.Rows[0]["FamAge"].ToString();
                        FamPolitical_1.Text = dt.Rows[0]["FamPolitical"].ToString();
                        FamDetails_1.Text = dt.Rows[0]["FamDetails"].ToString();
                        FamTel_1.Text = dt.Rows[0]["FamTel"].ToString();
                        FamName_2.Text = dt.Rows[1]["FamName"].ToString();
                        FamAppellation_2.Text = dt.Rows[1]["FamAppellation"].ToString();
                        FamAge_2.Text = dt.Rows[1]["FamAge"].ToString();
                        FamPolitical_2.Text = dt.Rows[1]["FamPolitical"].ToString();
                        FamDetails_2.Text = dt.Rows[1]["FamDetails"].ToString();
                        FamTel_2.Text = dt.Rows[1]["FamTel"].ToString();
                    }
                    else if (dt.Rows.Count == 3)
                    {
                        FamName_1.Text = dt.Rows[0]["FamName"].ToString();
                        FamAppellation_1.Text = dt.Rows[0]["FamAppellation"].ToString();
                        FamAge_1.Text = dt.Rows[0]["FamAge"].ToString();
                        FamPolitical_1.Text = dt.Rows[0]["FamPolitical"].ToString();
                        FamDetails_1.Text = dt.Rows[0]["FamDetails"].ToString();
                        FamTel_1.Text = dt.Rows[0]["FamTel"].ToString();
                        FamName_2.Text = dt.Rows[1]["FamName"].ToString();
                        FamAppellation_2.Text = dt.Rows[1]["FamAppellation"].ToString();
                        FamAge_2.Text = dt.Rows[1]["FamAge"].ToString();
                        FamPolitical_2.Text = dt.Rows[1]["FamPolitical"].ToString();
                        FamDetails_2.Text = dt.Rows[1]["FamDetails"].ToString();
                        FamTel_2.Text = dt.Rows[1]["FamTel"].ToString();
                        FamName_3.Text = dt.Rows[2]["FamName"].ToString();
                        FamAppellation_3.Text = dt.Rows[2]["FamAppellation"].ToString();
                        FamAge_3.Text = dt.Rows[2]["FamAge"].ToString();
                        FamPolitical_3.Text = dt.Rows[2]["FamPolitical"].ToString();
                        FamDetails_3.Text = dt.Rows[2]["FamDetails"].ToString();
                        FamTel_3.Text = dt.Rows[2]["FamTel"].ToString();
                    }
                }
                // Resume rows follow the same slot scheme: ResDate fills ResDate_n and ResDate_1
                // fills ResDate_n_1. Four or more rows also leave every slot empty.
                dt = db.DataTable("select * from  N25_Student_Resume where ResStuId='" + id + "'");
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows.Count == 1)
                    {
                        ResDate_1.Text = dt.Rows[0]["ResDate"].ToString();
                        ResDate_1_1.Text = dt.Rows[0]["ResDate_1"].ToString();
                        ResDetails_1.Text = dt.Rows[0]["ResDetails"].ToString();
                    }
                    else if (dt.Rows.Count == 2)
                    {
                        ResDate_1.Text = dt.Rows[0]["ResDate"].ToString();
                        ResDate_1_1.Text = dt.Rows[0]["ResDate_1"].ToString();
                        ResDetails_1.Text = dt.Rows[0]["ResDetails"].ToString();
                        ResDate_2.Text = dt.Rows[1]["ResDate"].ToString();
                        ResDate_2_1.Text = dt.Rows[1]["ResDate_1"].ToString();
                        ResDetails_2.Text = dt.Rows[1]["ResDetails"].ToString();
                    }
                    else if (dt.Rows.Count == 3)
                    {
                        ResDate_1.Text = dt.Rows[0]["ResDate"].ToString();
                        ResDate_1_1.Text = dt.Rows[0]["ResDate_1"].ToString();
                        ResDetails_1.Text = dt.Rows[0]["ResDetails"].ToString();
                        ResDate_2.Text = dt.Rows[1]["ResDate"].ToString();
                        ResDate_2_1.Text = dt.Rows[1]["ResDate_1"].ToString();
                        ResDetails_2.Text = dt.Rows[1]["ResDetails"].ToString();
                        ResDate_3.Text = dt.Rows[2]["ResDate"].ToString();
                        ResDate_3_1.Text = dt.Rows[2]["ResDate_1"].ToString();
                        ResDetails_3.Text = dt.Rows[2]["ResDetails"].ToString();
                    }
                }

                // The first term with TerNow = 1 is kept in ViewState under terid. An empty string
                // is stored when no term has the flag, so the key always exists after a load with
                // an id.
                dt = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
                if (dt.Rows.Count > 0)
                {
                    ViewState["terid"] = dt.Rows[0]["TerId"].ToString();
                }
                else
                {
                    ViewState["terid"] = "";
                }


            }
            else
            {
                // A missing id ends the response, so none of the controls are filled.
                Response.End();
            }
        }

    }
}
