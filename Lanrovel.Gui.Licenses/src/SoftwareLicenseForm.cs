/*
 * Opens a 640 by 480 window, centered on its owner, filled by a read-only rich-text box that shows
 * the RTF terms found beside the assembly.
 */
namespace Lanrovel.Gui.Licenses
{
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the licensing terms, the file LicensingTerms.rtf next to the program.
    /// </summary>
    public class SoftwareLicenseForm : Form
    {
        public SoftwareLicenseForm()
        {
            this.Text = "Licensing terms";
            this.Size = new System.Drawing.Size(640, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            var terms = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            // With no directory part the name is resolved against the current directory; a missing
            // file just leaves the box empty.
            var file = Path.Combine(Path.GetDirectoryName(typeof(SoftwareLicenseForm).Assembly.Location) ?? string.Empty, "LicensingTerms.rtf");
            if (File.Exists(file))
            {
                terms.LoadFile(file);
            }

            this.Controls.Add(terms);
        }
    }
}
