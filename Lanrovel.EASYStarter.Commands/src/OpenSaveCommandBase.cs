using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.EASYStarter.Commands.Helpers;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Unity;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// The base of Open, Save, Save as and Save copy as: the project's offline devices are kept as device
    /// files in a folder (the offline frame facade reads and writes them); saving needs the licence for it
    /// where OEM settings are installed.
    /// </summary>
    public abstract class OpenSaveCommandBase : CommandBase
    {
        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade { get; set; }

        /// <summary>
        /// Whether offline devices may be saved: always, unless OEM settings are installed without the licence for it.
        /// </summary>
        protected bool CanSave => !OEMSettings.HasOEMSettings || LicensedFeatures.CanSaveOfflineDevices;

        /// <summary>
        /// A selected offline element that has been saved before (it has its source folder).
        /// </summary>
        protected bool CanExecuteSave =>
            CanSave && Navigator.SelectedElements.Any(element => OfflineFrameFacade.IsOfflineElement(element) && OfflineFrameFacade.GetSourceDirectory(element) != null);

        /// <summary>
        /// A selected offline element.
        /// </summary>
        protected bool CanExecuteSaveAs =>
            CanSave && Navigator.SelectedElements.Any(element => OfflineFrameFacade.IsOfflineElement(element));

        protected string GetLicenseDependentTooltip(string tooltip)
        {
            return CanSave ? tooltip : Properties.Resources.LicenseRequired;
        }

        /// <summary>
        /// The number of devices in the project, online and offline.
        /// </summary>
        protected int GetNumberOfDevices()
        {
            return ProjectManager.CurrentProject == null ? 0 : ProjectManager.GetElementsByType<IDevice>(ProjectManager.CurrentProject, true).Count;
        }

        /// <summary>
        /// Saves the offline elements among the given ones into their source folders.
        /// </summary>
        /// <returns>False if an error was reported.</returns>
        protected bool Save(IEnumerable<IProjectElement> elements, bool saveModifiedOnly)
        {
            var notificationHandler = new ProjectNotificationHandler(MainForm);
            foreach (var element in elements.Where(element => OfflineFrameFacade.IsOfflineElement(element)).ToList())
            {
                OfflineFrameFacade.SaveOfflineData(element, saveModifiedOnly, notificationHandler);
            }

            return !notificationHandler.HasErrors;
        }

        /// <summary>
        /// Saves the selected offline device under a new file name, or else all offline devices into a new folder.
        /// </summary>
        protected bool SaveAs()
        {
            var devices = Navigator.SelectedOfflineDevices;
            if (devices.Count != 1)
            {
                return SaveAsAll();
            }

            var device = devices[0];
            var file = OfflineFrameFacade.GetFile(device);
            using (var dialog = new SaveFileDialog())
            {
                dialog.FileName = file?.Name ?? OfflineFrameFacade.GetDefaultFilename(device, ".lda");
                dialog.DefaultExt = file?.Extension ?? ".lda";
                if (dialog.ShowDialog(MainForm) != DialogResult.OK)
                {
                    return false;
                }

                OfflineFrameFacade.SetTargetDirectory(new FileInfo(dialog.FileName).Directory);
                OfflineFrameFacade.SetTargetFileName(device, Path.GetFileName(dialog.FileName));
            }

            return Save(new IProjectElement[] { device }, false);
        }

        /// <summary>
        /// Saves all offline devices into a folder the user chooses.
        /// </summary>
        protected bool SaveAsAll()
        {
            var offlineFolder = OfflineFrameFacade.OfflineFolderRoot;
            var targetDirectory = ChooseDirectory();
            if (offlineFolder == null || targetDirectory == null)
            {
                return false;
            }

            OfflineFrameFacade.SetTargetDirectory(targetDirectory);
            return Save(new IProjectElement[] { offlineFolder }, false);
        }

        /// <summary>
        /// Writes a copy of the selected offline elements into a folder the user chooses; the project keeps its own folder.
        /// </summary>
        protected void SaveCopyAs()
        {
            var targetDirectory = ChooseDirectory();
            if (targetDirectory == null)
            {
                return;
            }

            var notificationHandler = new ProjectNotificationHandler(MainForm);
            foreach (var element in Navigator.SelectedElements.Where(element => OfflineFrameFacade.IsOfflineElement(element)).ToList())
            {
                OfflineFrameFacade.ExportOfflineData(element, targetDirectory, notificationHandler);
            }
        }

        private DirectoryInfo ChooseDirectory()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                return dialog.ShowDialog(MainForm) == DialogResult.OK ? new DirectoryInfo(dialog.SelectedPath) : null;
            }
        }
    }
}
