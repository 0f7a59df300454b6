/*
 * Shows a modal OK/Cancel dialog that asks for a target folder and one of the given file formats,
 * and remembers the folder between uses. The caller sets ConfigurationEntry and then calls
 * Initialize, which fills the format list and reads the last folder from the configuration under
 * that key. The browse button replaces the text with a folder picked in a folder browser. When the
 * dialog closes with OK, OnFormClosing checks that the folder exists; if it does not, it shows a
 * warning and keeps the dialog open, and otherwise it writes the folder back under the same key
 * for the local user.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ParameterFileManager;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Asks for the folder and the file format several files are saved in. The folder last chosen is kept in the
    /// configuration under <see cref="ConfigurationEntry"/> and offered again.
    /// </summary>
    internal class SaveFilesForm : Form
    {
        private readonly Label description = new Label { Location = new Point(10, 10), Size = new Size(400, 30) };
        private readonly TextBox folder = new TextBox { Name = "folder", Location = new Point(10, 60), Width = 320 };
        private readonly Button browse = new Button { Text = "...", Location = new Point(340, 58), Width = 40 };
        /// <summary>
        /// DropDownList lets the user pick one of the listed formats but never type one, so
        /// SelectedFileFormat is always a listed item or null.
        /// </summary>
        private readonly ComboBox fileFormats = new ComboBox { Name = "fileFormats", Location = new Point(10, 110), Width = 320, DropDownStyle = ComboBoxStyle.DropDownList };

        public SaveFilesForm()
        {
            ClientSize = new Size(420, 180);
            Controls.Add(description);
            Controls.Add(new Label { Text = Resources.Folder, Location = new Point(10, 42), AutoSize = true });
            Controls.Add(folder);
            Controls.Add(browse);
            Controls.Add(new Label { Text = Resources.FileFormat, Location = new Point(10, 92), AutoSize = true });
            Controls.Add(fileFormats);
            browse.Click += (sender, e) => Browse();
            FormLayout.InitializeOkCancelDialog(this);
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Description
        {
            get { return description.Text; }
            set { description.Text = value; }
        }

        /// <summary>
        /// Key under which the folder is read and stored. It must be set before Initialize, which
        /// reads it, and it is used again when OK is accepted.
        /// </summary>
        public string ConfigurationEntry { get; set; }

        public string SelectedFolder => folder.Text;

        /// <summary>
        /// Null when the list is empty, since Initialize then leaves no item selected.
        /// </summary>
        public FileFormat SelectedFileFormat => fileFormats.SelectedItem as FileFormat;

        private static IConfiguration Configuration => SystemManager.GetService<IConfiguration>();

        public void Initialize(IEnumerable<FileFormat> formats)
        {
            // AddRange appends to the items already present, so calling Initialize twice lists
            // every format twice.
            fileFormats.Items.AddRange(formats.Cast<object>().ToArray());
            // The first format is preselected; with no formats, the index -1 means nothing is
            // selected.
            fileFormats.SelectedIndex = fileFormats.Items.Count > 0 ? 0 : -1;
            // The field starts empty when nothing has been stored under the key yet.
            folder.Text = Configuration.GetValue(ConfigurationEntry, string.Empty);
        }

        private void Browse()
        {
            // The picker opens at the folder currently typed and shows the dialog's description as
            // its prompt; the using block disposes it after the choice.
            using (var dialog = new FolderBrowserDialog { SelectedPath = folder.Text, Description = Description })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    folder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// OK needs an existing folder; it is kept for the next time.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // Directory.Exists is false for an empty path too, so OK with an empty field is
                // refused as well.
                if (!Directory.Exists(folder.Text))
                {
                    MessageBox.Show(this, Resources.NonExistingPathError, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling the close keeps the dialog open so the folder can be corrected;
                    // nothing is stored in that case.
                    e.Cancel = true;
                }
                else
                {
                    Configuration.SetValue(StorageOption.LocalUser, ConfigurationEntry, folder.Text);
                }
            }

            base.OnFormClosing(e);
        }
    }
}
