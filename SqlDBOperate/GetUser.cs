using System;

namespace SqlDBOperate
{
    /// <summary>
    /// 当前用户（UserId、UserType、UserName），读 OnLineTest_quanxian.GetUser 的登录 cookie；
    /// 登录用户都是 N25_Teachar_Basic 的行，UserType 报教师（"2"）
    /// </summary>
    public class GetUser : OnLineTest_quanxian.GetUser
    {
        public GetUser() { UserType = "2"; }
    }
}
