namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Lets the user choose one of the given devices (written for the build: the part names it only).
    /// </summary>
    internal class DeviceSelectionForm : Form
    {
        private readonly ListBox listBox = new ListBox { Dock = DockStyle.Fill, Name = "listBoxDevices" };

        public DeviceSelectionForm()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "buttonOk" };
            this.Controls.Add(this.listBox);
            this.Controls.Add(ok);
            this.AcceptButton = ok;
            this.listBox.DisplayMember = nameof(IDevice.SystemName);
        }

        /// <summary>Gets the device chosen, or null.</summary>
        public IDevice SelectedDevice => this.listBox.SelectedItem as IDevice;

        public void Initialize(IDevice device, ICollection<IDevice> devices)
        {
            this.listBox.Items.AddRange(devices.Cast<object>().ToArray());
        }
    }
}
