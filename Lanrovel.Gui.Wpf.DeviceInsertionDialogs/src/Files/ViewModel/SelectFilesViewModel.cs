using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.Wpf.DeviceInsertionDialogs.DataElements;
using Lanrovel.Model.ApplicationLogic;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    /// <summary>
    /// Backs the file tree of the open-files dialog: the chosen folder with its subfolders and device files,
    /// the details of the selected file, and unlocking password-protected files. Open is allowed while at
    /// least one insertable, unlocked file is checked.
    /// </summary>
    public class SelectFilesViewModel : BindableObject {
        private readonly System.Action<bool> setCanOpen;
        private readonly ObservableCollection<FolderViewModel> folders = new ObservableCollection<FolderViewModel>();
        private DirectoryInfo directory;
        private PasswordList passwordList;

        public SelectFilesViewModel(System.Action<bool> setCanOpen, IDeviceInsertionController deviceInsertionController) {
            this.setCanOpen = setCanOpen;
            DeviceInsertionController = deviceInsertionController;
        }

        public IDeviceInsertionController DeviceInsertionController { get; }

        public IEnumerable<FolderViewModel> Folders => folders;

        public DetailsViewModel Details { get; } = new DetailsViewModel();

        /// <summary>
        /// Setting the folder reads it with its files, all checked; null empties the tree.
        /// </summary>
        public DirectoryInfo Directory {
            get { return directory; }
            set {
                directory = value;
                folders.Clear();
                if (directory != null) {
                    folders.Add(new FolderViewModel(null, directory, true, TreeChanged) { IsChecked = true });
                }

                OnPropertyChanged(nameof(Directory));
                TreeChanged();
            }
        }

        /// <summary>
        /// The device files that are checked, can be inserted and are not locked.
        /// </summary>
        public IEnumerable<IDeviceFile> CheckedFiles =>
            Files.Where(file => file.IsChecked == true && file.IsCheckable && file.LockState != LockState.Locked).Select(file => file.DeviceFile);

        /// <summary>
        /// Unlocks the locked files whose passwords the list holds.
        /// </summary>
        public void ApplyPasswords(PasswordList passwords) {
            passwordList = passwords;
            if (passwords == null) {
                return;
            }

            foreach (var file in Files.Where(file => file.LockState == LockState.Locked)) {
                if (passwords.TryGetPassword(file.DeviceFile.File.FullName, out var password) && file.DeviceFile.Authenticate(password)) {
                    file.Unlock();
                }
            }

            TreeChanged();
        }

        /// <summary>
        /// Unlocks a file with the password the user gave; a right password is kept in the project's list.
        /// </summary>
        public bool Unlock(FileViewModel file, string password) {
            if (!file.DeviceFile.Authenticate(password)) {
                return false;
            }

            file.Unlock();
            passwordList?.SetPassword(file.DeviceFile.File.FullName, password);
            TreeChanged();
            return true;
        }

        public void Closing() {
            Directory = null;
        }

        private IEnumerable<FileViewModel> Files => folders.SelectMany(GetFiles);

        private static IEnumerable<FileViewModel> GetFiles(FolderViewModel folder) {
            foreach (var child in folder.Children) {
                if (child is FileViewModel file) {
                    yield return file;
                }
                else if (child is FolderViewModel subFolder) {
                    foreach (var subFile in GetFiles(subFolder)) {
                        yield return subFile;
                    }
                }
            }
        }

        private void TreeChanged() {
            Details.File = Files.FirstOrDefault(file => file.IsSelected);
            setCanOpen?.Invoke(CheckedFiles.Any());
        }
    }
}
