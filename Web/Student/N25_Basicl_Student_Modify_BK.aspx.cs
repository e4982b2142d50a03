/*
 * Edits one student record picked by the id in the query string. The first load fills the class
 * list, reads the student joined to the current term's class assignment, copies up to three family
 * rows and three resume rows into numbered field sets, and stores the current term id in view
 * state. The photo button saves an upload into the photo folder at once and keeps its path in a
 * hidden field. The save button checks for a duplicate item number, then passes two updates
 * together to ExecuteSql: one for all basic fields including that path, and one that sets the
 * current-term class.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
/// <summary>
/// 学生修改界面
/// </summary>
public partial class N25_Basicl_Student_Modify_BK : System.Web.UI.Page
{
    //引用数据类层
    SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
    //转义SQL字符串中的单引号
    private static string SqlText(string value)
    {
        // For example a'b becomes a''b, and null comes back as null.
        return value == null ? null : value.Replace("'", "''");
    }
    //页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps postbacks from overwriting edited fields and
        // from adding the class options again.
        if (!IsPostBack) //如果是第一次加载
        {
            SqlDBOperate.N25_School.start("5");
            new SqlDBOperate.GetUser();
            // Without an id the form is not filled and the else branch ends the response.
            if (Request["id"] != null)
            {
                // Each option's text is the grade name followed by the class name, with ClaId as
                // its value. The placeholder is added only when at least one class exists.
                DataTable dt1 = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
                if (dt1.Rows.Count > 0)
                {
                    ddlClaId.Items.Add(new ListItem("请选择班级...", " "));
                }
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    ddlClaId.Items.Add(new ListItem(dt1.Rows[i].ItemArray[1].ToString(), dt1.Rows[i].ItemArray[0].ToString()));
                }
                // ChaTerId in (...) matches every term flagged as current, so more than one
                // current term would give one row per term. Only row 0 is read. Missing joined
                // columns read as empty strings.
                dt1 = db.DataTable("select * from N25_Student_Basic left join N25_Student_Change on ChaStuId=StuId and ChaTerId in (select TerId from N25_Basic_Term where TerNow=1) left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId where StuId='" + SqlText(Request["id"].ToString()) + "'");
                if (dt1.Rows.Count > 0)   //如果有数据
                {
                    txtStuItemNo.Text = dt1.Rows[0]["StuItemNo"].ToString();
                    // Assigning a SelectedValue that is not among the items throws, so the class
                    // is preselected only when FindByValue finds it.
                    if (ddlClaId.Items.FindByValue(dt1.Rows[0]["ChaClaId"].ToString()) != null)
                        ddlClaId.SelectedValue = dt1.Rows[0]["ChaClaId"].ToString();
                    txtStuNo.Text = dt1.Rows[0]["StuNo"].ToString();
                    txtStuPwd.Text = dt1.Rows[0]["StuPwd"].ToString();
                    txtStuName.Text = dt1.Rows[0]["StuName"].ToString();
                    txtStuSex.SelectedValue = dt1.Rows[0]["StuSex"].ToString();
                    txtStuNative.SelectedValue = dt1.Rows[0]["StuNative"].ToString();
                    txtStuFirstName.Text = dt1.Rows[0]["StuFirstName"].ToString();
                    txtStuBirthDate.Text = dt1.Rows[0]["StuBirthDate"].ToString();
                    txtStuRegion.Text = dt1.Rows[0]["StuRegion"].ToString();
                    txtStuPolitical.SelectedValue = dt1.Rows[0]["StuPolitical"].ToString();
                    txtStuFamilyAddress.Text = dt1.Rows[0]["StuFamilyAddress"].ToString();
                    txtStuTel.Text = dt1.Rows[0]["StuTel"].ToString();
                    txtStuPosition.Text = dt1.Rows[0]["StuPosition"].ToString();
                    txtStuFromSchool.Text = dt1.Rows[0]["StuFromSchool"].ToString();
                    txtStuSpecialty.Text = dt1.Rows[0]["StuSpecialty"].ToString();
                    txtStuHonor.Text = dt1.Rows[0]["StuHonor"].ToString();
                    // The stored photo path goes to both the preview image and the hidden
                    // photopath field. btn_Click writes photopath back, so a save without a new
                    // upload keeps the same photo.
                    Image2.ImageUrl = dt1.Rows[0]["StuPhoto"].ToString();
                    photopath.Value = dt1.Rows[0]["StuPhoto"].ToString();
                    txtStuRemark.SelectedValue = dt1.Rows[0]["StuRemark"].ToString();
                    txtStuStatus.SelectedValue = dt1.Rows[0]["StuStatus"].ToString();

                }
                // Family rows fill slots 1 to 3 in the order the query returns them, since it has
                // no ORDER BY. With four or more rows no branch matches and every family field
                // stays blank.
                dt1 = db.DataTable("select * from N25_Student_Family where FamStuId='" + SqlText(Request["id"].ToString()) + "'");
                if (dt1.Rows.Count > 0)
                {
                    if (dt1.Rows.Count == 1)
                    {
                        FamName_1.Text = dt1.Rows[0]["FamName"].ToString();
                        FamAppellation_1.Text = dt1.Rows[0]["FamAppellation"].ToString();
                        FamAge_1.Text = dt1.Rows[0]["FamAge"].ToString();
                        FamPolitical_1.Text = dt1.Rows[0]["FamPolitical"].ToString();
                        FamDetails_1.Text = dt1.Rows[0]["FamDetails"].ToString();
                        FamTel_1.Text = dt1.Rows[0]["FamTel"].ToString();
                    }
                    else if (dt1.Rows.Count == 2)
                    {
                        FamName_1.Text = dt1.Rows[0]["FamName"].ToString();
                        FamAppellation_1.Text = dt1.Rows[0]["FamAppellation"].ToString();
                        FamAge_1.Text = dt1.Rows[0]["FamAge"].ToString();
                        FamPolitical_1.Text = dt1.Rows[0]["FamPolitical"].ToString();
                        FamDetails_1.Text = dt1.Rows[0]["FamDetails"].ToString();
                        FamTel_1.Text = dt1.Rows[0]["FamTel"].ToString();

                        FamName_2.Text = dt1.Rows[1]["FamName"].ToString();
                        FamAppellation_2.Text = dt1.Rows[1]["FamAppellation"].ToString();
                        FamAge_2.Text = dt1.Rows[1]["FamAge"].ToString();
                        FamPolitical_2.Text = dt1.Rows[1]["FamPolitical"].ToString();
                        FamDetails_2.Text = dt1.Rows[1]["FamDetails"].ToString();
                        FamTel_2.Text = dt1.Rows[1]["FamTel"].ToString();
                    }
                    else if (dt1.Rows.Count == 3)
                    {
                        FamName_1.Text = dt1.Rows[0]["FamName"].ToString();
                        FamAppellation_1.Text = dt1.Rows[0]["FamAppellation"].ToString();
                        FamAge_1.Text = dt1.Rows[0]["FamAge"].ToString();
                        FamPolitical_1.Text = dt1.Rows[0]["FamPolitical"].ToString();
                        FamDetails_1.Text = dt1.Rows[0]["FamDetails"].ToString();
                        FamTel_1.Text = dt1.Rows[0]["FamTel"].ToString();

                        FamName_2.Text = dt1.Rows[1]["FamName"].ToString();
                        FamAppellation_2.Text = dt1.Rows[1]["FamAppellation"].ToString();
                        FamAge_2.Text = dt1.Rows[1]["FamAge"].ToString();
                        FamPolitical_2.Text = dt1.Rows[1]["FamPolitical"].ToString();
                        FamDetails_2.Text = dt1.Rows[1]["FamDetails"].ToString();
                        FamTel_2.Text = dt1.Rows[1]["FamTel"].ToString();


                        FamName_3.Text = dt1.Rows[2]["FamName"].ToString();
                        FamAppellation_3.Text = dt1.Rows[2]["FamAppellation"].ToString();
                        FamAge_3.Text = dt1.Rows[2]["FamAge"].ToString();
                        FamPolitical_3.Text = dt1.Rows[2]["FamPolitical"].ToString();
                        FamDetails_3.Text = dt1.Rows[2]["FamDetails"].ToString();
                        FamTel_3.Text = dt1.Rows[2]["FamTel"].ToString();
                    }
                }

                // Resume rows follow the same slot scheme as the family rows. Each row fills its
                // ResDate, ResDate_1 and ResDetails boxes, and four or more rows fill none.
                dt1 = db.DataTable("select * from  N25_Student_Resume where ResStuId='" + SqlText(Request["id"].ToString()) + "'");
                if (dt1.Rows.Count > 0)
                {
                    if (dt1.Rows.Count == 1)
                    {
                        ResDate_1.Text = dt1.Rows[0]["ResDate"].ToString();
                        ResDate_1_1.Text = dt1.Rows[0]["ResDate_1"].ToString();
                        ResDetails_1.Text = dt1.Rows[0]["ResDetails"].ToString();
                    }
                    else if (dt1.Rows.Count == 2)
                    {
                        ResDate_1.Text = dt1.Rows[0]["ResDate"].ToString();
                        ResDate_1_1.Text = dt1.Rows[0]["ResDate_1"].ToString();
                        ResDetails_1.Text = dt1.Rows[0]["ResDetails"].ToString();

                        ResDate_2.Text = dt1.Rows[1]["ResDate"].ToString();
                        ResDate_2_1.Text = dt1.Rows[1]["ResDate_1"].ToString();
                        ResDetails_2.Text = dt1.Rows[1]["ResDetails"].ToString();
                    }
                    else if (dt1.Rows.Count == 3)
                    {
                        ResDate_1.Text = dt1.Rows[0]["ResDate"].ToString();
                        ResDate_1_1.Text = dt1.Rows[0]["ResDate_1"].ToString();
                        ResDetails_1.Text = dt1.Rows[0]["ResDetails"].ToString();

                        ResDate_2.Text = dt1.Rows[1]["ResDate"].ToString();
                        ResDate_2_1.Text = dt1.Rows[1]["ResDate_1"].ToString();
                        ResDetails_2.Text = dt1.Rows[1]["ResDetails"].ToString();

                        ResDate_3.Text = dt1.Rows[2]["ResDate"].ToString();
                        ResDate_3_1.Text = dt1.Rows[2]["ResDate_1"].ToString();
                        ResDetails_3.Text = dt1.Rows[2]["ResDetails"].ToString();
                    }
                }
                // The current term id is needed by btn_Click to pick the change row to update. An
                // empty string is stored when no term is flagged as current, so ToString on the
                // entry does not hit null.
                dt1 = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
                if (dt1.Rows.Count > 0)
                {
                    ViewState["terid"] = dt1.Rows[0]["TerId"].ToString();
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
    protected void btn_Click(object sender, EventArgs e)
    {
        // The count skips this student's own row, so keeping the same item number passes. Any
        // other student with that item number blocks the save with an alert.
        DataTable dt = db.DataTable("select count(*) from N25_Student_Basic where StuItemNo='" + SqlText(txtStuItemNo.Text) + "' and StuId!='" + SqlText(Request["id"].ToString()) + "' ");
        int num = int.Parse(dt.Rows[0][0].ToString());
        if (num != 0)
        {
            // The item number is JavaScript-encoded so that quotes in it stay inside the alert
            // string.
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，学籍号为" + HttpUtility.JavaScriptStringEncode(txtStuItemNo.Text) + "的学生已存在!!')</script>");
        }
        else   //学生不存在
        {
            List<SqlDBOperate.SqlServerPara> sqlpara = new List<SqlDBOperate.SqlServerPara>();
            // int.Parse throws on a non-numeric id before any statement is queued, so nothing is
            // written in that case. The parsed number is what goes into the WHERE clause below.
            int studentid = int.Parse(Request["id"].ToString());
            StringBuilder sqlstr1 = new StringBuilder();
            sqlstr1.Append("update N25_Student_Basic  set StuItemNo=@StuItemNo,StuName=@StuName,StuNo=@StuNo,StuFirstName=@StuFirstName,StuSex=@StuSex,StuNative=@StuNative,StuBirthDate=@StuBirthDate,StuRegion=@StuRegion,StuFamilyAddress=@StuFamilyAddress,StuTel=@StuTel,StuPolitical=@StuPolitical,StuSpecialty=@StuSpecialty,StuPosition=@StuPosition,StuHonor=@StuHonor,StuPhoto=@StuPhoto,StuDate=@StuDate,StuStatus=@StuStatus,StuFromSchool=@StuFromSchool,StuRemark=@StuRemark where StuId='" + studentid.ToString() + "'");
            SqlDBOperate.SqlServerPara generall = new SqlDBOperate.SqlServerPara();
            SqlParameter[] para = new SqlParameter[20];
            para[0] = new SqlParameter("@StuId", studentid.ToString());
            para[1] = new SqlParameter("@StuItemNo", txtStuItemNo.Text);
            para[2] = new SqlParameter("@StuName", txtStuName.Text);
            para[3] = new SqlParameter("@StuNo", txtStuNo.Text);
            para[4] = new SqlParameter("@StuFirstName", txtStuFirstName.Text);
            para[5] = new SqlParameter("@StuSex", txtStuSex.SelectedValue);
            para[6] = new SqlParameter("@StuNative", txtStuNative.SelectedValue);
            para[7] = new SqlParameter("@StuBirthDate", txtStuBirthDate.Text);
            para[8] = new SqlParameter("@StuRegion", txtStuRegion.Text);
            para[9] = new SqlParameter("@StuFamilyAddress", txtStuFamilyAddress.Text);
            para[10] = new SqlParameter("@StuTel", txtStuTel.Text);
            para[11] = new SqlParameter("@StuPolitical", txtStuPolitical.SelectedValue);
            para[12] = new SqlParameter("@StuSpecialty", txtStuSpecialty.Text);
            para[13] = new SqlParameter("@StuPosition", txtStuPosition.Text);
            para[14] = new SqlParameter("@StuHonor", txtStuHonor.Text);
            para[15] = new SqlParameter("@StuPhoto", photopath.Value);
            // StuDate is overwritten on every save with the server's current date, formatted by
            // the current culture's short date pattern.
            para[16] = new SqlParameter("@StuDate", DateTime.Now.ToShortDateString());
            para[17] = new SqlParameter("@StuStatus", txtStuStatus.SelectedValue);
            para[18] = new SqlParameter("@StuFromSchool", txtStuFromSchool.Text);
            para[19] = new SqlParameter("@StuRemark", txtStuRemark.SelectedValue);
            generall.sql = sqlstr1.ToString();
            generall.para = para;
            sqlpara.Add(generall);
            StringBuilder sqlstr3 = new StringBuilder();
            // Only this student's change row for the current term is moved to the selected class.
            // If no such row exists the update matches nothing, and rows for other terms are left
            // as they are.
            sqlstr3.Append("update  N25_Student_Change set ChaClaId=@ChaClaId where ChaStuId=@ChaStuId and ChaTerId=@ChaTerId ");
            SqlDBOperate.SqlServerPara generall3 = new SqlDBOperate.SqlServerPara();
            SqlParameter[] para3 = new SqlParameter[3];
            // This reads the term id saved on first load, so a postback on a page whose first load
            // ended early would find no entry.
            para3[0] = new SqlParameter("@ChaTerId", ViewState["terid"].ToString());
            para3[1] = new SqlParameter("@ChaClaId", ddlClaId.SelectedValue);
            para3[2] = new SqlParameter("@ChaStuId", studentid.ToString());
            generall3.sql = sqlstr3.ToString();
            generall3.para = para3;
            sqlpara.Add(generall3);


            // Both statements go to ExecuteSql as one list. The success alert and the redirect
            // back to the student list are registered only when it returns true.
            if (db.ExecuteSql(sqlpara) == true)
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('修改成功!!');window.location.replace(\"N25_Basicl_Student.aspx\");</script>");
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Student.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // An empty FileName means no file was posted, which leads to the choose-a-file alert in
        // the else branch.
        if (FileUpload1.FileName != "")
        {
            string dir = Server.MapPath("../photo/");
            // GetFileName keeps only the name part, so any client-side path is dropped and the
            // file is stored directly in the photo folder.
            string fileName = System.IO.Path.GetFileName(FileUpload1.FileName);
            //确认上传的文件格式后在进行下一步操作
            string type = System.IO.Path.GetExtension(fileName).ToString().ToLower();
            // The extension was lowercased first, so a.JPG passes. Any other type gets the format
            // alert.
            if (fileName != "" && (type == ".gif" || type == ".jpg"))
            {   //判断文件是否已存在
                // A file that already exists under the same name is never overwritten. Otherwise
                // the size test admits content under 2000000 bytes, so 1999999 bytes is saved
                // while 2000000 gets the too-large alert.
                if (File.Exists(dir + fileName))
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(fileName) + "已存在请修改文件名!!!')</script>");
                }
                else//确认上传类型后判断文件大小问题
                //若文件小于2000000字节的情况
                if (FileUpload1.FileContent.Length < 2000000)
                {
                    //保存文件并且在服务器存储
                    FileUpload1.SaveAs(dir + fileName);
                    // The app-relative path goes to both the preview and the hidden field. The
                    // student row itself changes only when the save button is clicked afterwards,
                    // although the file is already on disk.
                    Image2.ImageUrl = "~/photo/" + fileName;
                    photopath.Value = "~/photo/" + fileName;
                    //弹出上传成功提示
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(fileName) + "上传成功!!!')</script>");

                }
                else//若上传文件不小于2000000字节
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('您上传的文件太大了!!')</script>");
                }
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请上传指定格式文件!!')</script>");
            }
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请选择文件!!')</script>");
        }

    }
}
