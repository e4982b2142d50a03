// Stands in for Wuqi.Webdiyer.AspNetPager, the pager control of the AspNetPager library (assembly
// AspNetPager), which no registry serves. Only what the list pages use: CurrentPageIndex (1-based),
// PageSize, RecordCount and the PageChanged event that markup wires (OnPageChanged="Pager_PageChanged").
// It renders first/previous/numbered/next/last links that post back; the post back sets
// CurrentPageIndex to the page clicked and raises PageChanged. State is kept in ViewState.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    [DefaultEvent("PageChanged")]
    [ToolboxData("<{0}:AspNetPager runat=server></{0}:AspNetPager>")]
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public AspNetPager() : base(HtmlTextWriterTag.Div) { }

        /// <summary>当前页，从 1 起</summary>
        public int CurrentPageIndex
        {
            get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : (int)o; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value; }
        }

        public event EventHandler PageChanged;

        private int PageCount
        {
            get { return PageSize > 0 && RecordCount > 0 ? (RecordCount + PageSize - 1) / PageSize : 1; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int index;
            if (!int.TryParse(eventArgument, out index))
                return;
            CurrentPageIndex = Math.Max(1, Math.Min(index, PageCount));
            if (PageChanged != null)
                PageChanged(this, EventArgs.Empty);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = Math.Max(1, Math.Min(CurrentPageIndex, count));
            // 数字页码每次显示 10 个，当前页所在的一组
            int first = (current - 1) / 10 * 10 + 1;
            int last = Math.Min(first + 9, count);
            RenderLink(writer, "首页", 1, current > 1);
            RenderLink(writer, "上一页", current - 1, current > 1);
            for (int i = first; i <= last; i++)
                RenderLink(writer, i.ToString(), i, i != current);
            RenderLink(writer, "下一页", current + 1, current < count);
            RenderLink(writer, "尾页", count, current < count);
        }

        private void RenderLink(HtmlTextWriter writer, string text, int index, bool enabled)
        {
            if (enabled && Page != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString(), true));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.WriteEncodedText(text);
            writer.RenderEndTag();
            writer.Write(" ");
        }
    }
}
