/*
 * Builds in code a dialog with a read-only folder box, a checked list of device files, and Cancel,
 * open and Browse buttons. Browse, or a caller through ShowDirectory, fills the list from the
 * layout for one folder. The open button passes the checked files that can be inserted, together
 * with that folder, to the layout's Open, then closes the dialog with OK. The form itself is
 * passed to Open as the notification handler. Errors therefore appear as message boxes over it,
 * while progress and completion notices are ignored.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.DeviceInsertionControls.DeviceInsertion;
using Lanrovel.Model.ApplicationLogic;

namespace Lanrovel.Gui.DeviceInsertionControls
{
    /// <summary>
    /// The dialog that inserts devices into the project, in the given layout: a folder is chosen, its device
    /// files are listed, and the checked ones that can be inserted are opened.
    /// </summary>
    public class DevicesInsertionForm : Form, IProjectNotificationHandler
    {
        private readonly OpenLayout layout;
        /// <summary>
        /// Shows the chosen folder's path and cannot be edited; a folder is only picked through
        /// Browse or ShowDirectory.
        /// </summary>
        private readonly TextBox folder = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
        private readonly CheckedListBox files = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        /// <summary>
        /// Null until a folder is shown, and opening does nothing while it is null.
        /// </summary>
        private DirectoryInfo directory;

        public DevicesInsertionForm(OpenLayout layout)
        {
            this.layout = layout;
            Text = layout.Title;
            Width = 500;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            // Right-to-left flow puts Cancel at the far right, then the open button, then Browse.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The open button has no DialogResult, so the dialog closes only when OpenCheckedFiles
            // finds something to open.
            var open = new Button { Text = layout.Title };
            var browse = new Button { Text = "Browse..." };
            open.Click += (sender, e) => OpenCheckedFiles();
            browse.Click += (sender, e) => Browse();
            buttons.Controls.AddRange(new Control[] { cancel, open, browse });
            // The fill control is added first, so it docks last and takes the space left between
            // the folder box and the buttons.
            Controls.Add(files);
            Controls.Add(folder);
            Controls.Add(buttons);
            // Escape presses Cancel, which closes the dialog with DialogResult.Cancel.
            CancelButton = cancel;
        }

        /// <summary>
        /// Lists the device files of the directory, the insertable ones checked.
        /// </summary>
        public void ShowDirectory(DirectoryInfo directoryToShow)
        {
            // The directory is kept for Open and must not be null, since its FullName is read
            // next.
            directory = directoryToShow;
            folder.Text = directory.FullName;
            files.Items.Clear();
            foreach (var deviceFile in layout.GetDeviceFiles(directory))
            {
                // Each file starts checked exactly when it can be inserted. Others can still be
                // checked, but they are filtered out again when opening.
                files.Items.Add(new FileItem(deviceFile), deviceFile.CanInsert);
            }
        }

        private void Browse()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ShowDirectory(new DirectoryInfo(dialog.SelectedPath));
                }
            }
        }

        private void OpenCheckedFiles()
        {
            // Checking alone is not enough: files that cannot be inserted are dropped here.
            var deviceFiles = files.CheckedItems.Cast<FileItem>().Select(item => item.DeviceFile).Where(deviceFile => deviceFile.CanInsert).ToArray();
            if (directory == null || deviceFiles.Length == 0)
            {
                return;
            }

            layout.Open(directory, deviceFiles, this);
            // Setting DialogResult closes the modal dialog with OK once Open has returned.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Progress is not shown in this dialog.
        /// </summary>
        void IProjectNotificationHandler.NotifyProgress(int current, int max, string message)
        {
        }

        void IProjectNotificationHandler.NotifyError(string message)
        {
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        void IProjectNotificationHandler.NotifyFinished()
        {
        }

        private class FileItem
        {
            public FileItem(IDeviceFile deviceFile)
            {
                DeviceFile = deviceFile;
            }

            public IDeviceFile DeviceFile { get; }

            /// <summary>
            /// An insertable file lists with its device type, and any other file with the message
            /// that says why it cannot be inserted.
            /// </summary>
            public override string ToString() =>
                DeviceFile.CanInsert ? $"{DeviceFile.FileName} ({DeviceFile.DeviceTypeName})" : $"{DeviceFile.FileName}: {DeviceFile.ValidationMessage}";
        }
    }
}
