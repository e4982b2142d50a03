/*
 * Code-behind for a message compose page that opens an existing N25_User_Email row for the current
 * user and fills the form from it, then saves one new row per chosen recipient. Page_Load runs
 * only on the first request: it stores the user id in ViewState and fills h1 with comma-terminated
 * recipient ids, hf with colon-terminated attachment names and TreeView1 with recipients. Button7
 * replaces h1 and TextBox1 with the nodes checked in the tree. Button2 and Button4 validate the
 * form and insert rows from h1, hf and the stored user id; the value written to E_Statice depends
 * on the button and on CheckBox1.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class _N25_User_Email_modify : System.Web.UI.Page
{
    OnLineTest_Model.N25_User_Email model = new OnLineTest_Model.N25_User_Email();
    OnLineTest_BLL.N25_User_Email BLL = new OnLineTest_BLL.N25_User_Email();
    /// <summary>
    /// Shared by every handler for both reads and the batched inserts.
    /// </summary>
    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    /// <summary>
    /// Used only to build the recipient tree from the N25_User_EmaType rows.
    /// </summary>
    OnLineTest_quanxian.quanxian ff = new OnLineTest_quanxian.quanxian();
    protected void Page_Load(object sender, EventArgs e)
    {
        // All loading happens on the first GET, so the ViewState user id and the h1 and hf values
        // must come from this pass before any button handler runs.
        if (!this.IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            OnLineTest_quanxian.quanxian.start_index_subpage1();
            // Without an id there is no message to load, so the response stops here.
            if (Request["id"] == null)
            {
                Response.End();
            }
            var gu = new OnLineTest_quanxian.GetUser();
            // Kept in ViewState because the insert handlers read it as the sender id (@t5) on
            // later postbacks.
            this.ViewState["userid"] = gu._UserId;
            string s1 = "";
            s1 = Request["type"].ToString();
            DataBase.SqlParameter2[] byUser = { new DataBase.SqlParameter2("@uid", Convert.ToString(this.ViewState["userid"]), SqlDbType.NVarChar) };
            // Only "0" and "1" load a message; any other type leaves the form empty but still
            // builds the tree.
            if (s1 == "0")
            {
                // The @uid condition returns the row only if the current user sent or received it,
                // so another user's id yields no rows and an empty form.
                DataTable dr = db.DataTable(new DataBase.SqlServerPara2("select top 1 * from N25_User_Email left join N25_Teachar_Basic on TeaId=E_SenderId where Eid='" + Request["id"].ToString().Replace("'", "''") + "' and (E_SenderId=@uid or E_ReceiveId=@uid)", byUser));
                if (dr.Rows.Count > 0)
                {
                    // The original sender becomes the sole recipient, written with a trailing
                    // comma to match the format the insert loops split on.
                    h1.Value = dr.Rows[0]["E_SenderId"].ToString() + ",";
                    TextBox1.Text = dr.Rows[0]["TeaName"].ToString();
                    TextBox2.Text = "回复" + dr.Rows[0]["E_Title"].ToString();
                    // The old body is decoded because it was stored HTML-encoded, then followed by
                    // a separator line with the sender name and date.
                    FCKeditor1.Value = Server.HtmlDecode(dr.Rows[0]["E_Context"].ToString()) + "<br>=======================" + dr.Rows[0]["TeaName"].ToString() + "AT" + dr.Rows[0]["E_DATE"].ToString() + " 信息原文=======================";
                    if (dr.Rows[0]["E_fujian"].ToString() != "")
                    {
                        // The loop runs Split(':').Length - 1 times, because every stored name
                        // ends with a colon. For example, "a:b:" splits into three parts and the
                        // loop reads only "a" and "b".
                        for (int f = dr.Rows[0]["E_fujian"].ToString().Split(':').Length - 1, i = 0; i < f; i++)
                        {
                            string filepathStr = Server.MapPath("~/upload/" + dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString());
                            // Stored names whose file no longer exists are left out of both the
                            // list and hf.
                            if (File.Exists(filepathStr))
                            {
                                FileInfo fi = new FileInfo(filepathStr);
                                // Bytes are converted to KB and rounded to two decimals. Above
                                // 1000 KB the value is divided by 1000 and shown in MB; for
                                // example, 2,048,000 bytes gives 2000 KB, which shows as 2 MB.
                                double i2 = double.Parse(fi.Length.ToString())/ 1024;
                                i2 = Math.Round(i2 * 100) * 0.01;
                                string danwei = "KB";
                                if (i2 > 1000)
                                {
                                    i2 = Math.Round((i2 * 0.001) * 100) * 0.01;
                                    danwei = "MB";
                                }
                                // The shown name drops the first 17 characters of the stored name.
                                // The delete link passes the table index, the encoded stored name
                                // and the message id to the client function xmlsend.
                                dd1.InnerHtml = dd1.InnerHtml + "<table id='" + i + "'  border='0'><tr><td><img src='../images/atchm.gif'></td><td>" +
                                HttpUtility.HtmlEncode(dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString().Substring(17, dr.Rows[0]["E_fujian"].ToString().Split(':')[i].Length - 17)) + "  <span style='color: Green; font-size: 11;'>" + i2.ToString() + danwei + " </span></td><td> <a      onclick=xmlsend('" + i + "','" +
                                 HttpUtility.UrlEncode(dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString()) + "','" +
                                HttpUtility.UrlEncode(Request["id"].ToString()) +
                                  "','N25_Office2_Email','1') class='btn'  >删除</a></td></tr></table>";

                                // hf is rebuilt in the same colon-terminated format, so it can be
                                // saved unchanged as E_fujian.
                                hf.Value = hf.Value + dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString() + ":";
                            }

                        }
                    }
                }
            }
            else if (s1 == "1")
            {
                // Same access check as the reply branch. This branch copies title and body without
                // the reply prefix or quoted original.
                DataTable dr = db.DataTable(new DataBase.SqlServerPara2("select top 1 * from N25_User_Email left join N25_Teachar_Basic on TeaId=E_SenderId where Eid='" + Request["id"].ToString().Replace("'", "''") + "' and (E_SenderId=@uid or E_ReceiveId=@uid)", byUser));
                if (dr.Rows.Count > 0)
                {
                    h1.Value = dr.Rows[0]["E_SenderId"].ToString() + ",";
                    TextBox1.Text = dr.Rows[0]["TeaName"].ToString();
                    TextBox2.Text = dr.Rows[0]["E_Title"].ToString();
                    FCKeditor1.Value = Server.HtmlDecode(dr.Rows[0]["E_Context"].ToString());
                    if (dr.Rows[0]["E_fujian"].ToString() != "")
                    {
                        for (int f = dr.Rows[0]["E_fujian"].ToString().Split(':').Length - 1, i = 0; i < f; i++)
                        {
                            string filepathStr = Server.MapPath("~/upload/" + dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString());
                            if (File.Exists(filepathStr))
                            {
                                FileInfo fi = new FileInfo(filepathStr);
                                double i2 = double.Parse(fi.Length.ToString())/ 1024;
                                i2 = Math.Round(i2 * 100) * 0.01;
                                string danwei = "KB";
                                if (i2 > 1000)
                                {
                                    i2 = Math.Round((i2 * 0.001) * 100) * 0.01;
                                    danwei = "MB";
                                }
                                dd1.InnerHtml = dd1.InnerHtml + "<table id='" + i + "'  border='0'><tr><td><img src='../images/atchm.gif'></td><td>" +
                                HttpUtility.HtmlEncode(dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString().Substring(17, dr.Rows[0]["E_fujian"].ToString().Split(':')[i].Length - 17)) + "  <span style='color: Green; font-size: 11;'>" + i2.ToString() + danwei + " </span></td><td> <a      onclick=xmlsend('" + i + "','" +
                                 HttpUtility.UrlEncode(dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString()) + "','" +
                                HttpUtility.UrlEncode(Request["id"].ToString()) +
                                  "','N25_Office2_Email','1') class='btn'  >删除</a></td></tr></table>";

                                hf.Value = hf.Value + dr.Rows[0]["E_fujian"].ToString().Split(':')[i].ToString() + ":";
                            }

                        }
                    }
                }
            }

            DataTable dt = db.DataTable("select * from N25_User_EmaType ");

            // Builds the recipient tree from the type table, starting at 0; Button7 later reads
            // its checked nodes.
            ff.CreateTree_N25_User_Ema_SQ(0, null, dt, TreeView1, Page);

        }

    }




    protected void LinkButton2_Click1(object sender, EventArgs e)
    {
        // Runs the client function select_open1 with the form id and the attachment field id,
        // which is passed twice.
        DataBase.FastPaging.ExeScript(Page, UpdatePanel1, "select_open1('" +
            form1.ClientID + "','" + hf.ClientID + "','" + hf.ClientID + "');");
    }


    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder ss = new StringBuilder();
        StringBuilder sss = new StringBuilder();

        // Only checked nodes whose TeaId exists in N25_User_Basic... the N25_Teachar_Basic table
        // are added, and the comma-wrapped IndexOf test skips an id already collected.
        for (int i = 0; i < TreeView1.CheckedNodes.Count; i++)
        {
            if (TreeView1.CheckedNodes[i].Checked)
            {
                DataTable dt = db.DataTable("select top 1 TeaName from  N25_Teachar_Basic where TeaId='" + TreeView1.CheckedNodes[i].Value.Replace("'", "''") + "'");
                // Wrapping both sides in commas keeps id 1 from matching inside 11. For example,
                // with ss = "11," the test looks for ",1," in ",11," and finds none.
                if (dt.Rows.Count > 0 && ("," + ss.ToString()).IndexOf("," + TreeView1.CheckedNodes[i].Value + ",") == -1)
                {
                    sss.Append(dt.Rows[0]["TeaName"].ToString() + ",");
                    ss.Append(TreeView1.CheckedNodes[i].Value + ",");
                }
            }
        }
        // If no checked node matched, the earlier recipients in h1 and TextBox1 stay as they were.
        if (sss.Length > 0)
        {
            // The trailing comma is cut from the shown names only. h1 keeps it, because the insert
            // loops count on it.
            TextBox1.Text = sss.ToString().Substring(0, sss.Length - 1);
            h1.Value = ss.ToString();
        }
        // Closes the selection dialog on the client after the fields are updated.
        DataBase.FastPaging.ExeScript(Page, UpdatePanel5, "$('#div_4').dialog('close');delChkTitle();");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string mes = "";
        // The messages are concatenated, so one alert lists every missing field.
        if (h1.Value == "")
        {
            mes += "请选择收件人!!";
        }
        if (TextBox2.Text == "")
        {
            mes += "请输入消息标题!!";
        }
        if (FCKeditor1.Value == "")
        {
            mes += "请输入消息内容!!";
        }
        if (mes == "")
        {
            List<DataBase.SqlServerPara2> sqllist = new List<DataBase.SqlServerPara2>();

            // One insert per comma-terminated id in h1; for example, "5,9," gives two rows.
            for (int i = 0; i < h1.Value.Split(',').Length - 1; i++)
            {
                //给列表加入数据            
                List<DataBase.SqlParameter2> list = new List<DataBase.SqlParameter2>();
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(");
                sb.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8) ; ");
                list.Add(new DataBase.SqlParameter2("@t1", DataBase.utils.CheckStr(h1.Value.Split(',')[i].ToString()), SqlDbType.Int, "0"));
                list.Add(new DataBase.SqlParameter2("@t2", DataBase.utils.CheckStr(TextBox2.Text), SqlDbType.VarChar, "0"));
                // The body is stored HTML-encoded, and Page_Load decodes it when it loads the
                // message again.
                list.Add(new DataBase.SqlParameter2("@t3", Server.HtmlEncode(FCKeditor1.Value), SqlDbType.Text, "0"));
                // The time is sent as a formatted string but typed as DateTime.
                list.Add(new DataBase.SqlParameter2("@t4", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime, "0"));
                list.Add(new DataBase.SqlParameter2("@t5", this.ViewState["userid"].ToString(), SqlDbType.Int, "0"));
                list.Add(new DataBase.SqlParameter2("@t6", DataBase.utils.CheckStr(hf.Value), SqlDbType.NVarChar, "0"));
                // This button always writes E_Statice "2"; Button4 writes "0" or "1".
                list.Add(new DataBase.SqlParameter2("@t7", "2", SqlDbType.NVarChar, "0"));
                list.Add(new DataBase.SqlParameter2("@t8", "0", SqlDbType.Int, "0"));
                sqllist.Add(new DataBase.SqlServerPara2(sb.ToString(), list));
            }
            // All inserts go to the database in one ExecuteSql call. If it returns false, no
            // script runs and the page stays as it is.
            bool i1 = db.ExecuteSql(sqllist);
            if (i1)
            {
                DataBase.FastPaging.ExeScript(Page, UpdatePanel3, "alert('邮件已保存到草稿箱!!',0);window.location.href='N25_User_Email_caogao.aspx'");

            }
        }
        else
        {
            // On a validation failure the attachment list is restored on the client from fujian
            // before the alert shows.
            DataBase.FastPaging.ExeScript(Page, UpdatePanel3, "show_fujian( '" + fujian.Value + "');alert('" + mes + "!!');");

        }



    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string ret = Request["return"];
        // A return value that is empty, contains a colon, or starts with "//", "\" or "/\" is
        // replaced by N25_User_Email.aspx, so the redirect stays a relative page name.
        if (string.IsNullOrEmpty(ret) || ret.Contains(":") || ret.StartsWith("//") || ret.StartsWith("\\") || ret.StartsWith("/\\"))
        {
            ret = "N25_User_Email.aspx";
        }
        Response.Redirect(ret + "?page=" + (Request["page"] ?? ""));
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        string mes = "";
        if (h1.Value == "")
        {
            mes += "请选择收件人!!";
        }
        if (TextBox2.Text == "")
        {
            mes += "请输入消息标题!!";
        }
        if (FCKeditor1.Value == "")
        {
            mes += "请输入消息内容!!";
        }

        if (mes == "")
        {
            List<DataBase.SqlServerPara2> sqllist = new List<DataBase.SqlServerPara2>();
            // The two loops differ only in @t7: "0" when CheckBox1 is unchecked and "1" when it is
            // checked. The checkbox also chooses the page the browser goes to afterwards.
            if (!CheckBox1.Checked)
            {
                for (int i = 0; i < h1.Value.Split(',').Length - 1; i++)
                {
                    //给列表加入数据 
                    List<DataBase.SqlParameter2> list = new List<DataBase.SqlParameter2>();
                    StringBuilder sb = new StringBuilder();
                    sb.Append("insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(");
                    sb.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8) ; ");
                    list.Add(new DataBase.SqlParameter2("@t1", DataBase.utils.CheckStr(h1.Value.Split(',')[i].ToString()), SqlDbType.Int, "0"));
                    list.Add(new DataBase.SqlParameter2("@t2", DataBase.utils.CheckStr(TextBox2.Text), SqlDbType.VarChar, "0"));
                    // Unlike Button2, the body passes through CheckStr before it is HTML-encoded.
                    list.Add(new DataBase.SqlParameter2("@t3", HttpUtility.HtmlEncode(DataBase.utils.CheckStr(FCKeditor1.Value)), SqlDbType.Text, "0"));
                    list.Add(new DataBase.SqlParameter2("@t4", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime, "0"));
                    list.Add(new DataBase.SqlParameter2("@t5", this.ViewState["userid"].ToString(), SqlDbType.Int, "0"));
                    list.Add(new DataBase.SqlParameter2("@t6", DataBase.utils.CheckStr(hf.Value), SqlDbType.NVarChar, "0"));
                    list.Add(new DataBase.SqlParameter2("@t7", "0", SqlDbType.NVarChar, "0"));
                    list.Add(new DataBase.SqlParameter2("@t8", "0", SqlDbType.Int, "0"));
                    sqllist.Add(new DataBase.SqlServerPara2(sb.ToString(), list));

                }

            }
            else
            {
                for (int i = 0; i < h1.Value.Split(',').Length - 1; i++)
                {
                    //给列表加入数据 
                    List<DataBase.SqlParameter2> list = new List<DataBase.SqlParameter2>();
                    StringBuilder sb = new StringBuilder();
                    sb.Append("insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(");
                    sb.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8) ; ");
                    list.Add(new DataBase.SqlParameter2("@t1", DataBase.utils.CheckStr(h1.Value.Split(',')[i].ToString()), SqlDbType.Int, "0"));
                    list.Add(new DataBase.SqlParameter2("@t2", DataBase.utils.CheckStr(TextBox2.Text), SqlDbType.VarChar, "0"));
                    list.Add(new DataBase.SqlParameter2("@t3", HttpUtility.HtmlEncode(DataBase.utils.CheckStr(FCKeditor1.Value)), SqlDbType.Text, "0"));
                    list.Add(new DataBase.SqlParameter2("@t4", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime, "0"));
                    list.Add(new DataBase.SqlParameter2("@t5", this.ViewState["userid"].ToString(), SqlDbType.Int, "0"));
                    list.Add(new DataBase.SqlParameter2("@t6", DataBase.utils.CheckStr(hf.Value), SqlDbType.NVarChar, "0"));
                    list.Add(new DataBase.SqlParameter2("@t7", "1", SqlDbType.NVarChar, "0"));
                    list.Add(new DataBase.SqlParameter2("@t8", "0", SqlDbType.Int, "0"));
                    sqllist.Add(new DataBase.SqlServerPara2(sb.ToString(), list));
                }
            }

            bool i1 = db.ExecuteSql(sqllist);
            if (i1)
            {
                // CheckBox1 is read a second time to pick the confirmation text and the target
                // page that match the status just written.
                if (!CheckBox1.Checked)
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel3, "alert('邮件发送成功!!',0);window.location.href='N25_User_Email.aspx'");

                }
                else
                {
                    DataBase.FastPaging.ExeScript(Page, UpdatePanel3, "alert('邮件已保存到发件箱!!',0);window.location.href='N25_User_Email_send.aspx'");

                }
            }

        }
        else
        {
            DataBase.FastPaging.ExeScript(Page, UpdatePanel3, "show_fujian( '" + fujian.Value + "');alert('" + mes + "!!');");

        }
    }
}
