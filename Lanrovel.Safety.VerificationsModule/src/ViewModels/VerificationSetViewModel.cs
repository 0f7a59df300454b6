/*
 * Drives one device's verification row through three button visibilities and a status text. Check
 * hides the Check button, shows Cancel and Confirm, and starts the device-side operation on a new
 * thread; the verification type picks safety address confirmation or parameterset release. The
 * device can end that operation through the AbortedByDevice callback, CancelVerification stops the
 * thread and sends a cancel request, and Confirm sends the parameters. Each outcome resets
 * visibilities and Status, raising PropertyChanged for every notified change.
 */
namespace Lanrovel.Safety.VerificationsModule.ViewModels
{
    using System;
    using System.Windows.Input;
    using Lanrovel.Safety.Adapters;
    using Properties;
    using Model;
    using View;
    using Services;
    using Microsoft.Practices.Prism.Commands;
    using System.ComponentModel;
    using Annotations;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    internal class VerificationSetViewModel : INotifyPropertyChanged
    {
        private readonly IDeviceFunctions deviceFunctions;
        private readonly IDeviceCommunication deviceCommunication;
        private readonly VerificationSet verificationSet;

        public VerificationSetViewModel(
            IDeviceFunctions deviceFunctions,
            IDeviceCommunication deviceCommunication,
            VerificationSet verificationSet)
        {
            this.deviceFunctions = deviceFunctions;
            this.deviceCommunication = deviceCommunication;
            // Only the verification set is checked for null; the two device services are stored as
            // given and used later by CanCheck, StartVerification, CancelVerification and Confirm.
            this.verificationSet = verificationSet ?? throw new ArgumentNullException(nameof(verificationSet));

            // CanCheck is the command's enable condition, so Check is offered only while the
            // device's connection state is Online.
            this.CheckCommand = new DelegateCommand(this.Check, this.CanCheck);
            this.CancelCommand = new DelegateCommand(this.CancelVerification);
            this.ConfirmCommand = new DelegateCommand(this.Confirm);

            // Initial state: only the Check button shows, and Cancel and Confirm stay hidden until
            // Check runs.
            this.IsCheckButtonVisible = true;
        }

        public ICommand CheckCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand ConfirmCommand { get; }

        public IVerificationParameters Parameters => this.verificationSet.Parameters;

        public string DeviceType => this.verificationSet.DeviceType;

        public string DeviceName => this.verificationSet.DeviceName;

        /// <summary>
        /// Shows the ReadError text when the parameters or the address are missing; otherwise the
        /// address value is formatted in the current culture.
        /// </summary>
        public string SafetyAddress =>
            this.Parameters?.SafetyAddress != null
                ? this.Parameters.SafetyAddress.Value.ToString(CultureInfo.CurrentCulture)
                : Resources.ReadError;

        public string SerialNumber =>
            this.Parameters?.SerialNumber != null
                ? this.Parameters.SerialNumber
                : Resources.ReadError;

        public string ParametersetChecksum =>
            this.Parameters?.ParametersetChecksum != null
                ? this.Parameters.ParametersetChecksum.ToString()
                : Resources.ReadError;

        private string status;

        public string Status
        {
            get => this.status;
            set
            {
                this.status = value;
                this.OnPropertyChanged();
            }
        }

        private bool isCheckButtonVisible;
        public bool IsCheckButtonVisible
        {
            get => this.isCheckButtonVisible;
            set
            {
                this.isCheckButtonVisible = value;
                this.OnPropertyChanged();
            }
        }

        private bool isCancelButtonVisible;
        public bool IsCancelButtonVisible
        {
            get => this.isCancelButtonVisible;
            set
            {
                this.isCancelButtonVisible = value;
                this.OnPropertyChanged();
            }
        }

        private bool isConfirmButtonVisible;
        public bool IsConfirmButtonVisible
        {
            get => this.isConfirmButtonVisible;
            set
            {
                this.isConfirmButtonVisible = value;
                this.OnPropertyChanged();
            }
        }

        private System.Threading.Thread checkDeviceThread;

        /// <summary>
        /// The buttons switch before the thread starts, so the user can cancel or confirm while the
        /// device-side operation runs; the thread is kept in a field so CancelVerification can stop
        /// it.
        /// </summary>
        private void Check()
        {
            this.IsCheckButtonVisible = false;
            this.IsCancelButtonVisible = true;
            this.IsConfirmButtonVisible = true;
            this.Status = Resources.Blinking;

            this.checkDeviceThread = new System.Threading.Thread(this.StartVerification);
            this.checkDeviceThread.Start();
        }

        private bool CanCheck()
        {
            return this.deviceCommunication.GetConnectionState(this.verificationSet.EngineeringDevice) == ConnectionState.Online;
        }

        /// <summary>
        /// Runs on the worker thread started by Check and passes AbortedByDevice so the device side
        /// can reset this row. A null result counts as failure just like Success being false,
        /// restoring the initial buttons with the Failure status; on success nothing changes here,
        /// so Cancel and Confirm stay visible.
        /// </summary>
        private void StartVerification()
        {
            var operationResult =
                this.verificationSet.VerificationType == VerificationType.SafetyAddressConfirmation
                   ? this.deviceFunctions.StartSafetyAddressConfirmation(this.verificationSet.EngineeringDevice, this.AbortedByDevice)
                   : this.deviceFunctions.StartReleaseParameterset(this.verificationSet.EngineeringDevice, this.AbortedByDevice);

            if (operationResult == null || !operationResult.Success)
            {
                this.IsCheckButtonVisible = true;
                this.IsCancelButtonVisible = false;
                this.IsConfirmButtonVisible = false;
                this.Status = Resources.Failure;
            }
        }

        /// <summary>
        /// Callback handed to the start operation; it restores the initial buttons with an empty
        /// status rather than the Failure text used when the start itself fails.
        /// </summary>
        private void AbortedByDevice()
        {
            this.IsCheckButtonVisible = true;
            this.IsCancelButtonVisible = false;
            this.IsConfirmButtonVisible = false;
            this.Status = string.Empty;
        }

        /// <summary>
        /// Stops the worker thread only while it is still alive, then always sends the cancel
        /// request for the current verification type, whether or not a check was started, and
        /// returns the row to its initial state.
        /// </summary>
        private void CancelVerification()
        {
            if (this.checkDeviceThread != null && this.checkDeviceThread.IsAlive)
            {
                this.checkDeviceThread.Abort();
            }

            if (this.verificationSet.VerificationType == VerificationType.SafetyAddressConfirmation)
            {
                this.deviceFunctions.CancelSafetyAddressConfirmation(this.verificationSet.EngineeringDevice);
            }
            else
            {
                this.deviceFunctions.CancelReleaseParameterset(this.verificationSet.EngineeringDevice);
            }

            this.IsCheckButtonVisible = true;
            this.IsCancelButtonVisible = false;
            this.IsConfirmButtonVisible = false;
            this.Status = string.Empty;
        }

        /// <summary>
        /// Sends this row's parameters for confirmation or release, chosen by verification type as
        /// in StartVerification. A failed or null result restores the initial buttons with the
        /// Failure status; success hides Cancel and Confirm and shows the Confirmed status.
        /// </summary>
        private void Confirm()
        {
            var operationResult =
                this.verificationSet.VerificationType == VerificationType.SafetyAddressConfirmation
                    ? this.deviceFunctions.ConfirmSafetyAddress(this.verificationSet.EngineeringDevice, this.Parameters)
                    : this.deviceFunctions.ReleaseParameterset(this.verificationSet.EngineeringDevice, this.Parameters);

            if (operationResult == null || !operationResult.Success)
            {
                this.IsCheckButtonVisible = true;
                this.IsCancelButtonVisible = false;
                this.IsConfirmButtonVisible = false;
                this.Status = Resources.Failure;
            }
            else
            {
                this.isCheckButtonVisible = false;
                this.IsCancelButtonVisible = false;
                this.IsConfirmButtonVisible = false;
                this.Status = Resources.Confirmed;
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
