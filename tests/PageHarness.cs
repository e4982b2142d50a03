using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;

// The harness sets process-wide state (HttpContext.Current, the configuration system): the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The in-process page harness (DESIGN.md "Tests"): the site root is Web/, HttpContext.Current holds a
    /// request for the page with the given cookies, and a page of the given class is its handler.
    /// (Under Mono only a worker request gives Server.MapPath a root, so the request is a SimpleWorkerRequest.)
    /// </summary>
    public static class PageHarness
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(PageHarness).Assembly.Location), "../../Web/"));

        /// <summary>What the page writes to its response.</summary>
        public static StringWriter Output;

        /// <summary>The site's database, through the site's own helper.</summary>
        public static readonly DataBase.SqlServer Db;

        static PageHarness()
        {
            AppDomain d = AppDomain.CurrentDomain;
            d.SetData(".appPath", Root);
            d.SetData(".appVPath", "/");
            d.SetData(".appId", "Web");
            d.SetData(".hostingVirtualPath", "/");
            d.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            // Mono takes xunit's AppDomain for a hosted one: System.Web's start (here) swaps in its web configuration,
            // which does not read Web/Web.config here. The tests keep their own settings (tests/App.config).
            HttpRuntime.AppDomainAppPath.ToString();
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            Db = new DataBase.SqlServer("connStr[SOLLAZO_School]");
            // Nor does it read Web.config's requestValidationMode 2.0 and validateRequest false: the posted forms go unchecked, as there.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HttpRequest).TypeHandle);
            typeof(HttpRequest).GetField("validateRequestNewMode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        /// <summary>Opens page (a file name such as "index.aspx", with its query if any: "x.aspx?id=1") with cookies given as name, value, name, value ...</summary>
        public static T Open<T>(string page, params string[] cookies) where T : Page, new()
        {
            return Open<T>(page, (byte[])null, cookies);
        }

        /// <summary>The request of the page opened last: what its response sent.</summary>
        public static PageRequest Last;

        /// <summary>Opens page as Open does, as a POST of <paramref name="form"/> when given (url-encoded, or multipart/form-data
        /// when it starts with its boundary line "--..."): a posted form is a post back.</summary>
        public static T Open<T>(string page, byte[] form, params string[] cookies) where T : Page, new()
        {
            Output = new StringWriter();
            string[] q = page.Split('?');
            HttpContext ctx = new HttpContext(Last = new PageRequest(q[0], q.Length > 1 ? q[1] : "", Output, form));
            for (int i = 0; i + 1 < cookies.Length; i += 2)
                ctx.Request.Cookies.Add(new HttpCookie(cookies[i], cookies[i + 1]));
            HttpContext.Current = ctx;
            T p = new T();
            ctx.Handler = p;
            typeof(Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { ctx });
            PostBack(p, form != null);
            return p;
        }

        /// <summary>Makes the page a post back or a first load (FileUpload and FCKeditor read the posted form on a post back only).</summary>
        public static void PostBack(Page p, bool postBack)
        {
            typeof(Page).GetField("isPostBack", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, postBack);
        }

        /// <summary>The request for a page, also for one in a folder ("Admin/x.aspx"): SimpleWorkerRequest would take
        /// what follows the first '/' for path info. It posts its form when it has one and keeps the response's bytes and headers.</summary>
        public class PageRequest : SimpleWorkerRequest
        {
            readonly string path;
            readonly byte[] form;
            public readonly MemoryStream Sent = new MemoryStream();
            public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public PageRequest(string page, string query, TextWriter output, byte[] form) : base(page, query, output) { path = "/" + page; this.form = form; }
            public override string GetFilePath() { return path; }
            public override string GetUriPath() { return path; }
            public override string GetPathInfo() { return ""; }
            public override string GetHttpVerbName() { return form == null ? "GET" : "POST"; }
            public override string GetKnownRequestHeader(int index)
            {
                if (form != null && index == HeaderContentType)
                    return form.Length > 1 && form[0] == '-' && form[1] == '-' ? "multipart/form-data; boundary=" + Encoding.ASCII.GetString(form, 2, Array.IndexOf(form, (byte)'\r') - 2) : "application/x-www-form-urlencoded";
                if (form != null && index == HeaderContentLength) return form.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
            public override byte[] GetPreloadedEntityBody() { return form; }
            public override bool IsEntireEntityBodyIsPreloaded() { return form != null; }
            public override void SendResponseFromMemory(byte[] data, int length) { Sent.Write(data, 0, length); base.SendResponseFromMemory(data, length); }
            public override void SendUnknownResponseHeader(string name, string value) { Headers[name] = value; }
        }

        /// <summary>Opens the page as Open does, with the controls of its designer fields (IDs as the fields' names)
        /// and a ScriptManager, as its markup would make them.</summary>
        public static T Page<T>(string page, params string[] cookies) where T : Page, new()
        {
            return Page<T>(page, (byte[])null, cookies);
        }

        /// <summary>Opens the page as Page does, as a POST of <paramref name="form"/> when given (see Open).</summary>
        public static T Page<T>(string page, byte[] form, params string[] cookies) where T : Page, new()
        {
            T p = Open<T>(page, form, cookies);
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (!typeof(Control).IsAssignableFrom(f.FieldType) || f.GetValue(p) != null || f.FieldType.IsAbstract) continue;
                Control c = (Control)Activator.CreateInstance(f.FieldType);
                c.ID = f.Name;
                p.Controls.Add(c);
                f.SetValue(p, c);
                if (f.Name == "page_indexpage") ((Label)c).Text = "1";
            }
            ScriptManager sm = new ScriptManager();
            p.Controls.Add(sm);
            typeof(Control).GetMethod("OnInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sm, new object[] { EventArgs.Empty });
            return p;
        }

        /// <summary>The page's control held in its designer field <paramref name="name"/>.</summary>
        public static C Get<C>(Page p, string name) where C : Control
        {
            return (C)p.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(p);
        }

        /// <summary>Gives the request a session, as the host does.</summary>
        public static System.Web.SessionState.HttpSessionState Session()
        {
            System.Web.SessionState.HttpSessionStateContainer s = new System.Web.SessionState.HttpSessionStateContainer("t",
                new System.Web.SessionState.SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false);
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, s);
            return HttpContext.Current.Session;
        }

        /// <summary>Runs the page's own method: a binding method () or a handler (sender, e).</summary>
        public static void Call(Page p, string method, EventArgs e = null)
        {
            MethodInfo m = p.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            m.Invoke(p, m.GetParameters().Length == 0 ? null : new object[] { p, e ?? EventArgs.Empty });
        }

        /// <summary>Runs the page's GridView1_RowCommand as a row's button would.</summary>
        public static void Command(Page p, string name, string argument)
        {
            GridView g = Get<GridView>(p, "GridView1");
            p.GetType().GetMethod("GridView1_RowCommand", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { g, new GridViewCommandEventArgs(g, new CommandEventArgs(name, argument)) });
        }

        /// <summary>The page's ViewState.</summary>
        public static StateBag State(Page p)
        {
            return (StateBag)typeof(Control).GetProperty("ViewState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p, null);
        }

        /// <summary>The scripts the page has registered to run in the browser (its messages).</summary>
        public static string Scripts(Page p)
        {
            StringBuilder b = new StringBuilder();
            BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            for (object e = typeof(ClientScriptManager).GetField("startupScriptBlocks", all).GetValue(p.ClientScript); e != null; e = e.GetType().GetField("Next", all).GetValue(e))
                b.Append(e.GetType().GetField("Script", all).GetValue(e)).Append('\n');
            return b.ToString();
        }

        /// <summary>The first row of a query, its values joined by "|"; null when there is none.</summary>
        public static string One(string sql)
        {
            System.Data.DataTable t = Db.DataTable(sql);
            return t.Rows.Count == 0 ? null : string.Join("|", t.Rows[0].ItemArray);
        }

        /// <summary>Runs statements a test needs (ExecuteSql answers false when they ran).</summary>
        public static void Sql(string sql)
        {
            if (Db.ExecuteSql(sql))
                throw new InvalidOperationException("failed: " + sql);
        }

        /// <summary>Adds a control with the given ID to the page, as its markup would.</summary>
        public static C Add<C>(Page p, string id) where C : Control, new()
        {
            C c = new C();
            c.ID = id;
            p.Controls.Add(c);
            return c;
        }

        /// <summary>Selects value in the list, adding it first when the list (unbound here) lacks it.</summary>
        public static void Pick(DropDownList d, string value)
        {
            if (d.Items.FindByValue(value) == null) d.Items.Add(value);
            d.SelectedValue = value;
        }

        /// <summary>A template as markup would give: make builds the controls of one item.</summary>
        public class Template : ITemplate
        {
            readonly Action<Control> make;
            public Template(Action<Control> make) { this.make = make; }
            public void InstantiateIn(Control c) { make(c); }
        }

        /// <summary>GridView1's columns as the list's markup has them: checkbox1 and the row's key in a hidden field,
        /// then the field <paramref name="name"/> (as Cells[1]) when given.</summary>
        public static GridView Grid(Page p, string key, string name = null)
        {
            GridView g = Get<GridView>(p, "GridView1");
            g.AutoGenerateColumns = false;
            g.Columns.Add(new TemplateField
            {
                ItemTemplate = new Template(c =>
                {
                    c.Controls.Add(new CheckBox { ID = "checkbox1" });
                    HiddenField h = new HiddenField { ID = key };
                    h.DataBinding += (s, e) => h.Value = Convert.ToString(DataBinder.Eval(((GridViewRow)h.NamingContainer).DataItem, key));
                    c.Controls.Add(h);
                })
            });
            if (name != null) g.Columns.Add(new BoundField { DataField = name });
            return g;
        }

        /// <summary>The text the page has written so far.</summary>
        public static string Text()
        {
            HttpContext.Current.Response.Flush();
            return Output.ToString();
        }
    }
}
