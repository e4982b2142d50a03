/*
 * Adds a student together with up to three family members and up to three resume entries. The
 * first request fills the class drop-down and keeps the current term id in ViewState, the same way
 * as the shorter add page. Button1_Click uploads a .gif or .jpg photo and keeps its path in the
 * photopath hidden field. btn_Click rejects a duplicate enrolment number and works out the next
 * StuId. It then queues a student insert, a term/class insert, and one insert for each family or
 * resume block that has any text, and passes all of them to db.ExecuteSql in one call. Every
 * queued row carries the same StuId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using SqlDBOperate;
using System.Collections.Generic;
using System.Text;

public class N25_Basicl_Student_Add_BK : System.Web.UI.Page
{
    protected ScriptManager ScriptManager1;
    protected Label Label1;
    protected Label Label2;
    protected Label Label3;
    protected TextBox txtStuItemNo;
    protected DropDownList ddlClaId;
    protected TextBox txtStuNo;
    protected TextBox txtStuPwd;
    protected TextBox txtStuName;
    protected DropDownList txtStuSex;
    protected DropDownList txtStuNative;
    protected TextBox txtStuBirthDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected DropDownList txtStuProperties;
    protected TextBox txtStuFirstName;
    protected TextBox txtStuRegion;
    protected CheckBox txtStuSoldiers;
    protected CheckBox txtStuOverseas;
    protected CheckBox txtStuTaiwan;
    protected DropDownList txtStuPolitical;
    protected TextBox txtStuFamilyAddress;
    protected TextBox txtStuTel;
    protected TextBox txtStuPosition;
    protected Image Image2;
    protected TextBox txtStuIdentity;
    protected TextBox txtStuFromSchool;
    protected TextBox txtStuSpecialty;
    protected TextBox txtStuHonor;
    protected DropDownList txtStuRemark;
    protected DropDownList txtStuStatus;
    protected TextBox ResDate_1;
    protected TextBox ResDate_1_1;
    protected TextBox ResDetails_1;
    protected TextBox ResDate_2;
    protected TextBox ResDate_2_1;
    protected TextBox ResDetails_2;
    protected TextBox ResDate_3;
    protected TextBox ResDate_3_1;
    protected TextBox ResDetails_3;
    protected TextBox FamName_1;
    protected TextBox FamAppellation_1;
    protected TextBox FamAge_1;
    protected TextBox FamPolitical_1;
    protected TextBox FamDetails_1;
    protected TextBox FamTel_1;
    protected TextBox FamName_2;
    protected TextBox FamAppellation_2;
    protected TextBox FamAge_2;
    protected TextBox FamPolitical_2;
    protected TextBox FamDetails_2;
    protected TextBox FamTel_2;
    protected TextBox FamName_3;
    protected TextBox FamAppellation_3;
    protected TextBox FamAge_3;
    protected TextBox FamPolitical_3;
    protected TextBox FamDetails_3;
    protected TextBox FamTel_3;
    protected FileUpload FileUpload1;
    protected Button Button1;
    protected HiddenField photopath;
    protected Button btn;
    protected Button Button2;
    protected HtmlForm form1;

    /// <summary>
    /// Shared by Page_Load and the click handlers; each request builds a new page object and so a
    /// new helper.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fills the drop-down and term id only once, because postbacks restore both from view
        // state.
        if (!IsPostBack)
        {
            N25_School.start("5");

            //用户类：
            GetUser GetUser = new GetUser();

            //班级
            DataTable dt = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
            // The placeholder value is a single space, and it is added only when there is at least
            // one class.
            if (dt.Rows.Count > 0) { ddlClaId.Items.Add(new ListItem("请选择班级...", " ")); }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Text is grade plus class name (column 1); the value is ClaId (column 0).
                ListItem item = new ListItem(dt.Rows[i].ItemArray[1].ToString(), dt.Rows[i].ItemArray[0].ToString());
                ddlClaId.Items.Add(item);
            }

            // Only the first current term is used. With no current term, an empty string is kept
            // and later inserted as ChaTerId.
            dt = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
            if (dt.Rows.Count > 0)
            {
                ViewState["terid"] = dt.Rows[0]["TerId"].ToString();
            }
            else { ViewState["terid"] = ""; }
        }
    }
    /// <summary>
    /// Builds every insert before running any of them, so either the whole list is submitted or, on
    /// a duplicate enrolment number, nothing is submitted.
    /// </summary>
    protected void btn_Click(object sender, EventArgs e)
    {
        string txt = "";
        if (txt == "")
        {
            // Quotes are doubled so the typed number stays inside one SQL string literal; count(*)
            // always yields one row.
            DataTable dt = db.DataTable("select count(*) from N25_Student_Basic where StuItemNo='" + txtStuItemNo.Text.Replace("'", "''") + "' ");
            int count = int.Parse(dt.Rows[0][0].ToString());

            if (count != 0)
            {
                // The typed number is escaped with JavaScriptStringEncode before it goes into the
                // single-quoted alert text.
                Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，学籍号为" + HttpUtility.JavaScriptStringEncode(txtStuItemNo.Text) + "的学生已存在!!')</script>");
            }
            else
            {
                List<SqlServerPara> cmdlist = new List<SqlServerPara>();
                // Takes the highest StuId plus one, or 1 on an empty table. For example, a highest
                // id of 41 gives 42, and 42 is then used as StuId, ChaStuId, FamStuId and
                // ResStuId.
                dt = db.DataTable("select isnull(max(StuId),0)+1 from N25_Student_Basic");
                int stuid = int.Parse(dt.Rows[0].ItemArray[0].ToString());

                StringBuilder StrSql = new StringBuilder();
                // Stores birth date, phone, political status, specialty, position, honours,
                // previous school and remark on top of the basic identity fields.
                StrSql.Append("insert into N25_Student_Basic (StuId,StuItemNo,StuName,StuPwd,StuNo,StuFirstName,StuSex,StuNative,StuBirthDate,StuRegion,StuFamilyAddress,StuTel,StuPolitical,StuSpecialty,StuPosition,StuHonor,StuPhoto,StuDate,StuStatus,StuFromSchool,StuRemark)");
                StrSql.Append(" values(@StuId,@StuItemNo,@StuName,@StuPwd,@StuNo,@StuFirstName,@StuSex,@StuNative,@StuBirthDate,@StuRegion,@StuFamilyAddress,@StuTel,@StuPolitical,@StuSpecialty,@StuPosition,@StuHonor,@StuPhoto,@StuDate,@StuStatus,@StuFromSchool,@StuRemark);");
                SqlServerPara para_stu = new SqlServerPara();
                // All values go in as string parameters. Drop-down values are taken from
                // SelectedValue and the birth date text as typed. StuPhoto is the path
                // Button1_Click put in photopath, and StuDate is the server's short date string.
                SqlParameter[] dc = {
                                  new SqlParameter("@StuId",stuid.ToString()),
                                  new SqlParameter("@StuItemNo",txtStuItemNo.Text),
                                  new SqlParameter("@StuName",txtStuName.Text),
                                  new SqlParameter("@StuPwd",txtStuPwd.Text),
                                  new SqlParameter("@StuNo",txtStuNo.Text),
                                  new SqlParameter("@StuFirstName",txtStuFirstName.Text),
                                  new SqlParameter("@StuSex",txtStuSex.SelectedValue),
                                  new SqlParameter("@StuNative",txtStuNative.SelectedValue),
                                  new SqlParameter("@StuBirthDate",txtStuBirthDate.Text),
                                  new SqlParameter("@StuRegion",txtStuRegion.Text),
                                  new SqlParameter("@StuFamilyAddress",txtStuFamilyAddress.Text),
                                  new SqlParameter("@StuTel",txtStuTel.Text),
                                  new SqlParameter("@StuPolitical",txtStuPolitical.SelectedValue),
                                  new SqlParameter("@StuSpecialty",txtStuSpecialty.Text),
                                  new SqlParameter("@StuPosition",txtStuPosition.Text),
                                  new SqlParameter("@StuHonor",txtStuHonor.Text),
                                  new SqlParameter("@StuPhoto",photopath.Value),
                                  new SqlParameter("@StuDate",DateTime.Now.ToShortDateString()),
                                  new SqlParameter("@StuStatus",txtStuStatus.SelectedValue),
                                  new SqlParameter("@StuFromSchool",txtStuFromSchool.Text),
                                  new SqlParameter("@StuRemark",txtStuRemark.SelectedValue)
                              };
                para_stu.sql = StrSql.ToString();
                para_stu.para = dc;
                cmdlist.Add(para_stu);


                StringBuilder StrSql1 = new StringBuilder();
                // Assigns the new student to the selected class for the current term. It is queued
                // right after the student row.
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


                // Walks the three fixed family blocks, and i chooses which set of six text boxes
                // to copy. isnull starts at "1" and becomes "0" only when all six boxes of that
                // block are empty. For example, if block 1 is filled, block 2 is blank and block 3
                // has only an age, rows are queued for blocks 1 and 3.
                for (int i = 1; i <= 3; i++)
                {
                    string isnull = "1"; string famname = ""; string famappel = "";
                    string famage = ""; string fampoili = ""; string famdetail = "";
                    string famtel = "";

                    if (i == 1)
                    {
                        // Compares against exactly empty text, so a box holding only spaces counts
                        // as filled and the block gets a row.
                        if (FamName_1.Text == "" && FamAppellation_1.Text == "" && FamAge_1.Text == "" && FamPolitical_1.Text == "" && FamDetails_1.Text == "" && FamTel_1.Text == "")
                        {
                            isnull = "0";
                        }
                        else
                        {
                            famname = FamName_1.Text;
                            famappel = FamAppellation_1.Text;
                            famage = FamAge_1.Text;
                            fampoili = FamPolitical_1.Text;
                            famdetail = FamDetails_1.Text;
                            famtel = FamTel_1.Text;
                        }
                    }
                    else if (i == 2)
                    {
                        if (FamName_2.Text == "" && FamAppellation_2.Text == "" && FamAge_2.Text == "" && FamPolitical_2.Text == "" && FamDetails_2.Text == "" && FamTel_2.Text == "")
                        {
                            isnull = "0";
                        }
                        else
                        {
                            famname = FamName_2.Text;
                            famappel = FamAppellation_2.Text;
                            famage = FamAge_2.Text;
                            fampoili = FamPolitical_2.Text;
                            famdetail = FamDetails_2.Text;
                            famtel = FamTel_2.Text;
                        }
                    }
                    else if (i == 3)
                    {
                        if (FamName_3.Text == "" && FamAppellation_3.Text == "" && FamAge_3.Text == "" && FamPolitical_3.Text == "" && FamDetails_3.Text == "" && FamTel_3.Text == "")
                        {
                            isnull = "0";
                        }
                        else
                        {
                            famname = FamName_3.Text;
                            famappel = FamAppellation_3.Text;
                            famage = FamAge_3.Text;
                            fampoili = FamPolitical_3.Text;
                            famdetail = FamDetails_3.Text;
                            famtel = FamTel_3.Text;
                        }
                    }

                    // Only a block with some text gets a row; the fields left blank in that block
                    // are stored as empty strings.
                    if (isnull == "1")
                    {
                        StringBuilder StrSql_fam = new StringBuilder();
                        StrSql_fam.Append("insert into N25_Student_Family(FamStuId,FamName,FamAppellation,FamAge,FamPolitical,FamDetails,FamTel) ");
                        StrSql_fam.Append("values(@FamStuId,@FamName,@FamAppellation,@FamAge,@FamPolitical,@FamDetails,@FamTel)");
                        SqlServerPara para_stu_fam = new SqlServerPara();
                        // FamStuId is the new StuId, which links each family row to the student
                        // inserted earlier in the same list. FamAge goes in as the typed text.
                        SqlParameter[] dc_fam = {
                                      new SqlParameter("@FamStuId",stuid.ToString()),
                                      new SqlParameter("@FamName",famname),
                                      new SqlParameter("@FamAppellation",famappel),
                                      new SqlParameter("@FamAge",famage),
                                      new SqlParameter("@FamPolitical",fampoili),
                                      new SqlParameter("@FamDetails",famdetail),
                                      new SqlParameter("@FamTel",famtel)
                              };
                        para_stu_fam.sql = StrSql_fam.ToString();
                        para_stu_fam.para = dc_fam;
                        cmdlist.Add(para_stu_fam);
                    }
                }


                // Handles the three resume blocks the same way as the family blocks. A block gets
                // a row when either of its date boxes or its details box has any text.
                for (int i = 1; i <= 3; i++)
                {
                    string isnull = "1"; string res_date = "";
                    string res_date_1 = "";
                    string res_details = "";

                    if (i == 1)
                    {
                        // A block is skipped only when both dates and the details are all exactly
                        // empty.
                        if (ResDate_1.Text == "" && ResDate_1_1.Text == "" && ResDetails_1.Text == "")
                        {
                            isnull = "0";
                        }
                        else
                        {
                            res_date = ResDate_1.Text;
                            res_date_1 = ResDate_1_1.Text;
                            res_details = ResDetails_1.Text;
                        }
                    }
                    else if (i == 2)
                    {
                        if (ResDate_2.Text == "" && ResDate_2_1.Text == "" && ResDetails_2.Text == "")
                        {
                            isnull = "0";
                        }
                        else
                        {
                            res_date = ResDate_2.Text;
                            res_date_1 = ResDate_2_1.Text;
                            res_details = ResDetails_2.Text;
                        }
                    }
                    else if (i == 3)
                    {
                        if (ResDate_3.Text == "" && ResDate_3_1.Text == "" && ResDetails_3.Text == "")
                        {
                            isnull = "0";
                        }
                        else
                        {
                            res_date = ResDate_3.Text;
                            res_date_1 = ResDate_3_1.Text;
                            res_details = ResDetails_3.Text;
                        }
                    }

                    if (isnull == "1")
                    {
                        StringBuilder StrSql_res = new StringBuilder();
                        StrSql_res.Append("insert into N25_Student_Resume(ResStuId,ResDate,ResDate_1,ResDetails)");
                        StrSql_res.Append("values(@ResStuId,@ResDate,@ResDate_1,@ResDetails)");
                        SqlServerPara para_stu_res = new SqlServerPara();
                        // Dates are passed as the typed strings, with ResStuId set to the new
                        // StuId.
                        SqlParameter[] dc_res = {
                                      new SqlParameter("@ResStuId",stuid.ToString()),
                                      new SqlParameter("@ResDate",res_date),
                                      new SqlParameter("@ResDate_1",res_date_1),
                                      new SqlParameter("@ResDetails",res_details)
                              };
                        para_stu_res.sql = StrSql_res.ToString();
                        para_stu_res.para = dc_res;
                        cmdlist.Add(para_stu_res);
                    }
                }



                // Passes between two and eight commands in one call: the student row, the class
                // row, up to three family rows and up to three resume rows. Only a true result
                // shows success and replaces the page with the student list.
                if (db.ExecuteSql(cmdlist) == true)
                {
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('添加成功!!');window.location.replace(\"N25_Basicl_Student.aspx\");</script>");
                }
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('请选择上传图片!!')</script>");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Leaves without saving; a photo that was already uploaded stays on disk.
        Response.Redirect("N25_Basicl_Student.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string extension = "";
        // FileName is empty when the user posted no file.
        if (FileUpload1.FileName != "")
        {
            string serverpath = Server.MapPath("../photo/");
            // The extension is lower-cased before comparing, so .GIF and .Jpg pass too. Other
            // image types such as .jpeg or .png are refused.
            extension = System.IO.Path.GetExtension(FileUpload1.FileName).ToString().ToLower();

            if (extension == ".gif" || extension == ".jpg")
            {
                // Never overwrites a file that already exists; a duplicate name has to be changed
                // before uploading again.
                if (System.IO.File.Exists(serverpath + FileUpload1.FileName))
                {
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(FileUpload1.FileName) + "已存在请修改文件名!!!')</script>");
                }
                else
                {
                    long Length = FileUpload1.FileContent.Length;
                    // Accepts files strictly under 2,000,000 bytes. A file of exactly 2,000,000
                    // bytes is refused.
                    if (Length < 2000000)
                    {
                        FileUpload1.SaveAs(serverpath + FileUpload1.FileName);
                        // The preview shows the saved image. photopath keeps the same app-relative
                        // path across postbacks so btn_Click can store it as StuPhoto.
                        Image2.ImageUrl = "~/photo/" + FileUpload1.FileName;
                        photopath.Value = "~/photo/" + FileUpload1.FileName;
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
}
