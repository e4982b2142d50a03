using System;
using System.Web;

namespace NewControl
{
    /// <summary>
    /// 文件上传与文件管理页的基类(FCKeditor 的上传/浏览页): 上传目录
    /// </summary>
    public abstract class FileWorkerBase : System.Web.UI.Page
    {
        /// <summary>
        /// 上传目录的网址, 以 "/" 结尾
        /// </summary>
        protected string UserFilesPath
        {
            get { return VirtualPathUtility.ToAbsolute("~/upload/"); }
        }

        /// <summary>
        /// 上传目录在服务器上的物理路径
        /// </summary>
        protected string UserFilesDirectory
        {
            get { return Server.MapPath(UserFilesPath); }
        }
    }
}
