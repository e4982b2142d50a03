/*
 * Renders a list of follow-up links after an operation. The link count comes from the cnt request
 * value, and the texts and targets come from a serialized string array in the ShowSuccessParam
 * cookie, read as alternating text and URL entries. Each link's text is HTML-encoded, its URL is
 * filtered by SafeUrl and then attribute-encoded, and the link is appended to the info element.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TorlaRa
{
    public class ShowSuccess : System.Web.UI.Page
    {
        public HtmlGenericControl info;
        private void DataView()
        {
            string cnt = "";
            int count = 0;
            try
            {
                cnt = Sharing.utils.Request("cnt");
                if (Sharing.utils.IsInt32(cnt))
                {
                    count = Convert.ToInt32(cnt);
                }
                if (Request.Cookies["ShowSuccessParam"] != null)
                {
                    string[] paramList = (string[])Sharing.utils.Deserialize(Request.Cookies["ShowSuccessParam"].Value);
                    // count is the number of array entries, not links, so cnt=4 uses indexes 0/1
                    // and 2/3; a count past the array's end throws, and the catch keeps the links
                    // already added.
                    for (int i = 0; i < count; i += 2)
                    {
                        string oldHtml = info.InnerHtml;
                        info.InnerHtml = oldHtml + "&gt;　<a href=\"" + HttpUtility.HtmlAttributeEncode(SafeUrl(paramList[i + 1])) + "\">" + HttpUtility.HtmlEncode(paramList[i]) + "</a><br />\n";
                    }
                }
            }
            catch { }
        }
        private static string SafeUrl(string url)
        {
            string u = (url ?? "").Trim();
            int colon = u.IndexOf(':');
            int stop = u.IndexOfAny(new char[] { '/', '?', '#' });
            // A colon before any '/', '?' or '#' marks a scheme, and only http or https pass:
            // "javascript:x" becomes "#", while "a.aspx?t=1:2" is kept.
            if (colon >= 0 && (stop < 0 || colon < stop))
            {
                string scheme = u.Substring(0, colon).ToLowerInvariant();
                if (scheme != "http" && scheme != "https")
                {
                    return "#";
                }
            }
            return u;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Responses are not cached, so each visit rebuilds the links from the current cookie.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                info.InnerHtml = "";
                DataView();
            }
        }
    }
}
