/*
 * Drives the muting dialog: Initialize reads identification data, muting state and remaining time
 * from the device, then prepares muting, and a failing step shows an error and ends the chain. The
 * Start and Stop commands move the button enablement between states. MutingAliveEvent updates the
 * shown state and time, and PrepareMutingCommandAbortedEvent reports an abort. Every error path
 * disables Start and Stop and enables Close, so closing is the only way on. CanClose lets the
 * window close only while Close is enabled; it then cancels a pending prepare and publishes the
 * event that flips the muting-password command's enablement.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Lanrovel.Safety.Common;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.SafetyParameterEditor.Properties;

using Microsoft.Practices.Prism.Events;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    /// <summary>
    /// NonShared creation gives every importer its own instance, so the button state and flags
    /// belong to one dialog.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MutingViewModel : Observable<MutingViewModel>, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Event arguments are built once per property and reused on every change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs SerialNumberProperty = CreateArgs(x => x.SerialNumber);
        private static readonly PropertyChangedEventArgs SafetyAddressProperty = CreateArgs(x => x.SafetyAddress);
        private static readonly PropertyChangedEventArgs StateProperty = CreateArgs(x => x.State);
        private static readonly PropertyChangedEventArgs RemainingTimeProperty = CreateArgs(x => x.RemainingTime);
        private static readonly PropertyChangedEventArgs MutingErrorIconProperty = CreateArgs(x => x.MutingErrorIcon);
        private static readonly PropertyChangedEventArgs MutingErrorMessageProperty = CreateArgs(x => x.MutingErrorMessage);
        private static readonly PropertyChangedEventArgs DialogResultProperty = CreateArgs(x => x.DialogResult);
        private static readonly PropertyChangedEventArgs StartMutingEnabledProperty = CreateArgs(x => x.StartMutingEnabled);
        private static readonly PropertyChangedEventArgs StopMutingEnabledProperty = CreateArgs(x => x.StopMutingEnabled);
        private static readonly PropertyChangedEventArgs CloseMutingButtonEnabledProperty = CreateArgs(x => x.CloseMutingButtonEnabled);

        private ImageSource mutingErrorIcon;
        private String serialNumber = String.Empty;
        private String safetyAddress = String.Empty;
        private String state = String.Empty;
        private String remainingTime = String.Empty;
        private String mutingErrorMessage = String.Empty;
        private Nullable<Boolean> dialogResult;
        /// <summary>
        /// The system error icon converted once into a WPF bitmap; MutingErrorMessage shows it
        /// whenever the message is non-empty.
        /// </summary>
        private readonly BitmapSource errorIcon = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        private Boolean startMutingEnabled;
        private Boolean stopMutingEnabled;
        private Boolean closeMutingButtonEnabled;
        /// <summary>
        /// True from a successful PrepareMuting until StartMuting or an abort event; OnClosing uses
        /// it to cancel the pending prepare on the device.
        /// </summary>
        private bool isPrepareMutingInProgress;

        /// <summary>
        /// MEF fills the three imports before OnImportsSatisfied runs, and Initialize relies on
        /// Muting and CommonSettings being set.
        /// </summary>
        [Import]
        internal IMuting Muting;

        [Import]
        internal IEventAggregator EventAggregator;

        [Import]
        internal ICommonSettings CommonSettings;

        public String SerialNumber
        {
            get
            {
                return serialNumber;
            }

            private set
            {
                serialNumber = value;
                OnPropertyChanged(SerialNumberProperty);
            }
        }

        public String SafetyAddress
        {
            get
            {
                return safetyAddress;
            }

            private set
            {
                safetyAddress = value;
                OnPropertyChanged(SafetyAddressProperty);
            }
        }

        public String State
        {
            get
            {
                return state;
            }

            private set
            {
                state = value;
                OnPropertyChanged(StateProperty);
            }
        }

        public String RemainingTime
        {
            get
            {
                return remainingTime;
            }

            private set
            {
                remainingTime = value;
                OnPropertyChanged(RemainingTimeProperty);
            }
        }

        public ImageSource MutingErrorIcon
        {
            get
            {
                return mutingErrorIcon;
            }

            private set
            {
                mutingErrorIcon = value;
                OnPropertyChanged(MutingErrorIconProperty);
            }
        }

        public String MutingErrorMessage
        {
            get
            {
                return mutingErrorMessage;
            }

            private set
            {
                mutingErrorMessage = value;
                OnPropertyChanged(MutingErrorMessageProperty);

                // Keeps the icon tied to the message: clearing the message removes the icon.
                MutingErrorIcon = string.IsNullOrEmpty(mutingErrorMessage) ? null : errorIcon;
            }
        }

        public Nullable<Boolean> DialogResult
        {
            get
            {
                return dialogResult;
            }

            set
            {
                dialogResult = value;
                OnPropertyChanged(DialogResultProperty);
            }
        }

        /// <summary>
        /// A new RelayCommand is returned on each read; whether Start is usable is bound separately
        /// through StartMutingEnabled.
        /// </summary>
        public ICommand StartMutingCommand
        {
            [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2119:LambdaHandlersBodiesMustFitIntoSingleLine", Justification = "Esthetical issues.")]
            get
            {
                return new RelayCommand(obj =>
                {
                    StartMuting();
                });
            }
        }

        public Boolean StartMutingEnabled
        {
            get
            {
                return startMutingEnabled;
            }

            set
            {
                startMutingEnabled = value;
                OnPropertyChanged(StartMutingEnabledProperty);
            }
        }

        public ICommand StopMutingCommand
        {
            [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2119:LambdaHandlersBodiesMustFitIntoSingleLine", Justification = "Esthetical issues.")]
            get
            {
                return new RelayCommand(obj =>
                {
                    StopMuting();
                });
            }
        }

        public Boolean StopMutingEnabled
        {
            get
            {
                return stopMutingEnabled;
            }

            set
            {
                stopMutingEnabled = value;
                OnPropertyChanged(StopMutingEnabledProperty);
            }
        }

        public Boolean CloseMutingButtonEnabled
        {
            get
            {
                return closeMutingButtonEnabled;
            }

            set
            {
                closeMutingButtonEnabled = value;
                OnPropertyChanged(CloseMutingButtonEnabledProperty);
            }
        }

        /// <summary>
        /// Subscriptions wait until imports are set, since EventAggregator is null before then.
        /// </summary>
        public void OnImportsSatisfied()
        {
            EventAggregator.GetEvent<PrepareMutingCommandAbortedEvent>()?.Subscribe(OnPrepareMutingCommandAborted);
            EventAggregator.GetEvent<MutingAliveEvent>()?.Subscribe(OnMutingAliveProgressUpdated);
        }

        /// <summary>
        /// Clearing the flag stops OnClosing from sending StopPrepareMutingCommand for a prepare
        /// that was aborted.
        /// </summary>
        private void OnPrepareMutingCommandAborted(EventArgs args)
        {
            isPrepareMutingInProgress = false;
            OnErrorOccurred(Resources.MutingCantBeStarted);
        }

        /// <summary>
        /// Buttons go to the closing state first, then the message gets a second line asking to
        /// reopen the dialog; for example "X" becomes "X", a newline, and the reopen text.
        /// </summary>
        private void OnErrorOccurred(String errorMessage)
        {
            UpdateButtonsStateOnClosing();
            MutingErrorMessage = string.Format("{0}\n{1}", errorMessage, Resources.ReopenMutingDialog);
        }

        private void UpdateButtonsStateOnClosing()
        {
            StartMutingEnabled = false;
            StopMutingEnabled = false;
            CloseMutingButtonEnabled = true;
        }

        /// <summary>
        /// A failed alive update is reported as an aborted muting; a successful one refreshes state
        /// and time.
        /// </summary>
        private void OnMutingAliveProgressUpdated(MutingAliveEventArgs args)
        {
            if (args.Result.Success)
            {
                UpdateMutingState(args.CurrentMutingState);
                UpdateRemainingTime(args.RemainingTime);

                // When the state is OnMuting and no time remains, Stop is disabled and Close
                // enabled, as after an error but with no message.
                if (args.CurrentMutingState == MutingState.OnMuting && args.RemainingTime == TimeSpan.Zero)
                {
                    UpdateButtonsStateOnClosing();
                }
            }
            else
            {
                OnErrorOccurred(Resources.MutingWasAborted);
            }
        }

        private void UpdateMutingState(MutingState mutingState)
        {
            // Only Active maps to the Active text; every other state, OnMuting included, shows
            // NotActive.
            State = mutingState == MutingState.Active ? Resources.Active : Resources.NotActive;
        }

        private void UpdateRemainingTime(TimeSpan time)
        {
            // Uses the Minutes and Seconds components, not totals: 90 seconds gives "01:30", but 1
            // hour 2 minutes 5 seconds gives "02:05" because hours are dropped.
            var minutes = time.Minutes.ToString("00", CultureInfo.CurrentCulture);
            var seconds = time.Seconds.ToString("00", CultureInfo.CurrentCulture);
            RemainingTime = $"{minutes}:{seconds}";
        }

        public void Initialize()
        {
            // && short-circuits, so a failed identification read skips the state and time reads,
            // and PrepareMuting runs only when all three reads succeed.
            if (ReadIdentificationParameters() && ReadMutingStateAndRemainingTime())
            {
                PrepareMuting();
            }
        }

        private Boolean ReadIdentificationParameters()
        {
            var identificationParametersResult = Muting.GetIdentificationParameters(CommonSettings.DeviceInformation.EngineeringDevice);
            if (identificationParametersResult.Success)
            {
                SerialNumber = identificationParametersResult.ResultObject.SerialNumber;
                SafetyAddress = identificationParametersResult.ResultObject.SafetyAddress.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                OnErrorOccurred(Resources.ErrorReadingIdentificationParameters);
            }

            return identificationParametersResult.Success;
        }

        private Boolean ReadMutingStateAndRemainingTime()
        {
            // State is read before time, and an already active muting skips the time read.
            return ReadMutingState() && ReadRemainingTime();
        }

        private Boolean ReadMutingState()
        {
            var mutingStateResult = Muting.GetMutingState();
            if (mutingStateResult.Success)
            {
                // State is shown before the Active check, so an already active muting is still
                // displayed next to its error.
                UpdateMutingState(mutingStateResult.ResultObject);
                if (mutingStateResult.ResultObject == MutingState.Active)
                {
                    OnErrorOccurred(Resources.MutingIsAlreadyActive);
                    return false;
                }

                return true;
            }

            OnErrorOccurred(Resources.ErrorReadingMutingState);
            return false;
        }

        private Boolean ReadRemainingTime()
        {
            var remainingTimeResult = Muting.GetRemainingTime();
            if (remainingTimeResult.Success)
            {
                UpdateRemainingTime(remainingTimeResult.ResultObject);
                return true;
            }

            OnErrorOccurred(Resources.ErrorReadingRemainingTime);
            return false;
        }

        private void PrepareMuting()
        {
            // On success only Start and Close are enabled and the prepare is marked pending; on
            // failure it stays unmarked, so OnClosing sends no cancel.
            if (Muting.PrepareMuting().Success)
            {
                StartMutingEnabled = true;
                StopMutingEnabled = false;
                CloseMutingButtonEnabled = true;
                isPrepareMutingInProgress = true;
            }
            else
            {
                OnErrorOccurred(Resources.MutingCantBeStarted);
            }
        }

        private void StartMuting()
        {
            // Buttons change before the device call: Close stays disabled while muting runs, so
            // CanClose refuses until Stop or an error enables it again.
            StartMutingEnabled = false;
            StopMutingEnabled = true;
            CloseMutingButtonEnabled = false;
            isPrepareMutingInProgress = false;

            // A failed start takes the error path, which re-enables Close.
            if (!Muting.StartMuting().Success)
            {
                OnErrorOccurred(Resources.MutingCantBeStarted);
            }
        }

        private void StopMuting()
        {
            // What is shown afterwards depends only on the state read that follows.
            Muting.StopMuting();

            var mutingStateResult = Muting.GetMutingState();
            if (mutingStateResult.Success)
            {
                // OnMuting goes through the enum overload and so shows the NotActive text; any
                // other state, and a failed read, clear the shown state to an empty string.
                if (mutingStateResult.ResultObject == MutingState.OnMuting)
                {
                    UpdateMutingState(mutingStateResult.ResultObject);
                }
                else
                {
                    UpdateMutingState(string.Empty);
                }
            }
            else
            {
                UpdateMutingState(string.Empty);
            }

            UpdateButtonsStateOnClosing();
        }

        /// <summary>
        /// This string overload lets callers set the shown state directly, such as clearing it.
        /// </summary>
        private void UpdateMutingState(String mutingState)
        {
            State = mutingState;
        }

        /// <summary>
        /// Returns false while Close is disabled, with no side effects; when it returns true,
        /// OnClosing has already run.
        /// </summary>
        public Boolean CanClose()
        {
            if (CloseMutingButtonEnabled)
            {
                OnClosing();
            }

            return CloseMutingButtonEnabled;
        }

        private void OnClosing()
        {
            if (isPrepareMutingInProgress)
            {
                // Sent only while a successful prepare is still pending, that is, neither started
                // nor aborted.
                Muting.StopPrepareMutingCommand();
            }

            // ChangeMutingPasswordCommand flips its enablement on this event, and each CanClose
            // that returns true publishes it once.
            EventAggregator.GetEvent<ToggleDeviceFunctionsOnMutingEvent>()?.Publish(EventArgs.Empty);
        }
    }
}
