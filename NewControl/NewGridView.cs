/*
 * A GridView subclass that turns column sorting into an event. Clicking a sortable header flips a
 * direction kept in view state, builds a sort string such as "Name ASC" for GetSort, marks the
 * sorted BoundField header with an arrow image and raises SubSort so the page can re-query and
 * rebind. The direction strings carry a leading space so they can be appended to the column name
 * directly. The grid also links an embedded stylesheet into the page head unless HeaderCssClass is
 * set, and adds hover colors to data rows. When there are no rows, it replaces the usual output
 * with its own table of headers and EmptyDataText.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace NewControl
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:NewGridView runat=\"server\" CssClass=\"gv\" OnSubSort=\"OnSub\"><RowStyle CssClass=\"gvRow\" /><HeaderStyle CssClass=\"gvHeader\" /><AlternatingRowStyle CssClass=\"gvAlternatingRow\" /></{0}:NewGridView>")]
    public class NewGridView : GridView, INamingContainer
    {
        public NewGridView()
        {
            // The direction starts at " DESC", so the first header click switches to ascending.
            ViewState["Sort"] = " DESC";
            ViewState["SortExpression"] = null;
            this.GridLines = GridLines.Horizontal;
            this.AllowSorting = true;
            // Sorting and row binding are wired to this class's own handlers; the page reacts
            // through SubSort and reads GetSort.
            this.Sorting += new GridViewSortEventHandler(GridView_Sorting);
            this.RowDataBound += new GridViewRowEventHandler(GridView_RowDataBound);
        }

        /// <summary>
        /// When set, this class is written onto the grid's output and the embedded stylesheet is
        /// not linked.
        /// </summary>
        public string HeaderCssClass
        {
            get
            {
                return (string)ViewState["_HeaderCssClass.NewGridView"];
            }
            set
            {
                ViewState["_HeaderCssClass.NewGridView"] = value;
            }

        }

        protected override void OnPreRender(EventArgs e)
        {

            if (string.IsNullOrEmpty(HeaderCssClass))
            {
                string ctlCss = @"<link href='" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.NewGridView.css") + "' rel='stylesheet' type='text/css' />\r";
                string ctlCssKey = "NewGridViewCss";
                // The literal's ID works as a key, so several grids on one page add the stylesheet
                // only once; a page without a server-side head gets no stylesheet.
                if (this.Page.Header != null && this.Page.Header.FindControl(ctlCssKey) == null)
                {
                    Literal CssLit = new Literal();
                    CssLit.ID = ctlCssKey;
                    CssLit.Text = ctlCss;
                    this.Page.Header.Controls.Add(CssLit);
                }
            }


            base.OnPreRender(e);
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(HeaderCssClass))
            {
                // AddAttribute queues the class for the next tag the writer begins, which is the
                // first tag base.RenderContents emits.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, HeaderCssClass);
            }

            base.RenderContents(writer);
        }



        #region SubSort Members

        /// <summary>
        /// A static key gives every instance a slot in its Events list without a delegate field per
        /// control.
        /// </summary>
        private static readonly object EventSubmitKey = new object();
        public event EventHandler SubSort
        {
            add
            {
                Events.AddHandler(EventSubmitKey, value);
            }
            remove
            {
                Events.RemoveHandler(EventSubmitKey, value);
            }
        }
        protected virtual void OnSubSort(EventArgs e)
        {
            // Handlers are looked up when the event is raised; with none attached nothing happens.
            EventHandler ClickHandler = (EventHandler)Events[EventSubmitKey];
            if (ClickHandler != null)
            {
                ClickHandler(this, e);
            }
        }
        #endregion

        //外部控制排序方向
        public string NewSortDirection
        {
            set
            {
                // A space is prepended to match the stored form, so "ASC" becomes " ASC". The next
                // header click flips whatever was set here.
                ViewState["Sort"] = " " + value;
            }
        }

        //外部控制排序列
        public string NewSortExpression
        {
            set
            {
                ViewState["SortExpression"] = value;
            }
        }

        //取出设置的排序内容
        public string GetSort
        {
            get
            {
                // Returns an empty string until a header click or a caller has stored a sort.
                object o = ViewState["GetSort"];
                string s = string.Empty;
                if (o != null)
                {
                    s = (string)o;
                }

                return s;
            }
            set
            {
                ViewState["GetSort"] = value;
            }
        }

       

        //排序
        private void GridView_Sorting(object sender, GridViewSortEventArgs e)
        {
            string SortExpression = e.SortExpression;
            ViewState["SortExpression"] = SortExpression;
            // The flip ignores which column was clicked: sorting column A and then column B gives
            // "A ASC" and then "B DESC".
            if (ViewState["Sort"].ToString() == " ASC")
            {
                ViewState["Sort"] = " DESC";
            }
            else
            {
                ViewState["Sort"] = " ASC";
            }
            SortGridview(SortExpression, ViewState["Sort"].ToString());

        }

        private void SortGridview(string SortExpression, string SortDirection)
        {
            // The result is the column name followed by the direction, e.g. "Price" + " DESC"
            // gives "Price DESC".
            String sortString = SortExpression + SortDirection;
            // Headers are updated and GetSort is stored before SubSort fires, so handlers already
            // see the new sort.
            ChangeHeaderText(SortExpression, SortDirection);
            ViewState["GetSort"] = sortString;
            OnSubSort(EventArgs.Empty);
        }

        private void ChangeHeaderText(string SortExpression, string SortDirection)
        {
            // A DESC sort gets the ArrowDown image and an ASC sort gets ArrowUp, whatever the
            // variable names suggest.
            string upImg = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.ArrowDown.gif");
            string downImg = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "NewControl.ArrowUp.gif");
            for (int i = 0; i < Columns.Count; i++)
            {
                // The exact-type check means only plain BoundField columns get arrows; other
                // column types, including classes derived from BoundField, are skipped.
                if (Columns[i].GetType() == typeof(BoundField))
                {
                    // Both arrow tags are stripped from every bound header first, so after each
                    // sort at most one column shows an arrow.
                    Columns[i].HeaderText = Columns[i].HeaderText.Replace(" <img src=\"" + upImg + "\" border=\"0\" />", "");
                    Columns[i].HeaderText = Columns[i].HeaderText.Replace(" <img src=\"" + downImg + "\" border=\"0\" />", "");
                    if (Columns[i].SortExpression == SortExpression)
                    {
                        if (SortDirection == " DESC")
                            Columns[i].HeaderText += " <img src=\"" + upImg + "\" border=\"0\" />";
                        else
                            Columns[i].HeaderText += " <img src=\"" + downImg + "\" border=\"0\" />";
                    }
                }
            }
        }
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Mouseout sets white rather than restoring the row's previous color, so
                // alternating rows stay white after a hover until the next render.
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#E9F8EA'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#FFFFFF'");
            }
        }

        //重写
        protected override void Render(HtmlTextWriter writer)
        {
            if (!this.DesignMode)
            {
                // With zero rows at run time, the grid's own output, including any empty-data
                // template, is replaced by RenderEmptyContent; the designer always gets the base
                // rendering.
                if (Rows.Count == 0)
                {
                    RenderEmptyContent(writer);
                }
                else
                {
                    base.Render(writer);
                }
            }
            else
            {
                base.Render(writer);
            }
        }

        protected virtual void RenderEmptyContent(HtmlTextWriter writer)
        {
            if (!this.DesignMode)
            {
                StringBuilder buffer = new StringBuilder();
                int intColumncount = 0;
                // Width and Height are written through Unit.ToString, e.g. 600px; an unset Unit
                // gives an empty attribute.
                buffer.Append("<table cellpadding=\"" + this.CellPadding.ToString() + "\" class=\"gv\" cellspacing=\"" + this.CellSpacing.ToString() + "\" width=\"" + this.Width + "\" height=\"" + this.Height + "\">");
                //title
                buffer.Append("<tr class=\"gvHeader\" style=\"color:#000000;height:18px;\">");
                foreach (DataControlField dataController in this.Columns)
                {
                    if (intColumncount == 0)
                    {
                        buffer.Append("<th scope=\"col\" width=\"" + dataController.ItemStyle.Width + "\">" + dataController.HeaderText + "&nbsp;</th>");
                    }
                    else
                    {
                        buffer.Append("<th scope=\"col\" width=\"" + dataController.ItemStyle.Width + "\">" + dataController.HeaderText + "&nbsp;</th>");
                    }
                    intColumncount++;
                }
                buffer.Append("</tr>");

                //blank
                buffer.Append("<tr>");
                // Every body cell spans all header columns, e.g. three columns give colspan="3";
                // the EmptyDataText row sits between two 50-pixel spacer rows.
                buffer.Append("<td colspan=\"" + intColumncount.ToString() + "\" height=\"50\"></td>");
                buffer.Append("</tr>");
                //empty show
                buffer.Append("<tr>");
                buffer.Append("<td colspan=\"" + intColumncount.ToString() + "\" align=\"center\" style=\"border:none;\"><strong style=\"font-size:14px;color:#009900;\">" + this.EmptyDataText + "</strong></td>");
                buffer.Append("</tr>");
                //blank
                buffer.Append("<tr>");
                buffer.Append("<td colspan=\"" + intColumncount.ToString() + "\" height=\"50\"></td>");
                buffer.Append("</tr>");

                buffer.Append("</table>");
                LiteralControl l = new LiteralControl(buffer.ToString());
                l.RenderControl(writer);
            }
        }
    }
}
