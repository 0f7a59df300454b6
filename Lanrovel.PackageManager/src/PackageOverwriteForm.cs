/*
 * Builds the overwrite prompt in code: a label with the file name sits above a bottom row of five
 * buttons, and each button records its own answer and closes the form.
 */
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.PackageManager.Properties;

namespace Lanrovel.PackageManager
{
    /// <summary>
    /// Asks whether an existing file is overwritten: yes or no for this file or for all, or cancel.
    /// Closing the dialog otherwise cancels.
    /// </summary>
    internal class PackageOverwriteForm : Form
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel
        {
            Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true,
        };

        public PackageOverwriteForm(string fileName)
        {
            this.Text = Resources.ExportingPackages;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AutoSize = true;
            // Sets the hiding property, not Form.DialogResult, so callers read the answer from
            // this property after the form closes; starting at Cancel means a close without a
            // button click reports Cancel.
            this.DialogResult = OverwriteResult.Cancel;
            this.Controls.Add(new Label
            {
                Dock = DockStyle.Fill, AutoSize = true, Padding = new Padding(10),
                Text = string.Format(CultureInfo.CurrentCulture, Resources.FileExists, fileName),
            });
            this.Controls.Add(this.buttons);
            // The row flows right to left, so the first button added sits at the right edge: read
            // from left to right it shows Yes, Yes to all, No, No to all, Cancel.
            this.AddButton(Resources.Cancel, OverwriteResult.Cancel);
            this.AddButton(Resources.NoToAll, OverwriteResult.NoAll);
            this.AddButton(Resources.No, OverwriteResult.No);
            this.AddButton(Resources.YesToAll, OverwriteResult.YesAll);
            this.AddButton(Resources.Yes, OverwriteResult.Yes);
        }

        /// <summary>
        /// The user's answer.
        /// </summary>
        public new OverwriteResult DialogResult { get; private set; }

        private void AddButton(string text, OverwriteResult result)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) =>
            {
                // Each lambda captures its own result argument, so every button records the value
                // it was added with.
                this.DialogResult = result;
                this.Close();
            };
            this.buttons.Controls.Add(button);
        }
    }
}
