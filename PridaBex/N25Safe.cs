/*
 * Reads the logged-in user's identity from a cookie and, for teacher accounts, hides or shows page
 * controls according to permission rows in the school database. GetLoginSafe rejects requests
 * without the cookie, decodes its four values through utils.Deserialize, and writes back a fresh
 * copy with a 30-minute expiry, so every call extends the login. OnStart calls GetLoginSafe, lets
 * administrators through untouched, picks either the department or the per-teacher permission
 * table, and matches its rows against the current page's file name. Matched pages first hide every
 * control listed under the page's child permissions, then make visible the controls listed in the
 * rows granted to the user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Data;
using Sharing;
using Logic;
namespace PridaBex
{
    public class N25Safe
    {
        /// <summary>
        /// Hold the four values decoded from the login cookie; the properties below only read and
        /// write these fields.
        /// </summary>
        public string _Id;
        public string _User;
        public string _UserPwd;
        public string _UserType;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string User
        {
            get { return _User; }
            set{ _User=value;}
        }
        public string UserPwd
        {
            get { return _UserPwd; }
            set { _UserPwd = value; }
        }
        public string UserType
        {
            get { return _UserType; }
            set { _UserType = value; }
        }
        /// <summary>
        /// The cookie must carry User, UserPwd, UserType and Id entries; a missing entry yields
        /// null, and calling ToString on it throws a NullReferenceException.
        /// </summary>
        public static N25Safe GetLoginSafe()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["User@25175"];
            if (cookie == null)
            {
                HttpContext.Current.Response.Write("<script>window.alert('抱歉!用户未登陆，请先登陆.');window.top.location.href='/N25Login_Web/index.html';</script>");
                // Response.End aborts the request thread, so the null cookie is never dereferenced
                // below.
                HttpContext.Current.Response.End();
            }
            // Drops any cookies already queued on this response, so the refreshed login cookie
            // added below is sent in their place.
            HttpContext.Current.Response.Cookies.Clear();
            N25Safe n25s = new N25Safe();
            n25s.User = utils.Deserialize(cookie.Values["User"].ToString()).ToString();
            n25s.UserPwd = utils.Deserialize(cookie.Values["UserPwd"].ToString()).ToString();
            n25s.UserType = utils.Deserialize(cookie.Values["UserType"].ToString()).ToString();
            n25s.Id = utils.Deserialize(cookie.Values["Id"].ToString()).ToString();
            // A new cookie with the same name replaces the browser's copy, and its expiry is 30
            // minutes from now, so the login lapses after 30 minutes without a call to this
            // method.
            cookie = new HttpCookie("User@25175");
            cookie.Expires = DateTime.Now.AddMinutes(30);
            cookie.Values.Add("User", utils.Serialize(n25s.User));
            cookie.Values.Add("UserPwd", utils.Serialize(n25s.UserPwd));
            cookie.Values.Add("Id", utils.Serialize(n25s.Id));
            cookie.Values.Add("UserType", utils.Serialize(n25s.UserType));
            HttpContext.Current.Response.Cookies.Add(cookie);
            return n25s;
        }
        /// <summary>
        /// Only UserType "Teachar" is checked; every other type falls to default and the page keeps
        /// its designed visibility.
        /// </summary>
        public static void OnStart(System.Web.UI.Page Page)
        {
            bool IsTwoPermissions=true;
            IDb db = new DbFactory().DriverDb("SOLLAZO_School");
            N25Safe n25s = N25Safe.GetLoginSafe();
            switch (n25s.UserType)
            {
                case "Teachar":
                    // Parsing to long and back reduces Id to plain digits, e.g. "0042" becomes
                    // "42"; a non-numeric Id throws FormatException.
                    string TeaId = long.Parse(n25s.Id).ToString();
                    //首先判断是否系统管理员
                    String strSql = "Select TeaIsAdmin  from TORLETOR_Teachar_Basic where TeaId=" + TeaId;
                    DataTable dt = db.DataTable(strSql);
                    if (dt.Rows.Count > 0)
                    {
                        // An administrator skips every permission check and sees the page
                        // unchanged.
                        if (dt.Rows[0]["TeaIsAdmin"].ToString().Trim() == "True")
                        {
                            return;
                        }
                    }
                    SubFields Field=null;
                     bool[] PerType = new bool[2];
  
                    int Count = 0;
                    string PerStrSql="";
                    //判断权限类型
                    PerStrSql = "Select Count(1) from TORLETOR_Permissions_Dep where PerDepId=(Select TeaDepId from TORLETOR_Teachar_Basic where TeaId=" + TeaId + ")";
                    // Any permission rows for the teacher's department mark the teacher as
                    // department-based.
                    Count = db.Scalar(PerStrSql);
                    if (Count > 0)
                    {
                        PerType[0] = true;
                        PerType[1] = false;
                    }
                    PerStrSql = "Select Count(1) from TORLETOR_Permissions_Tea where PerTeaId=" + TeaId + "";
                    Count = db.Scalar(PerStrSql);
                    if (Count > 0)
                    {
                        PerType[1] = true;
                    }
                    // Per-teacher rows win whenever they exist: with 2 rows in the teacher table
                    // PerType[1] is true and the teacher query is used even if department rows
                    // also exist. IsTwoPermissions is always true, so the else branch tests
                    // PerType[1] == true.
                    if (PerType[1] == false)
                        {
                            PerStrSql = "Select * from TORLETOR_Permissions_Dep where PerPage like '%'+@PerPage+'%' And PerDepId=(Select TeaDepId from TORLETOR_Teachar_Basic where TeaId=" + TeaId + ") And PerIsShow=1";
                        }else if (PerType[1] == IsTwoPermissions)
                        {
                            PerStrSql = "Select * from TORLETOR_Permissions_Tea where PerPage like '%'+@PerPage+'%' And PerTeaId=" + TeaId + " And PerIsShow=1";
                        }
                    Field = new SubFields();
                    // The page key is the text after the last slash, e.g. "/Teach/ScoreList.aspx"
                    // gives "ScoreList.aspx", and the like pattern matches it anywhere inside
                    // PerPage.
                    Field.Add("PerPage", Page.Request.FilePath.Substring(Page.Request.FilePath.LastIndexOf("/") + 1), "nvarchar", "50");
                    dt = db.DataTable(PerStrSql, Field);
                    if (dt.Rows.Count <= 0)
                    {
                        utils.MessageBox("权限不够...", "权限提示", "抱歉!您的权限不能访问该页面,如果需要请联系管理员!", MessageBoxIco.Permissions);
                    }
                    else
                    {
                        //判断权限
                        string strParentId = dt.Rows[0]["PerId"].ToString();
                        // Only the first matched row's PerId is used as the parent; every control
                        // named in its child rows' comma-separated PerControls is hidden, and
                        // names FindControl cannot locate are skipped.
                        dt = db.DataTable("Select * from TORLETOR_Permissions_Basic where PerParentId=" + strParentId + "");
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["PerControls"].ToString().Trim() != "")
                            {
                                string[] Controls = dt.Rows[i]["PerControls"].ToString().Split(',');
                                for (int j = 0; j < Controls.Length; j++)
                                {
                                    string ControlName = Controls[j];
                                    System.Web.UI.Control control = Page.FindControl(ControlName.Trim());
                                    if (control != null)
                                    {
                                        control.Visible = false;
                                    }
                                }
                                
                            }
                        }
                         // For per-teacher users the query is replaced to fetch the teacher's own
                         // child rows under this page; for department users PerStrSql still holds
                         // the page query from above, so the controls listed on those department
                         // rows are the ones shown.
                         if (PerType[1] == IsTwoPermissions)
                         {
                             PerStrSql = "Select * from TORLETOR_Permissions_Tea where PerParentId in (Select PerId from TORLETOR_Permissions_Tea where PerPage like '%'+@PerPage+'%' And PerTeaId=" + TeaId + " And PerIsShow=1)  And PerTeaId=" + TeaId + "";
                         }
                        Field = new SubFields();
                        Field.Add("PerPage", Page.Request.FilePath.Substring(Page.Request.FilePath.LastIndexOf("/") + 1), "nvarchar", "50");
                        dt = db.DataTable(PerStrSql, Field);
                        // Showing runs after hiding, so a control hidden above and also listed
                        // here ends up visible.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["PerControls"].ToString().Trim() != "")
                            {
                                string[] Controls = dt.Rows[i]["PerControls"].ToString().Split(',');
                                for (int j = 0; j < Controls.Length; j++)
                                {
                                    string ControlName = Controls[j];
                                    System.Web.UI.Control control = Page.FindControl(ControlName.Trim());
                                    if (control != null)
                                    {
                                        control.Visible = true;
                                    }
                                }

                            }
                        }
                    }
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Always returns true, independent of the instance's fields.
        /// </summary>
        public bool IsReusable {
            get {
                return true;
            }
        }
    }
}
