/*
 * Builds a rich text box for a text element. It copies the configured text and size, and disables
 * the box when the element is marked read-only.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Model.CustomTabs;

namespace Lanrovel.Implementations.CustomTabs
{
    class RichTextBoxMaker : UIElementMaker
    {
        #region Construction

        public RichTextBoxMaker(CustomTabUIElement uiElement)
            : base(uiElement, false)
        {
        }

        #endregion

        #region UIElementMaker Implementation

        protected override Control CreateControl()
        {
            return new RichTextBox();
        }

        protected override void SetSize(Control c)
        {
            // Without a configured size, the box keeps its default size.
            if (UIElement.Size == null)
            {
                return;
            }
            c.Size = new Size(UIElement.Size.Width, UIElement.Size.Height);
        }

        protected override void SetText(Control c)
        {
            // Empty or missing text leaves the box empty.
            if(string.IsNullOrEmpty(UIElement.Text))
            {
                return;
            }

            RichTextBox rtb = c as RichTextBox;
            if(rtb == null)
            {
                return;
            }
            rtb.Text = UIElement.Text;
        }

        protected override void SetReadOnlyMode(Control c)
        {
            if (UIElement.ReadOnlySpecified)
            {
                // The box is only changed when ReadOnly is stated explicitly, and read-only then
                // means the whole box is disabled.
                c.Enabled = !UIElement.ReadOnly;
            }
        }

        #endregion
    }
}
