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
                    for (int i = 0; i < count; i += 2)
                    {
                        string oldHtml = info.InnerHtml;
                        info.InnerHtml = oldHtml + "&gt;　<a href=\"" + paramList[i + 1] + "\">" + paramList[i] + "</a><br />\n";
                    }
                }
            }
            catch { }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                info.InnerHtml = "";
                DataView();
            }
        }
    }
}
