/*
 * Adds one student from a web form. On the first request the page fills the class drop-down from
 * the class and grade tables and keeps the current term id in ViewState. Button1_Click saves an
 * uploaded .gif or .jpg photo under the photo folder and puts its app-relative path in a hidden
 * field, so a later postback to Button2_Click can store it. Button2_Click checks the required
 * fields and rejects a duplicate enrolment number. It then works out the next student id and
 * passes two parameterized inserts, the student row and its term/class row, to db.ExecuteSql in
 * one call.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;
using SqlDBOperate;
using OnLineTest_quanxian;
using GetUser = OnLineTest_quanxian.GetUser;

public class Student_N25_Basicl_Student_Add : System.Web.UI.Page
{
    protected ScriptManager ScriptManager1;
    protected TextBox txtStuItemNo;
    protected DropDownList ddlClaId;
    protected TextBox txtStuNo;
    protected TextBox txtStuPwd;
    protected HiddenField txtTeaPhoto;
    protected Image Image1;
    protected FileUpload FileUpload1;
    protected Button Button1;
    protected TextBox txtStuName;
    protected DropDownList txtStuSex;
    protected DropDownList txtStuNative;
    protected TextBox txtStuFirstName;
    protected TextBox txtStuInSchoolYear;
    protected TextBox txtStuSchool;
    protected TextBox txtStuIdentity;
    protected TextBox txtStuCountry;
    protected TextBox txtStu_QiaoBao;
    protected TextBox txtStuRegion;
    protected TextBox txtStuFamilyAddress;
    protected TextBox txtStu_Edu_dep;
    protected TextBox txtStu_JianLi;
    protected TextBox txtStu_IsGuer;
    protected TextBox txtStu_IsCanJi;
    protected TextBox txtStu_InSchool;
    protected TextBox txtStu_LiuShou;
    protected DropDownList txtStuStatus;
    protected Button Button2;
    protected Button Button3;
    protected HtmlForm form1;

    /// <summary>
    /// One SqlServer helper per page object. Page_Load and every click handler use it for reads and
    /// for the final batch of inserts.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request. On postbacks the drop-down items and ViewState["terid"]
        // come back from view state, so adding them again would duplicate the classes.
        if (!IsPostBack)
        {
            quanxian.start_index_subpage1();

            //用户类：
            GetUser GetUser = new GetUser();

            //班级
            DataTable dt = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
            // The placeholder is added only when at least one class exists. Its value is a single
            // space, which Button2_Click trims to empty to tell that no class was chosen.
            if (dt.Rows.Count > 0) { ddlClaId.Items.Add(new ListItem("请选择班级...", " ")); }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Column 1 is the grade name joined to the class name and is shown to the user;
                // column 0 is ClaId and is used as the item value.
                ListItem item = new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString());
                ddlClaId.Items.Add(item);
            }

            // Only the first row is used if several terms have TerNow=1. With none, an empty
            // string is stored, and that empty string later goes into ChaTerId.
            dt = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt.Rows.Count > 0)
            {
                ViewState["terid"] = dt.Rows[0]["TerId"].ToString();
            }
            else { ViewState["terid"] = ""; }
        }
    }
    protected void btn_Click(object sender, EventArgs e)
    {
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // txt collects one message per missing required field, each ending in <br/>. For example,
        // a form with an empty student number and an empty name shows two lines in one dialog.
        string txt = "";
        if (txtStuItemNo.Text == "")
        {
            txt += "请输入学生学籍号!!<br/>";
        }
        if (ddlClaId.SelectedValue.Trim() == "")
        {
            txt += "请选择班级!!<br/>";
        }
        if (txtStuNo.Text == "")
        {
            txt += "请输入学号!!<br/>";
        }
        if (txtStuPwd.Text == "")
        {
            txt += "请输入密码!!<br/>";
        }
        if (txtStuName.Text == "")
        {
            txt += "请输入学生姓名!!<br/>";
        }
        // Any collected message stops the save, and the messages are shown by the else branch.
        if (txt == "")
        {
            // Counts rows that already have this StuItemNo. Single quotes are doubled so the typed
            // text stays inside one SQL string literal.
            DataTable dt = db.DataTable("select count(*) from N25_Student_Basic where StuItemNo='" + txtStuItemNo.Text.Replace("'", "''") + "' ");
            // count(*) always returns exactly one row, so Rows[0] exists.
            int count = int.Parse(dt.Rows[0][0].ToString());

            if (count != 0)
            {
                // JavaScriptStringEncode escapes the typed number so it fits inside the
                // single-quoted alert text. Every alert on this page uses the key "dsf", and each
                // path registers at most one of them.
                Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，学籍号为" + HttpUtility.JavaScriptStringEncode(txtStuItemNo.Text) + "的学生已存在!!')</script>");
            }
            else
            {
                List<SqlServerPara> cmdlist = new List<SqlServerPara>();
                // The next id is the current maximum plus one, or 1 when the table is empty
                // because isnull turns a NULL max into 0. For example, if the highest id is 41,
                // the new id is 42. The same stuid ties the student row to the change row.
                dt = db.DataTable("select isnull(max(StuId),0)+1 from N25_Student_Basic");
                int stuid = int.Parse(dt.Rows[0].ItemArray[0].ToString());

                StringBuilder StrSql = new StringBuilder();
                StrSql.Append("insert into N25_Student_Basic (StuId,StuItemNo,StuName,StuPwd,StuNo,StuFirstName,StuSex,StuNative,StuRegion,StuFamilyAddress,StuPhoto,StuDate,StuStatus,StuIdentity,StuSchool,StuInSchoolYear,StuCountry,Stu_QiaoBao,Stu_Edu_dep,Stu_JianLi,Stu_IsGuer,Stu_IsCanJi,Stu_InSchool,Stu_LiuShou)");
                StrSql.Append(" values(@StuId,@StuItemNo,@StuName,@StuPwd,@StuNo,@StuFirstName,@StuSex,@StuNative,@StuRegion,@StuFamilyAddress,@StuPhoto,@StuDate,@StuStatus,@StuIdentity,@StuSchool,@StuInSchoolYear,@StuCountry,@Stu_QiaoBao,@Stu_Edu_dep,@Stu_JianLi,@Stu_IsGuer,@Stu_IsCanJi,@Stu_InSchool,@Stu_LiuShou);");
                SqlServerPara para_stu = new SqlServerPara();
                // Every value is passed as a string parameter, including StuId and the server's
                // short date for StuDate. StuPhoto is whatever the hidden field holds, which
                // Button1_Click sets after a successful upload.
                SqlParameter[] dc = {
                                  new SqlParameter("@StuId",stuid.ToString()),
                                  new SqlParameter("@StuItemNo",txtStuItemNo.Text),
                                  new SqlParameter("@StuName",txtStuName.Text),
                                  new SqlParameter("@StuPwd",txtStuPwd.Text),
                                  new SqlParameter("@StuNo",txtStuNo.Text),
                                  new SqlParameter("@StuFirstName",txtStuFirstName.Text),
                                  new SqlParameter("@StuSex",txtStuSex.SelectedValue),
                                  new SqlParameter("@StuNative",txtStuNative.SelectedValue),
                                  new SqlParameter("@StuRegion",txtStuRegion.Text),
                                  new SqlParameter("@StuFamilyAddress",txtStuFamilyAddress.Text),
                                  new SqlParameter("@StuPhoto",txtTeaPhoto.Value),
                                  new SqlParameter("@StuDate",DateTime.Now.ToShortDateString()),
                                  new SqlParameter("@StuStatus",txtStuStatus.SelectedValue),
                                  new SqlParameter("@StuIdentity",txtStuIdentity.Text),
                                  new SqlParameter("@StuSchool",txtStuSchool.Text),
                                  new SqlParameter("@StuInSchoolYear",txtStuInSchoolYear.Text),
                                  new SqlParameter("@StuCountry",txtStuCountry.Text),
                                  new SqlParameter("@Stu_QiaoBao",txtStu_QiaoBao.Text),
                                  new SqlParameter("@Stu_Edu_dep",txtStu_Edu_dep.Text),
                                  new SqlParameter("@Stu_JianLi",txtStu_JianLi.Text),
                                  new SqlParameter("@Stu_IsGuer",txtStu_IsGuer.Text),
                                  new SqlParameter("@Stu_IsCanJi",txtStu_IsCanJi.Text),
                                  new SqlParameter("@Stu_InSchool",txtStu_InSchool.Text),
                                  new SqlParameter("@Stu_LiuShou",txtStu_LiuShou.Text)

                    };
                para_stu.sql = StrSql.ToString();
                para_stu.para = dc;
                cmdlist.Add(para_stu);

                StringBuilder StrSql1 = new StringBuilder();
                // Links the new StuId to the chosen class for the current term and is queued after
                // the student insert.
                StrSql1.Append("insert into N25_Student_Change (ChaTerId,ChaClaId,ChaStuId)");
                StrSql1.Append("values(@ChaTerId,@ChaClaId,@ChaStuId); ");
                SqlServerPara para_Stu_Change = new SqlServerPara();
                SqlParameter[] dc1 = {
                                      new SqlParameter("@ChaTerId",ViewState["terid"].ToString()),
                                      new SqlParameter("@ChaClaId",ddlClaId.SelectedValue),
                                      new SqlParameter("@ChaStuId",stuid.ToString())
                    };
                para_Stu_Change.sql = StrSql1.ToString();
                para_Stu_Change.para = dc1;
                cmdlist.Add(para_Stu_Change);

                // Both commands go in one call, student row first. Only a true result shows the
                // success alert and uses location.replace to open the student list, so the
                // browser's Back button skips the filled form.
                if (db.ExecuteSql(cmdlist) == true)
                {
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('添加成功!!');window.location.replace(\"N25_Basicl_Student.aspx\");</script>");
                }
            }
        }
        else
        {
        // txt here holds only the fixed messages built above; it is passed to jAlert with a title.
        Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>jAlert('" + txt + "','提示');</script>");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string extension = "";
        // FileName is empty when no file was posted.
        if (FileUpload1.FileName != "")
        {
            string serverpath = Server.MapPath("../photo/");
            // The extension is lower-cased, so .JPG also passes, but only .gif and .jpg are
            // accepted, not .jpeg or .png.
            extension = System.IO.Path.GetExtension(FileUpload1.FileName).ToString().ToLower();

            if (extension == ".gif" || extension == ".jpg")
            {
                // A file with the same name is never overwritten; the user has to rename the file
                // and upload again.
                if (System.IO.File.Exists(serverpath + FileUpload1.FileName))
                {
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(FileUpload1.FileName) + "已存在请修改文件名!!!')</script>");
                }
                else
                {
                    long Length = FileUpload1.FileContent.Length;
                    // The limit is 2,000,000 bytes. A 1,999,999-byte file is saved, while a
                    // 2,000,000-byte file is refused.
                    if (Length < 2000000)
                    {
                        FileUpload1.SaveAs(serverpath + FileUpload1.FileName);
                        // Both the preview and the hidden field get the app-relative path. The
                        // hidden field carries the path across postbacks until Button2_Click
                        // stores it as StuPhoto.
                        Image1.ImageUrl = "~/photo/" + FileUpload1.FileName;
                        txtTeaPhoto.Value = "~/photo/" + FileUpload1.FileName;
                        Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(FileUpload1.FileName) + "上传成功!!!')</script>");
                    }
                    else
                    {
                        Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('您上传的文件太大了!!')</script>");
                    }
                }
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请上传指定格式文件!!')</script>");
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请选择文件!!')</script>");
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Leaves without saving. A photo that was already uploaded stays in the folder.
        Response.Redirect("N25_Basicl_Student.aspx");
    }
}
