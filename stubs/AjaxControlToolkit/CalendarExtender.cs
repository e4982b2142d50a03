// Stands in for AjaxControlToolkit.CalendarExtender of the ASP.NET AJAX Control Toolkit (assembly
// AjaxControlToolkit). 004 N25_Basicl_Student_Add_BK only declares it as a field, so this is a control
// that markup can place with TargetControlID (and Format). It renders a line of script that turns the
// target text box into the browser's date input.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }

        public string Format { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = string.IsNullOrEmpty(TargetControlID) ? null : NamingContainer.FindControl(TargetControlID);
            if (target != null)
                writer.Write("<script type=\"text/javascript\">document.getElementById('" + target.ClientID + "').type='date';</script>");
        }
    }
}
