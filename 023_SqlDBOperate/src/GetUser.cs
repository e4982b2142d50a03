using System;

namespace SqlDBOperate
{
    /// <summary>
    /// 当前用户（UserId、UserType、UserName），与 OnLineTest_quanxian.GetUser 是同一个类
    /// </summary>
    public class GetUser : OnLineTest_quanxian.GetUser
    {
    }
}
