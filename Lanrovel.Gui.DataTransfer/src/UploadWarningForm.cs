/*
 * Shows an OK/Cancel dialog with an explanatory text above the names of the devices that raised
 * warnings; the caller decides from the dialog result whether to go on.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Lists the devices whose descriptions have warnings; OK uploads from them anyway.
    /// </summary>
    internal class UploadWarningForm : Form
    {
        private readonly ListBox devices = new ListBox { Name = "devices", Dock = DockStyle.Fill };

        public UploadWarningForm()
        {
            Text = Resources.UploadFormTitle;
            ClientSize = new Size(400, 250);
            var panel = new Panel { Dock = DockStyle.Top, Height = 200 };
            // The label is added after the list, so docking places it first at the top, and the
            // list fills the 160 pixels below it.
            panel.Controls.Add(devices);
            panel.Controls.Add(new Label { Text = Resources.WarningsText, Dock = DockStyle.Top, Height = 40 });
            Controls.Add(panel);
            FormLayout.InitializeOkCancelDialog(this);
        }

        public void Initialize(List<IDevice> devicesWithWarnings)
        {
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            // Call it once before showing the dialog, because a second call appends the names
            // again.
            devices.Items.AddRange(devicesWithWarnings.Select(device => (object)deviceManager.GetDeviceName(device)).ToArray());
        }
    }
}
