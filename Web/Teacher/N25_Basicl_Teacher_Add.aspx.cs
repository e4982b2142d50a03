/*
 * Adds a teacher. First load fills the department list, Button1 uploads a photo into the photo
 * folder and records its app-relative path, and Button2 validates the form and inserts the teacher
 * row. Any photo has to be uploaded before saving, because the insert reads the path from
 * txtTeaPhoto, which only Button1 sets. Saving refuses an existing TeaItemNo, takes the next TeaId
 * as one more than the current maximum and sends every field as a parameter. Each outcome is
 * reported by a startup script registered under the same key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using SqlDBOperate;
using OnLineTest_quanxian;
using System.Data.SqlClient;
using System.Text;
using OnLineTest_BLL;
using OnLineTest_Model;
using System.IO;
using System.Collections.Generic;

public partial class Teacher_N25_Basicl_Teacher_Add : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    N25_School ffx = new N25_School();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            quanxian.start_index_subpage1();
            OnLineTest_quanxian.GetUser gs = new OnLineTest_quanxian.GetUser();
            ffx.dlist_Depment(txtTeaDepId);
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string jLstr = "";
        if (txtTeaItemNo.Text == "")
        {
            jLstr += "请输入教师职工号!!<br/>";
        }
        // "00" is the unselected department entry. Only the four fields checked here are required;
        // the rest are inserted as entered, even when empty.
        if (txtTeaDepId.SelectedValue == "00")
        {
            jLstr += "请选择部门!!<br/>";
        }
        if (txtTeaPwd.Text == "")
        {
            jLstr += "请输入密码!!<br/>";
        }
        if (txtTeaName.Text == "")
        {
            jLstr += "请输入姓名!!<br/>";
        }
        

        if (jLstr == "")
        {
            // Staff numbers must be unique. A count query always returns exactly one row, so
            // Rows[0][0] is always present.
            DataTable dtItem = db.DataTable("select count(*) from N25_Teachar_Basic where TeaItemNo='" + txtTeaItemNo.Text.Replace("'", "''") + "' ");
            int abtn = Int32.Parse(dtItem.Rows[0][0].ToString());
            if (abtn != 0)
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，职工号为" + HttpUtility.JavaScriptStringEncode(txtTeaItemNo.Text) + "的教师已存在!!')</script>");
                return;
            }

            List<SqlServerPara> list = new List<SqlServerPara>();
            // isnull turns the max of an empty table into 0, so the first teacher gets TeaId 1;
            // with existing ids 1 to 7, the next one is 8.
            DataTable dt = db.DataTable("select isnull(max(TeaId),0)+1 from N25_Teachar_Basic");
            int id = int.Parse(dt.Rows[0].ItemArray[0].ToString());

            StringBuilder sbs = new StringBuilder();
            sbs.Append("insert into N25_Teachar_Basic (TeaId,TeaItemNo,TeaDepId,TeaPwd,TeaName,TeaSex,TeaBirthDate,TeaNational,TeaNative,TeaPolitical,TeaJoinDate,TeaEducation,TeaDegree,TeaGraduationSchool,TeaGraduationDate,TeaJoinWork,TeaInSchoolDate,TeaProTecPosi,TeaIdCard,TeaFamily,TeaTel,TeaPersonal,TeaScientific,TeaStatus,TeaPhoto,TeaDate)");
            sbs.Append(" values(@TeaId,@TeaItemNo,@TeaDepId,@TeaPwd,@TeaName,@TeaSex,@TeaBirthDate,@TeaNational,@TeaNative,@TeaPolitical,@TeaJoinDate,@TeaEducation,@TeaDegree,@TeaGraduationSchool,@TeaGraduationDate,@TeaJoinWork,@TeaInSchoolDate,@TeaProTecPosi,@TeaIdCard,@TeaFamily,@TeaTel,@TeaPersonal,@TeaScientific,@TeaStatus,@TeaPhoto,@TeaDate);");

            SqlServerPara sqlParaTaskCourse = new SqlServerPara();
            // TeaId is sent as text, and TeaDate is today's short date in the server culture.
            SqlParameter[] parametersTaskCourse = {
			      new SqlParameter("@TeaId", id.ToString()),
new SqlParameter("@TeaItemNo",txtTeaItemNo.Text),
new SqlParameter("@TeaDepId",txtTeaDepId.SelectedValue),
new SqlParameter("@TeaPwd",txtTeaPwd.Text),
new SqlParameter("@TeaName",txtTeaName.Text),
new SqlParameter("@TeaSex",txtTeaSex.SelectedValue),
new SqlParameter("@TeaBirthDate",txtTeaBirthDate.Text),
new SqlParameter("@TeaNational",txtTeaNational.SelectedValue),
new SqlParameter("@TeaNative",txtTeaNative.Text),
new SqlParameter("@TeaPolitical",txtTeaPolitical.Text),
new SqlParameter("@TeaJoinDate",txtTeaJoinDate.Text),
new SqlParameter("@TeaEducation",txtTeaEducation.SelectedValue),
new SqlParameter("@TeaDegree",txtTeaDegree.SelectedValue),
new SqlParameter("@TeaGraduationSchool",txtTeaGraduationSchool.Text),
new SqlParameter("@TeaGraduationDate",txtTeaGraduationDate.Text),
new SqlParameter("@TeaJoinWork",txtTeaJoinWork.Text),
new SqlParameter("@TeaInSchoolDate",txtTeaInSchoolDate.Text),
new SqlParameter("@TeaProTecPosi",txtTeaProTecPosi.Text),
new SqlParameter("@TeaIdCard",txtTeaIdCard.Text),
new SqlParameter("@TeaFamily",txtTeaFamily.Text),
new SqlParameter("@TeaTel",txtTeaTel.Text),
new SqlParameter("@TeaPersonal",txtTeaPersonal.Text),
new SqlParameter("@TeaScientific",txtTeaScientific.Text),
new SqlParameter("@TeaStatus",txtTeaStatus.SelectedValue),
new SqlParameter("@TeaPhoto",txtTeaPhoto.Value),
new SqlParameter("@TeaDate",DateTime.Now.ToShortDateString())};
            sqlParaTaskCourse.sql = sbs.ToString();
            sqlParaTaskCourse.para = parametersTaskCourse;

            list.Add(sqlParaTaskCourse);
            if (db.ExecuteSql(list))
            {
                // Every script here is registered with typeof(string) and the key "dsf", so only
                // the first registration in a request would be emitted. Each path registers at
                // most one.
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('添加成功!!');window.location.replace(\"N25_Basicl_Teacher.aspx\");</script>");
                return;
            }
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>jAlert('" + jLstr + "')</script>");
        }

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Redirect("N25_Basicl_Teacher.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        string bu = "";
        // An empty FileName means no file was chosen.
        if (FileUpload1.FileName != "")
        {
            // The folder sits one level above this page and is created on first use.
            string u = Server.MapPath("../photo/");
            if (!System.IO.Directory.Exists(u))
            {
                System.IO.Directory.CreateDirectory(u);
            }
            // GetFileName drops any directory part sent by the client, so only the bare name is
            // kept.
            string fileName = System.IO.Path.GetFileName(FileUpload1.FileName);
            bu = System.IO.Path.GetExtension(fileName).ToString().ToLower();

            // The extension is lower-cased before the comparison, so "A.JPG" is accepted. A name
            // with invalid file-name characters gets the same format message as a wrong extension.
            if ((bu == ".gif" || bu == ".jpg") && fileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0)
            {

                // An existing file with the same name is never overwritten; the user has to rename
                // the upload.
                if (System.IO.File.Exists(u + fileName))
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(fileName) + "已存在请修改文件名!!!')</script>");
                    return;
                }
                else
                {

                    // The limit is strict: a file of 1,999,999 bytes is saved and one of 2,000,000
                    // bytes is rejected.
                    if (FileUpload1.FileContent.Length < 2000000)
                    {
                        FileUpload1.SaveAs(u + fileName);
                        // The app-relative "~/photo/" path is kept so that the later insert stores
                        // it as TeaPhoto.
                        Image1.ImageUrl = "~/photo/" + fileName;
                        txtTeaPhoto.Value = "~/photo/" + fileName;
                        this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(fileName) + "上传成功!!!')</script>");
                        return;
                    }
                    
                    else
                    {
                        this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('您上传的文件太大了!!')</script>");
                        return;
                    }
                }
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请上传指定格式文件!!')</script>");
                return;
            }
        }
        else
        {
            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请选择文件!!')</script>");
        }
    }
}
