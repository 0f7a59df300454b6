/*
 * Shows a warning section with a header and a rich-text message, and lets the user upload the
 * device's description from the device and save it to a file. Initialize must be called first. It
 * stores the device used by the upload, fills in the texts, sizes the control to the message, and
 * enables upload only while the device is connected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Gui.ApplicationDialogs;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.Information;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Communication;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    public partial class WarningSectioni900Control : UserControl
    {
        public WarningSectioni900Control()
        {
            InitializeComponent();
        }

        public IDevice Device { get; private set; }

        public void Initialize(Section warningSection, IDevice device)
        {
            Device = device;
            lblHeader.Text = warningSection.Header;
            richTextBoxWarningMsg.Rtf = warningSection.WarningMessage;
            ResizeControl();
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            // Enabled for any connection state other than NotConnected; the state is read once
            // here and is not refreshed later.
            buttonUpload.Enabled = connectionManager.GetConnectionState(device) != ConnectionState.NotConnected;
        }

        private void ResizeControl()
        {
            var size = richTextBoxWarningMsg.GetPreferredSize(Size.Empty);
            // The height fits the message: the panel's top plus the text box's preferred height
            // plus a 20-pixel margin.
            Height = pnlWarningDetails.Top + size.Height + 20;
            size = lblHeader.GetPreferredSize(Size.Empty);
            // Width only grows: a header preferring 300 pixels in a 250-pixel control exceeds 260,
            // so Width becomes 310.
            if (size.Width > Width + 10)
            {
                Width = size.Width + 10;
            }
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            var dataTransferManager = SystemManager.GetService<IDataTransferManager>();
            // The transfer is registered in a new process, and the form runs it at once because
            // AutoStart is set.
            var process = dataTransferManager.CreateTransferProcess();
            var transfer = new DeviceDescriptionUpload.DescriptionUploadTransfer(Device);
            dataTransferManager.Add(process, transfer);

            using (var transferForm = new GenericTransferForm())
            {
                transferForm.AutoStart = true;
                transferForm.CloseButtonText = Strings.Close;
                transferForm.ApplyButtonText = Strings.Save;
                // Save opens the file dialog prefilled with the transfer's file name; CloseDialog
                // is set, from SaveFile's result, only after a file was chosen.
                transferForm.ApplyButtonClicked += (s, a) =>
                {
                    saveFileDialog.FileName = transfer.LpkFileName;

                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        a.CloseDialog = transfer.SaveFile(saveFileDialog.FileName);
                    }
                };
                transferForm.Initialize(process);
                transferForm.ShowDialog(this);
            }
        }
    }
}
