/*
 * Edits one row of N25_Teachar_Basic chosen by the "id" request value. On the first request it
 * fills the department list and loads the teacher, joined to the department, into the form;
 * without an id the response ends. Button2 validates the form, checks that the item number is
 * unique among other teachers, and rewrites every column in one parameterized update. Button1
 * uploads a photo into ../photo/ and stores its path in the hidden txtTeaPhoto field, which
 * Button2 writes as TeaPhoto. A new photo is therefore recorded only when the form is saved.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SqlDBOperate;
using System.IO;
using System.Collections.Generic;


  public partial class _N25_Basicl_Teacher_Modify : System.Web.UI.Page
    {
        SqlDBOperate.SqlServer db = new SqlDBOperate.SqlServer("connStr[SOLLAZO_School]");
        SqlDBOperate.N25_School ffx = new N25_School();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Permission start-up for a subpage, run only on the first request.
                OnLineTest_quanxian.quanxian.start_index_subpage1();
                OnLineTest_quanxian.GetUser af = new OnLineTest_quanxian.GetUser();
                // The department list is filled before the stored TeaDepId is selected below, so
                // that value exists in the list.
                ffx.dlist_Depment(txtTeaDepId);
                // Without an id, Response.End stops the page and nothing is rendered.
                if (Request["id"] != null)
                {
                    // The left join still returns a teacher whose department row is missing. When
                    // no row matches, the form stays empty.
                    DataTable dt = db.DataTable("select * from N25_Teachar_Basic left join N25_Basic_Department on DepId=TeaDepId where TeaId='" + Request["id"].ToString().Replace("'", "''") + "'");
                    if (dt.Rows.Count > 0)
                    {
                        txtTeaItemNo.Text= dt.Rows[0]["TeaItemNo"].ToString();
                        txtTeaDepId.SelectedValue = dt.Rows[0]["TeaDepId"].ToString();
                        txtTeaPwd.Text= dt.Rows[0]["TeaPwd"].ToString();
                        txtTeaName.Text= dt.Rows[0]["TeaName"].ToString();
                        txtTeaSex.SelectedValue = dt.Rows[0]["TeaSex"].ToString();
                        // Dates are reformatted as short dates in the server's culture. An empty
                        // or null column turns into "" and makes DateTime.Parse throw.
                        txtTeaBirthDate.Text = DateTime.Parse(dt.Rows[0]["TeaBirthDate"].ToString()).ToShortDateString();
                        txtTeaNational.SelectedValue = dt.Rows[0]["TeaNational"].ToString();
                        txtTeaNative.Text = dt.Rows[0]["TeaNative"].ToString();
                        txtTeaPolitical.Text= dt.Rows[0]["TeaPolitical"].ToString();
                        txtTeaJoinDate.Text = DateTime.Parse(dt.Rows[0]["TeaJoinDate"].ToString()).ToShortDateString();
                        txtTeaEducation.SelectedValue = dt.Rows[0]["TeaEducation"].ToString();
                        txtTeaDegree.SelectedValue = dt.Rows[0]["TeaDegree"].ToString();
                        txtTeaGraduationSchool.Text = dt.Rows[0]["TeaGraduationSchool"].ToString();
                        txtTeaGraduationDate.Text= DateTime.Parse(dt.Rows[0]["TeaGraduationDate"].ToString()).ToShortDateString();
                        txtTeaJoinWork.Text= DateTime.Parse(dt.Rows[0]["TeaJoinWork"].ToString()).ToShortDateString();
                        txtTeaInSchoolDate.Text= DateTime.Parse(dt.Rows[0]["TeaInSchoolDate"].ToString()).ToShortDateString();
                        txtTeaProTecPosi.Text = dt.Rows[0]["TeaProTecPosi"].ToString();
                        txtTeaIdCard.Text = dt.Rows[0]["TeaIdCard"].ToString();
                        txtTeaFamily.Text = dt.Rows[0]["TeaFamily"].ToString();
                        txtTeaTel.Text = dt.Rows[0]["TeaTel"].ToString();
                        txtTeaPersonal.Text = dt.Rows[0]["TeaPersonal"].ToString();
                        txtTeaScientific.Text = dt.Rows[0]["TeaScientific"].ToString();
                        txtTeaStatus.SelectedValue = dt.Rows[0]["TeaStatus"].ToString();
                        // The current photo path is kept in the hidden field, so saving without a
                        // new upload keeps it.
                        txtTeaPhoto.Value = dt.Rows[0]["TeaPhoto"].ToString();
                        Image1.ImageUrl= dt.Rows[0]["TeaPhoto"].ToString();
                    }
                }
                else
                {
                    Response.End();
                }

            }

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            string info = "";
            if (txtTeaItemNo.Text == "")
            {
                info += "请输入教师职工号!!<br/>";
            }

            // The value "00" counts as no department chosen.
            if (txtTeaDepId.SelectedValue == "00")
            {
                info += "请选择部门!!<br/>";
            }
            if ( txtTeaPwd.Text == "")
            {
                info += "请输入密码!!<br/>";
            }
            if (txtTeaName.Text == "")
            {
                info += "请输入姓名!!<br/>";
            }

            // All messages are gathered first and shown together, joined by <br/>.
            if (info == "")
            {
                DataTable dt;
                int count;
                // The current TeaId is excluded, so keeping the teacher's own item number finds 0
                // matches and passes.
                dt = this.db.DataTable("select count(*) from N25_Teachar_Basic where TeaItemNo='" + txtTeaItemNo.Text.Replace("'", "''") + "' and TeaId!='"+ Request["id"].ToString().Replace("'", "''") + "' ");
                count = int.Parse(dt.Rows[0][0].ToString());
                if (count != 0)
                {
                    // The item number is encoded for JavaScript before it is placed inside the
                    // script string.
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('抱歉，职工号为" + HttpUtility.JavaScriptStringEncode(txtTeaItemNo.Text) + "的教师已存在!!')</script>");
                    return;
                }
                List<SqlServerPara> lstSql = new List<SqlServerPara>();
                StringBuilder S = new StringBuilder();
                // Every column is rewritten, and TeaDate is stamped with today's short date
                // string.
                S.Append("update  N25_Teachar_Basic set TeaItemNo=@TeaItemNo,TeaDepId=@TeaDepId,TeaPwd=@TeaPwd,TeaName=@TeaName,TeaSex=@TeaSex,TeaBirthDate=@TeaBirthDate,TeaNational=@TeaNational,TeaNative=@TeaNative,TeaPolitical=@TeaPolitical,TeaJoinDate=@TeaJoinDate,TeaEducation=@TeaEducation,TeaDegree=@TeaDegree,TeaGraduationSchool=@TeaGraduationSchool,TeaGraduationDate=@TeaGraduationDate,TeaJoinWork=@TeaJoinWork,TeaInSchoolDate=@TeaInSchoolDate,TeaProTecPosi=@TeaProTecPosi,TeaIdCard=@TeaIdCard,TeaFamily=@TeaFamily,TeaTel=@TeaTel,TeaPersonal=@TeaPersonal,TeaScientific=@TeaScientific,TeaStatus=@TeaStatus,TeaPhoto=@TeaPhoto,TeaDate=@TeaDate where TeaId=@TeaId");
                SqlServerPara sp = new SqlServerPara();
                SqlParameter[] parameters = {
                       new SqlParameter("@TeaItemNo",this.txtTeaItemNo.Text),
                       new SqlParameter("@TeaDepId",this.txtTeaDepId.SelectedValue),
                       new SqlParameter("@TeaPwd",this.txtTeaPwd.Text),
                       new SqlParameter("@TeaName",this.txtTeaName.Text),
                       new SqlParameter("@TeaSex",this.txtTeaSex.SelectedValue),
                       new SqlParameter("@TeaBirthDate",this.txtTeaBirthDate.Text),
                       new SqlParameter("@TeaNational",this.txtTeaNational.SelectedValue),
                       new SqlParameter("@TeaNative",this.txtTeaNative.Text),
                       new SqlParameter("@TeaPolitical",this.txtTeaPolitical.Text),
                       new SqlParameter("@TeaJoinDate",this.txtTeaJoinDate.Text),
                       new SqlParameter("@TeaEducation",this.txtTeaEducation.SelectedValue),
                       new SqlParameter("@TeaDegree",this.txtTeaDegree.SelectedValue),
                       new SqlParameter("@TeaGraduationSchool",this.txtTeaGraduationSchool.Text),
                       new SqlParameter("@TeaGraduationDate",this.txtTeaGraduationDate.Text),
                       new SqlParameter("@TeaJoinWork",this.txtTeaJoinWork.Text),
                       new SqlParameter("@TeaInSchoolDate",this.txtTeaInSchoolDate.Text),
                       new SqlParameter("@TeaProTecPosi",this.txtTeaProTecPosi.Text),
                       new SqlParameter("@TeaIdCard",this.txtTeaIdCard.Text),
                       new SqlParameter("@TeaFamily",this.txtTeaFamily.Text),
                       new SqlParameter("@TeaTel",this.txtTeaTel.Text),
                       new SqlParameter("@TeaPersonal",this.txtTeaPersonal.Text),
                       new SqlParameter("@TeaScientific",this.txtTeaScientific.Text),
                       new SqlParameter("@TeaStatus",this.txtTeaStatus.SelectedValue),
                       new SqlParameter("@TeaPhoto",this.txtTeaPhoto.Value),
                       new SqlParameter("@TeaDate",DateTime.Now.ToShortDateString()),
                       new SqlParameter("@TeaId",Request["id"].ToString())
                  };
                sp.sql = S.ToString();

                sp.para = parameters;
                lstSql.Add(sp);
                // location.replace swaps the current history entry for the list page. If
                // ExecuteSql returns false, no message is shown.
                if (this.db.ExecuteSql(lstSql))
                {
                    this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('修改成功!!');window.location.replace(\"N25_Basicl_Teacher.aspx\");</script>");
                    return;
                }
            }
            else
            {
                // Every script on this page uses the type string and key "dsf".
                // RegisterStartupScript keeps only the first registration for a given type and
                // key, so at most one message appears per request.
                this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>jAlert('" + info + "')</script>");
                return;
            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            Response.Redirect("N25_Basicl_Teacher.aspx");
        }

        /// <summary>
        /// Saves the file at once and previews it, but the database path changes only when Button2
        /// saves the form.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string str = "";
            if (FileUpload1.FileName != "")
            {
                string path = Server.MapPath("../photo/");
                // GetFileName drops any directory part sent with the client's file name.
                string fileName = System.IO.Path.GetFileName(FileUpload1.FileName);
                string encodedName = HttpUtility.JavaScriptStringEncode(fileName);
                str = System.IO.Path.GetExtension(fileName).ToString().ToLower();
                // The extension is lowercased first, so ".JPG" passes. IsInFolder confirms that
                // the combined path still resolves inside the photo folder.
                if ((str == ".gif" || str == ".jpg") && IsInFolder(path, path + fileName))
                {
                    // Existing files are never overwritten; the user must rename the file.
                    if (File.Exists(path + fileName))
                    {
                        this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + encodedName + "已存在请修改文件名!!!')</script>");
                    }
                    else
                    {
                        // The size limit is in bytes: a file of exactly 2,000,000 bytes is
                        // refused.
                        if (FileUpload1.FileContent.Length < 2000000)
                        {
                            FileUpload1.SaveAs(path + fileName);
                            // The app-relative "~/photo/" path is used for the preview and stored
                            // in the hidden field that Button2 writes to TeaPhoto.
                            Image1.ImageUrl = "~/photo/" + fileName;
                            txtTeaPhoto.Value = "~/photo/" + fileName;
                            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('文件" + encodedName + "上传成功!!!')</script>");
                        }
                        else
                        {
                            this.Page.ClientScript.RegisterStartupScript(typeof(string), "dsf", "<script>alert('您上传的文件太大了!!')</script>");
                        }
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

        /// <summary>
        /// Resolves both paths to full form and compares them by prefix, ignoring case. A separator
        /// is appended so a sibling folder such as "photos" cannot match "photo". A file name
        /// containing "..\x.jpg" resolves above the folder and returns false.
        /// </summary>
        private static bool IsInFolder(string folder, string file)
        {
            string baseDir = System.IO.Path.GetFullPath(folder);
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += System.IO.Path.DirectorySeparatorChar;
            }
            return System.IO.Path.GetFullPath(file).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

      
    }
