using System;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Gui.DeviceInsertionControls.Online;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ProjectManager;
using Moq;
using Lanrovel.Gui.DeviceTree.ViewModels;
using Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The open-files dialog's view model (026) and the device tree's toolbar and commands (072) in the running program: their
    /// windows are WPF, which Mono does not run, so their view models are driven as the windows drive them.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Hands the device tree's "add device" an identification that found the simulated drive, as its
        /// identification dialog does; the device, and the online folder where it was created for it, are removed
        /// again afterwards.
        /// </summary>
        /// <returns>Whether the device was added to an online folder of the project.</returns>
        public bool AddIdentifiedDevice()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            var foldersBefore = projectManager.GetElementsByType<IOnlineFolder>(projectManager.CurrentProject, false).ToList();
            var device = Lanrovel.Tests.Parameters.SimulatedDrive.Create();
            var item = new IdentificationItem(Mock.Of<IConnection>(connection => connection.Id == "Device 1"));
            item.NotifyIdentificationFinished(Mock.Of<IIdentificationResult>());
            item.NotifyDeviceCreated(device, "Drive");
            new Lanrovel.EASYStarter.Commands.AddDeviceCommand().Insert(new[] { item });
            var folder = projectManager.GetParent(device);
            projectManager.Remove(device);
            if (folder is IOnlineFolder && !foldersBefore.Contains(folder))
            {
                projectManager.Remove(folder);
            }

            return folder is IOnlineFolder;
        }

        /// <summary>
        /// Stores "add online devices" as chosen and opens the open-files dialog's view model.
        /// </summary>
        /// <returns>Whether the dialog offers and reports the option.</returns>
        public bool[] OfferOnlineDevicesInOpenDialog()
        {
            SystemManager.GetService<IConfiguration>().SetValue(StorageOption.User, "AddOnlineDevices", true);
            var openFiles = new OpenFilesViewModel(value => { }, null);
            return new[] { openFiles.CanAddAdditionalDevices, openFiles.InsertOnlineDevices };
        }

        /// <summary>
        /// Creates the device tree's toolbar and selects the simulated drive in the project tree.
        /// </summary>
        /// <returns>Whether linking and unlinking may run, and the linking tooltip.</returns>
        public Tuple<bool, bool, string> LinkCommandsForSelectedDevice()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            var device = Lanrovel.Tests.Parameters.SimulatedDrive.Create();
            projectManager.Insert(projectManager.CurrentProject, device);
            try
            {
                mainForm.ProjectTree.Reload();
                SystemManager.GetService<Lanrovel.Services.Navigator.INavigator>().SelectElement(device);
                var toolbar = new ToolbarViewModel(null);
                return Tuple.Create(toolbar.SelectLinksCommand.CanExecute(null), toolbar.RemoveLinkCommand.CanExecute(null), toolbar.SelectLinksToolTip);
            }
            finally
            {
                projectManager.Remove(device);
            }
        }
    }
}
