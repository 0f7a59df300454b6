/*
 * OpenCommand shows a modal device insertion dialog, first giving the user a chance to save or
 * discard modified offline data. It can run only if a demo license is present or the device count
 * is below the licensed limit. The constructor subscribes to project element added and removed
 * events, and each event refreshes the enabled state and tooltip. Dispose unsubscribes from both
 * events. Execute checks CanExecute, then CloseOfflineFolder, and only then opens the form. The
 * two CloseOfflineFolder overloads differ in how they handle "No": one closes the offline data
 * itself, the other reports it through an out flag.
 */
namespace Lanrovel.EASYStarter.Commands
{
    using Commands.Properties;
    using Helpers;
    using Lanrovel.Gui.DeviceInsertionControls;
    using Lanrovel.Gui.DeviceInsertionControls.DeviceInsertion;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;
    using System.Windows.Forms;

    public class OpenCommand : OpenSaveCommandBase
    {
        #region Constructors
        public OpenCommand()
        {
            // Adding or removing devices changes the count that CanExecute and Tooltip compare
            // against the license limit, so both events trigger UpdateCommand.
            ProjectManager.ProjectElementAdded += OnProjectElementsAdded;
            ProjectManager.ProjectElementsRemoved += OnProjectElementsRemoved;
        }
        #endregion

        #region Properties
        public override string Text
        {
            get
            {
                return Resources.Open;
            }
        }

        public override string Tooltip
        {
            get
            {
                // The license message appears only when all three conditions hold. CanExecute does
                // not check OEM settings, so with OEM settings present the command can be disabled
                // while still showing the normal tooltip.
                if (!LicenseManager.HasLicense(Model.Licenses.LicenseLevel.OnlineDemo)
                    && GetNumberOfDevices() >= LicensedFeatures.NumberOfAllowedDevices
                    && !Engineering.OEMManagement.OEMSettings.HasOEMSettings)
                {
                    return Resources.LicenseRequired;
                }
                return Resources.OpenTooltip;
            }
        }

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.CtrlO;
            }
        }
        #endregion

        #region Methods
        public override void Execute(object parameter)
        {
            // The check is repeated here because Execute can be called without a prior CanExecute
            // query.
            if (!this.CanExecute(parameter))
            {
                return;
            }
            // A false result means the user cancelled or saving failed, so the insertion form is
            // not opened.
            if (!this.CloseOfflineFolder(Resources.SaveChangesText))
            {
                return;
            }
            // The using block disposes the form once the modal dialog returns.
            using (DevicesInsertionForm deviceInsertionForm = new DevicesInsertionForm(new OpenLayout()))
            {
                deviceInsertionForm.ShowDialog(MainForm);
            }
        }

        public override bool CanExecute(object parameter)
        {
            if (!base.CanExecute(parameter))
            {
                return false;
            }

            // without demo license the number of devices is limited
            if (!LicenseManager.HasLicense(Model.Licenses.LicenseLevel.OnlineDemo)
                    && GetNumberOfDevices() >= LicensedFeatures.NumberOfAllowedDevices)
            {
                // Example: if NumberOfAllowedDevices is 1 and one device already exists, 1 >= 1,
                // so without a demo license the command is disabled.
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                ProjectManager.ProjectElementAdded -= OnProjectElementsAdded;
                ProjectManager.ProjectElementsRemoved -= OnProjectElementsRemoved;
            }
        }

        /// <summary>
        /// Returns true when there is no offline root, when it is unmodified, or when no demo
        /// license is present; the prompt appears only for modified data under a demo license.
        /// Button3 makes Cancel the default answer.
        /// </summary>
        public bool CloseOfflineFolder(string message)
        {
            IOfflineFolder offlineFolder = OfflineFrameFacade.OfflineFolderRoot;
            if (offlineFolder == null)
            {
                return true;
            }

            // only demo allowed to close and open new devices with modifications
            if (ProjectManager.IsModified(offlineFolder, true) && LicenseManager.HasLicense(Model.Licenses.LicenseLevel.OnlineDemo))
            {
                var result = MessageBox.Show(MainForm, message, Resources.LForceEasyStarter, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                else if (result == DialogResult.Yes)
                {
                    // A null source directory means the data has no save location yet, so
                    // SaveAsAll is used instead of Save.
                    if (OfflineFrameFacade.GetSourceDirectory(offlineFolder) == null)
                    {
                        if (!SaveAsAll())
                        {
                            return false;
                        }
                    }
                    else if (! Save(new IOfflineFolder[] { offlineFolder }, true)) 
                    {
                        return false;
                    }
                }
                else
                {
                    // Answering No discards the modifications by closing the offline data
                    // immediately.
                    OfflineFrameFacade.CloseOfflineData();
                }
            }
            return true;
        }
        
        /// <summary>
        /// Same flow as the other overload, except that answering No closes nothing and sets
        /// removeOfflineData, leaving the discard to the caller.
        /// </summary>
        public bool CloseOfflineFolder(string message, out bool removeOfflineData)
        {
            // The flag stays false on every path except the No answer.
            removeOfflineData = false;
            IOfflineFolder offlineFolder = OfflineFrameFacade.OfflineFolderRoot;
            if (offlineFolder == null)
            {
                return true;
            }

            // only demo allowed to close and open new devices with modifications
            if (ProjectManager.IsModified(offlineFolder, true) && LicenseManager.HasLicense(Model.Licenses.LicenseLevel.OnlineDemo))
            {
                var result = MessageBox.Show(MainForm, message, Resources.LForceEasyStarter, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
                else if (result == DialogResult.Yes)
                {
                    if (OfflineFrameFacade.GetSourceDirectory(offlineFolder) == null)
                    {
                        if (!SaveAsAll())
                        {
                            return false;
                        }
                    }
                    else if (! Save(new IOfflineFolder[] { offlineFolder }, true)) 
                    {
                        return false;
                    }
                }
                else
                {
                    removeOfflineData = true;
                }
            }
            return true;
        }

        void OnProjectElementsRemoved(object sender, ProjectElementsEventArgs projectElementsEventArgs)
        {
            UpdateCommand();
        }

        void OnProjectElementsAdded(object sender, ProjectElementEventArgs projectElementEventArgs)
        {
            UpdateCommand();
        }

        private void UpdateCommand()
        {
            // Raises the can-execute change first, then the tooltip notifications, so bound
            // controls re-read both values.
            OnCanExecuteChanged();
            OnTooltipChanged(); 
            OnPropertyChanged("Tooltip");
        }
        #endregion
    }
}
