/*
 * Drives an oscilloscope view from device state: it charges, starts and stops recordings, polls
 * the device status, and turns status changes into status-bar text, read-only settings and
 * oscillogram loading. Initialize attaches handlers to the view's status timer, the oscillogram
 * selection and the adapter's connection changes, and Cleanup detaches them. Initialize calls
 * Cleanup first, so it can be called again with a new view. Each poll goes through
 * OscilloscopeStatusRead_TimerElapsed into OnOscilloscopeStatusChanged, which compares the status
 * with the last one and acts only on a change. Boolean fields shared by the start, charge, poll
 * and load paths make loading and prompting happen once per recording, and decide whether charging
 * or a restart follows.
 */
namespace Lanrovel.Oscilloscope2.Tool.D9400.Presenter
{
    using System;
    using System.Threading;
    using Contracts.Adapter;
    using Contracts.Exceptions;
    using Contracts.Model.Device;
    using Contracts.Model.Oscillogram;
    using Contracts.Presenter;
    using Contracts.View;

    /// <summary>
    /// Public members other than Initialize and Cleanup read OscilloscopeView. They expect
    /// Initialize to have run with a view and Cleanup not to have set it to null yet.
    /// </summary>
    internal class OscilloscopePresenter :
        IChargeableOscilloscopePresenter
    {
        /// <summary>
        /// Set by Initialize and set to null by Cleanup. timer_Elapsed checks it for null before it
        /// enables the view again.
        /// </summary>
        public IOscilloscopeView OscilloscopeView { get; private set; }

        /// <summary>
        /// True while no recording is pending. startOscilloscope, and the recording checks in
        /// Initialize and on reconnect, set it false. The NewOscillogramAvailable branch sets it
        /// true again unless auto-start recording is active. While it is true, the Charging and
        /// NewOscillogramAvailable branches stop before charging or loading.
        /// </summary>
        private bool _oscillogramRecordingFinished = true;
        /// <summary>
        /// Lets the NewOscillogramAvailable branch run once per recording: the branch sets it true,
        /// and starting a recording or finding the device recording clears it. It starts true, so
        /// that branch does nothing before a recording starts.
        /// </summary>
        private bool _oscillogramLoadToken = true;
        /// <summary>
        /// The last status handled. OnOscilloscopeStatusChanged returns early when a new reading
        /// equals it.
        /// </summary>
        private OscilloscopeStates _lastOscilloscopeStatus;
        private int _activeStatusCountdown;
        /// <summary>
        /// Set when a Triggered status is seen and cleared when a recording starts.
        /// </summary>
        private bool _isTriggered;
        /// <summary>
        /// Set by StopOscilloscope and cleared by startOscilloscope. While it is set,
        /// LoadOscillogramFromDevice does not restart recording after a load.
        /// </summary>
        private bool _isStopOperationCalledByUser;
        /// <summary>
        /// Limits AskUserForLoadingNewOscillogram to one prompt or load. It is cleared when a
        /// recording starts and when the connection is lost.
        /// </summary>
        private bool _isNewOscillogramRequestDone;
        /// <summary>
        /// Set by ChargeAndStartOscilloscope. The next Charging status then only clears this flag;
        /// it does not reset the time prediction or charge again.
        /// </summary>
        private bool _suppressNextCancel;
        /// <summary>
        /// One-shot timer behind CheckIfOscillogramIsAvailableAsync, separate from the view's 1000
        /// ms status polling timer.
        /// </summary>
        private ITimer _timer;
        /// <summary>
        /// Read-only state captured in Initialize. Oscillograms_OscillogramSelected uses it to lock
        /// the channel list again when a non-merged oscillogram is selected.
        /// </summary>
        private bool _isReadOnlyMode;
        /// <summary>
        /// Guards against reentry: a tick that arrives while a previous status read and its
        /// handling are still running is skipped.
        /// </summary>
        private bool _isReadingOscilloscopeState;
        /// <summary>
        /// The last time base known for the device, taken from ReadTimeBaseFromDevice, the last
        /// charge or the last load. It stays at ulong.MaxValue until one of those runs.
        /// </summary>
        private ulong _timeBaseInDevice = ulong.MaxValue;
        /// <summary>
        /// Together with pollingWaitSeconds, throttles polling: a tick reads only when at least
        /// pollingWaitSeconds have passed since the previous read ended.
        /// </summary>
        private DateTime lastTurnTime = DateTime.Now;
        /// <summary>
        /// Starts at zero, so the first tick reads at once.
        /// </summary>
        private int pollingWaitSeconds = 0;

        public void Initialize(IView view)
        {
            // Detaches handlers from any previous view. On the first call OscilloscopeView is null
            // and Cleanup returns at once.
            Cleanup();
            _timer = view.ToolBase.ViewFactory.CreateTimer();
            _timer.Tick += timer_Elapsed;
            // A 250 ms delay before the deferred check. The timer stays off until
            // CheckIfOscillogramIsAvailableAsync starts it.
            _timer.Interval = 250;
            _timer.Enabled = false;
            // The as cast yields null for a view that is not an IOscilloscopeView, and the next
            // check turns that into an exception.
            OscilloscopeView = view as IOscilloscopeView;

            if (OscilloscopeView == null)
            {
                throw new InvalidCastException("Presenter instance is of wrong type.");
            }

            OscilloscopeView.TimerElapsed += OscilloscopeStatusRead_TimerElapsed;
            OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected += Oscillograms_OscillogramSelected;
            // Pushes the current selection into the child views before any selection event
            // arrives.
            AssignOscillogram(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
            OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged += DeviceAdapter_ConnectionStateChanged;
            var isConnected = OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState == ConnectionState.Ok;
            // The non-short-circuit | evaluates both operands, so the frame environment adapter is
            // created even when the device adapter is already read-only.
            var isReadOnly = OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly |
                             OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;
            var isMergedOscillogram = OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram;
            _isReadOnlyMode = isReadOnly;
            // Settings lock when the tool is read-only or disconnected; the channel list locks
            // only when read-only. A merged oscillogram keeps both editable. For example,
            // disconnected, writable and not merged gives locked settings and an editable channel
            // list.
            OscilloscopeView.SettingsView.IsReadOnly = (isReadOnly || !isConnected) && !isMergedOscillogram;
            OscilloscopeView.ChannelListView.IsReadOnly = isReadOnly && !isMergedOscillogram;

            if (isConnected)
            {
                // The status is stored before StartActiveStatusRequest runs. That method's own
                // read therefore makes OnOscilloscopeStatusChanged return early, unless the status
                // changed between the two reads.
                _lastOscilloscopeStatus = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                OscilloscopeView.SettingsView.OscilloscopeState = _lastOscilloscopeStatus;
                OscilloscopeView.ToolBarView.OscilloscopeState = _lastOscilloscopeStatus;
                StartActiveStatusRequest();

                // A device that is already recording when the tool opens is handled like a started
                // recording, so its finished oscillogram goes through the NewOscillogramAvailable
                // branch.
                if (OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(_lastOscilloscopeStatus))
                {
                    _oscillogramRecordingFinished = false;
                    _oscillogramLoadToken = false;
                    if (_lastOscilloscopeStatus.HasFlag(OscilloscopeStates.Triggered))
                    {
                        this._isTriggered = true;
                    }
                }

                // Read only when connected; otherwise _timeBaseInDevice keeps its previous value.
                _timeBaseInDevice = ReadTimeBaseFromDevice();
            }
        }

        public void Cleanup()
        {
            // Makes Cleanup a no-op before Initialize and on a second call.
            if (OscilloscopeView == null)
            {
                return;
            }

            if(_timer != null)
            { 
              _timer.Tick -= timer_Elapsed;
            }
            OscilloscopeView.TimerElapsed -= OscilloscopeStatusRead_TimerElapsed;
            OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected -= Oscillograms_OscillogramSelected;
            OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged -= DeviceAdapter_ConnectionStateChanged;
            // Stops the view's polling timer before the view reference is dropped.
            StopActiveStatusRequest();
            OscilloscopeView = null;
        }

        /// <summary>
        /// Update the View
        /// </summary>
        public void UpdateView()
        {
            // Delegates to the toolbar's presenter; nothing else is refreshed here.
            OscilloscopeView.ToolBarView.Presenter.UpdateView();
        }

        /// <summary>
        /// Checks if a new Oscillogram is available on the device
        /// </summary>
        public void CheckIfOscillogramIsAvailable()
        {
            // Returns silently in read-only or view-only mode and when disconnected, so no device
            // read or prompt happens then.
            if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly |
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive)
            {
                return;
            }

            if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Ok)
            {
                return;
            }

            // Reads the status directly and does not store it in _lastOscilloscopeStatus, so
            // polling still sees any change afterwards.
            var oscilloscopeState = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

            if (!oscilloscopeState.HasFlag(OscilloscopeStates.NewOscillogramAvailable))
            {
                return;
            }

            var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();

            if (onlineOscillogram != null)
            {
                // Prompts only if no request was made since the last start or disconnect.
                AskUserForLoadingNewOscillogram(onlineOscillogram);
            }
        }

        /// <summary>
        /// Checks if a new Oscillogram is available on the device
        /// </summary>
        public void CheckIfOscillogramIsAvailableAsync()
        {
            // An enabled timer means a check is already pending, so a second call is ignored.
            if (_timer.Enabled)
            {
                return;
            }

            // The view stays disabled until the finally block in timer_Elapsed enables it again,
            // even if the check throws.
            OscilloscopeView.IsEnabled = false;
            _timer.Start();
        }

        private void timer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                // Stopping first keeps the check one-shot, even though it may run long or open a
                // dialog.
                _timer.Stop();
                _timer.Enabled = false;
                CheckIfOscillogramIsAvailable();
            }
            finally
            {
              // Cleanup may have set the view to null while the check ran.
              if(OscilloscopeView != null)
              { 
                 OscilloscopeView.IsEnabled = true;
              }
            }
        }

        /// <summary>
        /// Goes through StartOscilloscope, so a failed restart after an automatic load shows
        /// ErrorStartRecording rather than the upload error.
        /// </summary>
        private void RestartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            StartOscilloscope(onlineOscillogram);
        }

        /// <summary>
        /// Starts the oscilloscope
        /// </summary>
        public void StartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            // A null oscillogram is ignored with no message.
            if (onlineOscillogram == null)
            {
                return;
            }

            try
            {
                startOscilloscope(onlineOscillogram);
            }
            catch (Exception)
            {
                // Any exception from starting becomes a single error dialog, and the status
                // message set during start is cleared.
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorStartRecording);
                OscilloscopeView.StatusView.Message = string.Empty;
            }
        }

        private void startOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            // Settings changed by the user need confirmation first; cancelling leaves all state
            // untouched. chargeOscilloscope clears IsChangedByUser, so ChargeAndStartOscilloscope
            // skips this dialog.
            if (onlineOscillogram.IsChangedByUser)
            {
                var dialog = OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(OscilloscopeView.ToolBase);
                var simpleQueryView = OscilloscopeView.ToolBase.ViewFactory.CreateView<ISimpleRequestView>(OscilloscopeView.ToolBase);
                simpleQueryView.RequestText = Resources.TriggerActivationQuery;
                dialog.View = simpleQueryView;
                dialog.ShowPopupDialog();

                if (!dialog.IsCommitted)
                {
                    return;
                }
            }

            // Per-recording flags are reset before StartRecording, so the previous recording's
            // flags do not filter status reads from the new one.
            _isStopOperationCalledByUser = false;
            _isTriggered = false;
            OscilloscopeView.StatusView.SetMessage(Resources.StartingOscilloscope, true);
            _oscillogramLoadToken = false;
            _isNewOscillogramRequestDone = false;
            OscilloscopeView.ToolBase.DeviceFacade.StartRecording();
            // Presetting AwaitTrigger makes a poll that reports AwaitTrigger count as unchanged.
            // It also makes the forced-trigger call below count as a change.
            _lastOscilloscopeStatus = OscilloscopeStates.AwaitTrigger;
            // Both 100 ms sleeps block the calling thread.
            Thread.Sleep(100);
            UpdateReadOnlyMode(OscilloscopeStates.AwaitTrigger);
            _oscillogramRecordingFinished = false;

            // The recording time prediction is shown only for time bases of 500000000 or more.
            // OnOscilloscopeStatusChanged applies the same threshold on AwaitTrigger.
            if (onlineOscillogram.TimeBase >= 500000000)
            {
                OscilloscopeView.StatusView.ShowRecordingTimePrediction();
            }

            Thread.Sleep(100);

            // For an IForcedTrigger the Triggered branch runs now rather than waiting for a poll
            // to report it.
            if (onlineOscillogram?.Trigger is IForcedTrigger)
            {
                OnOscilloscopeStatusChanged(OscilloscopeStates.Triggered);
            }

            OscilloscopeView.ToolBarView.SetCommandEnabled("StartConfiguredRecording", false);
            OscilloscopeView.ToolBarView.SetCommandEnabled("StopRecording", true);
            OscilloscopeView.StatusView.Message = string.Empty;
        }

        /// <summary>
        /// Stops the oscilloscope
        /// </summary>
        public void StopOscilloscope()
        {
            try
            {
                // Set before StopRecording, so a load that follows the stop does not auto-restart,
                // even if StopRecording throws.
                _isStopOperationCalledByUser = true;
                OscilloscopeView.ToolBase.DeviceFacade.StopRecording();
                OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                // _lastOscilloscopeStatus is not changed here, so the next poll that reports Off
                // still counts as a change.
                UpdateReadOnlyMode(OscilloscopeStates.Off);
            }
            catch (Exception)
            {
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorStopRecording);
            }
        }

        /// <summary>
        /// Charges without starting. Errors show ErrorCharging and clear the status message.
        /// </summary>
        public void ChargeOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            if (onlineOscillogram == null)
            {
                return;
            }

            try
            {
                chargeOscilloscope(onlineOscillogram);
            }
            catch (Exception)
            {
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorCharging);
                OscilloscopeView.StatusView.Message = string.Empty;
            }
        }

        /// <summary>
        /// The null check covers calls from ChargeAndStartOscilloscope, which does not check its
        /// argument itself.
        /// </summary>
        private void chargeOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            if (onlineOscillogram == null)
            {
                return;
            }

            OscilloscopeView.StatusView.SetMessage(Resources.InitializingOscilloscope, true);
            // The settings are written before charging starts.
            OscilloscopeView.ToolBase.DeviceFacade.WriteOscillogramSettings(onlineOscillogram);
            // Records the time base just written, without reading it back from the device.
            _timeBaseInDevice = onlineOscillogram.TimeBase;
            ((IChargeableDeviceFacade)OscilloscopeView.ToolBase.DeviceFacade).StartCharging();
            // Clearing the flag marks the settings as written, so startOscilloscope no longer asks
            // for confirmation.
            onlineOscillogram.IsChangedByUser = false;
            OscilloscopeView.StatusView.Message = string.Empty;
        }

        public void ChargeAndStartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            // Set before charging, so the next Charging status handled by polling only clears the
            // flag.
            _suppressNextCancel = true;

            try
            {
                chargeOscilloscope(onlineOscillogram);
                // Runs in the same try, so a failed charge skips the start, and a failure in
                // either step shows ErrorCharging.
                startOscilloscope(onlineOscillogram);
            }
            catch (Exception)
            {
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorCharging);
                OscilloscopeView.StatusView.Message = string.Empty;
            }
        }

        private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
        {
            // A merged oscillogram always unlocks the channel list. Otherwise the list is locked
            // in read-only mode and left as it is when not read-only. The settings view is not
            // touched.
            if (args.Oscillogram is IMergedOscillogram)
            {
                OscilloscopeView.ChannelListView.IsReadOnly = false;
            }
            else if (_isReadOnlyMode)
            {
                OscilloscopeView.ChannelListView.IsReadOnly = true;
            }

            // Uses the toolbar's current selection rather than args.Oscillogram.
            AssignOscillogram(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
        }

        private void OscilloscopeStatusRead_TimerElapsed(object sender, EventArgs e)
        {
            if (this._isReadingOscilloscopeState)
            {
                return;
            }

            // Skip directly if there is no connection
            if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Ok)
            {
                return;
            }

            // For example, with pollingWaitSeconds at 2 and the last read ending 1.5 s ago, this
            // tick is skipped.
            TimeSpan articleTimePortion = System.DateTime.Now - lastTurnTime;
            if (articleTimePortion.TotalSeconds < pollingWaitSeconds)
            {
                return;
            }

            try
            {
                var startTime = System.DateTime.Now;
                this._isReadingOscilloscopeState = true;
                var oscilloscopeState = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                OnOscilloscopeStatusChanged(oscilloscopeState);

                var endTime = System.DateTime.Now;
                var ms = (endTime - startTime).TotalSeconds;
                // The next wait is four times the read's duration in seconds, rounded by
                // Convert.ToInt32 and clamped to 1..10. A 0.6 s read gives 2.4, so 2; a 0.1 s read
                // gives 0, so 1; a 3 s read gives 12, so 10.
                this.pollingWaitSeconds = System.Convert.ToInt32(ms * 4);
                if (this.pollingWaitSeconds > 10)
                {
                    this.pollingWaitSeconds = 10;
                }

                if (this.pollingWaitSeconds < 1)
                {
                    this.pollingWaitSeconds = 1;
                }
            }
            finally
            {
                // Runs even if the read throws, so the guard is released and a failing device is
                // retried only after the previous wait, which stays unchanged.
                lastTurnTime = System.DateTime.Now;
                this._isReadingOscilloscopeState = false;
            }
        }

        private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs args)
        {
            if (args.ConnectionState == ConnectionState.Ok)
            {
                // Restarts polling; its first read already passes through
                // OnOscilloscopeStatusChanged. Read-only state is then applied for the last known
                // status.
                StartActiveStatusRequest();
                UpdateReadOnlyMode(_lastOscilloscopeStatus);

                // With the GUI inactive, the recording check and the load prompt are left to
                // polling.
                if (!OscilloscopeView.ToolBase.IsGuiActive)
                {
                    return;
                }

                _lastOscilloscopeStatus = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                UpdateReadOnlyMode(_lastOscilloscopeStatus);
                OscilloscopeView.ToolBarView.OscilloscopeState = _lastOscilloscopeStatus;

                // Mirrors Initialize: a device found recording resets the per-recording flags, so
                // the finished oscillogram is handled when it appears.
                if (OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(_lastOscilloscopeStatus))
                {
                    _oscillogramRecordingFinished = false;
                    _oscillogramLoadToken = false;

                    if (_lastOscilloscopeStatus.HasFlag(OscilloscopeStates.Triggered))
                    {
                        this._isTriggered = true;
                    }
                }

                if (!_lastOscilloscopeStatus.HasFlag(OscilloscopeStates.NewOscillogramAvailable))
                {
                    return;
                }

                var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
                // Unlike CheckIfOscillogramIsAvailable, this does not check read-only mode.
                // AskUserForLoadingNewOscillogram returns on a null oscillogram.
                AskUserForLoadingNewOscillogram(onlineOscillogram);
            }
            else
            {
                // On any state other than Ok, polling stops and editing locks, except while a
                // merged oscillogram is selected.
                StopActiveStatusRequest();

                if (OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram)
                {
                    OscilloscopeView.SettingsView.IsReadOnly = false;
                    OscilloscopeView.ChannelListView.IsReadOnly = false;
                }
                else
                {
                    OscilloscopeView.SettingsView.IsReadOnly = true;
                    OscilloscopeView.ChannelListView.IsReadOnly = true;
                }

                // Lets the user be asked again after reconnecting.
                _isNewOscillogramRequestDone = false;
            }
        }

        /// <summary>
        /// Branches are tried in order: Off by equality, the rest by flag. A status with several
        /// flags takes the first branch that matches; for example, Triggered together with
        /// NewOscillogramAvailable runs only the Triggered branch.
        /// </summary>
        private void OnOscilloscopeStatusChanged(OscilloscopeStates oscilloscopeState)
        {
            if (_lastOscilloscopeStatus == oscilloscopeState)
            {
                return;
            }

            // Stored before the online-oscillogram check, so a status seen without an online
            // oscillogram is not handled again when it repeats.
            _lastOscilloscopeStatus = oscilloscopeState;
            var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();

            if (onlineOscillogram == null)
            {
                return;
            }

            OscilloscopeView.SettingsView.OscilloscopeState = oscilloscopeState;
            OscilloscopeView.ToolBarView.OscilloscopeState = oscilloscopeState;

            if (oscilloscopeState == OscilloscopeStates.Off)
            {
                OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                OscilloscopeView.StatusView.Message = string.Empty;
                OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;
                UpdateReadOnlyMode(oscilloscopeState);
            }
            else if (oscilloscopeState.HasFlag(OscilloscopeStates.Triggered))
            {
                OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Triggered;
                OscilloscopeView.StatusView.Message = string.Empty;
                _isTriggered = true;

                if (OscilloscopeView.StatusView.IsRecordingTimePredictionVisible)
                {
                    // Integer arithmetic: a TimeBase of 650000000 gives 650 * 10 = 6500. A trigger
                    // Delay of 20 then adds 6500 / 100 * 20 = 1300, so 7800 is passed on.
                    var timePrediction = Convert.ToInt32(onlineOscillogram.TimeBase / 1000000) * 10;
                    timePrediction += timePrediction / 100 * onlineOscillogram.Trigger.Delay;
                    OscilloscopeView.StatusView.StartRecordingTimePrediction(timePrediction);
                }
            }
            else if (oscilloscopeState.HasFlag(OscilloscopeStates.AwaitTrigger))
            {
                OscilloscopeView.StatusView.Message = string.Empty;
                OscilloscopeView.StatusView.OscilloscopeStatus = Resources.AwaitingTrigger;

                if (onlineOscillogram.TimeBase >= 500000000)
                {
                    OscilloscopeView.StatusView.ShowRecordingTimePrediction();
                }
            }
            else if (oscilloscopeState.HasFlag(OscilloscopeStates.Charging))
            {
                OscilloscopeView.StatusView.Message = string.Empty;
                OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;

                // Consumes the flag set by ChargeAndStartOscilloscope, so the charge it began is
                // not followed by a second one.
                if (_suppressNextCancel)
                {
                    _suppressNextCancel = false;
                }
                else
                {
                    OscilloscopeView.StatusView.ResetRecordingTimePrediction();

                    // With no recording pending, a Charging status needs no further action.
                    if (_oscillogramRecordingFinished)
                    {
                        return;
                    }

                    // Charges again while a recording is pending. The cast throws
                    // InvalidCastException if the facade does not implement
                    // IChargeableDeviceFacade.
                    UpdateReadOnlyMode(oscilloscopeState);
                    ((IChargeableDeviceFacade)OscilloscopeView.ToolBase.DeviceFacade).StartCharging();
                }
            }
            else if (oscilloscopeState.HasFlag(OscilloscopeStates.NewOscillogramAvailable))
            {
                // Handles NewOscillogramAvailable once per recording; repeated polls return here.
                if (_oscillogramLoadToken)
                {
                    return;
                }

                _oscillogramLoadToken = true;
                OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;
                OscilloscopeView.StatusView.Message = string.Empty;

                // The token and status text are set before this check, so a status with no pending
                // recording only updates the status bar, once.
                if (_oscillogramRecordingFinished)
                {
                    return;
                }

                UpdateReadOnlyMode(oscilloscopeState);

                // A cancelled recording is not loaded; the device is charged again instead.
                if (oscilloscopeState.HasFlag(OscilloscopeStates.Cancelled))
                {
                    OscilloscopeView.StatusView.Message = Resources.RecordingCancelled;
                    ((IChargeableDeviceFacade)OscilloscopeView.ToolBase.DeviceFacade).StartCharging();
                }
                else
                {
                    // The facade's own check must confirm the data before any load or prompt.
                    // Returning here also skips the flag update at the end, so the recording stays
                    // pending.
                    if (!OscilloscopeView.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable())
                    {
                        return;
                    }

                    try
                    {
                        // With the GUI inactive, nothing is loaded or asked, but the token stays
                        // set for this recording.
                        if (OscilloscopeView.ToolBase.IsGuiActive)
                        {
                            if (OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
                            {
                                LoadOscillogramFromDevice(onlineOscillogram);
                                // Marks the request done, so a later prompt does not offer the
                                // same oscillogram.
                                _isNewOscillogramRequestDone = true;
                            }
                            else
                            {
                                AskUserForLoadingNewOscillogram(onlineOscillogram);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // LoadOscillogramFromDevice catches its own exceptions, so this handles
                        // failures from the GUI checks and the load dialog, reported quietly.
                        OscilloscopeView.StatusView.Message = Resources.LoadingFailed;
                        OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                            .ShowQuietError(ex.Message, ex);
                    }
                }

                // With auto-start active the flag stays false, so the restart from
                // LoadOscillogramFromDevice is treated as a pending recording.
                if (!OscilloscopeView.ToolBase.IsAutoStartRecordingActive)
                {
                    _oscillogramRecordingFinished = true;
                }
            }
        }

        private ulong ReadTimeBaseFromDevice()
        {
            // Combines three parameter reads: the first gives a factor, and the other two give the
            // low 24 bits and the top byte of a 32-bit length.
            var divider1 = OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(OscilloscopeView
                .ToolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 24)).ToInt32();
            var divider2 = OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(OscilloscopeView
                               .ToolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 13)).ToInt32()
                           & 0xFFFFFF;
            var divider3 = (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(OscilloscopeView
                               .ToolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 14)).ToInt32()
                               & 0xFF) << 24;
            // The uint cast keeps the bit pattern when the top byte is 0x80 or above, which makes
            // the int negative.
            var len = (uint)(divider2 | divider3);
            // Integer division comes first. For example, divider1 21 gives (20) / 10 = 2, and a
            // length of 256 then gives 512.
            return (ulong)((divider1 - 1) / 10) * len;
        }

        private void LoadOscillogramFromDevice(IOnlineOscillogram onlineOscillogram)
        {
            try
            {
                OscilloscopeView.StatusView.SetMessage(Resources.Loading, true);
                // The status message is cleared only on success. On failure the Loading message
                // stays and an error dialog is shown.
                OscilloscopeView.ToolBase.DeviceFacade.UploadOscillogramData(onlineOscillogram);
                OscilloscopeView.StatusView.Message = string.Empty;
                OscilloscopeView.ToolBase.AutoScale(onlineOscillogram);
                // After a successful upload, the oscillogram's time base is taken as the device's.
                _timeBaseInDevice = onlineOscillogram.TimeBase;
                OscilloscopeView.ToolBarView.SettingsChangedHintActive = false;

                // Restarts only when auto-start is on, the time base meets the 500000000
                // threshold, and the user did not stop the recording.
                if (OscilloscopeView.ToolBase.IsAutoStartRecordingActive && (_timeBaseInDevice >= 500000000) &&
                    !_isStopOperationCalledByUser)
                {
                    RestartOscilloscope(onlineOscillogram);
                }
            }
            catch (CommunicationException)
            {
                // Every exception type shows the same upload error and is not rethrown.
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorUploadingOscillogram);
            }
            catch (System.IO.FileLoadException)
            {
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorUploadingOscillogram);
            }
            catch (Exception)
            {
                OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                    .ShowError(Resources.ErrorUploadingOscillogram);
            }
        }

        private void StartActiveStatusRequest()
        {
            // Reads once immediately, so the view reflects the device before the first 1000 ms
            // tick.
            var oscilloscopeState = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
            OnOscilloscopeStatusChanged(oscilloscopeState);
            OscilloscopeView.StartTimer(1000);
        }

        private void StopActiveStatusRequest()
        {
            OscilloscopeView.StopTimer();
        }

        private void AskUserForLoadingNewOscillogram(IOnlineOscillogram onlineOscillogram)
        {
            if (_isNewOscillogramRequestDone)
            {
                return;
            }

            if (onlineOscillogram == null)
            {
                return;
            }

            // Set before the dialog, so declining still counts as the single request.
            _isNewOscillogramRequestDone = true;

            if (!OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
            {
                var dialog = OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(OscilloscopeView.ToolBase);
                var loadOscillogramRequestView = OscilloscopeView.ToolBase.ViewFactory.CreateView<ILoadOscillogramRequestView>(OscilloscopeView.ToolBase);
                // In this branch auto-load is off, so the option starts as false.
                loadOscillogramRequestView.LoadAlwaysWithoutRequest = OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive;
                dialog.View = loadOscillogramRequestView;
                dialog.ShowPopupDialog();

                if (!dialog.IsCommitted)
                {
                    return;
                }

                // Persists the user's choice; a true value skips this dialog from then on.
                OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive = loadOscillogramRequestView.LoadAlwaysWithoutRequest;
            }

            // Reached when auto-load is active or the dialog was committed.
            LoadOscillogramFromDevice(onlineOscillogram);
        }

        private void UpdateReadOnlyMode(OscilloscopeStates oscilloscopeState)
        {
            // Settings lock when an online oscillogram is selected and the given status counts as
            // recording, or when the adapter is read-only or view-only mode is active.
            var isReadOnly = OscilloscopeView.ToolBase.Oscillograms.SelectedOscillogram is IOnlineOscillogram &&
                             OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState);
            isReadOnly |= OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isReadOnly |= OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;
            // Also pushes the status to the settings view.
            OscilloscopeView.SettingsView.OscilloscopeState = oscilloscopeState;
            OscilloscopeView.SettingsView.IsReadOnly = isReadOnly;
            // The channel list follows the same lock unless a merged oscillogram is selected. For
            // example, a read-only adapter with a merged oscillogram gives locked settings and an
            // editable channel list.
            OscilloscopeView.ChannelListView.IsReadOnly = isReadOnly &&
                                                          !(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram);
        }

        private void AssignOscillogram(IOscillogram oscillogram)
        {
            // The channel list, settings and status views all get the same oscillogram.
            OscilloscopeView.ChannelListView.Oscillogram = oscillogram;
            OscilloscopeView.SettingsView.Oscillogram = oscillogram;
            OscilloscopeView.StatusView.Oscillogram = oscillogram;
        }
    }
}
