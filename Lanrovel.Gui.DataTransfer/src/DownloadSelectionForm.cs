using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.ProjectManager;
using static Lanrovel.Gui.DataTransfer.UploadSelectionForm;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Asks what is downloaded to the devices (parameter set or device application), where it comes from (a file,
    /// an offline device of the project, the devices linked to them) and whether they save their parameters
    /// afterwards; <see cref="Selection"/> holds the answer. A choice the devices do not offer is disabled.
    /// </summary>
    internal class DownloadSelectionForm : Form
    {
        private readonly RadioButton parameterDownload = Radio("parameterDownload", Resources.ParameterSet, true);
        private readonly RadioButton deviceApplicationDownload = Radio("deviceApplicationDownload", Resources.DeviceApplicationFile);
        private readonly RadioButton sourceFile = Radio("sourceFile", Resources.SourceFile, true);
        private readonly RadioButton sourceOfflineDevice = Radio("sourceOfflineDevice", Resources.SourceOfflineDevice);
        private readonly RadioButton sourceLinkedDevice = Radio("sourceLinkedDevice", Resources.SourceLinkedDevice);
        private readonly CheckBox saveParametersInDevice = new CheckBox { Name = "saveParametersInDevice", Text = Resources.SaveParametersInDevice, AutoSize = true };

        public DownloadSelectionForm()
        {
            Text = Resources.DownloadFormTitle;
            ClientSize = new Size(420, 250);
            var layout = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 210, FlowDirection = FlowDirection.TopDown };
            layout.Controls.Add(Group(Resources.DownloadFormTitle, parameterDownload, deviceApplicationDownload));
            layout.Controls.Add(Group(Resources.Source, sourceFile, sourceOfflineDevice, sourceLinkedDevice));
            layout.Controls.Add(saveParametersInDevice);
            Controls.Add(layout);
            FormLayout.InitializeOkCancelDialog(this);
        }

        public DownloadSelection Selection =>
            new DownloadSelection(parameterDownload.Checked, deviceApplicationDownload.Checked, sourceFile.Checked, sourceOfflineDevice.Checked, sourceLinkedDevice.Checked, saveParametersInDevice.Checked);

        /// <summary>
        /// Offers what the devices allow: a device application download where each device's download supports it
        /// here, an offline device where an offline folder of the project holds one, the linked devices where each device has one.
        /// </summary>
        public void Initialize(IEnumerable<IDevice> devices, bool saveParametersInDeviceChecked)
        {
            var list = devices.ToList();
            var deviceLinks = SystemManager.GetService<IDeviceLinks>();
            var lforceDownload = SystemManager.GetService<ILforceProjectFilesDownload>();
            var offlineFrame = SystemManager.GetService<IOfflineFrameFacade>();
            deviceApplicationDownload.Enabled = list.All(device => lforceDownload.SupportsDeviceApplicationDownloadInEasyStarter(device));
            sourceOfflineDevice.Enabled = offlineFrame.OfflineFolderRoot != null && SystemManager.GetService<IProjectManager>().GetElementsByType<IDevice>(offlineFrame.OfflineFolderRoot, true).Count > 0;
            sourceLinkedDevice.Enabled = list.All(device => deviceLinks.GetLinkedDevice(device) != null);
            saveParametersInDevice.Checked = saveParametersInDeviceChecked;
        }
    }
}
