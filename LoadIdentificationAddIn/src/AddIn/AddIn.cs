using Lanrovel.Engineering;
using Lanrovel.Engineering.AddOns;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using LoadIdentificationAddIn.GUI;
using LoadIdentificationAddIn.Properties;
using LoadIdentificationAddIn.Tools;
using Unity;

namespace LoadIdentificationAddIn.AddIn
{
    public class AddIn : IAddIn
    {

        private IDescriptionManager _DescriptionManager;

        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // The getter injects services lazily on first use, so the property can be read
                // before the container has filled it.
                if (_DescriptionManager == null)
                    SystemManager.InjectServices(this);
                return _DescriptionManager;
            }
            set { _DescriptionManager = value; }
        }

        public void StartUpAddIn()
        {
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            // Without the installed add-on no page is offered at all, whatever the device is.
            if (!AddOnManager.IsInstalled(AddOns.LoadIdentification))
                return null;

            var device = context as IDevice;
            if (device == null)
                return null;

            var desc4Device = DescriptionManager.GetDescription(device);

            // DeviceCheck is asked once for each series; the result decides below whether the page
            // is offered.
            var is8400TopLine = DeviceCheck.Is8400TopLine(desc4Device);
            var is9400HighLine = DeviceCheck.Is9400HighLine(desc4Device);
            var isi700 = DeviceCheck.Isi700(desc4Device);
            var is900 = DeviceCheck.Isi900(desc4Device);

            // if device is not 8400HighLine and not 9400HighLine and not i700 and not i900
            // there will be nothing displayed
#if MISSING_DEVICES
            if (!(!is8400TopLine &&
                  !is9400HighLine &&
                  !isi700) ||
                is900)
#else
            // Only the 9400's identification device is built.
            if (is9400HighLine)
#endif
            {
                var addInManager = SystemManager.GetService<IAddInManager>();
                // The number 10000 is passed as the fourth argument when the control description
                // is created.
                var controlDescription = addInManager.CreateAddInControlDescription(this, "LoadIdentification_AddIn", Resources.Titel_Hauptseite, 10000);
                return new ReadOnlyCollection<IAddInControlDescription>(new[] { controlDescription });
            }

            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // Descriptions made by other add-ins are ignored, so this add-in only builds its own
            // control.
            if (controlDescription.AddIn != this)
                return null;

            var device = context as IDevice;
            if (device == null)
                return null;

            var desc4Device = DescriptionManager.GetDescription(device);

            // The control is always created, so an unsupported firmware shows a disabled page
            // instead of no page.
            var control = new IdentificationControl
            {
                AddInControlDescription = controlDescription,
                Device = context as IDevice
            };

            // The firmware is turned into major + minor/100, e.g. 1.7 gives 1.07, which is then
            // compared with the float minimums; a minor of 100 or more would overflow into the
            // next major.
            var firmwareVersion = desc4Device.Identity.Version.Major + 0.01f * desc4Device.Identity.Version.Minor;

            // 8400 and 9400 are checked by major version only, while i700 and i900 use the
            // combined float version.
            if ((DeviceCheck.Is8400TopLine(desc4Device) && desc4Device.Identity.Version.Major < Constants.MinimumFirmwareMajor8400) ||
                (DeviceCheck.Is9400HighLine(desc4Device) && desc4Device.Identity.Version.Major < Constants.MinimumFirmwareMajor9400) ||
                (DeviceCheck.Isi700(desc4Device) && (firmwareVersion < Constants.MinimumFirmwareMajori700)) ||
                (DeviceCheck.Isi900(desc4Device) && (firmwareVersion < Constants.MinimumFirmwareMajori900)))
            {
                control.Enabled = false;
            }

            return control;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
        }
    }
}
