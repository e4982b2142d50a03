using System;
using System.Text;
using System.Web;
using System.Security.Cryptography;

namespace Sharing
{
    /// <summary>
    /// 公共方法: 请求参数, 类型判断, 提示框, 密码加密, Cookie 值的序列化
    /// </summary>
    public class utils
    {
        /// <summary>
        /// 取请求参数(QueryString, Form, ...), 没有时返回空串
        /// </summary>
        public static string Request(string name)
        {
            string value = HttpContext.Current.Request[name];
            // A missing parameter gives "" instead of null, and surrounding spaces are removed.
            return value == null ? "" : value.Trim();
        }

        public static bool IsDate(string str)
        {
            DateTime d;
            return DateTime.TryParse(str, out d);
        }

        public static bool IsInt32(string str)
        {
            int i;
            return int.TryParse(str, out i);
        }

        /// <summary>
        /// 弹出提示并返回上一页, 结束本次请求
        /// </summary>
        public static void JsAlert(string msg)
        {
            HttpResponse Response = HttpContext.Current.Response;
            Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');history.back();</script>");
            // Response.End stops the page here, so code after a JsAlert call does not run.
            Response.End();
        }

        /// <summary>
        /// 输出提示页(标题, 抬头, 内容, 图标), 结束本次请求
        /// </summary>
        public static void MessageBox(string title, string caption, string message, MessageBoxIco ico)
        {
            HttpResponse Response = HttpContext.Current.Response;
            // Buffered output is dropped so the message page is the whole response.
            Response.Clear();
            Response.Write("<html><head><title>" + HttpUtility.HtmlEncode(title) + "</title></head><body>");
            Response.Write("<div class=\"MessageBox " + ico.ToString() + "\"><h3>" + HttpUtility.HtmlEncode(caption) + "</h3>");
            Response.Write("<p>" + HttpUtility.HtmlEncode(message) + "</p></div></body></html>");
            Response.End();
        }

        /// <summary>
        /// 密码加密: MD5, 32位大写十六进制
        /// </summary>
        public static string MD_CHR(string str)
        {
            // A null input is hashed as "", so null and "" give the same 32-character result.
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str == null ? "" : str));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++) sb.Append(hash[i].ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// 把字符串或字符串数组写成可放进 Cookie 的字符串("s:" 或 "a:" 开头, 各项 UrlEncode, 数组以 "|" 分隔)
        /// </summary>
        public static string Serialize(object obj)
        {
            string[] list = obj as string[];
            // Anything that is not a string[] goes through Convert.ToString, so null gives "s:"
            // with an empty body.
            if (list == null) return "s:" + HttpUtility.UrlEncode(Convert.ToString(obj));
            string[] parts = new string[list.Length];
            for (int i = 0; i < list.Length; i++) parts[i] = HttpUtility.UrlEncode(list[i]);
            // Each item is UrlEncoded first, so a "|" inside an item is escaped and cannot split
            // it; {"a b","c"} becomes "a:a+b|c".
            return "a:" + string.Join("|", parts);
        }

        /// <summary>
        /// Serialize 的逆过程: 返回 string 或 string[]
        /// </summary>
        public static object Deserialize(string str)
        {
            if (str.StartsWith("a:"))
            {
                // "a:" alone reads back as an empty array, since Split would otherwise give one
                // empty item. An empty array and a one-item array holding "" both serialize to
                // "a:" and so both read back as empty.
                string[] parts = str.Length == 2 ? new string[0] : str.Substring(2).Split('|');
                for (int i = 0; i < parts.Length; i++) parts[i] = HttpUtility.UrlDecode(parts[i]);
                return parts;
            }
            // A value with neither prefix is decoded as a plain string.
            return HttpUtility.UrlDecode(str.StartsWith("s:") ? str.Substring(2) : str);
        }
    }
}
