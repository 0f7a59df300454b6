namespace Lanrovel.Implementations.HelpManager.ParameterHints
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The small tool window that shows a parameter's name and short help text; it stays on top
    /// and does not take the focus from the control the user works in.
    /// </summary>
    internal class ParameterHintForm : Form
    {
        private readonly Label hintLabel = new Label
        {
            AutoSize = true,
            MaximumSize = new Size(400, 0),
            Padding = new Padding(6),
        };

        public ParameterHintForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Info;
            this.Controls.Add(this.hintLabel);
        }

        protected override bool ShowWithoutActivation => true;

        /// <summary>Shows a parameter's name as the caption and its help text.</summary>
        public void SetHint(string parameterName, string text)
        {
            this.Text = parameterName;
            this.hintLabel.Text = text;
        }
    }
}
