using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;

namespace Tests
{
    /// <summary>
    /// The in-process page harness (DESIGN.md "Tests"): the site root is Web/, HttpContext.Current holds a
    /// request for the page with the given cookies, and a page of the given class is its handler.
    /// (Under Mono only a worker request gives Server.MapPath a root, so the request is a SimpleWorkerRequest.)
    /// </summary>
    public static class PageHarness
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../Web/"));

        /// <summary>What the page writes to its response.</summary>
        public static StringWriter Output;

        static PageHarness()
        {
            AppDomain d = AppDomain.CurrentDomain;
            d.SetData(".appPath", Root);
            d.SetData(".appVPath", "/");
            d.SetData(".appId", "Web");
            d.SetData(".hostingVirtualPath", "/");
            d.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
        }

        /// <summary>Opens page (a file name such as "index.aspx") with cookies given as name, value, name, value ...</summary>
        public static T Open<T>(string page, params string[] cookies) where T : Page, new()
        {
            Output = new StringWriter();
            HttpContext ctx = new HttpContext(new SimpleWorkerRequest(page, "", Output));
            for (int i = 0; i + 1 < cookies.Length; i += 2)
                ctx.Request.Cookies.Add(new HttpCookie(cookies[i], cookies[i + 1]));
            HttpContext.Current = ctx;
            T p = new T();
            ctx.Handler = p;
            typeof(Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { ctx });
            return p;
        }

        /// <summary>Adds a control with the given ID to the page, as its markup would.</summary>
        public static C Add<C>(Page p, string id) where C : Control, new()
        {
            C c = new C();
            c.ID = id;
            p.Controls.Add(c);
            return c;
        }

        /// <summary>The text the page has written so far.</summary>
        public static string Text()
        {
            HttpContext.Current.Response.Flush();
            return Output.ToString();
        }
    }
}
