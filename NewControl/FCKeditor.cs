/*
 * A TextBox subclass that, outside the designer, renders no text box of its own. Instead it emits
 * a sized div holding a hidden input and a script that builds a client-side FCKeditor named by the
 * control's ID, seeded from that input. After a postback in which no code set Text, the seed comes
 * from the posted form field with the same ID; otherwise it comes from base.Text, so typed content
 * survives round trips. Text and Value read the posted field back on postbacks. Width and Height
 * size both the wrapper div and the script's grow and shrink functions, and BasePath locates the
 * editor scripts and the +/- images.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;

namespace NewControl
{
    [DefaultProperty("Text"), ToolboxData("<{0}:FCKeditor runat=server></{0}:FCKeditor>")]
    public class FCKeditor : TextBox, INamingContainer
    {
        /// <summary>
        /// When true, the Text getter returns base.Text on postback instead of the posted field
        /// with its quotes doubled.
        /// </summary>
        public bool isLanguage=false;
        /// <summary>
        /// Holds the value passed to the Text setter on this instance; a new instance starts empty,
        /// so Render can tell whether page code set content before rendering.
        /// </summary>
        private string text = string.Empty;
        /// <summary>
        /// 输出控件
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(HtmlTextWriter writer)
        {
            
            // In the designer nothing is written, because the output depends on the page, the
            // request and client script.
            if (!this.DesignMode)
            {
                string BasePath=this.BasePath;
                if (BasePath.StartsWith("~"))
                {
                    // ResolveUrl turns a ~ path such as the default ~/editor/ into an
                    // application-rooted URL; the image URLs below are appended to it, so BasePath
                    // must end with a slash.
                    BasePath = this.ResolveUrl(BasePath);
                }
                // Width.Value and Height.Value are written as pixels whatever the Unit type, so a
                // width of 50% becomes 50px. Every client id, variable and function name is built
                // from ID, so two of these controls with the same ID on one page would clash.
                StringBuilder buffer = new StringBuilder();

                //define tempdiv
                buffer.Append("<div id='tempDiv_" + this.ID + "' style='width:" + this.Width.Value + "px; height:" + this.Height.Value + "px;'>");
                //解决新增数据后页面刷新导致新数据消失的问题
                if (this.Page.IsPostBack && text== "" )
                {
                    // The posted value is HTML-encoded before going into the attribute, so quotes
                    // and tags in the content don't break the markup; with no posted field the
                    // editor starts empty.
                    if (System.Web.HttpContext.Current.Request.Form[this.ID] != null)
                        buffer.Append("<input type='hidden' value=\"" + System.Web.HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Form[this.ID].ToString()) + "\" id='temp_" + this.ID + "'>");
                    else
                        buffer.Append("<input type='hidden' value=\"\" id='temp_" + this.ID + "'>");
                }
                //当类中已经有要显示的数据时
                else
                {
                    // Reached on the first request or when the setter ran in this request;
                    // base.Text, which the setter fills, seeds the editor.
                    buffer.Append("<input type='hidden' value=\"" + System.Web.HttpUtility.HtmlEncode(base.Text) + "\" id='temp_" + this.ID + "'>");
                }

                //create editor
                
                buffer.Append("<script type=\"text/javascript\">");
                buffer.Append("var oFCKeditor = new FCKeditor('" + this.ID + "');");
                buffer.Append("oFCKeditor.BasePath = \"" + BasePath + "\";");
                buffer.Append("oFCKeditor.Height = '100%';");
                buffer.Append("oFCKeditor.Width = '100%';");
                // Only the exact lowercase string "true" turns on full-page mode; "True" or any
                // other value leaves it off.
                if (this.m_fullpage == "true")
                {
                    
                    buffer.Append("oFCKeditor.Config['FullPage'] = true;");
                }
                // The script runs where it sits in the div, after the hidden input, so the lookup
                // finds it; the guard skips seeding if the input is missing.
                buffer.Append("if(document.getElementById('temp_" + this.ID + "'))");
                buffer.Append("oFCKeditor.Value = document.getElementById('temp_" + this.ID + "').value;");
                // The per-ID height variable starts at Height.Value, and it is what the grow and
                // shrink functions change.
                buffer.Append("oFCKeditor.Create('" + this.ID + "'); " +
                    "var width" + this.ID + " = " + this.Width.Value + "; " +
                    "var height" + this.ID + " = " + this.Height.Value + ";");
                buffer.Append("function highEditor" + this.ID + "()" +
                    "{ " +
                    "var oEditor = document.getElementById('tempDiv_" + this.ID + "'); " +
                    "height" + this.ID + " += 50; " +
                    "oEditor.style.height=height" + this.ID + "; " +
                    "}");
                // Shrinking stops only once the height is below 200. From the default 300 it goes
                // 250, 200, 150, and the next click just alerts; growing has no upper limit.
                buffer.Append("function lowEditor" + this.ID + "()" +
                    "{ " +
                    "var oEditor = document.getElementById('tempDiv_" + this.ID + "'); " +
                    "if(height" + this.ID + "<200){alert('不能再小'); return;} " +
                    "height" + this.ID + " -= 50; " +
                    "oEditor.style.height=height" + this.ID + "; " +
                    "}");

                buffer.Append("</script>");

                buffer.Append("</div>");

                buffer.Append("<a onclick='highEditor" + this.ID + "()' style='cursor:pointer'><img src='" + BasePath + "images/+.png' border=0></a>");
                buffer.Append("&nbsp;<a onclick='lowEditor" + this.ID + "()' style='cursor:pointer'><img src='" + BasePath + "images/-.png' border=0></a>");

                // The markup is written as-is through a LiteralControl, and base.Render is never
                // called, so the TextBox's own input does not appear.
                LiteralControl l = new LiteralControl(buffer.ToString());
                l.RenderControl(writer);
            }
        }

        [Description("定义是否加入HTML模式")]
        [DefaultValue("")]
        public string FullPage
        {
            get
            {

                return this.m_fullpage;
            }
            set
            {
                this.m_fullpage = value;
            }
        }
        private string m_fullpage = "";
        /// <summary>
        /// 编辑器根目录相对路径
        /// </summary>
        [Description("定义是否加入HTML模式"), Bindable(true), DefaultValue("")]
        
        public string BasePath
        {
            get
            {
                // Falls back to ~/editor/ until a value is stored in view state.
                object o = this.ViewState["m_BasePath"];
                if (o == null)
                    return "~/editor/";
                return (string)this.ViewState["m_BasePath"];
            }
            set
            {
                this.ViewState["m_BasePath"] = value;
            }
        }

        /// <summary>
        /// Width and Height live in plain fields rather than view state, so a value set from code
        /// is not carried across postbacks unless it is set again; the defaults are 300 and 800.
        /// </summary>
        private System.Web.UI.WebControls.Unit m_height = 300;

        /// <summary>
        /// 高度
        /// </summary>
        public override System.Web.UI.WebControls.Unit Height
        {
            get
            {
                return this.m_height;
            }
            set
            {
                this.m_height = value;
            }
        }
        [Description("ＦＣＫ控件中输入的内容．"), DefaultValue("")]
        public override string Text
        {
            get
            {
                //解决POST返回的问题

                if (this.Page.IsPostBack)
                {
                    // On a postback the content is read straight from the form field named by ID,
                    // and with isLanguage off each single quote is doubled, e.g. it's becomes
                    // it''s. Outside a postback, or when the field is absent, the getter returns
                    // an empty string even after the setter ran, which is why Render reads
                    // base.Text.
                    if (System.Web.HttpContext.Current.Request.Form[this.ID] != null)
                    {
                        if (!isLanguage)
                        {
                            return System.Web.HttpContext.Current.Request.Form[this.ID].ToString().Replace("'", "''");
                        }
                        else { return base.Text; }
                    }
                    return "";
                }
                return "";
            }
            set
            {
                // Fills base.Text, which Render uses to seed the editor, and text, which tells
                // Render that the value came from code.
                base.Text = value;
                text = value;
            }
        }

        /// <summary>
        /// 内容(页面以 Value 读写, 同 Text)
        /// </summary>
        public string Value
        {
            // Value goes through Text, so it has the same postback-only, quote-doubling behavior.
            get { return this.Text; }
            set { this.Text = value; }
        }

        private System.Web.UI.WebControls.Unit m_width = 800;
        /// <summary>
        /// 宽度
        /// </summary>
        public override System.Web.UI.WebControls.Unit Width
        {
            get
            {
                return this.m_width;
            }
            set
            {
                this.m_width = value;
            }
        }

    }
}
