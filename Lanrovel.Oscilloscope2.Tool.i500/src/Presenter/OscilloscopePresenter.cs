/*
 * Drives the oscilloscope tool's views from the device. It polls the device's oscilloscope status
 * and turns state changes into status text, read-only flags and oscillogram uploads, and it starts
 * or stops recordings on request. Initialize must run first: it wires view, toolbar and adapter
 * events, pushes the selected oscillogram into the channel list, settings and status views, and
 * begins polling when the connection is open. A poll that passes its guards reads the control
 * word, translates it to OscilloscopeStates and hands it to OnOscilloscopeStatusChanged, which
 * acts only when the status differs from the last one. Three shared flags (oscillogramLoadToken,
 * oscillogramRecordingFinished and isNewOscillogramRequestDone) decide whether a ReadyForUpload
 * state loads the data, prompts the user or does nothing, and StartOscilloscope re-arms them for
 * each recording.
 */
using System;
using System.IO;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Tool.i500.Presenter
{
    /// <summary>
    /// Implementation of IOscilloscopePresenter.
    /// </summary>
    internal class OscilloscopePresenter : IOscilloscopePresenter
    {
        /// <summary>
        /// True while there is no recording whose result still has to be uploaded; the
        /// ReadyForUpload branch then only resets the status text. It is set false when a recording
        /// is started or seen, and true again after an upload when auto-start is off.
        /// </summary>
        private bool oscillogramRecordingFinished = true;
        /// <summary>
        /// Latch for the ReadyForUpload branch: once true, further ReadyForUpload transitions
        /// return early until StartOscilloscope, StartActiveStatusRequest or a polled recording
        /// control word sets it false again.
        /// </summary>
        private bool oscillogramLoadToken = true;
        /// <summary>
        /// Status that new readings are compared against; OnOscilloscopeStatusChanged returns at
        /// once when a reading equals it.
        /// </summary>
        private OscilloscopeStates lastOscilloscopeStatus;
        /// <summary>
        /// Limits the load prompt or auto-load to one per recording; StartOscilloscope and a
        /// changed device checksum reset it.
        /// </summary>
        private bool isNewOscillogramRequestDone;
        /// <summary>
        /// Set by StopOscilloscope so that a finished upload does not restart recording
        /// automatically; each start clears it.
        /// </summary>
        private bool isStopOperationCalledByUser;
        /// <summary>
        /// Holds UInt64.MaxValue until a time base is read from the device, written with settings
        /// or taken from an upload.
        /// </summary>
        private ulong timeBaseInDevice = UInt64.MaxValue;
        /// <summary>
        /// Reentrancy guard for the polling handler; cleared in its finally block.
        /// </summary>
        private bool isReadingOscilloscopeState;
        private bool isReadOnlyMode;
        /// <summary>
        /// End time of the last poll; the throttle in the polling handler measures from it.
        /// </summary>
        private DateTime lastTurnTime = DateTime.Now;
        /// <summary>
        /// One-shot timer that defers CheckIfOscillogramIsAvailable; stopped again inside its own
        /// tick.
        /// </summary>
        private ITimer timer;
        /// <summary>
        /// Minimum seconds between polls. It starts at 0, so the first tick after connecting is not
        /// throttled.
        /// </summary>
        private int pollingWaitSeconds;

        #region Public Methods

        /// <summary>
        /// Initializes the specified view.
        /// </summary>
        /// <param name="view">The view.</param>
        public void Initialize(IView view)
        {
            // Detaches the handlers of any previous view first, so calling Initialize again does
            // not subscribe twice.
            this.Cleanup();

            this.timer = view.ToolBase.ViewFactory.CreateTimer();
            this.timer.Tick += this.timer_Elapsed;
            this.timer.Interval = 250;
            this.timer.Enabled = false;

            // The as cast yields null for a view that is not an IOscilloscopeView, which is turned
            // into an exception here.
            this.OscilloscopeView = view as IOscilloscopeView;
            if (this.OscilloscopeView == null)
            {
                throw new InvalidCastException("Presenter instance is of wrong type.");
            }

            this.OscilloscopeView.TimerElapsed += this.OscilloscopeStatusRead_TimerElapsed;

            this.OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected += this.Oscillograms_OscillogramSelected;
            this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged += this.DeviceAdapter_ConnectionStateChanged;

            var selectedOscillogram = this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram;
            this.AssignOscillogram(selectedOscillogram);

            // update commands
            var oscilloscopeState = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
            // If the device is already recording when the tool opens, clearing both flags lets a
            // later ReadyForUpload poll upload that recording.
            if (this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState))
            {
                this.oscillogramRecordingFinished = false;
                this.oscillogramLoadToken = false;
            }

            ((IOscilloscopeStateDependentView)this.OscilloscopeView.SettingsView).OscilloscopeState = oscilloscopeState;
            ((IOscilloscopeStateDependentView)this.OscilloscopeView.ToolBarView).OscilloscopeState = oscilloscopeState;

            // The non-short-circuit | evaluates both operands. The result is captured once here
            // and later used by the selection handler and the status-change handler.
            this.isReadOnlyMode = this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly | this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

            var isDeviceConnectionStateOpen = this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState == ConnectionState.Open;

            // This first call uses lastOscilloscopeStatus as it stands; the call at the end
            // repeats it with the status read from a connected device.
            this.UpdateReadOnlyMode();

            // check if device is connected
            if (isDeviceConnectionStateOpen)
            {
                // get device details
                IOnlineOscillogram onlineOscillogram = selectedOscillogram as IOnlineOscillogram;
                if (onlineOscillogram != null)
                {
                    // Reads parameter 29 at index 0x2598 into the online oscillogram's
                    // ValueCountMax; other oscillogram types are left untouched.
                    onlineOscillogram.ValueCountMax = (uint)this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(0x2598, 29)).ToInt32();
                }

                this.lastOscilloscopeStatus = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

                ((IOscilloscopeStateDependentView)this.OscilloscopeView.SettingsView).OscilloscopeState = this.lastOscilloscopeStatus;
                ((IOscilloscopeStateDependentView)this.OscilloscopeView.ToolBarView).OscilloscopeState = this.lastOscilloscopeStatus;

                this.OscilloscopeView.ChannelListView.IsReadOnly = this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(this.lastOscilloscopeStatus);

                // get device time base
                this.timeBaseInDevice = this.ReadTimeBaseFromDevice();

                // start polling
                this.StartActiveStatusRequest();
            }

            this.UpdateReadOnlyMode();
        }

        private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            // Reopening the connection rereads the baseline status and re-arms the load token; any
            // other state stops the view's polling timer.
            if (e.ConnectionState == ConnectionState.Open)
            {
                this.StartActiveStatusRequest();
            }
            else
            {
                this.StopActiveStatusRequest();
            }
        }

        private void OnOscilloscopeStatusChanged(OscilloscopeStates oscilloscopeState)
        {
            // Comparing against the last status makes this an edge handler: a state that lasts
            // over several polls is acted on only once.
            if (oscilloscopeState == this.lastOscilloscopeStatus)
            {
                return;
            }

            this.lastOscilloscopeStatus = oscilloscopeState;

            // The new status is kept even when the toolbar collection holds no online oscillogram,
            // but the views are then not refreshed.
            var onlineOscillogram = this.OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
            if (onlineOscillogram == null)
            {
                return;
            }

            // refresh state dependent views
            ((IOscilloscopeStateDependentView)this.OscilloscopeView.SettingsView).OscilloscopeState = oscilloscopeState;
            ((IOscilloscopeStateDependentView)this.OscilloscopeView.ToolBarView).OscilloscopeState = oscilloscopeState;

            // ReadyForUpload is checked before HasBeenTriggered and Waiting, so a status carrying
            // several of these flags is handled as ready.
            if (oscilloscopeState.HasFlag(OscilloscopeStates.ReadyForUpload))
            {
                if (this.oscillogramLoadToken)
                {
                    return;
                }

                this.oscillogramLoadToken = true;

                this.OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;
                this.OscilloscopeView.StatusView.Message = String.Empty;

                // When no recording is pending, the ready state only clears the status text and
                // the load token stays set.
                if (this.oscillogramRecordingFinished)
                {
                    return;
                }

                this.UpdateReadOnlyMode();

                if (!this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable())
                {
                    return;
                }

                try
                {
                    // With the GUI inactive nothing is loaded here and isNewOscillogramRequestDone
                    // is unchanged, so CheckIfOscillogramIsAvailable can still offer the data
                    // later.
                    if (this.OscilloscopeView.ToolBase.IsGuiActive)
                    {
                        if (this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
                        {
                            this.LoadOscillogramFromDevice(onlineOscillogram);
                            this.isNewOscillogramRequestDone = true;
                        }
                        else
                        {
                            this.AskUserForLoadingNewOscillogram(onlineOscillogram);
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.OscilloscopeView.StatusView.Message = Resources.LoadingFailed;

                    // inform the user that the oscillogram could not be uploaded
                    this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.Oscillogram + " " + Resources.LoadingFailed, exception);
                }

                // if the autostartcommand is not active stop polling
                if (!this.OscilloscopeView.ToolBase.IsAutoStartRecordingActive)
                {
                    // With auto-start active the flag stays false, and a restart from
                    // LoadOscillogramFromDevice sets it false anyway.
                    this.oscillogramRecordingFinished = true;
                }
            }
            else if (oscilloscopeState.HasFlag(OscilloscopeStates.HasBeenTriggered))
            {
                this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Triggered;
                this.OscilloscopeView.StatusView.Message = String.Empty;

                if (this.OscilloscopeView.StatusView.IsRecordingTimePredictionVisible)
                {
                    // Example: TimeBase 1500000000 gives 1500 × 10 = 15000; with Trigger.Delay 10
                    // it adds (15000 / 100) × 10 = 1500, giving 16500. The integer division by 100
                    // drops remainders before the delay is applied.
                    int timeInSeconds = Convert.ToInt32(onlineOscillogram.TimeBase / 1000000) * 10;
                    timeInSeconds += (timeInSeconds / 100) * onlineOscillogram.Trigger.Delay;

                    this.OscilloscopeView.StatusView.StartRecordingTimePrediction(timeInSeconds);
                }
            }
            else if (oscilloscopeState.HasFlag(OscilloscopeStates.Waiting))
            {
                this.OscilloscopeView.StatusView.Message = String.Empty;

                this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.AwaitingTrigger;

                // The prediction is shown only for time bases of at least 500000000, the same
                // threshold used when starting and for auto-restart.
                if (onlineOscillogram.TimeBase >= 500000000)
                {
                    this.OscilloscopeView.StatusView.ShowRecordingTimePrediction();
                }
            }
            
            // set read only mode (only channel list view in tool base view)
            this.OscilloscopeView.ChannelListView.IsReadOnly = this.isReadOnlyMode || this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState);
        }

        /// <summary>
        /// Combines parameters 21, 6 and 7 at index 0x2598. Every operand is uint, so the sum, the
        /// product and the division by 10 use unsigned integer arithmetic before the result is
        /// converted to double.
        /// </summary>
        private UInt64 ReadTimeBaseFromDevice()
        {
            // calculate time base for this signal
            uint energyValueIndex = (uint)this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(0x2598, 21)).Value;
            // Example: parameters 6 and 7 reading 100 and 200, and parameter 21 reading 5, give
            // (100 + 200 − 1) × 5 / 10 = 1495 / 10 = 149 after truncation.
            double lastValueDurationTime = Convert.ToDouble((uint)this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(0x2598, 6)).Value +
                                                            (uint)this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(0x2598, 7)).Value - (uint)1) * energyValueIndex / 10;

            if (lastValueDurationTime < 0)
            {
                // use as default
                lastValueDurationTime = 0;
            }

            return Convert.ToUInt64(lastValueDurationTime);
        }

        private void LoadOscillogramFromDevice(IOnlineOscillogram onlineOscillogram)
        {
            try
            {
                // The loading message is shown before the upload; it is cleared only after a
                // successful upload.
                this.OscilloscopeView.StatusView.SetMessage(Resources.Loading, true);

                this.OscilloscopeView.ToolBase.DeviceFacade.UploadOscillogramData(onlineOscillogram);
                this.OscilloscopeView.StatusView.Message = String.Empty;
                // Auto-scaling runs after the data is uploaded, and the uploaded time base then
                // replaces the stored device value.
                this.OscilloscopeView.ToolBase.AutoScale(onlineOscillogram);

                this.timeBaseInDevice = onlineOscillogram.TimeBase;

                // The restart needs all three: auto-start active, a time base of at least
                // 500000000, and no user stop since the last start. It uses RestartOscilloscope,
                // so the device settings are not rewritten.
                if (this.OscilloscopeView.ToolBase.IsAutoStartRecordingActive && (this.timeBaseInDevice >= 500000000) && (!this.isStopOperationCalledByUser))
                {
                    this.RestartOscilloscope(onlineOscillogram);
                }
            }
            catch (CommunicationException)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram);
            }
            catch (FileLoadException)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram);
            }
            catch (Exception)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram);
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public void Cleanup()
        {
            // Calling Cleanup without Initialize, or calling it twice, returns here.
            if (this.OscilloscopeView == null)
            {
                return;
            }

            if (this.timer != null)
            {
                this.timer.Tick -= this.timer_Elapsed;
            }

            this.OscilloscopeView.TimerElapsed -= this.OscilloscopeStatusRead_TimerElapsed;
            this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged -= this.DeviceAdapter_ConnectionStateChanged;
            this.OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected -= this.Oscillograms_OscillogramSelected;

            // Afterwards every member that dereferences OscilloscopeView without ?. needs a new
            // Initialize.
            this.OscilloscopeView = null;
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        public void UpdateView()
        {
            // Delegates the refresh to the toolbar's own presenter.
            this.OscilloscopeView.ToolBarView.Presenter.UpdateView();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the oscilloscope view.
        /// </summary>
        /// <value>The oscilloscope view.</value>
        public IOscilloscopeView OscilloscopeView { get; private set; }

        #endregion

        #region Event Handlers

        private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
        {
            // handle merged oscillograms
            if (args.Oscillogram is IMergedOscillogram)
            {
                // Merged oscillograms always get an editable channel list, whatever the read-only
                // mode.
                this.OscilloscopeView.ChannelListView.IsReadOnly = false;
            }
            else if (this.isReadOnlyMode)
            {
                this.OscilloscopeView.ChannelListView.IsReadOnly = true;
            }

            // Assigns the collection's SelectedOscillogram rather than args.Oscillogram.
            this.AssignOscillogram(this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
        }

        private void OscilloscopeStatusRead_TimerElapsed(object sender, EventArgs e)
        {
            if (this.isReadingOscilloscopeState)
            {
                return;
            }

            // Polling is skipped while the connection is not open, and lastTurnTime is not
            // updated.
            if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Open)
            {
                return;
            }

            // Example: with pollingWaitSeconds 3, ticks are ignored until at least 3 seconds have
            // passed since the previous poll ended; because the view's timer ticks once a second,
            // the next read happens on the first tick after that.
            TimeSpan timeSpan = DateTime.Now - this.lastTurnTime;
            if (timeSpan.TotalSeconds < this.pollingWaitSeconds)
            {
                return;
            }

            try
            {
                DateTime pollingStartTime = DateTime.Now;
                this.isReadingOscilloscopeState = true;

                // OscilloscopeControlWord (Device computes ready_for_upload according to OscilloscopeFlags and IndexBegin / IndexEnd)
                INumber oscilloscopeControlWord = this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(0x2598, 1));

                // work around: set "oscillogramRecordingFinished" false if device is recording
                if (oscilloscopeControlWord.IsEqualTo(3))
                {
                    this.oscillogramLoadToken = false;
                    this.oscillogramRecordingFinished = false;
                }

                OscilloscopeStates oscilloscopeState = this.OscilloscopeView.ToolBase.DeviceFacade.TranslateDeviceValue(oscilloscopeControlWord);

                // inform presenter
                this.OnOscilloscopeStatusChanged(oscilloscopeState);

                TimeSpan pollingTime = DateTime.Now - pollingStartTime;
                // Adaptive wait of four times the last poll's duration. Example: a 0.8 s poll
                // gives 3.2, which rounds to 3; a 3 s poll gives 12, clamped to 10; a 0.1 s poll
                // rounds to 0, raised to 1.
                this.pollingWaitSeconds = Convert.ToInt32(pollingTime.TotalSeconds * 4);

                // (max 10sec interval, min 1sec interval)
                if (this.pollingWaitSeconds > 10)
                {
                    this.pollingWaitSeconds = 10;
                }

                if (this.pollingWaitSeconds < 1)
                {
                    this.pollingWaitSeconds = 1;
                }
            }
            catch (CommunicationException communicationException)
            {
                // inform that there is another problem with the device or connection
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingOscilloscopeState, communicationException);
            }
            finally
            {
                // Taken after the read, so the wait counts from the end of the poll rather than
                // from its start.
                this.lastTurnTime = DateTime.Now;
                this.isReadingOscilloscopeState = false;
            }
        }

        /// <summary>
        /// Checks if oscillogram is available.
        /// </summary>
        public void CheckIfOscillogramIsAvailable()
        {
            try
            {
                // The null-conditional guard lets this run after Cleanup, or from the deferred
                // timer, without a view.
                if (this.OscilloscopeView?.ToolBase?.DeviceFacade?.DeviceAdapter == null)
                {
                    return;
                }

                // Nothing is offered in read-only or view-only mode, or (next check) without an
                // open connection.
                if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly | this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive)
                {
                    return;
                }

                if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Open)
                {
                    return;
                }

                // check for update if the oscilloscope is not recording a new oscillogram
                OscilloscopeStates oscilloscopeState = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                // Only a device reporting ReadyForUpload is checked; while it records or waits,
                // nothing is offered.
                if (!oscilloscopeState.HasFlag(OscilloscopeStates.ReadyForUpload))
                {
                    return;
                }

                // get selected oscillogram
                IOnlineOscillogram selectedOnlineOscillogram = this.OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();

                // check for changes
                IIndexAddress checkSumAddress = this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(0x2598, 81);
                // If the device reports a checksum equal to the oscillogram's, there is nothing
                // new. A different checksum re-arms the prompt. Without that parameter, the
                // one-per-recording flag alone decides.
                if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.HasParameter(checkSumAddress))
                {
                    if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(checkSumAddress).IsEqualTo(selectedOnlineOscillogram.CheckSum))
                    {
                        return;
                    }

                    this.isNewOscillogramRequestDone = false;
                }

                this.AskUserForLoadingNewOscillogram(selectedOnlineOscillogram);
            }
            catch (Exception exception)
            {
                this.OscilloscopeView?.ToolBase?.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorCheckIfOscillogramIsAvailable, exception);
            }
        }

        public void CheckIfOscillogramIsAvailableAsync()
        {
            // Only perform telegram if timer is not active
            if (this.timer.Enabled)
            {
                return;
            }
            // The view stays disabled until the tick's finally block enables it again.
            this.OscilloscopeView.IsEnabled = false;
            this.timer.Start();
        }

        private void timer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the 250 ms timer fire only once per request.
                this.timer.Stop();
                this.timer.Enabled = false;

                // The tab left before the check was made: nothing is offered over the tab shown (the check is made again when its tab is).
                if (this.OscilloscopeView.ToolBase.IsGuiActive)
                {
                    this.CheckIfOscillogramIsAvailable();
                }
            }
            catch (Exception exception)
            {
                this.OscilloscopeView?.ToolBase?.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorCheckIfOscillogramIsAvailable, exception);
            }
            finally
            {
                if (this.OscilloscopeView != null)
                {
                    this.OscilloscopeView.IsEnabled = true;
                }
            }
        }

        private void AskUserForLoadingNewOscillogram(IOnlineOscillogram onlineOscillogram)
        {
            // one request is enough for a connected oscilloscope
            if (this.isNewOscillogramRequestDone)
            {
                return;
            }

            if (onlineOscillogram == null)
            {
                return;
            }

            // Set before the dialog, so cancelling still counts as asked; there is no new prompt
            // until a start or a checksum change resets the flag.
            this.isNewOscillogramRequestDone = true;

            // check if new request was blocked
            if (!this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
            {
                IViewContainerPopupDialog popupDialogView = this.OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this.OscilloscopeView.ToolBase);
                ILoadOscillogramRequestView loadOscillogrammRequestView = this.OscilloscopeView.ToolBase.ViewFactory.CreateView<ILoadOscillogramRequestView>(this.OscilloscopeView.ToolBase);

                // dialog was not accepted before therefore there is no request to set
                loadOscillogrammRequestView.LoadAlwaysWithoutRequest = this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive;

                // inject dialog content view
                popupDialogView.View = loadOscillogrammRequestView;

                // show popup dialog
                popupDialogView.ShowPopupDialog();

                // A dismissed dialog loads nothing and leaves the auto-load setting unchanged.
                if (!popupDialogView.IsCommitted)
                {
                    return;
                }

                // Stores the dialog's checkbox, so choosing to always load skips the dialog on
                // later recordings.
                this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive = loadOscillogrammRequestView.LoadAlwaysWithoutRequest;
            }

            this.LoadOscillogramFromDevice(onlineOscillogram);
        }

        #endregion

        #region ...

        public void StartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            // The public start writes the view's settings to the device; RestartOscilloscope
            // passes false so the device keeps its current settings.
            this.StartOscilloscope(onlineOscillogram, true);
        }

        private void RestartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            this.StartOscilloscope(onlineOscillogram, false);
        }

        private void StartOscilloscope(IOnlineOscillogram onlineOscillogram, bool writeSettings)
        {
            try
            {
                this.isStopOperationCalledByUser = false;

                // Computed before starting, with the status held so far.
                this.UpdateReadOnlyMode();

                this.OscilloscopeView.StatusView.SetMessage(Resources.StartingOscilloscope, true);

                if (writeSettings)
                {
                    this.OscilloscopeView.ToolBase.DeviceFacade.WriteOscillogramSettings(onlineOscillogram);
                    // The device's time base is updated only when settings are actually written.
                    this.timeBaseInDevice = onlineOscillogram.TimeBase;
                }

                this.OscilloscopeView.StatusView.Message = String.Empty;

                // Re-arms the load latch and the prompt flag so the ReadyForUpload that follows
                // this recording is handled.
                this.oscillogramLoadToken = false;
                this.isNewOscillogramRequestDone = false;

                this.OscilloscopeView.ToolBase.DeviceFacade.StartRecording();

                // set flag false for next device call
                this.oscillogramRecordingFinished = false;

                if (onlineOscillogram.TimeBase >= 500000000)
                {
                    this.OscilloscopeView.StatusView.ShowRecordingTimePrediction();
                }

                this.lastOscilloscopeStatus = OscilloscopeStates.Waiting;
                this.OnOscilloscopeStatusChanged(this.lastOscilloscopeStatus);

                // Recomputed with Waiting rather than with the status read before the start.
                this.UpdateReadOnlyMode(this.lastOscilloscopeStatus);

                // Toolbar commands are switched by name; a start that throws leaves them
                // unchanged.
                this.OscilloscopeView.ToolBarView.SetCommandEnabled("StartRecording", false);
                this.OscilloscopeView.ToolBarView.SetCommandEnabled("StopRecording", true);
            }
            catch (Exception)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorStartRecording);
                this.OscilloscopeView.StatusView.Message = String.Empty;
            }
        }

        public void StopOscilloscope()
        {
            try
            {
                // Recorded before StopRecording, so even a failed stop suppresses the auto-restart
                // after the next upload.
                this.isStopOperationCalledByUser = true;

                this.OscilloscopeView.ToolBase.DeviceFacade.StopRecording();

                this.OscilloscopeView.StatusView.ResetRecordingTimePrediction();

                this.UpdateReadOnlyMode();
            }
            catch (Exception)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorStopRecording);
            }
        }

        private void StartActiveStatusRequest()
        {
            // Re-arms the load latch so a ReadyForUpload seen after polling resumes can be
            // handled.
            this.oscillogramLoadToken = false;

            // The baseline read means only changes after this point reach
            // OnOscilloscopeStatusChanged through polling.
            this.lastOscilloscopeStatus = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

            // 1 sec for each device time request
            this.OscilloscopeView.StartTimer(1000);
        }

        private void StopActiveStatusRequest()
        {
            this.OscilloscopeView.StopTimer();
        }

        private void UpdateReadOnlyMode()
        {
            this.UpdateReadOnlyMode(this.lastOscilloscopeStatus);
        }

        private void UpdateReadOnlyMode(OscilloscopeStates oscilloscopeState)
        {
            // Read-only applies when an online oscillogram (from ToolBase.Oscillograms) is
            // selected and the device is recording, or when the adapter is read-only, or when
            // view-only mode is active. Example: a merged oscillogram on a read-only adapter locks
            // settings but not the channel list.
            bool isReadOnly = this.OscilloscopeView.ToolBase.Oscillograms.SelectedOscillogram is IOnlineOscillogram && this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState);
            isReadOnly |= this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isReadOnly |= this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

            // notify the views
            this.OscilloscopeView.SettingsView.IsReadOnly = isReadOnly;
            // Merged oscillograms in the toolbar collection keep an editable channel list even
            // when everything else is read-only.
            this.OscilloscopeView.ChannelListView.IsReadOnly = isReadOnly && !(this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram);
        }

        private void AssignOscillogram(IOscillogram oscillogram)
        {
            // All three subviews get the same instance so they show one oscillogram.
            this.OscilloscopeView.ChannelListView.Oscillogram = oscillogram;
            this.OscilloscopeView.SettingsView.Oscillogram = oscillogram;
            this.OscilloscopeView.StatusView.Oscillogram = oscillogram;
        }

        #endregion
    }
}
