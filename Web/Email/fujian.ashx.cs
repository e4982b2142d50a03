using System;
using System.Web;
using OnLineTest_quanxian;

/// <summary>
/// 邮件附件(Email/fujian.ashx): 上传 action=upload、删除 action=dell、下载 file=; 方法体在 quanxian.Attachments.cs
/// </summary>
public class Email_fujian : IHttpHandler
{
    /// <summary>
    /// Any action other than upload or dell, including none at all, falls through to the download
    /// branch.
    /// </summary>
    public void ProcessRequest(HttpContext context)
    {
        quanxian ff = new quanxian();
        if (context.Request["action"] == "upload")
        {
            ff.uload_fujian_email(context);
        }
        else if (context.Request["action"] == "dell")
        {
            ff.dell_fujian_email(context);
        }
        else
        {
            ff.download_email(context);
        }
    }

    public bool IsReusable
    {
        get { return false; }
    }
}
