/*
 * Shows the result of one practice attempt. On the first request it reads a user id from
 * OnLineTest_quanxian.GetUser and looks up TeaName and TeaItemNo in N25_Teachar_Basic. It then
 * runs aggregate queries over N25_user_Practice, filtered by that user, the planid query value and
 * the examkey query value (matched against pra_cishu), to fill the score, pass state and count
 * labels. On postbacks nothing is reloaded, so the labels keep their values through view state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using DataBase;

public partial class _tbl_Practice_result : System.Web.UI.Page
{

    DataBase.SqlServer db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
    protected void Page_Load(object sender, EventArgs e)
    {
        // Buffering, an expiry in the past and no-cache make the browser fetch a fresh result
        // instead of showing a stored copy.
        Response.Buffer = true;
        Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
       
      
        if (!IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString();
 
        
        
        OnLineTest_quanxian.GetUser u = new OnLineTest_quanxian.GetUser();
        
        // Kept in view state because every query below filters on it.
        ViewState["userid"] = u.UserId;
        
        
     
       
        
        DataTable dt = db.DataTable("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" + ViewState["userid"].ToString() + "'");
        if (dt.Rows.Count > 0)
        {
            ViewState["xm"]=dt.Rows[0]["TeaName"].ToString();
            ViewState["username"]=dt.Rows[0]["TeaItemNo"].ToString();
        }

        // SUM over no matching rows gives NULL, which arrives as an empty string, and the check
        // below turns that into a score of 0. Single quotes in planid and examkey are doubled so
        // each value stays inside its quoted literal.
        DataTable dt2 = db.DataTable("select sum(pra_static) as score,count(pp_id) as tishu ,(select count(pp_id) as tishu_true  from N25_user_Practice where pra_User_id='" + ViewState["userid"].ToString() + "' and pra_PlanId='" + Request["planid"].ToString().Replace("'", "''") + "' and pra_cishu='" + Request["examkey"].ToString().Replace("'", "''") + "' and pra_static>0) as tishu_true   from N25_user_Practice where pra_User_id='" + ViewState["userid"].ToString() + "' and pra_PlanId='" + Request["planid"].ToString().Replace("'", "''") + "' and pra_cishu='" + Request["examkey"].ToString().Replace("'", "''") + "'");
        float score = 0;
        if (dt2.Rows[0]["score"].ToString() != "")
        {
            score = float.Parse(dt2.Rows[0]["score"].ToString());
        }
        // F2 keeps two decimals, so 7.5 shows as 7.50.
        Q_POINT.Text = score.ToString("F2");
        // The test is inclusive: a score of 60 against a passpoint of 60 counts as passed.
        if (score >= float.Parse(Request["passpoint"].ToString()))
        {
            ISUNPASS.Text = "通过";
        }
        else
        {
            ISUNPASS.Text = "未通过";
        }
        Q_NUM.Text = dt2.Rows[0]["tishu"].ToString();

        // Correct means pra_static above zero and wrong (next query) means exactly zero, so rows
        // with any other value fall in neither count.
        dt2 = db.DataTable("select count(pp_id) as tishu_true  from N25_user_Practice where pra_User_id='" + ViewState["userid"].ToString() + "' and pra_PlanId='" + Request["planid"].ToString().Replace("'", "''") + "' and pra_cishu='" + Request["examkey"].ToString().Replace("'", "''") + "' and pra_static>0 ");
        Q_ANSWER_CORRECT.Text = dt2.Rows[0]["tishu_true"].ToString();

        dt2 = db.DataTable("select count(pp_id) as tishu_flase  from N25_user_Practice where pra_User_id='" + ViewState["userid"].ToString() + "' and pra_PlanId='" + Request["planid"].ToString().Replace("'", "''") + "' and pra_cishu='" + Request["examkey"].ToString().Replace("'", "''") + "' and pra_static=0 ");
        Q_ANSWER_ERROR.Text = dt2.Rows[0]["tishu_flase"].ToString();

        // A NULL pra_answer matches neither this test nor the = '' test below, so such rows are in
        // neither the answered nor the unanswered count.
        dt2 = db.DataTable("select count(pp_id) as answer_num  from N25_user_Practice where pra_User_id='" + ViewState["userid"].ToString() + "' and pra_PlanId='" + Request["planid"].ToString().Replace("'", "''") + "' and pra_cishu='" + Request["examkey"].ToString().Replace("'", "''") + "' and pra_answer!='' ");
        Q_ANSWER_NUM.Text = dt2.Rows[0]["answer_num"].ToString();


        dt2 = db.DataTable("select count(pp_id) as answer_null  from N25_user_Practice where pra_User_id='" + ViewState["userid"].ToString() + "' and pra_PlanId='" + Request["planid"].ToString().Replace("'", "''") + "' and pra_cishu='" + Request["examkey"].ToString().Replace("'", "''") + "' and pra_answer='' ");
        Q_ANSWER_NULL.Text = dt2.Rows[0]["answer_null"].ToString();
    }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        string ret = Request["return"].ToString();
        // Only well-formed relative addresses go on to the redirect. One that starts with // or
        // contains a backslash ends the handler with no redirect. For example, return=list.aspx
        // with page=3 leads to list.aspx?page=3.
        if (!Uri.IsWellFormedUriString(ret, UriKind.Relative) || ret.StartsWith("//") || ret.Contains("\\")) return;
        Response.Redirect(ret + "?page="+Request["page"].ToString());
    }
}
