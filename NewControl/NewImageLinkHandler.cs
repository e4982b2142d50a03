/*
 * Serves the requested file only when the referring page's host equals the configured site host. A
 * request with no referrer or with another host gets the configured fallback image instead. Every
 * response is labelled as JPEG, whatever the file type.
 */
using System;
using System.Web;
using System.Configuration;

namespace NewControl
{
    public class NewImageLinkHandler : IHttpHandler
    {
       public void ProcessRequest(HttpContext context)
       {
            // The configured host is lowercased, and the comparison below is exact and
            // case-sensitive. The setting must hold a bare host name with no scheme or port.
            string urlhosts =  ConfigurationManager.AppSettings["NewWebSite"].ToLower();
            string filepath = ConfigurationManager.AppSettings["NewImageLink"].ToString();
                      
            // This maps the requested virtual path to a physical path. It is written out only when
            // the referrer matches.
            string nofiles = context.Server.MapPath(context.Request.FilePath);


            if (context.Request.UrlReferrer == null || context.Request.UrlReferrer.Host == null)
            {
                context.Response.ContentType = "image/JPEG";
                context.Response.WriteFile(filepath);
            }
            else
            {
                if (context.Request.UrlReferrer.Host == urlhosts)
                {
                    context.Response.ContentType = "image/JPEG";
                    context.Response.WriteFile(nofiles);
                }
                else
                {
                    context.Response.ContentType = "image/JPEG";
                    context.Response.WriteFile(filepath);
                }
            }
        }

       /// <summary>
       /// The handler keeps no per-request state, so one instance can serve many requests.
       /// </summary>
       bool IHttpHandler.IsReusable
        {
            get
            {
                return true;
            }
        }
    }
}
