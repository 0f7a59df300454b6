/*
 * View model for the verification window, exported through MEF with a new instance per import,
 * that keeps one VerificationSetViewModel per accepted device and exposes a title and column
 * visibilities derived from the verification type. Each row is built with the imported device
 * services and the type current when it is added; the row's type is fixed from then on, so later
 * changes to VerificationType do not reach rows already added.
 */
namespace Lanrovel.Safety.VerificationsModule.ViewModels
{
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Windows;
    using View;
    using Model;
    using Properties;
    using Services;

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class VerificationViewModel : Observable<VerificationViewModel>
    {
        [Import]
        internal IDeviceFunctions DeviceFunctions { get; set; }

        [Import]
        internal IDeviceCommunication DeviceCommunication { get; set; }

        private readonly ObservableCollection<VerificationSetViewModel> addressVerificationSets = new ObservableCollection<VerificationSetViewModel>();
        public ObservableCollection<VerificationSetViewModel> AddressVerificationSets => this.addressVerificationSets;

        public VerificationSetViewModel AddAddressVerificationSet(
            object engineeringDevice,
            string deviceType,
            string deviceName,
            IVerificationParameters parameters)
        {
            // The check is address confirmation support whatever the verification type;
            // unsupported devices are not added and the method returns null, so callers must
            // handle a null result.
            if (this.DeviceFunctions.IsAddressConfirmationSupported(engineeringDevice))
            {
                var verificationSet = new VerificationSet(this.VerificationType)
                                         {
                                             EngineeringDevice = engineeringDevice,
                                             DeviceType = deviceType,
                                             DeviceName = deviceName,
                                             Parameters = parameters
                                         };

                var verificationSetViewModel = new VerificationSetViewModel(this.DeviceFunctions, this.DeviceCommunication, verificationSet);
                this.addressVerificationSets.Add(verificationSetViewModel);
                return verificationSetViewModel;
            }

            return null;
        }

        private VerificationType verificationType;

        public VerificationType VerificationType
        {
            get => this.verificationType;
            // Title and both column visibilities are computed from this value, so their change
            // notifications are raised by name here as well.
            set
            {
                this.verificationType = value;
                this.OnPropertyChanged("VerificationType");
                this.OnPropertyChanged("Title");
                this.OnPropertyChanged("ColumnSafetyAddressVisibility");
                this.OnPropertyChanged("ColumnChecksumVisibility");
            }
        }

        public string Title =>
            this.VerificationType == VerificationType.SafetyAddressConfirmation
                ? Resources.TitleSafetyAddressConfirmation
                : Resources.TitleReleaseParameterset;
        public Visibility ColumnSafetyAddressVisibility =>
            this.VerificationType == VerificationType.SafetyAddressConfirmation
                ? Visibility.Visible
                : Visibility.Collapsed;

        /// <summary>
        /// The checksum column shows only for ParameterReleaseWithChecksum and the address column
        /// only for SafetyAddressConfirmation, so any other type collapses both.
        /// </summary>
        public Visibility ColumnChecksumVisibility =>
            this.VerificationType == VerificationType.ParameterReleaseWithChecksum
                ? Visibility.Visible
                : Visibility.Collapsed;

    }
}
