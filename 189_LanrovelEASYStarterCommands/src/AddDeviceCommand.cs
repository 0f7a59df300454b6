using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.DeviceInsertionControls.Online;
using Lanrovel.Gui.DeviceTree.Properties;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Device;
using Unity;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// The device tree's "add device": the user chooses the connections (005's online device page), their
    /// devices are identified and added to the project as online devices, or as unidentified ones where no
    /// device answers with a known description.
    /// </summary>
    public class AddDeviceCommand : CommandBase
    {
        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        public override string Text => Resources.AddDevice;

        public override string Tooltip => Resources.AddDeviceTooltip;

        /// <summary>
        /// Not while the online devices are fixed, nor, without the demo licence, beyond the licensed number
        /// of devices.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return base.CanExecute(parameter) && !ApplicationController.IsFixOnlineDevicesActive &&
                   (LicenseManager.HasLicense(LicenseLevel.OnlineDemo) || DeviceManager.Devices.Count < LicensedFeatures.NumberOfAllowedDevices);
        }

        public override void Execute(object parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            using (var form = new Form { Text = Text, Width = 600, Height = 450, StartPosition = FormStartPosition.CenterParent })
            {
                var page = new AddOnlineDevicePage { Dock = DockStyle.Fill };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.Add(page);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                page.Initialize();
                if (form.ShowDialog(MainForm) != DialogResult.OK)
                {
                    return;
                }

                page.SaveSettings();
                using (var identification = new IdentificationForm())
                {
                    identification.Initialize(page.CreateConnections());
                    if (identification.ShowDialog(MainForm) == DialogResult.OK)
                    {
                        Insert(identification.IdentificationItems);
                    }
                }
            }
        }

        public void Insert(System.Collections.Generic.IEnumerable<IdentificationItem> items)
        {
            foreach (var item in items.Where(item => !item.Aborted && item.IdentificationResult != null))
            {
                if (item.Device != null)
                {
                    ApplicationLogic.AddDevice(item.Device);
                }
                else
                {
                    ApplicationLogic.AddUnidentifiedDevice(item.IdentificationResult);
                }
            }
        }
    }
}
