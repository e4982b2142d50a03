using System;
using System.Text;
using System.Web;
using System.Web.Security;

namespace OnLineTest_quanxian
{
    /// <summary>
    /// 登录 cookie 的签名: 登录(quanxian.Init1)时为 UserId、Usertype 写下签名 cookie UserSign(机器密钥 machineKey 的 HMAC);
    /// 每个请求开始时, 签名对不上的 UserId、Usertype、UserName 被去掉, 页面和处理程序只认登录时写下的用户。
    /// 由 Web.config 的 httpModules 登记。
    /// </summary>
    public class SignedUser : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.BeginRequest += delegate { Check(app.Request.Cookies); };
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 与登录 cookie 同时写出的签名 cookie
        /// </summary>
        public static HttpCookie Cookie(string userId, string userType, DateTime expires)
        {
            HttpCookie UserSign = new HttpCookie("UserSign", Sign(userId, userType));
            UserSign.Expires = expires;
            return UserSign;
        }

        static string Sign(string userId, string userType)
        {
            return MachineKey.Encode(Encoding.UTF8.GetBytes(userId + "|" + userType), MachineKeyProtection.Validation);
        }

        static void Check(HttpCookieCollection cookies)
        {
            if (cookies["UserId"] == null && cookies["Usertype"] == null)
            {
                return;
            }
            string userId = cookies["UserId"] == null ? "" : cookies["UserId"].Value;
            string userType = cookies["Usertype"] == null ? "" : cookies["Usertype"].Value;
            if (cookies["UserSign"] == null || cookies["UserSign"].Value != Sign(userId, userType))
            {
                cookies.Remove("UserId");
                cookies.Remove("Usertype");
                cookies.Remove("UserName");
            }
        }
    }
}
