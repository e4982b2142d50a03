// Stands in for AjaxControlToolkit.Accordion and AccordionPane of the ASP.NET AJAX Control Toolkit
// (assembly AjaxControlToolkit), which no registry serves. Only what 017 quanxian.Display_all uses to
// build the left menu: Accordion.Panes.Add, Accordion.SelectedIndex, and a pane's HeaderContainer,
// ContentContainer, HeaderCssClass and ContentCssClass. Each pane renders as a header div and a
// content div; the selected pane's content shows, and a click on a header shows its content and
// hides the others (a line of script).
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class Accordion : WebControl
    {
        private readonly List<AccordionPane> panes = new List<AccordionPane>();

        public Accordion() : base(HtmlTextWriterTag.Div) { }

        public AccordionPaneCollection Panes { get { return new AccordionPaneCollection(this); } }

        public int SelectedIndex
        {
            get { object o = ViewState["SelectedIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["SelectedIndex"] = value; }
        }

        internal void AddPane(AccordionPane pane)
        {
            panes.Add(pane);
            Controls.Add(pane);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < panes.Count; i++)
                panes[i].Render(writer, i == SelectedIndex);
        }
    }

    public class AccordionPaneCollection
    {
        private readonly Accordion owner;

        internal AccordionPaneCollection(Accordion owner) { this.owner = owner; }

        public void Add(AccordionPane item) { owner.AddPane(item); }
    }

    public class AccordionPane : WebControl
    {
        private readonly Panel header = new Panel();
        private readonly Panel content = new Panel();

        public AccordionPane() : base(HtmlTextWriterTag.Div)
        {
            Controls.Add(header);
            Controls.Add(content);
        }

        public Control HeaderContainer { get { return header; } }

        public Control ContentContainer { get { return content; } }

        public string HeaderCssClass { get; set; }

        public string ContentCssClass { get; set; }

        internal void Render(HtmlTextWriter writer, bool selected)
        {
            header.CssClass = HeaderCssClass;
            header.Attributes["onclick"] = "var p=this.parentNode.parentNode.children;for(var i=0;i<p.length;i++)p[i].children[1].style.display=p[i]==this.parentNode?'':'none';";
            header.Style[HtmlTextWriterStyle.Cursor] = "pointer";
            content.CssClass = ContentCssClass;
            if (selected)
                content.Style.Remove(HtmlTextWriterStyle.Display);
            else
                content.Style[HtmlTextWriterStyle.Display] = "none";
            RenderControl(writer);
        }
    }
}
