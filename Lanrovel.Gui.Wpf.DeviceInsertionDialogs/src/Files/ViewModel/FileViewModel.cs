/*
 * Tree leaf wrapping one device file. When constructed, it derives whether the file can be
 * checked, whether it starts with a warning and whether it is locked.
 */
using System;
using Lanrovel.Model.ApplicationLogic;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    public class FileViewModel : TreeElement {
        private WarningState warningState;
        private LockState lockState;

        /// <summary>
        /// The display name is File?.Name, so it is null when the device file has no File;
        /// deviceFile itself must not be null.
        /// </summary>
        public FileViewModel(TreeElement parent, IDeviceFile deviceFile, System.Action propertyChangedCallback) : base(parent, deviceFile.File?.Name, propertyChangedCallback) {
            DeviceFile = deviceFile;
            IsCheckable = deviceFile.CanInsert;
            
            // Only insertable files with more than one match start with HasWarning. Non-insertable
            // files get no state here; DetailsViewModel shows their invalid-file warning instead.
            if (deviceFile.MatchingDeviceDescriptions.Count > 1 && IsCheckable) {
                WarningState = WarningState.HasWarning;
            }

            // Locked needs both conditions; for example, a file that requires authentication but
            // cannot be inserted gets None.
            if (deviceFile.AuthenticationRequired && deviceFile.CanInsert) {
                LockState = LockState.Locked;
            }
            else {
                LockState = LockState.None;
            }
        }

        public IDeviceFile DeviceFile { get; }

        public WarningState WarningState {
            get {
                return warningState;
            }
            set {
                warningState = value;
                OnPropertyChanged(nameof(WarningState));
            }
        }

        public LockState LockState {
            get {
                return lockState;
            }

            private set {
                lockState = value;
                OnPropertyChanged(nameof(LockState));

            }
        }

        /// <summary>
        /// The setter is private, so this is the only way to reach Unlocked after construction.
        /// </summary>
        public void Unlock() {
            LockState = LockState.Unlocked;
        }
    }
}
