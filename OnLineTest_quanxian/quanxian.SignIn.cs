using System;
using DataBase;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web.UI.HtmlControls;
using System.Xml;


namespace OnLineTest_quanxian
{
  public partial class quanxian
    {

        /// <summary>
        /// 登入系统
        /// </summary>
      public static void Init1()
      {
          // dt stays null until one of the two account-kind branches below runs its query.
          DataTable dt = null;
          // A new DataBase.SqlServer helper is built on each call, from the same connection-string
          // key that the page checks below use.
          DataBase.SqlServer SqlDatabase = new DataBase.SqlServer("connStr[SOLLAZO_School]");
          // The current handler is cast to Page with as. Every control lookup and response call
          // below goes through it, so this method must run inside a Page's request.
          Page Pg = HttpContext.Current.Handler as Page;
          HttpContext context = HttpContext.Current;
          // FindControl on the page searches the page's own naming container. The IDs user_name,
          // user_password, user_type, UpdatePanel1 and CheckBox1 must therefore be reachable from
          // the page itself and not sit inside another naming container.
          TextBox txtName = Pg.FindControl("user_name") as TextBox;
          TextBox txtPassWord = Pg.FindControl("user_password") as TextBox;
          DropDownList ddlUserType = Pg.FindControl("user_type") as DropDownList;
          System.Web.UI.UpdatePanel ScriptPanel = Pg.FindControl("UpdatePanel1") as System.Web.UI.UpdatePanel;

          CheckBox CheckBox1 = Pg.FindControl("CheckBox1") as CheckBox;
          // cooktime is a lifetime in seconds, and 0 means no fixed expiry is set.
          int cooktime=0; 
     if(CheckBox1.Checked== true )
     {  
          // 72000 seconds is 20 hours. With the box ticked, all four cookies written below expire
          // 20 hours after sign-in.
          cooktime = 72000;
      }
      else
      {
          cooktime = 0;
      }
          // Without 记住我 the cookies last for the browser session.
          System.DateTime cookieExpires = cooktime > 0 ? System.DateTime.Now.AddSeconds(cooktime) : System.DateTime.MinValue;



          // The drop-down value picks the account kind. Value "1" looks for Tea_type=1 rows, and
          // value "2" looks for Tea_type=0 rows. Any other value matches neither branch, so no
          // query runs and no script is sent back.
          if (ddlUserType.SelectedValue == "1")
          {
              // The typed number and the typed password each pass through EscapeSqlLiteral before
              // being placed inside the quoted literals. The password text is compared directly
              // with the TeaPwd column.
              dt = SqlDatabase.DataTable("select * from N25_Teachar_Basic where  " +
           "  TeaItemNo='" + EscapeSqlLiteral(txtName.Text) + "' and TeaPwd='" + EscapeSqlLiteral(txtPassWord.Text) + "' and Tea_type=1 ");

              // Any matching row signs the user in. When several rows match, row 0 supplies TeaId
              // and TeaName.
              if (dt.Rows.Count > 0)
              {
                  // UserId carries the TeaId. Every page check below uses it to re-read Tea_type
                  // and to look up grants in N25_User_Manage.
                  HttpCookie UserId = new HttpCookie("UserId");
                  UserId.Value = dt.Rows[0]["TeaId"].ToString();
                  // All four cookies share cookieExpires, so they expire together.
                  UserId.Expires = cookieExpires;
                  HttpCookie Usertype = new HttpCookie("Usertype");
                  // Usertype "1" pairs with Tea_type 1. The page checks below only test whether
                  // this cookie exists; they take the account kind from the database, not from
                  // this value.
                  Usertype.Value = "1";
                  Usertype.Expires = cookieExpires;

                  HttpCookie UserName = new HttpCookie("UserName");
                  // The name is URL-encoded so that non-ASCII characters, such as Chinese names,
                  // fit in a cookie value. Code that reads it must URL-decode it.
                  UserName.Value = HttpUtility.UrlEncode(dt.Rows[0]["TeaName"].ToString());
                  UserName.Expires = cookieExpires;


                  Pg.Response.Cookies.Add(UserId);
                  Pg.Response.Cookies.Add(Usertype);
                  Pg.Response.Cookies.Add(UserName);
                  // SignedUser.Cookie builds a fourth cookie from the same id, type and expiry, so
                  // it lives exactly as long as the other three.
                  Pg.Response.Cookies.Add(SignedUser.Cookie(UserId.Value, Usertype.Value, cookieExpires));


                  // The cookies are already in this response when the browser receives this
                  // script. The script, passed to FastPaging.ExeScript with the UpdatePanel, then
                  // moves the browser to index.aspx.
                  FastPaging.ExeScript(Pg, ScriptPanel, "window.location.href='index.aspx';");

              }
              else
              {
                  // A failed lookup writes no cookies and sends back an alert plus a call to
                  // ffx(). The message is the same whether the number or the password was wrong.
                  FastPaging.ExeScript(Pg, ScriptPanel, "jAlert('输入的用户名或密码有误!!');ffx();");
              }
          }
          else if (ddlUserType.SelectedValue == "2")
          {
              // Same as the branch above, except it matches Tea_type=0 rows.
              dt = SqlDatabase.DataTable("select * from N25_Teachar_Basic where  " +
            "  TeaItemNO='" + EscapeSqlLiteral(txtName.Text) + "' and Teapwd='" + EscapeSqlLiteral(txtPassWord.Text) + "' and Tea_type=0 ");

              if (dt.Rows.Count > 0)
              {
                  HttpCookie UserId = new HttpCookie("UserId");
                  UserId.Value = dt.Rows[0]["TeaId"].ToString();
                  UserId.Expires = cookieExpires;
                  HttpCookie Usertype = new HttpCookie("Usertype");
                  // Usertype "2" pairs with Tea_type 0, so for this account kind the cookie value
                  // and the stored type differ.
                  Usertype.Value = "2";
                  Usertype.Expires = cookieExpires;

                  HttpCookie UserName = new HttpCookie("UserName");
                  UserName.Value = HttpUtility.UrlEncode(dt.Rows[0]["TeaName"].ToString());
                  UserName.Expires = cookieExpires;


                  Pg.Response.Cookies.Add(UserId);
                  Pg.Response.Cookies.Add(Usertype);
                  Pg.Response.Cookies.Add(UserName);
                  Pg.Response.Cookies.Add(SignedUser.Cookie(UserId.Value, Usertype.Value, cookieExpires));

                  FastPaging.ExeScript(Pg, ScriptPanel, "window.location.href='index.aspx';");
              }
              else
              {
                  FastPaging.ExeScript(Pg, ScriptPanel, "jAlert('输入的用户名或密码有误!!');ffx();");
              }
          }
      }

      /// <summary>
      /// 检查页面状态
      /// </summary>
      public static void start_index1()
      {
          // A fresh helper is built from the same connection-string key as in Init1.
          DataBase.SqlServer SqlDatabase = new DataBase.SqlServer("connStr[SOLLAZO_School]");
          Page Pg = HttpContext.Current.Handler as Page;
          DateTime time1 = DateTime.Now;
       
         

          // time2 starts as the current moment. If the file below exists but its date text comes
          // back empty, this value is kept, and the check further down passes because
          // DateTime.Today (midnight) is never later than now.
          DateTime time2 = DateTime.Now;
       
          // The file bin/josn.dll is read as an XML document here, not loaded as an assembly. If
          // it is absent, the expiry message is written and the response ends.
          if (File.Exists(Pg.Server.MapPath("~/bin") + "/josn.dll"))
          {
              XmlDocument xmlDOM = new XmlDocument();
              xmlDOM.Load(Pg.Server.MapPath("~/bin") + "/josn.dll");
              // SelectNodes("system") picks the root-level elements named system. The filepath
              // attribute of the first one is passed to DecrypStrByHash, and the result is parsed
              // as a date.
              XmlNodeList xmlNode = xmlDOM.SelectNodes("system");


              string time11 = "";

               // If there is no system element, Item(0) returns null; if the attribute is missing,
               // the indexer returns null. In either case the next member access throws, and the
               // request fails before the date check.
               time11 = SOLLAZO_unit.password.DecrypStrByHash(xmlNode.Item(0).Attributes["filepath"].Value);


              if (time11 != "")
              {
                  // DateTime.Parse uses the server's current culture, so the text must be in a
                  // format that culture accepts. Text it cannot read throws a FormatException.
                  time2 = System.DateTime.Parse(time11);
              }

          }
          else
          {
              Pg.Response.Write("抱歉,本软件您的试用期已到期，请购买完整版！！");
              // Response.End stops the request here (on .NET Framework ASP.NET it does so by
              // throwing ThreadAbortException), so none of the checks below run.
              Pg.Response.End(); 
          }

          //判断是否有授权
          if (DateTime.Today <= time2)
          {
              // The browser is sent to the login page only when both the UserId and Usertype
              // cookies are missing. If either one is present, the request goes on to the else
              // branch.
              if (Pg.Request.Cookies["UserId"] == null && Pg.Request.Cookies["Usertype"] == null)
              {
                  // This strips the application path and then the file name, which leaves the
                  // subfolder part. For example, with ApplicationPath "/app", the path
                  // "/app/admin/x.aspx" becomes "admin/x.aspx" and then "admin/", which is not
                  // empty. The path "/app/x.aspx" becomes "x.aspx" and then "", which is empty.
                  string tmp = Pg.Request.Path.Replace(Pg.Request.ApplicationPath + "/", "");
                  tmp = tmp.Replace(Path.GetFileName(Pg.Request.Path), "");


                  string login_url = "";
                  if (tmp != "")
                  {
                      // Response.Redirect resolves "~/" against the application root, so pages in
                      // subfolders still reach the login page at the root.
                      login_url = "~/index_login.aspx";
                  }
                  else
                  {
                      // At the root, the plain relative name points to the same folder.
                      login_url = "index_login.aspx";
                  }
                  // Response.Redirect with a single argument also ends the response, so nothing
                  // after it runs for this request.
                  Pg.Response.Redirect(login_url);
              }
              else
              {

                  // Only the file name is kept, so "/app/admin/x.aspx" gives "x.aspx" and the
                  // folder plays no part in the permission match.
                  string pagename = Path.GetFileName(Pg.Request.Path);//获取文件名;
                  // The two frame pages and index.aspx load for any signed-in user without a
                  // permission lookup.
                  if (pagename != "leftframe.aspx" && pagename != "mainframe.aspx" && pagename != "index.aspx")
                  {
                      string type = "";
                      // Tea_type is re-read for the cookie's UserId. If no row matches, type stays
                      // empty, neither branch below runs, and the page is shown unchanged.
                      DataTable dtid = SqlDatabase.DataTable("select Tea_type from N25_Teachar_Basic  where TeaId='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "' ");
                      if (dtid.Rows.Count > 0)
                      {
                          type = dtid.Rows[0][0].ToString();
                      }

                      // Tea_type 0 accounts (signed in through user_type "2") need an
                      // N25_User_Manage grant for the page's menu row.
                      if (type == "0")
                      {

                          // charindex(name, page) != 0 is a substring test: the page column only
                          // has to contain the file name, so 'x.aspx' also matches 'list_x.aspx'.
                          // Because the outer query uses =, SQL Server needs that subquery to
                          // return at most one row. The grant is joined on user_partid here, while
                          // the button grants below are joined on user_page.
                          DataTable dt = SqlDatabase.DataTable("select * from   quanxian  inner join N25_User_Manage on user_partid=menuID   where menuID=(select menuID from quanxian    where charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 )  and  user_teaid='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "' ");
                          if (dt.Rows.Count > 0)
                          {
                              #region 这里表示可以打开但是 可能某些只允许部分功能，所以先屏蔽其他按钮
                              // Child rows of the page's menu (menuParentID equal to its menuID)
                              // name, in menubutton, controls that need their own grant. Each of
                              // them is hidden first.
                              DataTable dt_P = SqlDatabase.DataTable(" select menubutton from  quanxian   where menuParentID= (select menuID from quanxian where  charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 ) ");
                              if (dt_P.Rows.Count > 0)
                              {
                                  for (int i = 0; i < dt_P.Rows.Count; i++)
                                  {
                                      // This hides every control in the page's tree whose ID
                                      // equals this menubutton value. HTML server controls are
                                      // disabled instead of hidden.
                                      SetControlsVisible(Pg, ControlNameEnum.All, false, dt_P.Rows[i]["menubutton"].ToString());
                                  }
                              }
                              #endregion



                              // Each child row the user holds a grant for, joined on user_page, is
                              // then shown again. The order matters: hiding all first and then
                              // re-showing the granted ones leaves only the ungranted controls
                              // hidden. Swapping the two loops would hide everything.
                              DataTable dtnoadmin = SqlDatabase.DataTable("select * from  quanxian inner join  N25_User_Manage on user_page=menuID  where menuParentID= (select menuID from quanxian where  charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 ) and user_teaid='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "'");
                              if (dtnoadmin.Rows.Count > 0)
                              {
                                  for (int i = 0; i < dtnoadmin.Rows.Count; i++)
                                  {

                                      SetControlsVisible(Pg, ControlNameEnum.All, true, dtnoadmin.Rows[i]["menubutton"].ToString());
                                  }


                              }
                          }
                          else
                          {
                              // Without a grant, the refusal text is written and the request ends
                              // right after it.
                              Pg.Response.Write("抱歉,你无权访问此页面！！");
                              Pg.Response.End();
                          }
                      }
                      else if (type == "1")
                      {
                          // Tea_type 1 accounts need no grant. The page only has to be registered
                          // in quanxian, found by the same substring test.
                          DataTable dt = SqlDatabase.DataTable("select * from   quanxian     where menuID=(select menuID from quanxian    where charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 )  ");

                          if (dt.Rows.Count > 0)
                          {
                              // Sets Visible to true on every supported web control in the tree,
                              // and clears Disabled on the HTML inputs, text areas, buttons,
                              // checkboxes and selects.
                              SetControlsVisible(Pg, ControlNameEnum.All, true);
                          }
                          else
                          {
                              Pg.Response.Write("抱歉,你无权访问此页面！！");
                              Pg.Response.End();
                          }




                      }

                  }
              }
          }
          else
          {
              // This runs when the date read from the file is earlier than today. If the parsed
              // value is midnight of day D, requests on day D still pass, because Today equals
              // that midnight; from day D+1 on they end here.
              Pg.Response.Write("抱歉,本软件您的试用期已到期，请购买完整版！！");
              Pg.Response.End(); 
              
          }

      }

      //当前用户权限检测
      public static void start_index_subpage1()
      {

          // Unlike start_index1, this check has no date test and no exempt page names, so it
          // applies to every page that calls it.
          DataBase.SqlServer SqlDatabase = new DataBase.SqlServer("connStr[SOLLAZO_School]");
         Page Pg = HttpContext.Current.Handler as Page;

      // The same login redirect as in start_index1, including the same subfolder test for the
      // login URL.
      if (Pg.Request.Cookies["UserId"] == null && Pg.Request.Cookies["Usertype"] == null)
      {
          string tmp = Pg.Request.Path.Replace(Pg.Request.ApplicationPath + "/", "");
                  tmp = tmp.Replace(Path.GetFileName(Pg.Request.Path), "");


                  string login_url = "";
                  if (tmp != "")
                  {
                      login_url = "~/index_login.aspx";
                  }
                  else
                  {
                      login_url = "index_login.aspx";
                  }
                  Pg.Response.Redirect(login_url);
      }
      else
      {

          // The permission match uses only the file name, without its folder.
          string pagename = Path.GetFileName(Pg.Request.Path);//获取文件名;
          string type = "";


          // If no row matches the cookie's UserId, type stays empty, both branches are skipped,
          // and the page loads unchanged.
          DataTable dtid = SqlDatabase.DataTable("select Tea_type from N25_Teachar_Basic  where TeaId='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "' ");
          if (dtid.Rows.Count > 0)
          {
              type = dtid.Rows[0][0].ToString();
          }



          if (type == "0")
          {
              #region 这里表示可以打开但是 可能某些只允许部分功能，所以先屏蔽其他按钮
              // Here the menubutton values come from the rows matched by the page name themselves,
              // not from their children. Every matching row's control is hidden first, since the
              // substring test can match several pages.
              DataTable dt_P = SqlDatabase.DataTable("select * from quanxian where charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 ;");
              if (dt_P.Rows.Count > 0)
              {
                  for (int i = 0; i < dt_P.Rows.Count; i++)
                  {
                      SetControlsVisible(Pg, ControlNameEnum.All, false, dt_P.Rows[i]["menubutton"].ToString());
                  }
              }
              #endregion
              // "in (...)" accepts several matching menu rows, unlike the = form in start_index1.
              // Grants are joined on user_page, and each granted row's menubutton control is shown
              // again. A page with no grant is refused even though its controls were already
              // hidden.
              DataTable dt = SqlDatabase.DataTable("select * from   quanxian  inner join N25_User_Manage on user_page=menuID   where menuID in(select menuID from quanxian    where   charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 )  and  user_teaid='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "' ");
              if (dt.Rows.Count > 0)
              {
                  for (int i = 0; i < dt.Rows.Count; i++)
                  {
                      SetControlsVisible(Pg, ControlNameEnum.All, true, dt.Rows[i]["menubutton"].ToString());
                  }
              }
              else
              {
                  // The refusal text is written and the request stops here.
                  Pg.Response.Write("抱歉,你无权访问此页面！！");
                  Pg.Response.End();

              }

          }
          else if (type == "1")
          {
              // Tea_type 1 only needs the page to be registered in quanxian. Nothing on the page
              // is hidden or shown.
              DataTable dt = SqlDatabase.DataTable("select * from   quanxian     where menuID in (select menuID from quanxian    where   charindex('" + EscapeSqlLiteral(pagename) + "',page)!=0 )  ");
              if (dt.Rows.Count > 0)
              {

              }
              else
              {
                  Pg.Response.Write("抱歉,你无权访问此页面！！");

                  Pg.Response.End();

              }
          }

      }


      }

      //单页权限检测
      public static void start_index_subpage_detail()
      {

          // Like start_index_subpage1, but the file name must equal the quanxian page column
          // exactly, and no controls are shown or hidden.
          DataBase.SqlServer SqlDatabase = new DataBase.SqlServer("connStr[SOLLAZO_School]");
          Page Pg = HttpContext.Current.Handler as Page;

          // The same login redirect and subfolder test as the two checks above.
          if (Pg.Request.Cookies["UserId"] == null && Pg.Request.Cookies["Usertype"] == null)
          {

              string tmp = Pg.Request.Path.Replace(Pg.Request.ApplicationPath + "/", "");
              tmp = tmp.Replace(Path.GetFileName(Pg.Request.Path), "");


              string login_url = "";
              if (tmp != "")
              {
                  login_url = "~/index_login.aspx";
              }
              else
              {
                  login_url = "index_login.aspx";
              }
              Pg.Response.Redirect(login_url);
          }
          else
          {
              string pagename = Path.GetFileName(Pg.Request.Path);//获取文件名;
              string type = "";


              // If no row matches, type stays empty and the page loads without a permission check.
              DataTable dtid = SqlDatabase.DataTable("select Tea_type from N25_Teachar_Basic  where TeaId='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "' ");
              if (dtid.Rows.Count > 0)
              {
                  type = dtid.Rows[0][0].ToString();
              }
              if (type == "0")
              {
                  // page='name' needs an exact match, so a stored page of 'folder/x.aspx' does not
                  // match 'x.aspx'. The = comparison needs the subquery to return at most one row.
                  // Any grant row lets the page load; the empty if-branch does nothing more.
                  DataTable dt = SqlDatabase.DataTable("select * from   quanxian  inner join N25_User_Manage on user_page=menuID   where menuID=(select menuID from quanxian    where page='" + EscapeSqlLiteral(pagename) + "')  and  user_teaid='" + EscapeSqlLiteral(Pg.Request.Cookies["UserId"].Value) + "' ");
                  if (dt.Rows.Count > 0)
                  {

                  }
                  else
                  {
                      // The refusal text is written and the request ends here.
                      Pg.Response.Write("抱歉,你无权访问此页面！！");

                      Pg.Response.End();

                  }
              }
              else if (type == "1")
              {
                  // For Tea_type 1 the page only needs to exist in quanxian under its exact file
                  // name.
                  DataTable dt = SqlDatabase.DataTable("select * from   quanxian     where menuID=(select menuID from quanxian    where page='" + EscapeSqlLiteral(pagename) + "')  ");
                  if (dt.Rows.Count > 0)
                  {

                  }
                  else
                  {
                      // The refusal text is written and the request ends here.
                      Pg.Response.Write("抱歉,你无权访问此页面！！");

                      Pg.Response.End();

                  }
              }

          }
      }




      /// <summary>
      /// 注销
      /// </summary>
      public static void log_out1()
      {
          Page Pg = HttpContext.Current.Handler as Page;
          HttpCookie UserId;
          string cname;
          // Count is read once before the loop. Each request cookie gets a response cookie with
          // the same name, an empty value and yesterday's expiry, which makes the browser delete
          // it.
          int icount = Pg.Request.Cookies.Count;
          for (int i = 0; i < icount; i++)
          {
              cname = Pg.Request.Cookies[i].Name;
              UserId = new HttpCookie(cname);
              UserId.Expires = DateTime.Now.AddDays(-1);
              Pg.Response.Cookies.Add(UserId);
          }

          // The startup script runs once the page has loaded in the browser. It shows the alert,
          // then location.replace loads index_login.aspx relative to the current folder without
          // leaving this page in the history.
          Pg.ClientScript.RegisterStartupScript(typeof(string), "alert",
              "<script>alert('您已经成功退出系统!!');window.location.replace(\"index_login.aspx\");</script>");

      }


      /// <summary>
      /// Walks the whole tree under control, depth-first. For each control of the selected kinds
      /// whose ID equals control_name, it sets Visible on ASP.NET web controls, or sets Disabled to
      /// the opposite of isEnabled on HTML server controls, which stay in the markup. IDs are
      /// compared, not UniqueIDs, so a name repeated in several naming containers is changed in
      /// every one.
      /// </summary>
      public static void SetControlsVisible(Control control, ControlNameEnum controlName, bool isEnabled, string control_name)
      {
          foreach (Control ctl in control.Controls)
          {

              // The Panel test stands apart from the other kind checks, and the children of a
              // hidden Panel are still visited.
              if (ctl is Panel && (controlName == ControlNameEnum.Panel || controlName == ControlNameEnum.All))
              {
                  if (((Panel)ctl).ID == control_name)
                  {
                      ((Panel)ctl).Visible = isEnabled;
                  }

              }


              if (controlName == ControlNameEnum.TextBox || controlName == ControlNameEnum.All)
              {
                  // Each else-if chain stops at the first matching type, so a control is handled
                  // by at most one branch per kind.
                  if (ctl is TextBox)
                  {
                      if (((TextBox)ctl).ID == control_name)
                      {
                          ((TextBox)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is HtmlInputText)
                  {
                      // HTML controls get Disabled instead of Visible, so an ungranted HTML input
                      // is still sent to the browser but cannot be used.
                      if (((HtmlInputText)ctl).ID == control_name)
                      {
                          ((HtmlInputText)ctl).Disabled = !isEnabled;
                      }
                  }
                  else if (ctl is HtmlTextArea)
                  {
                      if (((HtmlTextArea)ctl).ID == control_name)
                      {
                          ((HtmlTextArea)ctl).Disabled = !isEnabled;
                      }
                  }

              }
              if (controlName == ControlNameEnum.Button || controlName == ControlNameEnum.All)
              {
                  // ImageButton, LinkButton and HyperLink do not derive from Button, so each has
                  // its own check.
                  if (ctl is Button)
                  {
                      if (((Button)ctl).ID == control_name)
                      {
                          ((Button)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is HtmlInputButton)
                  {
                      if (((HtmlInputButton)ctl).ID == control_name)
                      {
                          ((HtmlInputButton)ctl).Disabled = !isEnabled;
                      }
                  }
                  else if (ctl is ImageButton)
                  {
                      if (((ImageButton)ctl).ID == control_name)
                      {
                          ((ImageButton)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is LinkButton)
                  {
                      if (((LinkButton)ctl).ID == control_name)
                      {
                          ((LinkButton)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is HyperLink)
                  {
                      if (((HyperLink)ctl).ID == control_name)
                      {
                          ((HyperLink)ctl).Visible = isEnabled;
                      }
                  }
              }

              if (controlName == ControlNameEnum.CheckBox || controlName == ControlNameEnum.All)
              {
                  // This test also catches RadioButton, which derives from CheckBox.
                  if (ctl is CheckBox)
                  {
                      if (((CheckBox)ctl).ID == control_name)
                      {
                          ((CheckBox)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is HtmlInputCheckBox)
                  {
                      if (((HtmlInputCheckBox)ctl).ID == control_name)
                      {
                          ((HtmlInputCheckBox)ctl).Disabled = !isEnabled;
                      }
                  }
              }
              if (controlName == ControlNameEnum.ListControl || controlName == ControlNameEnum.All)
              {
                  // DropDownList, RadioButtonList, CheckBoxList and ListBox all derive from
                  // ListControl and are checked one by one here.
                  if (ctl is DropDownList)
                  {
                      if (((DropDownList)ctl).ID == control_name)
                      {
                          ((DropDownList)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is RadioButtonList)
                  {
                      if (((RadioButtonList)ctl).ID == control_name)
                      {
                          ((RadioButtonList)ctl).Visible = isEnabled;
                      }

                  }
                  else if (ctl is CheckBoxList)
                  {
                      if (((CheckBoxList)ctl).ID == control_name)
                      {
                          ((CheckBoxList)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is ListBox)
                  {
                      if (((ListBox)ctl).ID == control_name)
                      {
                          ((ListBox)ctl).Visible = isEnabled;
                      }
                  }
                  else if (ctl is HtmlSelect)
                  {
                      if (((HtmlSelect)ctl).ID == control_name)
                      {
                          ((HtmlSelect)ctl).Disabled = !isEnabled;
                      }
                  }
              }
              if (controlName == ControlNameEnum.GridView || controlName == ControlNameEnum.All)
              {
                  if (ctl is GridView)
                  {
                      // A GridView with the matching ID is found but left unchanged.
                      if (((GridView)ctl).ID == control_name)
                      {
                      }
                  }
              }

              // The walk goes into every control that has children, including ones just hidden, so
              // matching descendants of a hidden control still change.
              if (ctl.Controls.Count > 0)
              {
                  SetControlsVisible(ctl, controlName, isEnabled, control_name);
              }
          }
      }
      /// <summary>
      /// Same walk as the overload above, but with no ID filter: every control of the selected
      /// kinds in the subtree is shown or hidden, and the HTML ones are enabled or disabled.
      /// start_index1 calls it with All and true for Tea_type 1 accounts.
      /// </summary>
      public static void SetControlsVisible(Control control, ControlNameEnum controlName, bool isEnabled)
      {
          foreach (Control ctl in control.Controls)
          {

              // Every Panel is switched, with no ID test.
              if (ctl is Panel && (controlName == ControlNameEnum.Panel || controlName == ControlNameEnum.All))
              {
                  ((Panel)ctl).Visible = isEnabled;
              }


              if (controlName == ControlNameEnum.TextBox || controlName == ControlNameEnum.All)
              {
                  if (ctl is TextBox)
                  {
                      ((TextBox)ctl).Visible = isEnabled;
                  }
                  else if (ctl is HtmlInputText)
                  {
                      ((HtmlInputText)ctl).Disabled = !isEnabled;
                  }
                  else if (ctl is HtmlTextArea)
                  {
                      ((HtmlTextArea)ctl).Disabled = !isEnabled;
                  }

              }
              if (controlName == ControlNameEnum.Button || controlName == ControlNameEnum.All)
              {
                  if (ctl is Button)
                  {
                      ((Button)ctl).Visible = isEnabled;
                  }
                  else if (ctl is HtmlInputButton)
                  {
                      ((HtmlInputButton)ctl).Disabled = !isEnabled;
                  }
                  else if (ctl is ImageButton)
                  {
                      ((ImageButton)ctl).Visible = isEnabled;
                  }
                  else if (ctl is LinkButton)
                  {
                      ((LinkButton)ctl).Visible = isEnabled;
                  }
                  else if (ctl is HyperLink)
                  {
                      ((HyperLink)ctl).Visible = isEnabled;
                  }
              }

              if (controlName == ControlNameEnum.CheckBox || controlName == ControlNameEnum.All)
              {
                  if (ctl is CheckBox)
                  {
                      ((CheckBox)ctl).Visible = isEnabled;
                  }
                  else if (ctl is HtmlInputCheckBox)
                  {
                      ((HtmlInputCheckBox)ctl).Disabled = !isEnabled;
                  }
              }
              if (controlName == ControlNameEnum.ListControl || controlName == ControlNameEnum.All)
              {
                  if (ctl is DropDownList)
                  {
                      ((DropDownList)ctl).Visible = isEnabled;
                  }
                  else if (ctl is RadioButtonList)
                  {
                      ((RadioButtonList)ctl).Visible = isEnabled;


                  }
                  else if (ctl is CheckBoxList)
                  {
                      ((CheckBoxList)ctl).Visible = isEnabled;
                  }
                  else if (ctl is ListBox)
                  {
                      ((ListBox)ctl).Visible = isEnabled;
                  }
                  else if (ctl is HtmlSelect)
                  {
                      ((HtmlSelect)ctl).Disabled = !isEnabled;
                  }
              }
              if (controlName == ControlNameEnum.GridView || controlName == ControlNameEnum.All)
              {
                  // GridView controls are matched but left unchanged.
                  if (ctl is GridView)
                  {
                  }
              }

              if (ctl.Controls.Count > 0)
              {
                  // The walk descends into any control that has children.
                  SetControlsVisible(ctl, controlName, isEnabled);
              }
          }
      }



        /// <summary>
        /// Walks the same tree as SetControlsVisible but sets Enabled, so matching web controls
        /// stay rendered and appear disabled instead of disappearing.
        /// </summary>
        public static void SetControlsEnabled(Control control, ControlNameEnum controlName, bool isEnabled, string control_name)
        {
            foreach (Control ctl in control.Controls)
            {

                if (ctl is Panel && (controlName == ControlNameEnum.Panel || controlName == ControlNameEnum.All))
                {
                    // Panel.Enabled changes only the Panel whose ID equals control_name.
                    if (((Panel)ctl).ID == control_name)
                    {
                        ((Panel)ctl).Enabled = isEnabled;
                    }

                }


                if (controlName == ControlNameEnum.TextBox || controlName == ControlNameEnum.All)
                {
                    if (ctl is TextBox)
                    {
                        // For TextBox, Button, ImageButton, LinkButton, HyperLink, CheckBox and
                        // the list controls, Enabled changes only when the ID equals control_name.
                        if (((TextBox)ctl).ID == control_name)
                        {
                            ((TextBox)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is HtmlInputText)
                    {
                        ((HtmlInputText)ctl).Disabled = isEnabled;
                    }
                    else if (ctl is HtmlTextArea)
                    {
                        ((HtmlTextArea)ctl).Disabled = isEnabled;
                    }

                }
                if (controlName == ControlNameEnum.Button || controlName == ControlNameEnum.All)
                {
                    if (ctl is Button)
                    {
                        if (((Button)ctl).ID == control_name)
                        {
                            ((Button)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is HtmlInputButton)
                    {
                        ((HtmlInputButton)ctl).Disabled = isEnabled;
                    }
                    else if (ctl is ImageButton)
                    {
                        if (((ImageButton)ctl).ID == control_name)
                        {
                            ((ImageButton)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is LinkButton)
                    {
                        if (((LinkButton)ctl).ID == control_name)
                        {
                            ((LinkButton)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is HyperLink)
                    {
                        if (((HyperLink)ctl).ID == control_name)
                        {
                            ((HyperLink)ctl).Enabled = isEnabled;
                        }
                    }
                }

                if (controlName == ControlNameEnum.CheckBox || controlName == ControlNameEnum.All)
                {
                    if (ctl is CheckBox)
                    {
                        if (((CheckBox)ctl).ID == control_name)
                        {
                            ((CheckBox)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is HtmlInputCheckBox)
                    {
                        ((HtmlInputCheckBox)ctl).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.ListControl || controlName == ControlNameEnum.All)
                {
                    if (ctl is DropDownList)
                    {
                        if (((DropDownList)ctl).ID == control_name)
                        {
                            ((DropDownList)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is RadioButtonList)
                    {
                        if (((RadioButtonList)ctl).ID == control_name)
                        {
                            ((RadioButtonList)ctl).Enabled = isEnabled;
                        }

                    }
                    else if (ctl is CheckBoxList)
                    {
                        if (((CheckBoxList)ctl).ID == control_name)
                        {
                            ((CheckBoxList)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is ListBox)
                    {
                        if (((ListBox)ctl).ID == control_name)
                        {
                            ((ListBox)ctl).Enabled = isEnabled;
                        }
                    }
                    else if (ctl is HtmlSelect)
                    {
                        ((HtmlSelect)ctl).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.GridView || controlName == ControlNameEnum.All)
                {
                    if (ctl is GridView)
                    {
                        // A GridView with the matching ID is found but left unchanged.
                        if (((GridView)ctl).ID == control_name)
                        {
                        }
                    }
                }

                // The walk continues into the children of every control, whether or not it
                // matched.
                if (ctl.Controls.Count > 0)
                {
                    SetControlsEnabled(ctl, controlName, isEnabled, control_name);
                }
            }
        }

        /// <summary>
        /// Same as the overload above, but with no ID filter: every control of the selected kinds
        /// under control is changed.
        /// </summary>
        public static void SetControlsEnabled(Control control, ControlNameEnum controlName, bool isEnabled)
        {
            foreach (Control ctl in control.Controls)
            {

                // Every Panel in the subtree gets the new Enabled value.
                if (ctl is Panel && (controlName == ControlNameEnum.Panel || controlName == ControlNameEnum.All))
                {
                    ((Panel)ctl).Enabled = isEnabled;
                }


                if (controlName == ControlNameEnum.TextBox || controlName == ControlNameEnum.All)
                {
                    if (ctl is TextBox)
                    {
                        ((TextBox)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is HtmlInputText)
                    {
                        ((HtmlInputText)ctl).Disabled = isEnabled;
                    }
                    else if (ctl is HtmlTextArea)
                    {
                        ((HtmlTextArea)ctl).Disabled = isEnabled;
                    }

                }
                if (controlName == ControlNameEnum.Button || controlName == ControlNameEnum.All)
                {
                    if (ctl is Button)
                    {
                        ((Button)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is HtmlInputButton)
                    {
                        ((HtmlInputButton)ctl).Disabled = isEnabled;
                    }
                    else if (ctl is ImageButton)
                    {
                        ((ImageButton)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is LinkButton)
                    {
                        ((LinkButton)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is HyperLink)
                    {
                        ((HyperLink)ctl).Enabled = isEnabled;
                    }
                }

                if (controlName == ControlNameEnum.CheckBox || controlName == ControlNameEnum.All)
                {
                    if (ctl is CheckBox)
                    {
                        ((CheckBox)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is HtmlInputCheckBox)
                    {
                        ((HtmlInputCheckBox)ctl).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.ListControl || controlName == ControlNameEnum.All)
                {
                    if (ctl is DropDownList)
                    {
                        ((DropDownList)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is RadioButtonList)
                    {
                        ((RadioButtonList)ctl).Enabled = isEnabled;


                    }
                    else if (ctl is CheckBoxList)
                    {
                        ((CheckBoxList)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is ListBox)
                    {
                        ((ListBox)ctl).Enabled = isEnabled;
                    }
                    else if (ctl is HtmlSelect)
                    {
                        ((HtmlSelect)ctl).Disabled = !isEnabled;
                    }
                }
                if (controlName == ControlNameEnum.GridView || controlName == ControlNameEnum.All)
                {
                    // GridView controls are matched but left unchanged.
                    if (ctl is GridView)
                    {
                    }
                }

                // The walk descends into any control that has children.
                if (ctl.Controls.Count > 0)
                {
                    SetControlsEnabled(ctl, controlName, isEnabled);
                }
            }
        }
    }
}
