// Stands in for AjaxControlToolkit.Rating and RatingEventArgs of the ASP.NET AJAX Control Toolkit
// (assembly AjaxControlToolkit). Only what the two rating pages of 004 (N25_Student_Pin_add_admin,
// N25_Student_Pin_Modify) use: CurrentRating, MaxRating and the Changed event (OnChanged in markup).
// It renders MaxRating stars and a hidden field; a click on a star fills the stars up to it and puts
// its number in the field (a line of script). On post back CurrentRating takes the posted number, and
// Changed is raised when it differs from the one rendered.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public delegate void RatingEventHandler(object sender, RatingEventArgs e);

    public class RatingEventArgs : EventArgs
    {
        public RatingEventArgs(string value) { Value = value; }

        public string Value { get; private set; }
    }

    public class Rating : WebControl, IPostBackDataHandler
    {
        public Rating() : base(HtmlTextWriterTag.Span) { }

        public int CurrentRating
        {
            get { object o = ViewState["CurrentRating"]; return o == null ? 0 : (int)o; }
            set { ViewState["CurrentRating"] = value; }
        }

        public int MaxRating
        {
            get { object o = ViewState["MaxRating"]; return o == null ? 5 : (int)o; }
            set { ViewState["MaxRating"] = value; }
        }

        public event RatingEventHandler Changed;

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int value;
            if (!int.TryParse(postCollection[postDataKey], out value) || value == CurrentRating)
                return false;
            CurrentRating = Math.Max(0, Math.Min(value, MaxRating));
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            if (Changed != null)
                Changed(this, new RatingEventArgs(CurrentRating.ToString()));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, CurrentRating.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            for (int i = 1; i <= MaxRating; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0)");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "var s=this.parentNode,a=s.getElementsByTagName('a');s.getElementsByTagName('input')[0].value=" + i + ";for(var k=0;k<a.length;k++)a[k].innerHTML=k<" + i + "?'&#9733;':'&#9734;';");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(i <= CurrentRating ? "&#9733;" : "&#9734;");
                writer.RenderEndTag();
            }
        }
    }
}
