/*
 * Shows one stored message: its date, the sender's teacher name, the title and the decoded body.
 * It lists the attachment files that exist in the upload folder, with their sizes, and binds them
 * to DataList2. A row is found only if the current user is its sender or its receiver.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using OnLineTest_quanxian;
using OnLineTest_BLL;
using DataBase;
using System.IO;


public partial class _N25_User_Email_detail : System.Web.UI.Page
{
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            quanxian.start_index_subpage1();
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            // With no id in the request, the response ends and nothing is shown.
            if (Request["id"] == null)
            {
                Response.End();
                return;
            }
            SqlParameter2[] byUser = { new SqlParameter2("@uid", Convert.ToString(new OnLineTest_quanxian.GetUser()._UserId), SqlDbType.NVarChar) };
            // If the id matches no row where the user is sender or receiver, no row is returned
            // and the labels stay empty.
            DataTable dt = db.DataTable(new SqlServerPara2("select top 1 * from N25_User_Email left join N25_Teachar_Basic on TeaId=E_SenderId  where Eid='" + Request["id"].ToString().Replace("'", "''") + "' and (E_SenderId=@uid or E_ReceiveId=@uid)", byUser));
            if (dt.Rows.Count > 0)
            {

                Label1.Text = DateTime.Parse(dt.Rows[0]["E_DATE"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                Label2.Text = dt.Rows[0]["TeaName"].ToString();
                Label3.Text = dt.Rows[0]["E_Title"].ToString();
                // Decodes the HTML-encoding applied when the message was saved, so the stored
                // markup is rendered.
                Literal1.Text = HttpUtility.HtmlDecode(dt.Rows[0]["E_Context"].ToString()) ;
                #region 附件列举
                string rootPath = "../upload";
                string folder = Server.MapPath(rootPath) + "\\";
                string folderR = "";
                string fullname = "";
                int a = 0;
                folderR = dt.Rows[0]["E_fujian"].ToString();
                if (folderR != "")
                {
                    // E_fujian ends with ':', so the last, empty piece is skipped. For example,
                    // "a:b:" gives three pieces and the loop checks two. The variable a counts
                    // only files that exist on disk.
                    for (int j = 0; j < folderR.Split(':').Length - 1; j++)
                    {
                        fullname = folderR.Split(':')[j].ToString();
                        if (System.IO.File.Exists(folder + fullname))
                        {
                            a++;
                        }
                    } int iCount = dt.Rows[0]["E_fujian"].ToString().Split(':').Length - 1;
                    Label4.Text = "附件：" + a.ToString() + "个";
                   
                    #region 下载附件
                    DataTable dt1 = new DataTable("dt_dry");
                    dt1.Columns.Add(new DataColumn("id", typeof(System.Int32)));
                    dt1.Columns.Add(new DataColumn("name", typeof(System.String)));
                    dt1.Columns.Add(new DataColumn("fullname", typeof(System.String)));
                    for (int i = 0; i < iCount; i++)
                    {
                        string filename = Server.MapPath("~/upload/" + dt.Rows[0]["E_fujian"].ToString().Split(':')[i]);
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(filename);
                            long filesize = fi.Length;
                            double kbsize = double.Parse(filesize.ToString());
                            // Converts bytes to KB, rounded to two decimals. For example, 2560
                            // bytes gives 2.5 KB. Values above 1000 KB switch to MB: 1536000 bytes
                            // is 1500 KB, which becomes 1.5 MB.
                            double fsize = System.Math.Round((kbsize / 1024 * 100)) * 0.01;
                            string type = "KB";
                            if (fsize > 1000)
                            {
                                fsize = System.Math.Round((fsize * 0.001 * 100)) * 0.01;
                                type = "MB";
                            }
                            DataRow dr = dt1.NewRow();
                            dr["id"] = i;
                            // The raw stored name is URL-encoded for use as the download key.
                            dr["name"] = HttpUtility.UrlEncode(dt.Rows[0]["E_fujian"].ToString().Split(':')[i]);
                            // The first 17 characters are dropped for display. A stored name
                            // shorter than 17 characters makes Substring throw.
                            dr["fullname"] = HttpUtility.HtmlEncode(dt.Rows[0]["E_fujian"].ToString().Split(':')[i].Substring(17, dt.Rows[0]["E_fujian"].ToString().Split(':')[i].Length - 17)) + " <span style='color: Green; font-size: 11;'>" + fsize + type + "</span>";
                            dt1.Rows.Add(dr);
                        }
                        else
                        {
                            // Hiding here is provisional. Visibility is set again after the loop,
                            // based on a.
                            Panel1.Visible = false;
                            Label4.Visible = false;
                        }
                        // Every stored name is added to the label, including names whose file is
                        // missing.
                        Label4.Text = Label4.Text + " <img src='../images/atchm.gif' />(" + HttpUtility.HtmlEncode(dt.Rows[0]["E_fujian"].ToString().Split(':')[i].Substring(17, dt.Rows[0]["E_fujian"].ToString().Split(':')[i].Length - 17)) + ")";


                    }
                    DataList2.DataSource = dt1;
                    DataList2.DataBind();
                    Label4.Visible = true;
                    fujian.Text = "附件( " + a.ToString() + " 个)";
                    // Final visibility depends only on whether at least one attachment file
                    // exists.
                    if (a > 0)
                    {
                        Panel1.Visible = true;
                        Label4.Visible = true;
                    }
                    else
                    {
                        Panel1.Visible = false;
                        Label4.Visible = false;
                    }
                    #endregion
                }
                else
                {
                    Panel1.Visible = false;
                    Label4.Visible = false;
                }

                #endregion
            }
        }
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ret = Request["return"];
        // An invalid or missing return value leaves the user on this page instead of redirecting.
        if (ret == null || !Uri.IsWellFormedUriString(ret, UriKind.Relative) || ret.StartsWith("//") || ret.StartsWith("/\\"))
        {
            return;
        }
        Response.Redirect(ret + "?page=" + HttpUtility.UrlEncode(Request["page"] ?? ""));
    }

   
}
