using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.GuiToolbox.EditControls.Search
{
    /// <summary>
    /// A search box: shows its <see cref="DefaultText"/> greyed while it is empty and not focused, and raises
    /// <see cref="SearchTextChanged"/> when the text searched for changes.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        private string defaultText = string.Empty;
        private bool showsDefaultText;

        public event EventHandler SearchTextChanged;

        /// <summary>
        /// The text shown while nothing is searched for.
        /// </summary>
        public string DefaultText
        {
            get => defaultText;
            set
            {
                defaultText = value ?? string.Empty;
                ShowDefaultText();
            }
        }

        /// <summary>
        /// The text searched for (empty while the default text is shown).
        /// </summary>
        public string SearchText => showsDefaultText ? string.Empty : Text;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!showsDefaultText)
            {
                SearchTextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (showsDefaultText)
            {
                showsDefaultText = false;
                Text = string.Empty;
                ForeColor = SystemColors.WindowText;
            }

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ShowDefaultText();
        }

        private void ShowDefaultText()
        {
            if (Focused || (!showsDefaultText && Text.Length > 0))
            {
                return;
            }

            showsDefaultText = true;
            Text = defaultText;
            ForeColor = SystemColors.GrayText;
        }
    }
}
