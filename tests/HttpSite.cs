using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Tests
{
    /// <summary>A browser in short: the site that ./test starts (SITE_URL), the sign-in cookies, forms posted back.</summary>
    public class HttpSite
    {
        public static readonly string Root = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8090/";
        public readonly CookieContainer Cookies = new CookieContainer();
        /// <summary>The Content-Type of the last response.</summary>
        public string ContentType;

        /// <summary>Holds the cookies that quanxian.Init1 sets for a signed-in user (Usertype 1 administrator, 2 user).</summary>
        public static HttpSite SignedIn(int teaId, string usertype, string name)
        {
            HttpSite s = new HttpSite();
            Uri u = new Uri(Root);
            s.Cookies.Add(u, new Cookie("UserId", teaId.ToString()));
            s.Cookies.Add(u, new Cookie("Usertype", usertype));
            s.Cookies.Add(u, new Cookie("UserName", HttpUtility.UrlEncode(name)));
            s.Cookies.Add(u, new Cookie("UserSign", OnLineTest_quanxian.SignedUser.Cookie(teaId.ToString(), usertype, DateTime.MinValue).Value));
            return s;
        }

        /// <summary>The seeded administrator, signed in.</summary>
        public static HttpSite Admin() { return SignedIn(1, "1", "管理员"); }

        /// <summary>The seeded ordinary user 张老师, signed in.</summary>
        public static HttpSite Teacher() { return SignedIn(2, "2", "张老师"); }

        /// <summary>Form fields given as name, value, name, value ...</summary>
        public static Dictionary<string, string> F(params string[] kv)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            for (int i = 0; i + 1 < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        public string Get(string path) { return Send(path, null, null); }

        /// <summary>Posts the page's form back: its hidden fields and inputs, changed by <paramref name="fields"/>; a field named as a button presses it.</summary>
        public string PostBack(string path, string page, IDictionary<string, string> fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                if (name == null || type == "submit" || type == "image" || type == "button") continue;
                if ((type == "checkbox" || type == "radio") && m.Value.IndexOf("checked", StringComparison.OrdinalIgnoreCase) < 0) continue;
                form[name] = HttpUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            }
            foreach (Match m in Regex.Matches(page, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                Match sel = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                Match first = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (!sel.Success && !first.Success) continue; // a list with no items sends nothing
                form[m.Groups[1].Value] = HttpUtility.HtmlDecode(sel.Success ? sel.Groups[1].Value + sel.Groups[2].Value : first.Groups[1].Value);
            }
            foreach (KeyValuePair<string, string> f in fields) form[f.Key] = f.Value;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> f in form)
                body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value));
            return Send(path, Encoding.UTF8.GetBytes(body.ToString()), "application/x-www-form-urlencoded");
        }

        /// <summary>Posts a form as multipart/form-data, as a file input's form sends it: the fields (name, value, ...), then the file <paramref name="data"/> in <paramref name="field"/>.</summary>
        public string Upload(string path, string field, string fileName, byte[] data, params string[] nameValue)
        {
            string b = "----h" + Guid.NewGuid().ToString("N");
            StringBuilder head = new StringBuilder();
            for (int i = 0; i + 1 < nameValue.Length; i += 2)
                head.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"" + nameValue[i] + "\"\r\n\r\n" + nameValue[i + 1] + "\r\n");
            head.Append("--" + b + "\r\nContent-Disposition: form-data; name=\"" + field + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            MemoryStream body = new MemoryStream();
            byte[] h = Encoding.UTF8.GetBytes(head.ToString()), t = Encoding.UTF8.GetBytes("\r\n--" + b + "--\r\n");
            body.Write(h, 0, h.Length); body.Write(data, 0, data.Length); body.Write(t, 0, t.Length);
            return Send(path, body.ToArray(), "multipart/form-data; boundary=" + b);
        }

        string Send(string path, byte[] body, string type)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Root + path);
            req.AllowAutoRedirect = false;
            req.CookieContainer = Cookies;
            req.UserAgent = "Mozilla/5.0"; // as a browser sends; quanxian.download_email reads it
            if (body != null)
            {
                req.Method = "POST";
                req.ContentType = type;
                using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            }
            HttpWebResponse res;
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
            using (res)
            {
                string loc = res.Headers["Location"];
                ContentType = res.ContentType;
                using (StreamReader r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    return ((int)res.StatusCode >= 300 && (int)res.StatusCode < 400 ? "Location: " + loc + "\n" : "") + r.ReadToEnd();
            }
        }

        static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
