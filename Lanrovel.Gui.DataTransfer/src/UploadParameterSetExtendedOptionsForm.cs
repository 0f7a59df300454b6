/*
 * Shows the names of the devices whose device applications will take the uploaded parameter sets
 * and asks for confirmation. On OK, every transfer that reached the Completed state has its
 * device's application stored and then flagged as modified. Transfers in any other state are
 * skipped, and Cancel changes nothing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Lists the devices whose device applications take the uploaded parameter sets; OK stores the values of each
    /// completed upload in its device's application and marks it modified.
    /// </summary>
    internal class UploadParameterSetExtendedOptionsForm : Form
    {
        private readonly ReadOnlyCollection<ITransfer> transfers;

        public UploadParameterSetExtendedOptionsForm(ReadOnlyCollection<IDevice> devices, ReadOnlyCollection<ITransfer> transfers)
        {
            this.transfers = transfers;
            Text = Resources.ModifyDeviceApplication;
            ClientSize = new Size(400, 250);
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var list = new ListBox { Name = "devices", Dock = DockStyle.Top, Height = 200 };
            // Only the names are shown; the form never reads which entry is selected in this list.
            list.Items.AddRange(devices.Select(device => (object)deviceManager.GetDeviceName(device)).ToArray());
            Controls.Add(list);
            FormLayout.InitializeOkCancelDialog(this);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                var deviceApplications = SystemManager.GetService<IDeviceApplicationManager>();
                // Each completed transfer acts on its own device, so a device with two completed
                // transfers is stored and flagged twice.
                foreach (var transfer in transfers.Where(transfer => transfer.State == TransferState.Completed))
                {
                    deviceApplications.StoreDeviceApplication(transfer.Device);
                    deviceApplications.SetIsModified(transfer.Device);
                }
            }

            base.OnFormClosing(e);
        }
    }
}
