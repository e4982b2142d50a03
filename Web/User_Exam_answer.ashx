<%@ WebHandler Language="C#" Class="User_Exam_answer_ashx" %>
// The request handler behind the answer sheets of User_Exam_ajax, User_Exam_sing_ajax (quanxian.Exam_maketest),
// User_Exam_Practice_ajax and User_Exam_Practice_sing_ajax (quanxian.Practice_Exam_maketest_sing), posted by js/User_Exam_answer.js
// (also the hand-in of User_Exam_bk and User_Exam_Practice): fn=<method>&pageid=&cishu=&planid=[&topid=&answer=&score=&fcount=]
// answers what that OnLineTest_quanxian.quanxian method returns for the signed-in user (cookie UserId): an exam's choice,
// fill-in, short answer, check and hand-in, a practice's choice, fill-in, short answer, check and hand-in.
// A question's score and its number of blanks are read from the paper and the question, not taken from the request.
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
        string score = "0", fcount = "1";
        if (r["topid"] != null) // an answer: only these posts name a question
        {
            DataBase.SqlParameter2[] row = { new DataBase.SqlParameter2("@u", u, System.Data.SqlDbType.NVarChar), new DataBase.SqlParameter2("@t", r["topid"], System.Data.SqlDbType.NVarChar), new DataBase.SqlParameter2("@p", r["planid"], System.Data.SqlDbType.NVarChar), new DataBase.SqlParameter2("@c", r["cishu"], System.Data.SqlDbType.NVarChar) };
            System.Data.DataTable q = new DataBase.SqlServer("connStr[SOLLAZO_School]").DataTable(new DataBase.SqlServerPara2("select Tid_Score,Top_Theme from " + (("" + r["fn"]).StartsWith("Practice_") ? "tbl_User_Practice" : "tbl_User_Exam") + " inner join tbl_paper_make on Tid=Exa_tid inner join tbl_Topic on Top_id=Exa_Topid where Exa_User_id=@u and Exa_Topid=@t and Exa_PlanId=@p and Exa_Cishu=@c", row));
            if (q.Rows.Count > 0)
            {
                score = q.Rows[0]["Tid_Score"].ToString();
                fcount = (OnLineTest_quanxian.quanxian.ParseTags(HttpUtility.HtmlDecode(q.Rows[0]["Top_Theme"].ToString())).Split(')').Length - 1).ToString();
            }
        }
        switch (r["fn"])
        {
            case "sing_choose": context.Response.Write(qx.sing_choose(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score)); break;
            case "mulit_choose1": context.Response.Write(qx.mulit_choose1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score)); break;
            case "fill_answer1": context.Response.Write(qx.fill_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score, fcount)); break;
            case "jianda_answer1": context.Response.Write(qx.jianda_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score)); break;
            case "check_answer": context.Response.Write(qx.check_answer(r["pageid"], u, r["cishu"], r["planid"])); break;
            case "Exam_save": context.Response.Write(qx.Exam_save(u, r["planid"], r["pageid"])); break;
            case "Practice_sing_choose": context.Response.Write(qx.Practice_sing_choose(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score)); break;
            case "Practice_mulit_choose1": context.Response.Write(qx.Practice_mulit_choose1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score)); break;
            case "Practice_fill_answer1": context.Response.Write(qx.Practice_fill_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score, fcount)); break;
            case "Practice_jianda_answer1": context.Response.Write(qx.Practice_jianda_answer1(r["pageid"], u, r["cishu"], r["answer"], r["topid"], r["planid"], score)); break;
            case "Practice_check_answer": context.Response.Write(qx.Practice_check_answer(r["pageid"], u, r["cishu"], r["planid"])); break;
            case "Practice_sub_answer": context.Response.Write(qx.Practice_sub_answer(r["pageid"], u, r["cishu"], r["planid"])); break;
            case "Practice_save": context.Response.Write(qx.Practice_save(u, r["planid"], r["pageid"])); break;
        }
    }
}
