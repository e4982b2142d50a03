using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NewControl
{
    /// <summary>
    /// 只在服务器端保存值的隐藏域: 值随视图状态保存, 不输出到页面, 也不读回发数据。
    /// 考试页(User_Exam_bk、User_Exam_Practice)用它保存标准答案、关键词、分值和填空数。
    /// </summary>
    public class ServerHiddenField : HiddenField
    {
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            return false;
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
