using System.Globalization;
using System.Runtime.CompilerServices;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ApplicationLogic;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    /// <summary>
    /// The view model/ data model that is loaded into the DetailsControl upon selection of a file
    /// </summary>
    public class DetailsViewModel : BindableObject {
        /// <summary>
        /// Every displayed property below is derived from this field on each read; none caches a
        /// value.
        /// </summary>
        private FileViewModel file;

        /// <summary>
        /// Getting or SETTING the File to be displayed
        /// </summary>
        public FileViewModel File {
            get {
                return file;
            }

            // All derived properties are raised here. A new property that reads DeviceFile must be
            // added to this list, or the view keeps showing the previous file's value.
            set {
                file = value;
                OnPropertyChanged(nameof(FileName));
                OnPropertyChanged(nameof(PdbId));
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(NumberOfParameters));
                OnPropertyChanged(nameof(EncodedType));
                OnPropertyChanged(nameof(SafetyChecksum));
                OnPropertyChanged(nameof(Warning));
                OnPropertyChanged(nameof(HasWarning));
            }
        }

        /// <summary>
        /// Gets the current file name.
        /// </summary>
        public string FileName => DeviceFile == null ? string.Empty : DeviceFile.FileName;

        /// <summary>
        /// Gets the PDB identifier of the current file.
        /// </summary>
        public string PdbId => DeviceFile == null ? string.Empty : DeviceFile.PdbId;

        /// <summary>
        /// Gets the name of the current file.
        /// </summary>
        public string Name => DeviceFile == null ? string.Empty : DeviceFile.DeviceTypeName;

        /// <summary>
        /// Gets the number of parameters of the current file.
        /// </summary>
        public string NumberOfParameters => DeviceFile?.ParameterValueCount.ToString(CultureInfo.CurrentCulture) ?? string.Empty;

        /// <summary>
        /// Gets the encoded device type
        /// </summary>
        public string EncodedType => DeviceFile == null ? string.Empty : DeviceFile.EncodedType;

        /// <summary>
        /// Gets the SC checksum of the current file.
        /// </summary>
        public string SafetyChecksum => DeviceFile == null ? string.Empty : DeviceFile.SafetyParametersChecksum;

        /// <summary>
        /// Gets a value indicating whether the current file has a warning.
        /// </summary>
        public bool HasWarning {
            get {
                // Must agree with Warning: true exactly when Warning returns non-null. With no
                // file both lifted comparisons against null are false, so the result is false.
                return (DeviceFile?.CanInsert == false) || (DeviceFile?.MatchingDeviceDescriptions.Count > 1);
            }
        }

        /// <summary>
        /// Gets the warning of the current file if any
        /// </summary>
        public WarningBase Warning {
            get {
                if (DeviceFile == null) {
                    return null;
                }

                // An uninsertable file takes precedence over a choice of device descriptions, so
                // only one warning is shown at a time.
                if (DeviceFile.CanInsert == false) {
                    string warningText;

                    if (string.IsNullOrEmpty(DeviceFile.ValidationMessage)) {
                        warningText = Properties.Resources.InvalidFile;
                    }
                    else {
                        warningText = DeviceFile.ValidationMessage;
                    }

                    return new Warning(warningText);
                }
                
                if (DeviceFile.MatchingDeviceDescriptions.Count > 1) {
                    // Gets the FileViewModel rather than the device file, so that choosing a
                    // description can mark the file's warning as solved.
                    return new DeviceDescriptionSelection(file);
                }

                return null;
            }
        }

        private IDeviceFile DeviceFile {
            get {
                return this.file?.DeviceFile;
            }
        }
    }
}
