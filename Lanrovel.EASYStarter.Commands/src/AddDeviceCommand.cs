using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.EASYStarter.Commands.Properties;
using Lanrovel.Engineering;
using Lanrovel.Gui.DeviceInsertionControls.Online;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Unity;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// Inserts online devices: the user chooses the way of going online on the insertion page, the devices on
    /// its connections are identified, and the identified ones are added to the project's online devices
    /// through the application logic and selected. Without a licence the number of devices is limited.
    /// </summary>
    public class AddDeviceCommand : CommandBase
    {
        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        public override string Text => Resources.AddDevice;

        public override string Tooltip => IsDeviceLimitReached ? Resources.LicenseRequired : Resources.AddDeviceTooltip;

        private bool IsDeviceLimitReached =>
            !LicenseManager.HasLicense(LicenseLevel.OnlineDemo)
            && ProjectManager.CurrentProject != null
            && ProjectManager.GetElementsByType<IDevice>(ProjectManager.CurrentProject, true).Count >= LicensedFeatures.NumberOfAllowedDevices;

        public override bool CanExecute(object parameter)
        {
            return base.CanExecute(parameter) && !IsViewOnly && !IsDeviceLimitReached;
        }

        public override void Execute(object parameter)
        {
            if (!CanExecute(parameter))
            {
                return;
            }

            ReadOnlyCollection<IConnection> connections;
            using (var selectionForm = new Form { Text = Text, Width = 560, Height = 640, StartPosition = FormStartPosition.CenterParent })
            {
                var connectionSelect = new ConnectionSelectControl { Dock = DockStyle.Fill };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                selectionForm.Controls.Add(connectionSelect);
                selectionForm.Controls.Add(ok);
                selectionForm.AcceptButton = ok;
                connectionSelect.Initialize();
                if (selectionForm.ShowDialog(MainForm) != DialogResult.OK)
                {
                    return;
                }

                connectionSelect.SaveSettings();
                connections = connectionSelect.CreateConnections();
            }

            using (var identificationForm = new IdentificationForm())
            {
                identificationForm.Initialize(connections);
                if (identificationForm.ShowDialog(MainForm) == DialogResult.OK)
                {
                    Insert(identificationForm.IdentificationItems);
                }
            }
        }

        /// <summary>
        /// Adds the identified devices to the project's online devices, the others as unidentified devices, and
        /// selects them; without a licence no more than the licence's number of devices.
        /// </summary>
        public void Insert(IEnumerable<IdentificationItem> items)
        {
            var inserted = new List<IProjectElement>();
            foreach (var item in items.Where(item => !item.Aborted && item.IdentificationResult != null))
            {
                if (IsDeviceLimitReached)
                {
                    break;
                }

                if (item.Device != null)
                {
                    ApplicationLogic.AddDevice(item.Device);
                    inserted.Add(item.Device);
                }
                else
                {
                    inserted.Add(ApplicationLogic.AddUnidentifiedDevice(item.IdentificationResult));
                }
            }

            Navigator.SelectElements(inserted);
        }
    }
}
