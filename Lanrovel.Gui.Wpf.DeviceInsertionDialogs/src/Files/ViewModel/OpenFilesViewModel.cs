/*
 * Backs the open-files dialog. It loads the configured folders and the last selected one, and
 * forwards the chosen folder to a SelectFilesViewModel that lists its device files. Changing the
 * folder while offline data is open asks whether to close that data; declining restores the
 * previous folder. Passwords from the current project's PasswordList are applied to each new
 * listing and cleared on every change after the first. The online-device option is persisted to
 * user configuration and reads as false without a Standard license or while fix online devices is
 * active.
 */
using OEMManagement = Lanrovel.Engineering.OEMManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Wpf.DeviceInsertionDialogs.DataElements;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.ProjectManager;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    public class OpenFilesViewModel : BindableObject {
        /// <summary>
        /// These are configuration keys for the folder list, the last selection and the
        /// online-device flag.
        /// </summary>
        private const string FolderListOption = "OfflineFolders";
        private const string LastSelectedFolderOption = "LastSelectedOfflineFolder";
        private const string AddOnlineDevicesOption = "AddOnlineDevices";
        private readonly FolderBrowserConfiguration folderBrowserConfiguration;
        private string selectedFolder;
        private bool insertOnlineDevices;
        private PasswordList passwordList;
        /// <summary>
        /// This stays true until the first folder change, which keeps the project's passwords
        /// instead of clearing them.
        /// </summary>
        private bool initializing = true;

        public OpenFilesViewModel(Action<bool> setCanOpen, IDeviceInsertionController deviceInsertionController) {
            // Services are resolved only when SystemManager is initialized.
            if (SystemManager.IsInitialized) {
                OfflineFrameFacade = SystemManager.GetService<IOfflineFrameFacade>();
                Configuration = SystemManager.GetService<IConfiguration>();
                LicenseManager = SystemManager.GetService<ILicenseManager>();
                ApplicationController = SystemManager.GetService<IApplicationController>();
                ProjectManager = SystemManager.GetService<IProjectManager>();
            }

            // This must exist before SelectedFolder is set, because the setter writes
            // SelectFilesViewModel.Directory.
            SelectFilesViewModel = new SelectFilesViewModel(setCanOpen, deviceInsertionController);

            SelectedFolderChangedCommand = new DelegateCommand(SelectedFolderChanged);

            folderBrowserConfiguration = new FolderBrowserConfiguration(FolderListOption, LastSelectedFolderOption);
            Folders = folderBrowserConfiguration.ConfiguredFolders;

            if (Folders.Any()) {
                // Setting through the property runs SelectedFolderChanged in the constructor. The
                // value equals LastSelectedFolder, so no close prompt appears, and initializing
                // keeps the passwords.
                SelectedFolder = folderBrowserConfiguration.LastSelectedFolder;
            }

            // The stored flag defaults to false when no value is configured.
            insertOnlineDevices = Configuration.GetValue(AddOnlineDevicesOption, false);
        }

        public SelectFilesViewModel SelectFilesViewModel { get; }
        public IEnumerable<string> Folders { get; }

        public string SelectedFolder {
            get {
                return selectedFolder;
            }
            set {
                selectedFolder = value;
                // The change logic runs on every set, even when the value is unchanged, and before
                // the notification.
                SelectedFolderChanged();
                OnPropertyChanged(nameof(SelectedFolder));
            }
        }

        public DelegateCommand SelectedFolderChangedCommand { get; }

        public int MaxNumberOfFolders => int.MaxValue;

        public bool InsertOnlineDevices {
            get {
                // The stored value is kept while gated, so it takes effect again once a license is
                // present and fix online devices is off.
                if (!LicenseManager.HasLicense(LicenseLevel.Standard) || ApplicationController.IsFixOnlineDevicesActive) {
                    return false;
                }

                return insertOnlineDevices;
            }
            set {
                insertOnlineDevices = value;
                // Every set is written at user scope right away.
                Configuration.SetValue(StorageOption.User, AddOnlineDevicesOption, value);
                OnPropertyChanged(nameof(InsertOnlineDevices));
            }
        }
        public void StoreFolders() {
            folderBrowserConfiguration.StoreFolders(Folders, SelectedFolder);
        }

        private IOfflineFrameFacade OfflineFrameFacade { get; }
        private IConfiguration Configuration { get; }
        private ILicenseManager LicenseManager { get; }
        private IApplicationController ApplicationController { get; }
        private IProjectManager ProjectManager { get; }
        /// <summary>
        /// This uses the same gate that forces InsertOnlineDevices to false.
        /// </summary>
        public bool CanAddAdditionalDevices {
            get {
                return LicenseManager.HasLicense(LicenseLevel.Standard) && !ApplicationController.IsFixOnlineDevicesActive;
            }
        }

        public string FixOnlineDeviceToolTip {
            get {
                if (ApplicationController.IsFixOnlineDevicesActive) {
                    return Properties.Resources.FixOnlineDeviceToolTip;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// This can only be true while fix online devices is active and the resource text is not
        /// blank.
        /// </summary>
        public bool IsEnableToolTip {
            get {
                return !string.IsNullOrWhiteSpace(FixOnlineDeviceToolTip);
            }
        }

        private void SelectedFolderChanged() {
            // Clearing the folder empties the listing and leaves LastSelectedFolder unchanged.
            if (string.IsNullOrEmpty(SelectedFolder)) {
                SelectFilesViewModel.Directory = null;
                return;
            }

            // The prompt appears only when offline data is open and the folder differs from the
            // last applied one; reselecting the same folder skips it.
            if (OfflineFrameFacade.OfflineFolderRoot != null && selectedFolder != folderBrowserConfiguration.LastSelectedFolder) {
                if (MessageBox.Show(Properties.Resources.RemoveOfflineDevices, OEMManagement.OEMSettings.Title, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes) {
                    // On Yes, the open offline data is closed and the new folder is then applied
                    // below.
                    OfflineFrameFacade.CloseOfflineData();
                }
                else {
                    // Declining puts the previous folder back without re-running the change, as it
                    // is still loaded. The return keeps the rejected folder from being applied.
                    selectedFolder = folderBrowserConfiguration.LastSelectedFolder;
                    OnPropertyChanged(nameof(SelectedFolder));
                    return;
                }
            }

            // The list is fetched again on each change and may be null; ApplyPasswords receives it
            // either way.
            passwordList = ProjectManager.GetDataElement<PasswordList>(ProjectManager.CurrentProject);
            // The constructor's first change keeps existing passwords; every later change clears
            // them before they are applied.
            if (!initializing) {
                passwordList?.Clear();
            }

            initializing = false;

            SelectFilesViewModel.Directory = new DirectoryInfo(SelectedFolder);
            SelectFilesViewModel.ApplyPasswords(passwordList);

            // This is recorded last, so the next comparison and any restore after a declined
            // prompt both use this folder.
            folderBrowserConfiguration.LastSelectedFolder = SelectedFolder;
        }

        public void Closing() {
            SelectFilesViewModel.Closing();
        }
    }
}
