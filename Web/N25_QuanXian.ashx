<%@ WebHandler Language="C#" Class="N25_QuanXian_ashx" %>
// The request handler behind the pages' get_quanxian(), get_quanxian_role(id) and get_quanxian_Dep1(id) (js/N25_QuanXian.js):
// ?fn=<method>&id=<TeaId, RoleId or Dep_id> answers what that OnLineTest_quanxian.N25_QuanXian method returns.
using System.Web;
public class N25_QuanXian_ashx : IHttpHandler
{
    public bool IsReusable { get { return false; } }
    public void ProcessRequest(HttpContext context)
    {
        OnLineTest_quanxian.N25_QuanXian qx = new OnLineTest_quanxian.N25_QuanXian();
        string id = context.Request["id"];
        if (context.Request.Cookies["UserId"] == null || id == null) return;
        switch (context.Request["fn"])
        {
            case "get_quanxian": context.Response.Write(qx.get_quanxian(id)); break;
            case "get_quanxian_role": context.Response.Write(qx.get_quanxian_role(id)); break;
            case "get_quanxian_Dep": context.Response.Write(qx.get_quanxian_Dep(id)); break;
            case "load_qx": context.Response.Write(qx.load_qx(id)); break;
            case "load_man_nav": context.Response.Write(qx.load_man_nav(id)); break;
        }
    }
}
