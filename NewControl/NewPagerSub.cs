/*
 * Renders a server-side pager: a one-cell table holding first, previous, numbered, next and last
 * links, a summary label and an optional page drop-down. Every setting, including the current
 * page, lives in ViewState so it survives postbacks. The host sets PageCount, TotalCount, PageSize
 * and the Start..End window of numbered links, then handles SubPager. A child click stores the new
 * page in ViewState and raises SubPager so the host can reload its data. Because Render rebuilds
 * the children, the output reflects the page chosen by a click earlier in the same request.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace NewControl
{
    /// <summary>
    /// 分页用户控件
    /// </summary>
    [ToolboxData("<{0}:NewPagerSub runat=\"server\" OnSubPager=\"OnSub\" PagesCss=\"Page\" PagesCssOn=\"PageOn\" PagesCssFirst=\"PageFirst\" PagesCssLast=\"PageLast\" PagesCssNext=\"PageNext\" PagesCssPrev=\"PagePrev\"></{0}:NewPagerSub>")]
    [DefaultProperty("Text")]
    public class NewPagerSub : CompositeControl
    {
        /// <summary>
        /// Static key under which SubPager handlers are stored in the control's Events list, so the
        /// control keeps no delegate field of its own.
        /// </summary>
        private static readonly object EventSubmitKey = new object();

        /// <summary>
        /// 分页传递事件
        /// </summary>
        public event System.EventHandler SubPager
        {
            add { Events.AddHandler(EventSubmitKey, value); }
            remove { Events.RemoveHandler(EventSubmitKey, value); }
        }

        /// <summary>
        /// 当页面点击的时候引发的事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSubPager(EventArgs e)
        {
            // Handlers are looked up at raise time; with no subscriber a click only updates
            // ViewState.
            EventHandler PagerHandler = (EventHandler)Events[EventSubmitKey];
            if (PagerHandler != null)
                PagerHandler(this, e);
        }

        #region 宿主属性定义
        /// <summary>
        /// 当前页的页码值(属性)
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public int PageIndex
        {
            get
            {
                // An unset PageIndex reads as 1; a stored value above PageCount is cut down to
                // PageCount, so 7 with PageCount 5 reads as 5, while values below 1 pass through
                // unchanged.
                object objpageindex = ViewState["PageIndex"];
                int pageindex = 1;
                if (objpageindex != null)
                {
                    pageindex = (int)ViewState["PageIndex"];
                    if (pageindex > PageCount)
                    {
                        pageindex = PageCount;
                    }
                }
                return pageindex;
            }
            set { ViewState["PageIndex"] = value; }
        }

        /// <summary>
        /// 总页数(属性)
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public int PageCount
        {
            get
            {
                // Unset PageCount defaults to 1, so a fresh pager shows page 1 of 1.
                object objpagecount = ViewState["PageCount"];
                int pagecount = 1;
                if (objpagecount != null)
                {
                    pagecount = (int)ViewState["PageCount"];
                }
                return pagecount;
            }
            set { ViewState["PageCount"] = value; }
        }

        /// <summary>
        /// 页显示数(属性)
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public int PageSize
        {
            get
            {
                object objpagesize = ViewState["PageSize"];
                // Like the other numeric settings, an unset PageSize reads as 1 rather than 0.
                int pagesize = 1;
                if (objpagesize != null)
                {
                    pagesize = (int)ViewState["PageSize"];
                }
                return pagesize;
            }
            set
            { ViewState["PageSize"] = value; }
        }

        /// <summary>
        /// 记录总数(属性)
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public int TotalCount
        {
            get
            {
                object objtotalcount = ViewState["TotalCount"];
                // Unset TotalCount reads as 1, which is above zero, so the links are drawn even
                // before the host assigns a count.
                int totalcount = 1;
                if (objtotalcount != null)
                {
                    totalcount = (int)ViewState["TotalCount"];
                }
                return totalcount;
            }
            set { ViewState["TotalCount"] = value; }
        }

        /// <summary>
        /// 起始页(属性)
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public int Start
        {
            get
            {
                // Start and End bound the numbered links that are drawn; both default to 1, giving
                // a single link for page 1.
                object objstart = ViewState["Start"];
                int start = 1;
                if (objstart != null)
                {

                    start = (int)ViewState["Start"];
                }
                return start;
            }
            set
            { ViewState["Start"] = value; }
        }

        /// <summary>
        /// 尾页(属性)
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public int End
        {
            get
            {
                object objend = ViewState["End"];
                int end = 1;
                if (objend != null)
                {
                    end = (int)ViewState["End"];
                }
                return end;
            }
            set { ViewState["End"] = value; }
        }

        /// <summary>
        /// 是否显示下拉分页控件
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public bool IsShowDropPager
        {
            get
            {
                object objIsShowDropPager = ViewState["IsShowDropPager"];
                // The drop-down is off unless enabled, while the numeric links default to on.
                bool isShowDropPager = false;
                if (objIsShowDropPager != null)
                {
                    isShowDropPager = (bool)ViewState["IsShowDropPager"];
                }
                return isShowDropPager;
            }
            set
            {
                ViewState["IsShowDropPager"] = value;
            }
        }

        /// <summary>
        /// 是否显示数字分页
        /// </summary>
        [Bindable(true), Category("PagerPara"), DefaultValue("")]
        public bool IsShowNumericPager
        {
            get
            {
                object objIsShowNumericPager = ViewState["IsShowNumericPager"];
                bool isShowNumericPager = true;
                if (objIsShowNumericPager != null)
                {
                    isShowNumericPager = (bool)ViewState["IsShowNumericPager"];
                }
                return isShowNumericPager;
            }
            set
            {
                ViewState["IsShowNumericPager"] = value;
            }
        }

        /// <summary>
        /// 页码通用样式
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("PagerStyle")]
        public string PagesCss
        {
            get
            {
                // The style strings default to empty, which BuildPagerUI treats as no CSS class.
                object PagesCsso = ViewState["PagesCss"];
                string PagesCss = string.Empty;
                if (PagesCsso != null)
                {
                    PagesCss = (string)ViewState["PagesCss"];
                }
                return PagesCss;
            }
            set
            {
                ViewState["PagesCss"] = value;
            }
        }

        /// <summary>
        /// 页码当前页样式
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("PagerStyle")]
        public string PagesCssOn
        {
            get
            {
                object PagesCssOno = ViewState["PagesCssOn"];
                string PagesCssOn = string.Empty;
                if (PagesCssOno != null)
                {
                    PagesCssOn = (string)ViewState["PagesCssOn"];
                }
                return PagesCssOn;
            }
            set
            {
                ViewState["PagesCssOn"] = value;
            }
        }

        /// <summary>
        /// 首页样式
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("PagerStyle")]
        public string PagesCssFirst
        {
            get
            {
                object PagesCssFirsto = ViewState["PagesCssFirst"];
                string PagesCssFirst = string.Empty;
                if (PagesCssFirsto != null)
                {
                    PagesCssFirst = (string)ViewState["PagesCssFirst"];
                }
                return PagesCssFirst;
            }
            set
            {
                ViewState["PagesCssFirst"] = value;
            }
        }

        /// <summary>
        /// 上一页样式
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("PagerStyle")]
        public string PagesCssPrev
        {
            get
            {
                object PagesCssPrevo = ViewState["PagesCssPrev"];
                string PagesCssPrev = string.Empty;
                if (PagesCssPrevo != null)
                {
                    PagesCssPrev = (string)ViewState["PagesCssPrev"];
                }
                return PagesCssPrev;
            }
            set
            {
                ViewState["PagesCssPrev"] = value;
            }
        }

        /// <summary>
        /// 下一页样式
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("PagerStyle")]
        public string PagesCssNext
        {
            get
            {
                object PagesCssNexto = ViewState["PagesCssNext"];
                string PagesCssNext = string.Empty;
                if (PagesCssNexto != null)
                {
                    PagesCssNext = (string)ViewState["PagesCssNext"];
                }
                return PagesCssNext;
            }
            set
            {
                ViewState["PagesCssNext"] = value;
            }
        }

        /// <summary>
        /// 末页样式
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("PagerStyle")]
        public string PagesCssLast
        {
            get
            {
                object PagesCssLasto = ViewState["PagesCssLast"];
                string PagesCssLast = string.Empty;
                if (PagesCssLasto != null)
                {
                    PagesCssLast = (string)ViewState["PagesCssLast"];
                }
                return PagesCssLast;
            }
            set
            {
                ViewState["PagesCssLast"] = value;
            }
        }

        #endregion

        #region 初始控件
        /// <summary>
        /// Children are recreated just before output, after postback click handlers have changed
        /// PageIndex, so enabled states and highlighting use the new page.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            //添加此句将允许用户进行子控件的VS设计器设置，包括主题样式  
            this.CreateChildControls();

            base.Render(output);
        }

        /// <summary>  
        /// 生成当前控件的所有子控件  
        /// </summary>  
        protected override void CreateChildControls()
        {
            // Children from an earlier build are dropped and their saved state discarded, so
            // building again, as Render does, never duplicates links.
            Controls.Clear();
            ClearChildViewState();
            BuildControlHierarchy();
        }

        private void BuildControlHierarchy()
        {
            // The outer table is borderless, full width and 30 pixels high, with one row and one
            // cell that receives every pager element.
            Table t1 = new Table();
            t1.BorderStyle = BorderStyle.None;
            t1.Width = Unit.Parse("100%");
            t1.Height = System.Web.UI.WebControls.Unit.Parse("30px");
            TableRow row = new TableRow();
            t1.Rows.Add(row);
            TableCell cell1 = new TableCell();
            BuildPagerUI(cell1);
            row.Controls.Add(cell1);
            this.Controls.Add(t1);
        }

        /// <summary>
        /// 默认构建一个上一页控件、下一页控件、一个显示页总数的label控件和一个DropDownList控件  
        /// </summary>
        /// <param name="cell"></param>
        private void BuildPagerUI(TableCell cell)
        {
            // Button enabling below uses this raw stored value, not the clamped PageIndex
            // property; unset means 1.
            int pageindex = ViewState["PageIndex"] == null ? 1 : (int)ViewState["PageIndex"];

            // With TotalCount zero or below nothing is added to the cell, so an empty result set
            // renders just the empty table.
            if (TotalCount > 0)
            {
                LinkButton firstButton = new LinkButton();
                // Fixed IDs let ASP.NET match the posted-back link to the same child on the next
                // request and fire its Click handler; the numbered links get P plus their page
                // number for the same reason.
                firstButton.ID = "First";
                firstButton.CssClass = (PagesCssFirst == "") ? string.Empty : PagesCssFirst;
                firstButton.Click += new EventHandler(first_Click);
                firstButton.Text = "首页";
                // First and Prev are disabled on page 1; Next and Last below are disabled when the
                // stored page equals PageCount.
                firstButton.Enabled = (pageindex == 1 ? false : true);
                cell.Controls.Add(firstButton);
                cell.Controls.Add(new LiteralControl("&nbsp;"));

                LinkButton prevButton = new LinkButton();
                prevButton.ID = "Prev";
                prevButton.CssClass = (PagesCssPrev == "") ? string.Empty : PagesCssPrev;
                prevButton.Click += new EventHandler(prev_Click);
                prevButton.Text = "上一页";
                prevButton.Enabled = (pageindex == 1 ? false : true);
                cell.Controls.Add(prevButton);
                cell.Controls.Add(new LiteralControl("&nbsp;"));

                if (IsShowNumericPager)
                {
                    // One link per page from Start to End inclusive, so Start 3 and End 7 gives 5
                    // links labelled 3 to 7.
                    int lin = End - Start + 1;//总共可以分的页面数      
                    LinkButton[] linkpagelist = new LinkButton[lin];
                    for (int i = 0, j = Start; j <= End; j++, i++)
                    {
                        linkpagelist[i] = new LinkButton();

                        // The current page is compared with the clamped PageIndex and drawn in red
                        // with the PagesCssOn class; other pages get PagesCss.
                        if (j == PageIndex)
                        {
                            if (PagesCssOn != "")
                                linkpagelist[i].CssClass = PagesCssOn;
                            linkpagelist[i].Text = "<font color=red>" + j.ToString() + "</font>";
                        }
                        else
                        {
                            if (PagesCss != "")
                                linkpagelist[i].CssClass = PagesCss;
                            linkpagelist[i].Text = j.ToString();
                        }

                        linkpagelist[i].ID = "P" + j.ToString();
                        linkpagelist[i].Click += new EventHandler(LinkPageList_Click);
                        // CommandArgument carries the page number that LinkPageList_Click parses
                        // on postback.
                        linkpagelist[i].CommandArgument = j.ToString();
                        cell.Controls.Add(linkpagelist[i]);
                    }
                    cell.Controls.Add(new LiteralControl("&nbsp;"));
                }


                LinkButton nextButton = new LinkButton();
                nextButton.ID = "Next";
                nextButton.CssClass = (PagesCssNext == "") ? string.Empty : PagesCssNext;
                nextButton.Click += new EventHandler(next_Click);
                nextButton.Text = "下一页";
                nextButton.Enabled = (pageindex == PageCount ? false : true);
                cell.Controls.Add(nextButton);
                cell.Controls.Add(new LiteralControl("&nbsp;"));


                LinkButton lastButton = new LinkButton();
                lastButton.ID = "Last";
                lastButton.CssClass = (PagesCssLast == "") ? string.Empty : PagesCssLast;
                lastButton.Click += new EventHandler(last_Click);
                lastButton.Text = "末页";
                lastButton.Enabled = (pageindex == PageCount ? false : true);
                cell.Controls.Add(lastButton);
                cell.Controls.Add(new LiteralControl("&nbsp;"));

                Label label = new Label();
                label.ID = "label";
                // With page 2 of 5, PageSize 10 and 48 records the label reads 页次：2/5 页 10条记录/页
                // 共48条记录, padded with spaces.
                label.Text = "页次：" + PageIndex.ToString() + "/" + PageCount.ToString() + "   页     " + PageSize.ToString() + "条记录/页   共" + TotalCount.ToString() + "条记录";
                cell.Controls.Add(label);
                cell.Controls.Add(new LiteralControl("&nbsp;"));

                if (IsShowDropPager)
                {
                    cell.Controls.Add(new LiteralControl("&nbsp;转向>>"));
                    DropDownList dropDownList = new DropDownList();
                    dropDownList.ID = "PageList";
                    // AutoPostBack makes picking an item post the form at once, raising
                    // SelectedIndexChanged without a separate button.
                    dropDownList.AutoPostBack = true;
                    dropDownList.SelectedIndexChanged += new EventHandler(DropPageList_Click);
                    // A non-positive PageCount leaves a single disabled placeholder item; the
                    // pageindex check only matches a stored value of -1.
                    if (PageCount <= 0 || pageindex == -1)
                    {
                        dropDownList.Items.Add("No   Pages");
                        dropDownList.Enabled = false;
                        dropDownList.SelectedIndex = 0;
                    }
                    else
                    {
                        // Items run from 1 to PageCount with equal text and value; the selection
                        // uses the clamped PageIndex, so a stored page above PageCount selects the
                        // last item.
                        for (int i = 1; i <= PageCount; i++)
                        {
                            ListItem item = new ListItem(i.ToString(), i.ToString());
                            dropDownList.Items.Add(item);
                        }
                        dropDownList.SelectedValue = PageIndex.ToString();
                    }
                    cell.Controls.Add(dropDownList);
                }
            }
        }
        #endregion

        #region 实现的子控件事件函数
        /// <summary>
        /// 首页单击事件       
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void first_Click(object sender, EventArgs e)
        {
            // Page 1 is set directly and SubPager is raised without checking the current page.
            ViewState["PageIndex"] = 1;
            OnSubPager(EventArgs.Empty);
        }

        /// <summary>
        /// 上一页单击事件    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void prev_Click(object sender, EventArgs e)
        {
            // The guard reads the clamped PageIndex, so from a stored 7 with PageCount 5 the
            // previous page becomes 4.
            if (PageIndex - 1 >= 1)
            {

                ViewState["PageIndex"] = (PageIndex - 1);
                OnSubPager(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 下一页单击事件      
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void next_Click(object sender, EventArgs e)
        {
            // Nothing is stored or raised on the last page, since PageIndex + 1 would exceed
            // PageCount.
            if (PageIndex + 1 <= PageCount)
            {
                ViewState["PageIndex"] = (PageIndex + 1);
                OnSubPager(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 尾页单击事件        
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void last_Click(object sender, EventArgs e)
        {
            // Jumps straight to PageCount; the event is raised even if that is already the current
            // page.
            ViewState["PageIndex"] = PageCount;
            OnSubPager(EventArgs.Empty);
        }



        private void LinkPageList_Click(object sender, EventArgs e)
        {
            // The exact type check skips senders of derived types; CommandArgument holds the
            // number set when the link was built, so link P4 stores 4.
            if (sender.GetType() == typeof(LinkButton))
            {
                LinkButton button = (LinkButton)sender;
                ViewState["PageIndex"] = Convert.ToInt32(button.CommandArgument);
                OnSubPager(EventArgs.Empty);
            }
        }

        /// <summary>
        /// DropDownList分页码单击事件    
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DropPageList_Click(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(DropDownList))
            {
                DropDownList dropDown = (DropDownList)sender;
                // A DropDownList's Text is its selected value, here the page number the user
                // picked.
                ViewState["PageIndex"] = Convert.ToInt32(dropDown.Text.ToString().Trim());
                OnSubPager(EventArgs.Empty);
            }
        }

        #endregion

        #region 代码资源服务器端注册
        /// <summary>
        /// 得到头部的CSS类别
        /// </summary>
        public string HeaderCssClass
        {
            get
            {
                // Stored under a class-qualified key; unset returns null, which OnPreRender and
                // RenderContents treat like empty.
                return (string)ViewState["_HeaderCssClass.NewPagerSub"];
            }
            set
            {
                ViewState["_HeaderCssClass.NewPagerSub"] = value;
            }
        }
        /// <summary>
        /// Raises the PreRender event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // 如果没有CSS的定义,则引入一个缺省的CSS
            if (string.IsNullOrEmpty(HeaderCssClass))
            {
                // The URL points to the assembly web resource named NewControl.NewPagerSub.css.
                string css = "<link href='" + Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.NewPagerSub.css") + "' rel='stylesheet' type='text/css' />\r"
+ "";
                string ID = "NewPagerSubCss";
                // Looking the literal up by its fixed ID means several pagers on one page add the
                // link only once; pages without a server-side head get no default stylesheet.
                if (this.Page.Header != null && this.Page.Header.FindControl(ID) == null)
                {
                    var lit = new Literal()
                    {
                        ID = ID,
                        Text = css
                    };
                    this.Page.Header.Controls.Add(lit);
                }
            }
            base.OnPreRender(e);
        }
        #endregion
        #region 重绘
        /// <summary>
        /// Renders the contents.
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(HeaderCssClass))
            {
                // The writer holds the class attribute until the next begin tag, which is the
                // child table written by base.RenderContents.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, HeaderCssClass);
            }

            base.RenderContents(writer);
        }
        #endregion
    }


}
