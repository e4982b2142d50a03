/*
 * Shows one exam attempt's result for the current user. It runs only on first load and only when
 * planid is present. The user id comes from GetUser and is kept in ViewState; the teacher name and
 * item number are looked up for it. Sum and count queries over N25_user_Answer, filtered by user,
 * planid and examkey, then fill the score, pass/fail, total, correct, wrong, answered and blank
 * labels. The button redirects to the query-string return address with the page number appended,
 * but only when IsLocalUrl accepts that address.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using OnLineTest_quanxian;
using DataBase;
public partial class _tbl_answer_result:System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Label Q_POINT;
    
    protected System.Web.UI.WebControls.Label ISUNPASS;
    
    protected System.Web.UI.WebControls.Label Q_NUM;
    
    protected System.Web.UI.WebControls.Label Q_ANSWER_CORRECT;
    
    protected System.Web.UI.WebControls.Label Q_ANSWER_ERROR;
    
    protected System.Web.UI.WebControls.Label Q_ANSWER_NUM;
    
    protected System.Web.UI.WebControls.Label Q_ANSWER_NULL;
    
    protected System.Web.UI.WebControls.Button Button2;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected System.Web.UI.WebControls.Label l2;
    
    private DataBase.SqlServer db = new DataBase.SqlServer ("connStr[SOLLAZO_School]");
    
    /// <summary>
    /// Doubles every single quote so the value can sit between quotes in the SQL text: a'b becomes
    /// a''b. Null passes through as null.
    /// </summary>
    private static string SqlText (string value)
    {
        return value == null ? null : value.Replace ("'", "''");
    }
    
    protected void Page_Load (Object sender, EventArgs e)
    {
        // Buffering, an expiry one day in the past and no-cache make the browser fetch the result
        // again each time rather than show a cached copy.
        Response.Buffer = true;
        Response.ExpiresAbsolute = System.DateTime.Now.AddDays (- 1);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
        // The labels are filled only on the first request; on a postback they keep their text from
        // view state.
        if ( ! IsPostBack)
        {
            l2.Text = OnLineTest_quanxian.outstr.tt.ToString ();
            if (Request ["planid"] != null)
            {
                OnLineTest_quanxian.GetUser Userinfo = new OnLineTest_quanxian.GetUser ();
                // The stored user id is the Ans_User_id filter in every query that follows.
                this.ViewState ["userid"] = Userinfo.UserId;
                DataTable table = db.DataTable (("select top 1 TeaName,TeaItemNo from N25_Teachar_Basic where TeaId='" 
                                + (this.ViewState ["userid"].ToString () + "'")));
                if ((table.Rows.Count > 0))
                {
                    this.ViewState ["xm"] = table.Rows [0]["TeaName"].ToString ();
                    this.ViewState ["username"] = table.Rows [0]["TeaItemNo"].ToString ();
                }
                // Returns the score sum, the row total tishu and, through a subquery, the count
                // with ans_static above 0; only score and tishu are read here. Request["examkey"]
                // and Request["passpoint"] must be present along with planid, because ToString on
                // a missing value throws.
                table = db.DataTable (("select sum(ans_static) as score,count(Ans_id) as tishu ,(select count(Ans_id) as tish" +
                                "u_true  from N25_user_Answer where Ans_User_id='" 
                                + (this.ViewState ["userid"].ToString () + ("' and Ans_PlanId='" 
                                + (SqlText (Request ["planid"].ToString ()) + ("' and Ans_cishu='" 
                                + (SqlText (Request ["examkey"].ToString ()) + ("' and ans_static>0) as tishu_true   from N25_user_Answer where Ans_Use" +
                                "r_id='" 
                                + (this.ViewState ["userid"].ToString () + ("' and Ans_PlanId='" 
                                + (SqlText (Request ["planid"].ToString ()) + ("' and Ans_cishu='" 
                                + (SqlText (Request ["examkey"].ToString ()) + "'")))))))))))));
                float point = 0;
                // With no matching rows SUM gives NULL, which converts to an empty string, so
                // point stays 0 and Q_POINT shows 0.00. Otherwise the sum is parsed: scores 2 and
                // 3.5 give 5.50.
                if ((table.Rows [0]["score"].ToString () != ""))
                {
                    point = float.Parse (table.Rows [0]["score"].ToString ());
                }
                Q_POINT.Text = point.ToString ("F2");
                // The comparison is inclusive: a score of 60 with passpoint 60 shows the passed
                // text.
                if ((point >= float.Parse (Request ["passpoint"].ToString ())))
                {
                    ISUNPASS.Text = "通过";
                }
                else
                {
                    ISUNPASS.Text = "未通过";
                }
                Q_NUM.Text = table.Rows [0]["tishu"].ToString ();
                // Correct means ans_static > 0 and wrong means ans_static = 0, so a row with a
                // negative ans_static is counted in Q_NUM but in neither of these labels.
                table = db.DataTable (("select count(Ans_id) as tishu_true  from N25_user_Answer where Ans_User_id" +
                                "='" 
                                + (this.ViewState ["userid"].ToString () + ("' and Ans_PlanId='" 
                                + (SqlText (Request ["planid"].ToString ()) + ("' and Ans_cishu='" 
                                + (SqlText (Request ["examkey"].ToString ()) + "' and ans_static>0 ")))))));
                Q_ANSWER_CORRECT.Text = table.Rows [0]["tishu_true"].ToString ();
                table = db.DataTable (("select count(Ans_id) as tishu_flase  from N25_user_Answer where Ans_User_i" +
                                "d='" 
                                + (this.ViewState ["userid"].ToString () + ("' and Ans_PlanId='" 
                                + (SqlText (Request ["planid"].ToString ()) + ("' and Ans_cishu='" 
                                + (SqlText (Request ["examkey"].ToString ()) + "' and ans_static=0 ")))))));
                Q_ANSWER_ERROR.Text = table.Rows [0]["tishu_flase"].ToString ();
                // Answered and blank compare Ans_answer with the empty string. A NULL Ans_answer
                // matches neither comparison in SQL, so such rows count in Q_NUM only.
                table = db.DataTable (("select count(Ans_id) as answer_num  from N25_user_Answer where Ans_User_id=" +
                                "'" 
                                + (this.ViewState ["userid"].ToString () + ("' and Ans_PlanId='" 
                                + (SqlText (Request ["planid"].ToString ()) + ("' and Ans_cishu='" 
                                + (SqlText (Request ["examkey"].ToString ()) + "' and Ans_answer!='' ")))))));
                Q_ANSWER_NUM.Text = table.Rows [0]["answer_num"].ToString ();
                table = db.DataTable (("select count(Ans_id) as answer_null  from N25_user_Answer where Ans_User_id" +
                                "='" 
                                + (this.ViewState ["userid"].ToString () + ("' and Ans_PlanId='" 
                                + (SqlText (Request ["planid"].ToString ()) + ("' and Ans_cishu='" 
                                + (SqlText (Request ["examkey"].ToString ()) + "' and Ans_answer='' ")))))));
                Q_ANSWER_NULL.Text = table.Rows [0]["answer_null"].ToString ();
            }
        }
    }
    protected void Button2_Click (object sender, EventArgs e)
    {
        // Request["return"] and Request["page"] must be present, since ToString on a missing value
        // throws. When IsLocalUrl rejects the address, the handler returns without redirecting and
        // the page re-renders.
        string returnUrl = Request["return"].ToString();
        if (!IsLocalUrl(returnUrl))
        {
            return;
        }
        Response.Redirect(returnUrl + "?page=" + Request["page"].ToString());
    }
    
    private bool IsLocalUrl (string url)
    {
        Uri target;
        // Resolves url against the current request address, so a relative path such as list.aspx
        // becomes absolute on the same host. An empty string or an address that cannot be resolved
        // returns false.
        if (string.IsNullOrEmpty(url) || !Uri.TryCreate(Request.Url, url, out target))
        {
            return false;
        }
        // Accepts only an http or https result whose host equals the request host, ignoring case;
        // another host or another scheme returns false.
        return (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
            && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
    }
}
