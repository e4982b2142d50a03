/*
 * Renders a list of links on a success page. On first load Page_Load clears the info element, and
 * DataView rebuilds it from a cookie holding alternating link-text and URL entries. The cnt query
 * value limits how many entries are read. Each URL passes through SafeHref and each text through
 * HtmlEncode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Sharing;

namespace N25Basic_Class
{
    public class ShowSuccess : Page
    {
        #region"属性"
        public HtmlGenericControl info;
        #endregion

        #region"数据绑定方法"
        void DataView()
        {
            string cnt = "";
            int count = 0;

            try
            {
                cnt = utils.Request("cnt");
                if (utils.IsInt32(cnt)) count = Convert.ToInt32(cnt);
                if (Request.Cookies["ShowSuccessParam"] != null)
                {
                    string[] str= (string[])utils.Deserialize(Request.Cookies["ShowSuccessParam"].Value);
                    // Steps by 2 over text/URL pairs: cnt=4 gives links from entries 0-1 and 2-3.
                    // An index past the array ends the loop in the catch, keeping links already
                    // added.
                    for (int i = 0; i < count; i += 2)
                    {
                        string str_ = info.InnerHtml;
                        info.InnerHtml = str_ + "&gt;　<a href=\"" + SafeHref(str[i + 1]) + "\">" + HttpUtility.HtmlEncode(str[i]) + "</a><br />\n";
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        private static string SafeHref(string url)
        {
            if (url == null) return "";
            int colon = url.IndexOf(':');
            int stop = url.IndexOfAny(new char[] { '/', '?', '#' });
            if (colon >= 0 && (stop < 0 || colon < stop))
            {
                string scheme = url.Substring(0, colon).Trim().ToLowerInvariant();
                if (scheme != "http" && scheme != "https") return "#";
            }
            return HttpUtility.HtmlAttributeEncode(url);
        }

        #region"页面加载"
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                info.InnerHtml = "";
                DataView();
            }
        }
        #endregion
    }
}
