/*
 * Edits the installation path, which is stored in the controller, and shows disk space for it.
 * IDataErrorInfo validation checks that the path is non-empty, free of invalid characters and
 * rooted; each check also updates IsValidPath. Free space on the path's drive and the size of the
 * requested packages are computed in megabytes by CalculateDiskSpace. The path setter calls
 * CalculateDiskSpace only when the first three characters of the path change.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Prism.Commands;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Content.InstallDirectory
{
    public class InstallDirectoryViewModel : BindableBase, IDataErrorInfo
    {
        private readonly ISetupController controller;

        private readonly IDialogService dialogService;

        /// <summary>
        /// Holds megabytes, not bytes, once CalculateDiskSpace has run.
        /// </summary>
        private long bytesAvailable;

        private long bytesRequired;

        private bool isValidPath;

        public InstallDirectoryViewModel(ISetupController controller, IDialogService dialogService)
        {
            this.controller = controller;
            this.dialogService = dialogService;
            OpenFolderCommand = new DelegateCommand<object>(_ => OpenFolderDialog());
        }

        public long BytesAvailable
        {
            get => bytesAvailable;
            protected set => SetProperty(ref bytesAvailable, value);
        }

        public long BytesRequired
        {
            get => bytesRequired;
            protected set => SetProperty(ref bytesRequired, value);
        }

        /// <summary>
        /// {0} receives BytesRequired and {1} BytesAvailable, both in megabytes.
        /// </summary>
        public string DiskSpaceMessage => string.Format(TextData.MessageDiskSpaceUsage, BytesRequired, BytesAvailable);

        public string Error => null;

        public string InstallationPath
        {
            // Empty string when there is no controller.
            get => controller?.InstallPath ?? "";
            set
            {
                if (value == InstallationPath || controller == null)
                {
                    return;
                }

                // This must be computed before SetInstallPath, because afterwards InstallationPath
                // already returns the new value.
                var isDriveChange = WasDriveChanged(value, InstallationPath);
                controller.SetInstallPath(value);
                RaisePropertyChanged(nameof(InstallationPath));

                // update disk space when drive path is changed
                if (isDriveChange)
                {
                    CalculateDiskSpace();
                }
            }
        }

        /// <summary>
        /// Less than 10 MB of headroom counts as full. For example, 100 available and 95 required
        /// gives 5, which is full. Before the first CalculateDiskSpace call both values are 0, so
        /// this is true.
        /// </summary>
        public virtual bool IsDiskFull => (BytesAvailable - BytesRequired) < 10;

        public bool IsValidPath
        {
            get => isValidPath;
            private set => SetProperty(ref isValidPath, value);
        }

        public ICommand OpenFolderCommand { get; }

        /// <summary>
        /// Only InstallationPath is validated. A query for any other column returns null and also
        /// sets IsValidPath to true.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (columnName == nameof(InstallationPath))
                {
                    result = GetPathError(InstallationPath);
                }

                IsValidPath = string.IsNullOrWhiteSpace(result);
                return result;
            }
        }

        /// <summary>
        /// Integer division truncates to whole megabytes, so 5,368,709,120 bytes becomes 5120.
        /// Until this is called, both values stay 0.
        /// </summary>
        public void CalculateDiskSpace()
        {
            BytesAvailable = GetAvailableDiskSpace() / 1048576;
            BytesRequired = GetRequiredSpace() / 1048576;
            RaisePropertyChanged(nameof(IsDiskFull));
            RaisePropertyChanged(nameof(DiskSpaceMessage));
        }

        /// <summary>
        /// Compares the first three characters case-insensitively, with null treated as empty.
        /// "C:\Apps" and "c:\Tools" both give "C:\", so there is no change; "D:\x" counts as a
        /// change.
        /// </summary>
        private static bool WasDriveChanged(string pathA, string pathB)
        {
            string wrapA = pathA ?? "";
            wrapA = wrapA.Substring(0, Math.Min(3, wrapA.Length));
            string wrapB = pathB ?? "";
            wrapB = wrapB.Substring(0, Math.Min(3, wrapB.Length));
            return !string.Equals(wrapA, wrapB, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns the free bytes of the ready drive whose root equals the path root; "C:\Apps"
        /// matches the drive rooted at "C:\". A root that matches no drive, or any exception, gives
        /// 0.
        /// </summary>
        private long GetAvailableDiskSpace()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InstallationPath))
                {
                    return 0;
                }

                var root = Path.GetPathRoot(InstallationPath);
                if (string.IsNullOrWhiteSpace(root))
                {
                    return 0;
                }

                return DriveInfo.GetDrives().Where(c => string.Equals(c.RootDirectory.FullName, root.Trim(),
                        StringComparison.InvariantCultureIgnoreCase) && c.IsReady)
                    .Select(c => c.TotalFreeSpace).DefaultIfEmpty(0).FirstOrDefault();
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks run in order: empty, invalid characters, not rooted. The first failure's message
        /// is returned, and null means the path is valid.
        /// </summary>
        private string GetPathError(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return TextData.ValidationErrorEmptyPath;
            }

            var result = path.ToCharArray().Intersect(Path.GetInvalidPathChars()).ToArray();
            if (result.Any())
            {
                return TextData.ValidationErrorInvalidChars;
            }

            return Path.IsPathRooted(path) ? null : TextData.ValidationErrorNotRooted;
        }

        /// <summary>
        /// Sums InstalledSize of packages requested present or repair. If none are requested, all
        /// packages are summed. For sizes 100, 200 and 300 with only the second requested present
        /// the result is 200; with none requested it is 600.
        /// </summary>
        private long GetRequiredSpace()
        {
            if (controller?.Content?.Packages == null)
            {
                return 0;
            }

            var isNothingSelected = !controller.Content.Packages.Any(c =>
                c.RequestedState == RequestStateType.RequestPresent ||
                c.RequestedState == RequestStateType.RequestRepair);

            return controller.Content.Packages
                .Where(c => isNothingSelected || c.RequestedState == RequestStateType.RequestPresent ||
                            c.RequestedState == RequestStateType.RequestRepair).Sum(c => c.InstalledSize);
        }

        /// <summary>
        /// The dialog starts at the current path only if that directory exists. On OK the chosen
        /// path goes through the InstallationPath setter, and exceptions are logged and shown in an
        /// error dialog.
        /// </summary>
        private async void OpenFolderDialog()
        {
            try
            {
                var installDir = Directory.Exists(InstallationPath) ? InstallationPath : "";
                if (dialogService.ShowOpenFolderDialogModal(ref installDir) == DialogResult.OK)
                {
                    InstallationPath = installDir;
                }
            }
            catch (Exception ex)
            {
                controller.Log(ex.ToString(), LogLevelType.Error);
                await dialogService.ShowErrorAsync(ex);
            }
        }
    }
}
