/*
 * Lets the signed-in user pick recipients from a tree and save a message to N25_User_Email as a
 * draft, a sent message or a saved copy. On first load, Page_Load stores the user id in ViewState
 * and fills TreeView1 from that user's N25_User_EmaType rows. Button7 turns the checked nodes into
 * teacher names in TextBox1 and a comma-terminated id list in h1. Button2 and Button4 check the
 * fields, then insert one row per id in h1 in a single ExecuteSql call. They differ only in the
 * E_Statice value and the page they redirect to.
 */
using System;
using System.Web.SessionState;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;
using OnLineTest_quanxian;
using OnLineTest_BLL;
using DataBase;
using OnLineTest_Model;

public partial class Email_N25_User_Email_add : System.Web.UI.Page
{
    OnLineTest_Model.N25_User_Email model = new OnLineTest_Model.N25_User_Email();
    OnLineTest_BLL.N25_User_Email BLL = new OnLineTest_BLL.N25_User_Email();
    /// <summary>
    /// Shared by every handler on this page: the tree query, the teacher-name lookups and the
    /// batched inserts.
    /// </summary>
    SqlServer db = new SqlServer("connStr[SOLLAZO_School]");
    quanxian ff = new quanxian();
	
	

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
            quanxian.start_index_subpage1();
            GetUser gu = new GetUser();
            // Kept in ViewState because the click handlers run on postbacks, where this block is
            // skipped. Button2 and Button4 read it as the sender id (@t5).
            ViewState["userid"] = gu._UserId;

            DataTable DT = db.DataTable("select * from N25_User_EmaType where Ema_userid='" + ViewState["userid"].ToString() + "' ");
            // Fills TreeView1 from DT. Button7 later reads the nodes the user has checked.
            ff.CreateTree_N25_User_Ema_SQ(0, null, DT, TreeView1, this.Page);

            
        }
    }




    protected void LinkButton2_Click1(object sender, EventArgs e)
    {
        // Runs the client function select_open1 through UpdatePanel1, passing the client ids of
        // the form and of hf, the field whose value is saved as the attachment list.
        FastPaging.ExeScript(this.Page, UpdatePanel1, "select_open1('" + form1.ClientID + "','" + hf.ClientID + "','" + hf.ClientID + "');");
    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        StringBuilder id = new StringBuilder();
        StringBuilder Name = new StringBuilder();
        for (int i = 0; i < TreeView1.CheckedNodes.Count; i++)
        {
            if (TreeView1.CheckedNodes[i].Checked)
            {
                // A checked node is used only if its value matches a TeaId. Nodes with no matching
                // teacher add nothing to the name or id lists.
                DataTable DT_order1 = db.DataTable("select top 1 TeaName from  N25_Teachar_Basic where TeaId='" + TreeView1.CheckedNodes[i].Value.Replace("'", "''") + "'");
                if (DT_order1.Rows.Count>0)
                {
                    // Putting a comma in front means every stored id sits between two commas. For
                    // example, id "12,5," becomes ",12,5,". Checking node 2 looks for ",2,", finds
                    // nothing and appends it. Checking node 5 finds ",5," and skips it.
                    if (("," + id.ToString()).IndexOf("," + TreeView1.CheckedNodes[i].Value + ",") == -1)
                    {
                        Name.Append(DT_order1.Rows[0]["TeaName"].ToString() + ",");
                        id.Append(TreeView1.CheckedNodes[i].Value + ",");
                    }
                }
                
            }
        }
        // If no teacher was selected, TextBox1 and h1 keep their earlier values.
        if (Name.Length>0)
        {
            // Only the display names lose their trailing comma. h1 keeps it, and the insert loops
            // depend on that.
            TextBox1.Text = Name.ToString().Substring(0, Name.Length - 1);
            h1.Value = id.ToString();
        }
        // Closes the selection dialog in the browser once the fields are filled.
        FastPaging.ExeScript(this.Page, UpdatePanel5, "$('#div_4').dialog('close');delChkTitle();");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string msg = "";
        // Messages are added together so the user sees every missing field in one alert.
        if (h1.Value == "")
        {
            msg += "请选择收件人!!";
        }
        if (TextBox2.Text == "")
        {
            msg += "请输入消息标题!!";
        }
        if (FCKeditor1.Value == "")
        {
            msg += "请输入消息内容!!";
        }
        if (msg == "")
        {
            List<SqlServerPara2> ls_song = new List<SqlServerPara2>();
            List<string> ls_sql = new List<string>();

            // Because h1 always ends with a comma, Split leaves an empty last element that the -1
            // skips. For example, "12,5," splits into "12", "5" and "", so rows are built only for
            // i = 0 and 1.
            for (int i = 0; i < h1.Value.Split(',').Length - 1; i++)
            {
                List<SqlParameter2> ls = new List<SqlParameter2>();
                StringBuilder strSql = new StringBuilder();

                strSql.Append(
                    "insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(");
                strSql.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8) ; ");

                ls.Add(new SqlParameter2("@t1", DataBase.utils.CheckStr(h1.Value.Split(',')[i].ToString()), SqlDbType.Int, "0"));
                ls.Add(new SqlParameter2("@t2", DataBase.utils.CheckStr(TextBox2.Text), SqlDbType.VarChar, "0"));
                // The body is stored HTML-encoded. The detail page reverses this with HtmlDecode
                // before showing it.
                ls.Add(new SqlParameter2("@t3", Server.HtmlEncode(FCKeditor1.Value), SqlDbType.Text, "0"));
                ls.Add(new SqlParameter2("@t4", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime, "0"));
                ls.Add(new SqlParameter2("@t5", ViewState["userid"].ToString(), SqlDbType.Int, "0"));
                // hf holds the attachment list. The detail page reads it back as colon-separated
                // file names under the upload folder.
                ls.Add(new SqlParameter2("@t6", DataBase.utils.CheckStr(hf.Value), SqlDbType.NVarChar, "0"));
                // This handler always writes status "2". Button4 writes "0" or "1", depending on
                // CheckBox1.
                ls.Add(new SqlParameter2("@t7", "2", SqlDbType.NVarChar, "0"));
                ls.Add(new SqlParameter2("@t8", "0", SqlDbType.Int, "0"));
                ls_song.Add(new SqlServerPara2(strSql.ToString(), ls));
            }
            // All recipient rows go to the database in one call. If it returns false, no script is
            // sent and the page stays as it is.
            bool result_bool = db.ExecuteSql(ls_song);
            if (result_bool)
            {
                FastPaging.ExeScript(this.Page, UpdatePanel3, "alert('邮件已保存到草稿箱!!',0);window.location.href='N25_User_Email_caogao.aspx'");
            }
        }
        else
        {
            // On a validation failure, show_fujian is called with fujian.Value before the alert,
            // and nothing is written.
            FastPaging.ExeScript(this.Page, UpdatePanel3, "show_fujian( '" + fujian.Value + "');alert('" + msg + "!!');");
        }
    }


    protected void Button3_Click(object sender, EventArgs e)
    {
        string ret = Request["return"];
        // The return target is used only if it is a well-formed relative URI that does not start
        // with "//" and contains no backslash. For example, "list.aspx" with page=3 becomes
        // "list.aspx?page=3". Anything else goes to the default inbox page.
        if (ret != null && Uri.IsWellFormedUriString(ret, UriKind.Relative) && !ret.StartsWith("//") && ret.IndexOf('\\') == -1)
        {
            Response.Redirect(ret + "?page=" + Server.UrlEncode(Request["page"] ?? ""));
        }
        else
        {
            Response.Redirect("N25_User_Email.aspx");
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        string msg = "";
        if (h1.Value == "")
        {
            msg += "请选择收件人!!";
        }
        if (TextBox2.Text == "")
        {
            msg += "请输入消息标题!!";
        }
        if (FCKeditor1.Value == "")
        {
            msg += "请输入消息内容!!";
        }
        if (msg == "")
        {
            List<SqlServerPara2> ls_song = new List<SqlServerPara2>();
            List<string> ls_sql = new List<string>();

            // CheckBox1 selects the status written for every row ("0" if unchecked, "1" if
            // checked) and, after saving, which page the script opens.
            if (!CheckBox1.Checked)
            {
                for (int i = 0; i < h1.Value.Split(',').Length - 1; i++)
                {
                    List<SqlParameter2> ls = new List<SqlParameter2>();
                    StringBuilder strSql = new StringBuilder();

                    strSql.Append(
                        "insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(");
                    strSql.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8) ; ");

                    ls.Add(new SqlParameter2("@t1", DataBase.utils.CheckStr(h1.Value.Split(',')[i].ToString()), SqlDbType.Int, "0"));
                    ls.Add(new SqlParameter2("@t2", DataBase.utils.CheckStr(TextBox2.Text), SqlDbType.VarChar, "0"));
                    ls.Add(new SqlParameter2("@t3", Server.HtmlEncode(FCKeditor1.Value), SqlDbType.Text, "0"));
                    ls.Add(new SqlParameter2("@t4", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime, "0"));
                    ls.Add(new SqlParameter2("@t5", ViewState["userid"].ToString(), SqlDbType.Int, "0"));
                    ls.Add(new SqlParameter2("@t6", DataBase.utils.CheckStr(hf.Value), SqlDbType.NVarChar, "0"));
                    ls.Add(new SqlParameter2("@t7", "0", SqlDbType.NVarChar, "0"));
                    ls.Add(new SqlParameter2("@t8", "0", SqlDbType.Int, "0"));
                    ls_song.Add(new SqlServerPara2(strSql.ToString(), ls));
                }
            }
            else
            {
                for (int i = 0; i < h1.Value.Split(',').Length - 1; i++)
                {
                    List<SqlParameter2> ls = new List<SqlParameter2>();
                    StringBuilder strSql = new StringBuilder();

                    strSql.Append(
                        "insert into N25_User_Email(E_ReceiveId,E_Title,E_Context,E_DATE,E_SenderId,E_fujian,E_Statice,E_islook) values(");
                    strSql.Append("@t1,@t2,@t3,@t4, @t5,@t6,@t7,@t8) ; ");

                    ls.Add(new SqlParameter2("@t1", DataBase.utils.CheckStr(h1.Value.Split(',')[i].ToString()), SqlDbType.Int, "0"));
                    ls.Add(new SqlParameter2("@t2", DataBase.utils.CheckStr(TextBox2.Text), SqlDbType.VarChar, "0"));
                    ls.Add(new SqlParameter2("@t3", Server.HtmlEncode(FCKeditor1.Value), SqlDbType.Text, "0"));
                    ls.Add(new SqlParameter2("@t4", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SqlDbType.DateTime, "0"));
                    ls.Add(new SqlParameter2("@t5", ViewState["userid"].ToString(), SqlDbType.Int, "0"));
                    ls.Add(new SqlParameter2("@t6", DataBase.utils.CheckStr(hf.Value), SqlDbType.NVarChar, "0"));
                    ls.Add(new SqlParameter2("@t7", "1", SqlDbType.NVarChar, "0"));
                    ls.Add(new SqlParameter2("@t8", "0", SqlDbType.Int, "0"));
                    ls_song.Add(new SqlServerPara2(strSql.ToString(), ls));
                }
            }
            // As in Button2, every row is sent in one call. Nothing is shown when it returns
            // false.
            bool result_bool = db.ExecuteSql(ls_song);
            if (result_bool)
            {
                // This must match the branch at the insert loop so that the message and the page
                // it opens agree with the status that was written.
                if (!CheckBox1.Checked)
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel3, "alert('邮件发送成功!!',0);window.location.href='N25_User_Email.aspx'");
                    
                }
                else
                {
                    FastPaging.ExeScript(this.Page, UpdatePanel3, "alert('邮件已保存到发件箱!!',0);window.location.href='N25_User_Email_send.aspx'");
                
                }
            }
        }
        else
        {
            FastPaging.ExeScript(this.Page, UpdatePanel3, "show_fujian( '" + fujian.Value + "');alert('" + msg + "!!');");
        
        }
    
    }
}
