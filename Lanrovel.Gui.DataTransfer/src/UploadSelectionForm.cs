/*
 * Builds an OK/Cancel dialog of three radio-button groups: what to upload, which parameters, and
 * where the result goes. Buttons in one group exclude each other because they share a panel, while
 * the groups do not affect each other. Initialize disables the choices that not every given device
 * supports. UpdateChoices hides the parameter and target options that do not apply to the chosen
 * upload kind. Selection reads all eleven check states into an UploadSelection each time it is
 * read.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Asks what is uploaded from the devices (parameter set, service information or device application), which
    /// parameters, and where they go; <see cref="Selection"/> holds the answer. A choice the devices do not offer
    /// is disabled.
    /// </summary>
    internal class UploadSelectionForm : Form
    {
        /// <summary>
        /// Checked by default, as are allParameters and saveNew, so every group starts with one
        /// choice made; Initialize never disables any of these three.
        /// </summary>
        private readonly RadioButton parameterUpload = Radio("parameterUpload", Resources.ParameterSet, true);
        private readonly RadioButton serviceInformationUpload = Radio("serviceInformationUpload", Resources.ServiceInformation);
        private readonly RadioButton deviceApplicationUpload = Radio("deviceApplicationUpload", Resources.DeviceApplicationFile);
        private readonly RadioButton allParameters = Radio("allParameters", Resources.AllParameters, true);
        private readonly RadioButton settings = Radio("settings", Resources.Settings);
        private readonly RadioButton settingsDifferentFromFactory = Radio("settingsDifferentFromFactory", Resources.SettingsDifferentFromFactorySettings);
        private readonly RadioButton userDefined = Radio("userDefined", Resources.UserDefined);
        private readonly RadioButton saveNew = Radio("saveNew", Resources.SaveNew, true);
        private readonly RadioButton modifyLinkedDevice = Radio("modifyLinkedDevice", Resources.ModifyLinkedDevice);
        private readonly RadioButton modifyDeviceApplication = Radio("modifyDeviceApplication", Resources.ModifyDeviceApplication);
        private readonly RadioButton print = Radio("print", Resources.Print);

        public UploadSelectionForm()
        {
            Text = Resources.UploadFormTitle;
            // The three groups stand one below the other (92 + 116 + 116 pixels with their margins), above OK and Cancel.
            ClientSize = new Size(420, 390);
            var layout = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 350, FlowDirection = FlowDirection.TopDown };
            layout.Controls.Add(Group(Resources.UploadFormTitle, parameterUpload, serviceInformationUpload, deviceApplicationUpload));
            layout.Controls.Add(Group(Resources.ParameterSet, allParameters, settings, settingsDifferentFromFactory, userDefined));
            layout.Controls.Add(Group(Resources.Target, saveNew, modifyLinkedDevice, modifyDeviceApplication, print));
            Controls.Add(layout);
            // Two handlers suffice: any change between the three upload kinds checks or unchecks
            // parameterUpload or serviceInformationUpload, so at least one of them raises
            // CheckedChanged.
            parameterUpload.CheckedChanged += (sender, e) => UpdateChoices();
            serviceInformationUpload.CheckedChanged += (sender, e) => UpdateChoices();
            FormLayout.InitializeOkCancelDialog(this);
        }

        /// <summary>
        /// The arguments are positional, so their order must follow the UploadSelection
        /// constructor's parameters. Hidden buttons keep their Checked state and are still reported
        /// here.
        /// </summary>
        public UploadSelection Selection =>
            new UploadSelection(parameterUpload.Checked, allParameters.Checked, settings.Checked, settingsDifferentFromFactory.Checked, userDefined.Checked, serviceInformationUpload.Checked, deviceApplicationUpload.Checked, modifyLinkedDevice.Checked, saveNew.Checked, modifyDeviceApplication.Checked, print.Checked);

        /// <summary>
        /// Offers what the devices allow: a device application upload where each device has its strategy, the
        /// linked devices where each device has one, the device applications where each device has one, a
        /// user-defined selection for a single device.
        /// </summary>
        public void Initialize(IEnumerable<IDevice> devices)
        {
            var list = devices.ToList();
            var deviceLinks = SystemManager.GetService<IDeviceLinks>();
            var deviceApplications = SystemManager.GetService<IDeviceApplicationManager>();
            // All is true for an empty sequence, so with no devices the three choices here stay
            // enabled; each needs every device to support it, so one device without support
            // disables the choice for all.
            deviceApplicationUpload.Enabled = list.All(device => SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationUpload>(device) != null);
            modifyLinkedDevice.Enabled = list.All(device => deviceLinks.GetLinkedDevice(device) != null);
            modifyDeviceApplication.Enabled = list.All(device => deviceApplications.GetDeviceApplication(device) != null);
            // For example, two devices disable userDefined and one device enables it; no devices
            // also disable it.
            userDefined.Enabled = list.Count == 1;
            // Applies the visibility rules for the preselected upload kind at once, since no
            // CheckedChanged has fired yet.
            UpdateChoices();
        }

        private void UpdateChoices()
        {
            foreach (var radio in new[] { allParameters, settings, settingsDifferentFromFactory, userDefined, saveNew, modifyLinkedDevice, modifyDeviceApplication, print })
            {
                // Parameter set upload shows all eight buttons, service information shows only
                // saveNew and print, and device application upload hides all of them. Example:
                // with serviceInformationUpload checked, settings gets false || (true && false) =
                // false and print gets false || (true && true) = true.
                radio.Visible = parameterUpload.Checked || (serviceInformationUpload.Checked && (radio == saveNew || radio == print));
            }
        }

        internal static RadioButton Radio(string name, string text, bool isChecked = false) =>
            new RadioButton { Name = name, Text = text, Checked = isChecked, AutoSize = true };

        internal static GroupBox Group(string text, params Control[] controls)
        {
            // The inner panel stacks the buttons vertically and, as their common parent, makes
            // them mutually exclusive.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(controls);
            // The height allows 20 pixels for the caption plus 24 per button, so three buttons
            // give 92 and four give 116.
            var group = new GroupBox { Text = text, Size = new Size(400, 20 + (24 * controls.Length)) };
            group.Controls.Add(panel);
            return group;
        }
    }
}
