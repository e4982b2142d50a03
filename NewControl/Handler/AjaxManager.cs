using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace NewControl.Handler
{
    /// <summary>
    /// 标记可由浏览器调用的方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    /// <summary>
    /// 浏览器端代理对象的名字(如 "Tree")
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AjaxNamespaceAttribute : Attribute
    {
        private string _Name;
        public AjaxNamespaceAttribute(string name)
        {
            _Name = name;
        }
        public string Name
        {
            get { return _Name; }
        }
    }

    /// <summary>
    /// 当前 AJAX 请求(方法里读取附加的表单字段)
    /// </summary>
    public class AjaxRequestMethod
    {
        public static HttpRequest req
        {
            get { return HttpContext.Current.Request; }
        }
    }

    /// <summary>
    /// 本项目的 AJAX 调度: 请求带 AjaxNamespace 和 AjaxMethod 时, 调用实例上同名的 [AjaxMethod] 方法,
    /// 参数按参数名取自表单(其次 QueryString), 返回值作为整个响应(文本; DataTable 为 JSON 行数组)并结束请求;
    /// 其他请求在页面上注册浏览器端代理: 命名空间对象下每个 [AjaxMethod] 一个函数,
    /// 形如 Tree.GetSubCategory(CategoryID, {附加字段}, function (result) {...})。
    /// </summary>
    public class AjaxManager
    {
        /// <summary>
        /// Register must run on every request before page output. For a matching call, Invoke ends
        /// the response, so code after Register does not run. The namespace comes from
        /// AjaxNamespace, or from the type name if it is absent.
        /// </summary>
        public static void Register(Type type, object instance)
        {
            object[] attrs = type.GetCustomAttributes(typeof(AjaxNamespaceAttribute), true);
            string ns = attrs.Length > 0 ? ((AjaxNamespaceAttribute)attrs[0]).Name : type.Name;
            HttpContext context = HttpContext.Current;
            string methodName = context.Request["AjaxMethod"];
            // Only calls naming this namespace are answered here, so several registered types on
            // one page each take their own calls.
            if (methodName != null && context.Request["AjaxNamespace"] == ns)
            {
                Invoke(type, instance, methodName, context);
                return;
            }
            Control control = instance as Control;
            // A Control instance uses its own Page. Anything else falls back to the current
            // handler.
            Page page = control != null ? control.Page : context.Handler as Page;
            if (page != null)
            {
                // The script key is ns, so registering the same namespace twice writes the proxy
                // only once.
                page.ClientScript.RegisterClientScriptBlock(typeof(AjaxManager), ns, ClientProxy(type, ns), true);
            }
        }

        private static void Invoke(Type type, object instance, string methodName, HttpContext context)
        {
            HttpResponse Response = context.Response;
            // Only public methods marked [AjaxMethod] are callable; others get a 404. If the name
            // is overloaded, GetMethod throws AmbiguousMatchException.
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            Response.Clear();
            if (method == null || method.GetCustomAttributes(typeof(AjaxMethodAttribute), true).Length == 0)
            {
                Response.StatusCode = 404;
                Response.Write("no such method: " + methodName);
                Response.End();
                return;
            }
            ParameterInfo[] ps = method.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                // The form is checked first, then the query string. A missing parameter gives
                // null, which ChangeType cannot turn into a value type such as int. Invariant
                // culture makes "1.5" parse the same on any server culture.
                string value = context.Request.Form[ps[i].Name] ?? context.Request.QueryString[ps[i].Name];
                args[i] = Convert.ChangeType(value, ps[i].ParameterType, CultureInfo.InvariantCulture);
            }
            object result = method.Invoke(instance, args);
            DataTable dt = result as DataTable;
            if (dt != null)
            {
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                foreach (DataRow dr in dt.Rows)
                {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    foreach (DataColumn dc in dt.Columns)
                        row[dc.ColumnName] = dr[dc] == DBNull.Value ? null : dr[dc];
                    rows.Add(row);
                }
                Response.ContentType = "application/json";
                Response.Write(new JavaScriptSerializer().Serialize(rows));
            }
            else
            {
                Response.ContentType = "text/plain";
                // A null or void result gives an empty body.
                Response.Write(Convert.ToString(result, CultureInfo.InvariantCulture));
            }
            Response.End();
        }

        private static string ClientProxy(Type type, string ns)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("function NewAjaxCall(ns, method, names, args) {\n");
            sb.Append("  var body = 'AjaxNamespace=' + encodeURIComponent(ns) + '&AjaxMethod=' + encodeURIComponent(method), cb = null;\n");
            // Parameter names are sent unencoded because they are C# identifiers.
            sb.Append("  for (var i = 0; i < names.length; i++) body += '&' + names[i] + '=' + encodeURIComponent(args[i] == null ? '' : args[i]);\n");
            // Arguments after the named ones are extra: a function becomes the callback, and an
            // object's keys are added as form fields, which methods read through
            // AjaxRequestMethod.req.
            sb.Append("  for (var j = names.length; j < args.length; j++) {\n");
            sb.Append("    if (typeof args[j] == 'function') cb = args[j];\n");
            sb.Append("    else if (args[j]) for (var k in args[j]) body += '&' + encodeURIComponent(k) + '=' + encodeURIComponent(args[j][k]);\n");
            sb.Append("  }\n");
            sb.Append("  var x = new XMLHttpRequest();\n");
            // The call posts back to the current page URL, so that same page runs Register and
            // dispatches the call.
            sb.Append("  x.open('POST', location.href, true);\n");
            sb.Append("  x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');\n");
            sb.Append("  x.onreadystatechange = function () {\n");
            sb.Append("    if (x.readyState != 4) return;\n");
            // On a non-200 status the callback is never called.
            sb.Append("    if (x.status != 200) { alert(x.responseText); return; }\n");
            sb.Append("    var ct = x.getResponseHeader('Content-Type') || '';\n");
            sb.Append("    if (cb) cb(ct.indexOf('json') >= 0 ? JSON.parse(x.responseText) : x.responseText);\n");
            sb.Append("  };\n");
            sb.Append("  x.send(body);\n");
            sb.Append("}\n");
            sb.AppendFormat("var {0} = {{}};\n", ns);
            // GetMethods lists only public methods, matching the binding flags Invoke uses.
            foreach (MethodInfo m in type.GetMethods())
            {
                if (m.GetCustomAttributes(typeof(AjaxMethodAttribute), true).Length == 0) continue;
                List<string> names = new List<string>();
                foreach (ParameterInfo p in m.GetParameters()) names.Add("'" + p.Name + "'");
                sb.AppendFormat("{0}.{1} = function () {{ NewAjaxCall('{0}', '{1}', [{2}], arguments); }};\n", ns, m.Name, string.Join(",", names.ToArray()));
            }
            return sb.ToString();
        }
    }
}
