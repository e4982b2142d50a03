<%@ WebHandler Language="C#" Class="User_Exam_answer_ashx" %>
// The request handler behind the answer sheets of User_Exam_ajax, User_Exam_sing_ajax (quanxian.Exam_maketest),
// User_Exam_Practice_ajax and User_Exam_Practice_sing_ajax (quanxian.Practice_Exam_maketest_sing), posted by js/User_Exam_answer.js
// (also the hand-in of User_Exam_bk and User_Exam_Practice): fn=<method>&pageid=&cishu=&planid=[&topid=&answer=&score=&fcount=]
// answers what that OnLineTest_quanxian.quanxian method returns for the signed-in user (cookie UserId): an exam's choice,
// fill-in, short answer, check and hand-in, a practice's choice, fill-in, short answer, check and hand-in.
using System.Web;
public class User_Exam_answer_ashx : IHttpHandler
{
    public bool IsReusable { get { return false; } }
    public void ProcessRequest(HttpContext context)
    {
        OnLineTest_quanxian.quanxian qx = new OnLineTest_quanxian.quanxian();
        HttpRequest r = context.Request;
        if (r.Cookies["UserId"] == null || r["planid"] == null) return;
        string u = r.Cookies["UserId"].Value;
        switch (r["fn"])
        {
            case "sing_choose": context.Response.Write(qx.sing_choose(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"])); break;
            case "mulit_choose1": context.Response.Write(qx.mulit_choose1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"])); break;
            case "fill_answer1": context.Response.Write(qx.fill_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"], r["fcount"])); break;
            case "jianda_answer1": context.Response.Write(qx.jianda_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"])); break;
            case "check_answer": context.Response.Write(qx.check_answer(r["pageid"], u, r["cishu"], r["planid"])); break;
            case "Exam_save": context.Response.Write(qx.Exam_save(u, r["planid"], r["pageid"])); break;
            case "Practice_sing_choose": context.Response.Write(qx.Practice_sing_choose(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"])); break;
            case "Practice_mulit_choose1": context.Response.Write(qx.Practice_mulit_choose1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"])); break;
            case "Practice_fill_answer1": context.Response.Write(qx.Practice_fill_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"], r["fcount"])); break;
            case "Practice_jianda_answer1": context.Response.Write(qx.Practice_jianda_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], r["score"])); break;
            case "Practice_check_answer": context.Response.Write(qx.Practice_check_answer(r["pageid"], u, r["cishu"], r["planid"])); break;
            case "Practice_sub_answer": context.Response.Write(qx.Practice_sub_answer(r["pageid"], u, r["cishu"], r["planid"])); break;
            case "Practice_save": context.Response.Write(qx.Practice_save(u, r["planid"], r["pageid"])); break;
        }
    }
}
