/*
 * Edits one student identified by the id request value. On the first request the page fills
 * ddlClaId with all classes. It then loads the student, left-joined to that student's enrollment,
 * class and grade for the current term, and copies the columns into the form. It also keeps the
 * current term id in ViewState["terid"]. Without an id, the response ends. Button1 saves an
 * uploaded photo under ../photo/ and puts its app-relative path into Image1 and the hidden
 * txtTeaPhoto field; a save later writes that path to StuPhoto. btn_Click and Button2_Click run
 * the same save: they reject an item number used by another student, otherwise they send two
 * parameterized updates in one list and redirect on success.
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
using SqlDBOperate;
using System.Collections.Generic;
using OnLineTest_quanxian;
using GetUser = OnLineTest_quanxian.GetUser;


public partial class _Student_N25_Basicl_Student_Modify : System.Web.UI.Page
{
    SqlDBOperate.SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
           
            quanxian.start_index_subpage1();
            GetUser getuser = new GetUser();

            // This id must be present here and on every save, because both save handlers read
            // Request["id"] again.
            if (Request["id"] !=null)
            {

                DataTable dt_bj = db.DataTable("select ClaId,GraName+ClaName as claname from  N25_Basic_Class left join N25_Basic_Grade on GraId=ClaGraId ");
                if (dt_bj.Rows.Count > 0)
                {
                    // The prompt value is a single space, matching the prompt used on the parent
                    // page.
                    ddlClaId.Items.Add(new System.Web.UI.WebControls.ListItem("请选择班级...", " "));
                }
                for (int i = 0; i < dt_bj.Rows.Count; i++)
                {
                    ddlClaId.Items.Add(new System.Web.UI.WebControls.ListItem(dt_bj.Rows[i].ItemArray[1].ToString(), dt_bj.Rows[i].ItemArray[0].ToString()));
                }
                // The term condition sits in the ON clause of the join to N25_Student_Change. A
                // student with no enrollment row for the current term is therefore still returned,
                // with null class and grade columns. Quotes in the id are doubled.
                DataTable dt = db.DataTable("select * from N25_Student_Basic left join N25_Student_Change on ChaStuId=StuId and ChaTerId=(select top 1 TerId from N25_Basic_Term where TerNow=1) left join N25_Basic_Class on ClaId=ChaClaId left join  N25_Basic_Grade on GraId=ClaGraId where StuId='" + Request["id"].ToString().Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    txtStuItemNo.Text = dt.Rows[0]["StuItemNo"].ToString();
                    // A null ChaClaId becomes "". FindByValue guards the assignment, because
                    // setting SelectedValue to a value that is not in the list throws; when no
                    // match is found, the prompt item stays selected.
                    string claId = dt.Rows[0]["ChaClaId"].ToString();
                    if (ddlClaId.Items.FindByValue(claId) != null)
                    {
                        ddlClaId.SelectedValue = claId;
                    }
                    txtStuNo.Text = dt.Rows[0]["StuNo"].ToString();
                    txtStuPwd.Text = dt.Rows[0]["StuPwd"].ToString();
                    txtStuName.Text = dt.Rows[0]["StuName"].ToString();
                    // StuSex, StuNative and StuStatus are assigned to SelectedValue without a
                    // guard, so each stored value must match an item of its list or the assignment
                    // throws.
                    txtStuSex.SelectedValue = dt.Rows[0]["StuSex"].ToString();
                    txtStuNative.SelectedValue = dt.Rows[0]["StuNative"].ToString();
                    txtStuFirstName.Text = dt.Rows[0]["StuFirstName"].ToString();
                    txtStuRegion.Text = dt.Rows[0]["StuRegion"].ToString();
                    txtStuFamilyAddress.Text = dt.Rows[0]["StuFamilyAddress"].ToString();
                    txtStuIdentity.Text = dt.Rows[0]["StuIdentity"].ToString();
                    this.Image1.ImageUrl = dt.Rows[0]["StuPhoto"].ToString();
                    // The hidden field keeps the current photo path. A save without a new upload
                    // writes the same path back to StuPhoto.
                    this.txtTeaPhoto.Value = dt.Rows[0]["StuPhoto"].ToString();
                    txtStuStatus.SelectedValue = dt.Rows[0]["StuStatus"].ToString();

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
                // This is the same current-term lookup as the subquery above. The stored id
                // selects which N25_Student_Change row the save updates. When no term is current,
                // an empty string is stored.
                DataTable dt2 = db.DataTable("select TerId from  N25_Basic_Term where TerNow=1");
                if(dt2.Rows.Count > 0)
                {
                    ViewState["terid"] = dt2.Rows[0]["TerId"].ToString();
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


        // Rows with the edited student's own id are excluded, so keeping the student's existing
        // item number counts zero and passes. Only another student with the same StuItemNo blocks
        // the save.
        DataTable dt_judge = db.DataTable("select count(*) from N25_Student_Basic where StuItemNo='" + txtStuItemNo.Text.Replace("'", "''") + "' and StuId!='" + Request["id"].ToString().Replace("'", "''") + "' ");
        int num = int.Parse(dt_judge.Rows[0][0].ToString());
        if (num == 0)
        {
             List<SqlServerPara> lsql = new List<SqlServerPara>();
        // int.Parse throws on a non-numeric id. The parsed value is written straight into the
        // WHERE clause, for example "7" gives StuId='7'.
        int id = int.Parse(Request["id"].ToString());


        StringBuilder sb4 = new StringBuilder();
        sb4.Append("update N25_Student_Basic  set StuItemNo=@StuItemNo,StuName=@StuName,StuNo=@StuNo,StuFirstName=@StuFirstName,StuSex=@StuSex,StuNative=@StuNative,StuRegion=@StuRegion,StuFamilyAddress=@StuFamilyAddress,StuPhoto=@StuPhoto,StuStatus=@StuStatus,StuIdentity=@StuIdentity,StuSchool=@StuSchool,StuInSchoolYear=@StuInSchoolYear,StuCountry=@StuCountry,Stu_QiaoBao=@Stu_QiaoBao,Stu_Edu_dep=@Stu_Edu_dep,Stu_JianLi=@Stu_JianLi,Stu_IsGuer=@Stu_IsGuer,Stu_IsCanJi=@Stu_IsCanJi,Stu_InSchool=@Stu_InSchool,Stu_LiuShou=@Stu_LiuShou where StuId='" + id.ToString() + "'");
        SqlServerPara sqlArray4 = new SqlServerPara();
        SqlParameter[] para4 = new SqlParameter[]{
            new SqlParameter("@StuId",id.ToString()),
            new SqlParameter("@StuItemNo",txtStuItemNo.Text),
            new SqlParameter("@StuName",txtStuName.Text),
            new SqlParameter("@StuNo",txtStuNo.Text),
            new SqlParameter("@StuFirstName",txtStuFirstName.Text),
            new SqlParameter("@StuSex",txtStuSex.SelectedValue),
            new SqlParameter("@StuNative",txtStuNative.SelectedValue),
            new SqlParameter("@StuRegion",txtStuRegion.Text),
            new SqlParameter("@StuFamilyAddress",txtStuFamilyAddress.Text),
            new SqlParameter("@StuPhoto",this.txtTeaPhoto.Value),
            new SqlParameter("@StuStatus",txtStuStatus.SelectedValue),
            new SqlParameter("@StuIdentity",this.txtStuIdentity.Text),
            new SqlParameter("@StuSchool",this.txtStuSchool.Text),
            new SqlParameter("@StuInSchoolYear",this.txtStuInSchoolYear.Text),
            new SqlParameter("@StuCountry",this.txtStuCountry.Text),
            new SqlParameter("@Stu_QiaoBao",this.txtStu_QiaoBao.Text),
            new SqlParameter("@Stu_Edu_dep",this.txtStu_Edu_dep.Text),
            new SqlParameter("@Stu_JianLi",this.txtStu_JianLi.Text),
            new SqlParameter("@Stu_IsGuer",this.txtStu_IsGuer.Text),
            new SqlParameter("@Stu_IsCanJi",this.txtStu_IsCanJi.Text),
            new SqlParameter("@Stu_InSchool",this.txtStu_InSchool.Text),
            new SqlParameter("@Stu_LiuShou",this.txtStu_LiuShou.Text)
            
            
            
        };
        sqlArray4.sql = sb4.ToString();
        sqlArray4.para = para4;
        lsql.Add(sqlArray4);


        StringBuilder sb5 = new StringBuilder();
        // Only the enrollment row for the stored current term is changed. If the student has no
        // row for that term, the statement matches nothing and the class stays unassigned.
        sb5.Append("update  N25_Student_Change set ChaClaId=@ChaClaId where ChaStuId=@ChaStuId and ChaTerId=@ChaTerId ");
        SqlServerPara sqlArray5 = new SqlServerPara();
        SqlParameter[] para5 = new SqlParameter[]{
        new SqlParameter("@ChaTerId",this.ViewState["terid"].ToString()),
        new SqlParameter("@ChaClaId",ddlClaId.SelectedValue),
        new SqlParameter("@ChaStuId",id.ToString())
        };
        sqlArray5.sql = sb5.ToString();
        sqlArray5.para = para5;
        lsql.Add(sqlArray5);

        // Both updates are passed together in one list. When the call returns false, no alert is
        // registered.
        bool flag = db.ExecuteSql(lsql);

        if (flag == true)
        {

            // On success the list page replaces this one in the browser history.
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('修改成功!!');window.location.replace(\"N25_Basicl_Student.aspx\");</script>");
        }
        }
        else
        {
            // The item number is escaped for the quoted JavaScript string in the alert.
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，学籍号为" + HttpUtility.JavaScriptStringEncode(txtStuItemNo.Text) + "的学生已存在!!')</script>");
        }

        
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Step for step this is the same sequence as btn_Click: the duplicate count excluding this
        // student, the parse of id, the two updates and the same alerts.
        DataTable dt_judge = db.DataTable("select count(*) from N25_Student_Basic where StuItemNo='" + txtStuItemNo.Text.Replace("'", "''") + "' and StuId!='" + Request["id"].ToString().Replace("'", "''") + "' ");
        int num = int.Parse(dt_judge.Rows[0][0].ToString());
        if (num == 0)
        {
            List<SqlServerPara> lsql = new List<SqlServerPara>();
            int id = int.Parse(Request["id"].ToString());


            StringBuilder sb4 = new StringBuilder();
            sb4.Append("update N25_Student_Basic  set StuItemNo=@StuItemNo,StuName=@StuName,StuNo=@StuNo,StuFirstName=@StuFirstName,StuSex=@StuSex,StuNative=@StuNative,StuRegion=@StuRegion,StuFamilyAddress=@StuFamilyAddress,StuPhoto=@StuPhoto,StuStatus=@StuStatus,StuIdentity=@StuIdentity,StuSchool=@StuSchool,StuInSchoolYear=@StuInSchoolYear,StuCountry=@StuCountry,Stu_QiaoBao=@Stu_QiaoBao,Stu_Edu_dep=@Stu_Edu_dep,Stu_JianLi=@Stu_JianLi,Stu_IsGuer=@Stu_IsGuer,Stu_IsCanJi=@Stu_IsCanJi,Stu_InSchool=@Stu_InSchool,Stu_LiuShou=@Stu_LiuShou where StuId='" + id.ToString() + "'");
            SqlServerPara sqlArray4 = new SqlServerPara();
            SqlParameter[] para4 = new SqlParameter[]{
            new SqlParameter("@StuId",id.ToString()),
            new SqlParameter("@StuItemNo",txtStuItemNo.Text),
            new SqlParameter("@StuName",txtStuName.Text),
            new SqlParameter("@StuNo",txtStuNo.Text),
            new SqlParameter("@StuFirstName",txtStuFirstName.Text),
            new SqlParameter("@StuSex",txtStuSex.SelectedValue),
            new SqlParameter("@StuNative",txtStuNative.SelectedValue),
            new SqlParameter("@StuRegion",txtStuRegion.Text),
            new SqlParameter("@StuFamilyAddress",txtStuFamilyAddress.Text),
            new SqlParameter("@StuPhoto",this.txtTeaPhoto.Value),
            new SqlParameter("@StuStatus",txtStuStatus.SelectedValue),
            new SqlParameter("@StuIdentity",this.txtStuIdentity.Text),
            new SqlParameter("@StuSchool",this.txtStuSchool.Text),
            new SqlParameter("@StuInSchoolYear",this.txtStuInSchoolYear.Text),
            new SqlParameter("@StuCountry",this.txtStuCountry.Text),
            new SqlParameter("@Stu_QiaoBao",this.txtStu_QiaoBao.Text),
            new SqlParameter("@Stu_Edu_dep",this.txtStu_Edu_dep.Text),
            new SqlParameter("@Stu_JianLi",this.txtStu_JianLi.Text),
            new SqlParameter("@Stu_IsGuer",this.txtStu_IsGuer.Text),
            new SqlParameter("@Stu_IsCanJi",this.txtStu_IsCanJi.Text),
            new SqlParameter("@Stu_InSchool",this.txtStu_InSchool.Text),
            new SqlParameter("@Stu_LiuShou",this.txtStu_LiuShou.Text)
            
            
            
            };
            sqlArray4.sql = sb4.ToString();
            sqlArray4.para = para4;
            lsql.Add(sqlArray4);


            StringBuilder sb5 = new StringBuilder();
            sb5.Append("update  N25_Student_Change set ChaClaId=@ChaClaId where ChaStuId=@ChaStuId and ChaTerId=@ChaTerId ");
            SqlServerPara sqlArray5 = new SqlServerPara();
            SqlParameter[] para5 = new SqlParameter[]{
        new SqlParameter("@ChaTerId",this.ViewState["terid"].ToString()),
        new SqlParameter("@ChaClaId",ddlClaId.SelectedValue),
        new SqlParameter("@ChaStuId",id.ToString())
        };
            sqlArray5.sql = sb5.ToString();
            sqlArray5.para = para5;
            lsql.Add(sqlArray5);

            bool flag = db.ExecuteSql(lsql);

            if (flag == true)
            {

                Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('修改成功!!');window.location.replace(\"N25_Basicl_Student.aspx\");</script>");
            }
        }
        else
        {
            Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，学籍号为" + HttpUtility.JavaScriptStringEncode(txtStuItemNo.Text) + "的学生已存在!!')</script>");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string extStr = "";
        // FileName is empty when no file was chosen, which leads to the "select a file" alert.
        if (FileUpload1.FileName != "")//是否选择了文件
        {
            string basePath = Server.MapPath("../photo/");
            // GetFileName removes any directory part sent by the client and keeps only the last
            // path segment.
            string fileName = System.IO.Path.GetFileName(FileUpload1.FileName);
            extStr = System.IO.Path.GetExtension(fileName).ToString().ToLower();//取得扩展文件名
            string fullBase = System.IO.Path.GetFullPath(basePath);
            // Both paths are made absolute so the prefix test below compares normalized forms. A
            // name that resolves outside the photo folder fails that test and gets the format
            // alert.
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(fullBase, fileName));

            // The extension was lowercased above, so ".JPG" passes as ".jpg". Only .gif and .jpg
            // are accepted.
            if ((extStr == ".gif" || extStr == ".jpg") && fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))//判断扩展名是否合法
            {

                // An existing file is never overwritten; the user has to rename the file and
                // upload again.
                if (System.IO.File.Exists(fullPath))
                {
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(fileName) + "已存在请修改文件名!!!')</script>");
                    return;
                }
                // The size limit is strict in bytes: 1,999,999 bytes is saved and 2,000,000 bytes
                // is rejected.
                if (FileUpload1.FileContent.Length < 2000000)
                {

                    FileUpload1.SaveAs(fullPath);
                    // The app-relative path is set on the image and the hidden field only. It
                    // reaches the database when one of the save buttons runs the update.
                    this.Image1.ImageUrl = "~/photo/" + fileName;
                    this.txtTeaPhoto.Value = "~/photo/" + fileName;
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + HttpUtility.JavaScriptStringEncode(fileName) + "上传成功!!!')</script>");
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('您上传的文件太大了!!')</script>");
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
        Response.Redirect("N25_Basicl_Student.aspx");
    }
}
