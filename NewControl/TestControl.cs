/*
 * A composite control that pairs a text box with a button and lays them out in a one-row table.
 * The text box is in the left cell and the button in the right. Clicking the button raises Submit
 * and then overwrites the text box. The properties read and write the child controls directly, so
 * they can be used before the children exist.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NewControl
{
	[DefaultProperty("Text"), ToolboxData("<{0}:TestControl runat=server></{0}:TestControl>")]
	public class TestControl : CompositeControl
	{
        /// <summary>
        /// The key is static, so every instance uses the same key. Each instance still keeps its
        /// own handler list.
        /// </summary>
        private static readonly object EventSubmitKey = new object();
        private Button _button;
        private TextBox _textBox;

        [Bindable(true), Category("Appearance"), DefaultValue(""), Description("获取或设置显示显示在按钮上的文字")]
        public string ButtonText
        {
            get
            {
                // This builds the children on first access, so _button is not null here.
                EnsureChildControls();
                return _button.Text;
            }
            set
            {
                EnsureChildControls();
                _button.Text = value;
            }
        }

        [Bindable(true), Category("Appearance"), DefaultValue(""), Description("获取或设置文本框输入文本")]
        public string Text
        {
            get
            {
                EnsureChildControls();
                return _textBox.Text;
            }
            set
            {
                EnsureChildControls();
                _textBox.Text = value;
            }
        }




        /// <summary>
        /// Handlers are kept in the control's Events list, keyed by EventSubmitKey, rather than in
        /// a delegate field.
        /// </summary>
        public event EventHandler Submit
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

        protected virtual void OnSubmit(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventSubmitKey];
            // The handler is null when nobody has subscribed.
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void _button_Click(object source, EventArgs e)
        {
            // Subscribers run first and read the text the user posted. Only afterwards is it
            // replaced by the fixed value.
            OnSubmit(EventArgs.Empty);
            _textBox.Text = "111";
        }

        protected override void RecreateChildControls()
        {
            // Children are built only if they do not exist yet; existing ones are kept.
            EnsureChildControls();
        }
		
        protected override void CreateChildControls()
        {
            // Clearing first keeps a rebuild from adding duplicate children.
            Controls.Clear();

            _button = new Button();
            _textBox = new TextBox();

            // The fixed ID keeps the button's name stable across postbacks, so its Click can be
            // routed back to it.
            _button.ID = "btn";
            _button.Click += new EventHandler(_button_Click);

            Controls.Add(_button);
            Controls.Add(_textBox);
        }

		/// <summary>
		/// Base rendering is skipped, so no wrapping tag carrying the control's own attributes is
		/// emitted. Attributes added beforehand apply to the next begin tag.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Border, "0px");
            output.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "5px");
            output.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0px");
            output.RenderBeginTag(HtmlTextWriterTag.Table);

            output.RenderBeginTag(HtmlTextWriterTag.Tr);

            output.RenderBeginTag(HtmlTextWriterTag.Td);
            _textBox.RenderControl(output);
            output.RenderEndTag();

            output.RenderBeginTag(HtmlTextWriterTag.Td);
            _button.RenderControl(output);
            output.RenderEndTag();

            // This closes the row; the next call closes the table.
            output.RenderEndTag();

            output.RenderEndTag();
        }




	}
}
