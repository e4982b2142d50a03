/*
 * Runs zhuce on a new system object on every load. Button1 reads an uploaded Excel stream into a
 * DataTable and shows it in GridView1, and Button3 sends a client alert showing system.time_begin
 * through UpdatePanel1.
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

using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using SqlDBOperate;
using Excel_Helper;
using AjaxControlToolkit;
using OnLineTest_quanxian;

public partial class _Default55 : System.Web.UI.Page
{

   private RSACryptoServiceProvider rsa;

   #region DAL数据层实例化
   SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
   N25_School ff = new N25_School ();
   #endregion
   protected void Page_Load(object sender, EventArgs e)
   {
       // There is no IsPostBack check, so this runs on the first request and again on every
       // postback.
       system ss = new system();
       ss.zhuce();

   }
   protected void Button1_Click(object sender, EventArgs e)
   {
       DataTable dt = Nopi_Excel.RenderDataTableFromExcel(FileUpload1.FileContent, 0, 0);
       GridView1.DataSource = dt;
       GridView1.DataBind();

       StringBuilder sb = new StringBuilder();

       Label1.Text = sb.ToString();
   }
 
   protected void Button3_Click(object sender, EventArgs e)
   {
       // The update panel is passed along with the script text so the alert is raised from a
       // partial postback.
       SqlDBOperate.FastPaging.ExeScript(this.Page, this.UpdatePanel1, "alert('" + OnLineTest_quanxian.system.time_begin.ToString() + "');");
   }
}
