/*
 * Runs the oscilloscope tool screen. It binds a view and polls the device status while the
 * connection is running, then turns status changes into status text, read-only switching and the
 * loading of new recordings. Initialize wires up the event handlers, restores the last settings
 * from the project file that projectAdapter_BeforeSavingProject writes when the project is saved,
 * and starts polling if the device is already running; Cleanup undoes this wiring. Polling goes
 * from OscilloscopeStateRead_TimerElapsed into OnOscilloscopeStatusChanged, which uses shared
 * flags set by StartOscilloscope so that each new recording is loaded at most once. A separate 250
 * ms one-shot timer runs the same availability check after a delay, with the view disabled until
 * it finishes.
 */
namespace Lanrovel.Oscilloscope2.Tool.D8400.Presenter
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;

    using Lanrovel.Oscilloscope2.Contracts;
    using Lanrovel.Oscilloscope2.Contracts.Adapter;
    using Lanrovel.Oscilloscope2.Contracts.Exceptions;
    using Lanrovel.Oscilloscope2.Contracts.Model.Device;
    using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
    using Lanrovel.Oscilloscope2.Contracts.Presenter;
    using Lanrovel.Oscilloscope2.Contracts.View;

    /// <summary>
    /// This class represents a oscilloscope presenter class
    /// </summary>
    /// <seealso cref="Lanrovel.Oscilloscope2.Contracts.Presenter.IOscilloscopePresenter" />
    internal class OscilloscopePresenter : IOscilloscopePresenter
    {
        /// <summary>
        /// Last status handled by polling; OnOscilloscopeStatusChanged only acts when a newly read
        /// status differs from it.
        /// </summary>
        private OscilloscopeStates _lastOscilloscopeStatus;
        /// <summary>
        /// True once a load has been offered or started for the current recording, so the user is
        /// not asked again. StartOscilloscope and a lost connection reset it to false.
        /// </summary>
        private bool _isNewOscillogramRequestDone;
        /// <summary>
        /// Set by StopOscilloscope and cleared by each start, so that LoadOscillogramFromDevice
        /// does not restart recording after the user has stopped it.
        /// </summary>
        private bool _isStopOperationCalledByUser;
        /// <summary>
        /// While true, a triggered status with new data only updates the status text and nothing is
        /// loaded; a start, or a device that is already recording at Initialize, sets it to false.
        /// </summary>
        private bool _oscillogramRecordingFinished = true;
        /// <summary>
        /// False means the next triggered status with new data still has to be handled;
        /// OnOscilloscopeStatusChanged sets it to true on the first such status, so later polls
        /// with the same flags do nothing.
        /// </summary>
        private bool _oscillogramLoadToken = true;
        /// <summary>
        /// Online oscillogram whose PropertyChanged marks the project dirty; the added and removed
        /// handlers keep it current, with at most one subscription at a time.
        /// </summary>
        private IOnlineOscillogram _onlineOscillogram;
        /// <summary>
        /// Holds ulong.MaxValue until a value is read from the device or taken from an uploaded
        /// oscillogram.
        /// </summary>
        private ulong _timeBaseInDevice = ulong.MaxValue;
        /// <summary>
        /// One-shot delay timer for CheckIfOscillogramIsAvailableAsync, separate from the view's
        /// status polling timer.
        /// </summary>
        private ITimer _timer;
        /// <summary>
        /// Read-only state captured once in Initialize and used by the selection handler; it does
        /// not follow later status changes.
        /// </summary>
        private bool _isReadOnlyMode;
        /// <summary>
        /// Re-entry guard for the polling handler; it stays true while a status read and its
        /// handling are running.
        /// </summary>
        private bool _isReadingOscilloscopeState;
        private DateTime lastTurnTime = DateTime.Now;
        /// <summary>
        /// Minimum gap between two status reads, taken from the duration of the previous read; it
        /// starts at 0, so the first tick reads at once.
        /// </summary>
        private int pollingWaitSeconds;

        /// <summary>
        /// Initializes the specified view.
        /// </summary>
        /// <param name="view">The view.</param>
        public void Initialize(IView view)
        {
            // Detaches everything from a previously bound view first; on the first call there is
            // no view, so Cleanup does nothing.
            this.Cleanup();
            this._timer = view.ToolBase.ViewFactory.CreateTimer();
            this._timer.Tick += this.timer_Elapsed;
            // The timer stays disabled until CheckIfOscillogramIsAvailableAsync starts it, which
            // gives a one-shot 250 ms delay.
            this._timer.Interval = 250;
            this._timer.Enabled = false;
            this.OscilloscopeView = view as IOscilloscopeView;
            if (this.OscilloscopeView == null)
            {
                throw new InvalidCastException("Presenter instance is of wrong type.");
            }

            this.OscilloscopeView.TimerElapsed += this.OscilloscopeStateRead_TimerElapsed;
            this.OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected += this.Oscillograms_OscillogramSelected;
            this.AssignOscillogram(this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);

            // The status is read here even if the connection is not running. A device that is
            // already recording clears both flags, so the first triggered status with new data is
            // treated as a recording to load.
            OscilloscopeStates oscilloscopeStatus = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
            if (this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeStatus))
            {
                this._oscillogramRecordingFinished = false;
                this._oscillogramLoadToken = false;
            }

            this.OscilloscopeView.SettingsView.OscilloscopeState = oscilloscopeStatus;
            this.OscilloscopeView.ToolBarView.OscilloscopeState = oscilloscopeStatus;
            this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged += this.DeviceAdapter_ConnectionStateChanged;

            try
            {
                // Facades without IDefaultSettingsAccess skip both default-loading steps below but
                // can still import saved settings.
                var deviceFacade = this.OscilloscopeView.ToolBase.DeviceFacade as IDefaultSettingsAccess;
                if (deviceFacade != null)
                {
                    deviceFacade.LoadDefaultSettings();
                }

                var isDefaultSettingsLoaded = false;
                // Looks in the project for the settings file that
                // projectAdapter_BeforeSavingProject writes under the same group and file name.
                if (this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() is IGroupedProjectFileStorageFrameAdapter projectAdapter)
                {
                    projectAdapter.SavingProject += this.projectAdapter_BeforeSavingProject;
                    IGroupedFileInfo item = projectAdapter.GetFileInfoFromProject(this.OscilloscopeView.ToolBase, this.OscilloscopeView.ToolBase.DeviceFacade.OscillogramGroupName).FirstOrDefault(x => x.FileName == this.OscilloscopeView.ToolBase.DeviceFacade.OscilloscopeLastSettingsFileName);
                    if (item != null)
                    {
                        var data = projectAdapter.GetFileFromProject(this.OscilloscopeView.ToolBase, item);
                        if (data.Length > 0)
                        {
                            using (var stream = new MemoryStream(data))
                            {
                                foreach (var reader in this.OscilloscopeView.ToolBase.ModelFactory.GetOscillogramFileReaders(this.OscilloscopeView.ToolBase))
                                {
                                    if (string.IsNullOrWhiteSpace(item.FileName))
                                    {
                                        continue;
                                    }

                                    // The .los suffix is added only for the CanRead check, so a
                                    // stored name without an extension still matches a reader. For
                                    // example, "Last" is checked as "Last.los", while "Last.LOS"
                                    // is checked unchanged.
                                    var fileName = item.FileName.EndsWith(".LOS", StringComparison.OrdinalIgnoreCase) ? item.FileName : item.FileName + ".los";
                                    if (reader.CanRead(fileName))
                                    {
                                        try
                                        {
                                            // Each path after Read breaks out of the loop, so at
                                            // most one reader consumes the shared stream.
                                            IArchivedOscillogram archivedOscillogram = reader.Read(stream);
                                            if (archivedOscillogram == null)
                                            {
                                                break;
                                            }

                                            this.OscilloscopeView.ToolBase.ImportOscillogramSettings(archivedOscillogram);
                                            isDefaultSettingsLoaded = true;
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorLoadDefaultSignalSources, ex);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Channel defaults are only the fallback: they apply when no saved file was found,
                // the file was empty, or no reader imported it.
                if (deviceFacade != null && !isDefaultSettingsLoaded)
                {
                    deviceFacade.LoadDefaultChannelSettings();
                }
            }
            catch (Exception ex)
            {
                // The inner try keeps a failure while showing the error from leaving Initialize.
                try
                {
                    this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorLoadDefaultSignalSources, ex);
                }
                catch (Exception)
                {
                    // Do nothing because we do not want that the exception be handled twice
                }
            }

            this._onlineOscillogram = this.OscilloscopeView.ToolBase.Oscillograms.Find<IOnlineOscillogram>();
            if (this._onlineOscillogram != null)
            {
                this._onlineOscillogram.PropertyChanged += this.OnlineOscillogram_PropertyChanged;
            }

            this.OscilloscopeView.ToolBase.Oscillograms.OscillogramAdded += this.Oscillograms_OscillogramAdded;
            this.OscilloscopeView.ToolBase.Oscillograms.OscillogramRemoved += this.Oscillograms_OscillogramRemoved;
            // The bitwise OR evaluates both sides. The result is stored in the field for the
            // selection handler and copied into a local that may also become true below.
            var isReadOnlyMode = this._isReadOnlyMode = this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly | this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;
            if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState == ConnectionState.Running)
            {
                // When the connection is already running, the status is read again, the channel
                // list is locked while recording, and polling starts. A recording device therefore
                // also makes the final read-only call lock the settings.
                this._lastOscilloscopeStatus = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                this.OscilloscopeView.SettingsView.OscilloscopeState = this._lastOscilloscopeStatus;
                this.OscilloscopeView.ToolBarView.OscilloscopeState = this._lastOscilloscopeStatus;
                var isRecording = this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(this._lastOscilloscopeStatus);
                this.OscilloscopeView.ChannelListView.IsReadOnly = isRecording;
                this._timeBaseInDevice = this.ReadTimeBaseFromDevice();
                this.StartActiveStatusRequest();
                isReadOnlyMode = isReadOnlyMode || isRecording;
            }

            this.SetReadOnlyMode(isReadOnlyMode);
        }

        private void OnOscilloscopeStatusChanged(OscilloscopeStates oscilloscopeState)
        {
            // Polling reads the status every turn, so only changes are processed; repeating the
            // same flags has no effect.
            if (this._lastOscilloscopeStatus == oscilloscopeState)
            {
                // State still the same. Nothing to do.
                return;
            }

            // The new status is stored before the online oscillogram check. A status seen while no
            // online oscillogram exists is therefore not handled again on later polls with the
            // same value.
            this._lastOscilloscopeStatus = oscilloscopeState;
            IOnlineOscillogram onlineOsci = this.OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
            if (onlineOsci == null)
            {
                return;
            }

            this.OscilloscopeView.SettingsView.OscilloscopeState = oscilloscopeState;
            this.OscilloscopeView.ToolBarView.OscilloscopeState = oscilloscopeState;

            // This compares for an exact value, not a flag: this state clears the prediction and
            // message and unlocks the views.
            if (oscilloscopeState == OscilloscopeStates.NoGtbActive)
            {
                this.OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                this.OscilloscopeView.StatusView.Message = string.Empty;
                this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;
                this.SetReadOnlyMode(false);
                return;
            }

            // The branch order matters: a triggered status without new data is handled first, and
            // Recording is tested before IsNewData. A status that carries both Recording and
            // IsNewData is therefore shown as awaiting trigger.
            if (oscilloscopeState.HasFlag(OscilloscopeStates.Triggered) && !oscilloscopeState.HasFlag(OscilloscopeStates.IsNewData))
            {
                // Oscilloscope triggered.
                this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Triggered;
                this.OscilloscopeView.StatusView.Message = string.Empty;
                if (this.OscilloscopeView.StatusView.IsRecordingTimePredictionVisible)
                {
                    // Predicted duration for the status view. For example, a TimeBase of
                    // 2,000,000,000 gives 2000 * 10 = 20000; with a Delay of 50, 20000 / 100 * 50
                    // = 10000 is added, so 30000 is passed. Integer division happens before the
                    // delay is applied.
                    int timeLength = Convert.ToInt32(onlineOsci.TimeBase / 1000000UL) * 10;
                    timeLength += timeLength / 100 * onlineOsci.Trigger.Delay;
                    this.OscilloscopeView.StatusView.StartRecordingTimePrediction(timeLength);
                }

                return;
            }

            if (oscilloscopeState.HasFlag(OscilloscopeStates.Recording))
            {
                this.OscilloscopeView.StatusView.Message = string.Empty;
                this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.AwaitingTrigger;
                // The prediction is only shown for time bases at or above this threshold. The
                // triggered branch only starts it when it is visible.
                if (onlineOsci.TimeBase >= 500000000U)
                {
                    this.OscilloscopeView.StatusView.ShowRecordingTimePrediction();
                }

                return;
            }

            if (oscilloscopeState.HasFlag(OscilloscopeStates.IsNewData))
            {
                if (oscilloscopeState.HasFlag(OscilloscopeStates.Triggered))
                {
                    // Prevent what the method will be called several times subsequently.
                    if (this._oscillogramLoadToken)
                    {
                        return;
                    }

                    this._oscillogramLoadToken = true;
                    this.OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                    this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.DataValid;
                    this.OscilloscopeView.StatusView.Message = string.Empty;
                    if (this._oscillogramRecordingFinished)
                    {
                        return; // Recording has been automatically triggered by this tool. No need to react on new data because we already handle this within this method. (See StartOscilloscope method.)
                    }

                    this.SetReadOnlyMode(false);
                    // Returning here leaves the load token set, so this recording is not handled
                    // again until a start or a new polling session resets the token.
                    if (!this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable())
                    {
                        // Oscillogram data is not yet available. That's why we cannot go on.
                        return;
                    }

                    try
                    {
                        if (this.OscilloscopeView.ToolBase.IsGuiActive)
                        {
                            if (this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
                            {
                                // With auto-load on, the request flag is set after the load, so a
                                // later availability check does not offer the same recording
                                // again.
                                this.LoadOscillogramFromDevice(onlineOsci);
                                this._isNewOscillogramRequestDone = true;
                            }
                            else
                            {
                                this.AskUserForLoadingNewOscillogram(onlineOsci);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.OscilloscopeView.StatusView.Message = Resources.LoadingFailed;
                        this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.Oscillogram + " " + Resources.LoadingFailed, ex);
                    }

                    // Without auto-start the recording counts as finished, so further new-data
                    // statuses are ignored until the next StartOscilloscope. With auto-start, a
                    // restart inside the load keeps the flag false.
                    if (!this.OscilloscopeView.ToolBase.IsAutoStartRecordingActive)
                    {
                        this._oscillogramRecordingFinished = true;
                    }
                }
                else
                {
                    this.OscilloscopeView.StatusView.Message = string.Empty;
                    this.OscilloscopeView.StatusView.OscilloscopeStatus = Resources.DataValid;
                    this.OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                }
            }
        }

        private ulong ReadTimeBaseFromDevice()
        {
            // Scales the first parameter by 1000 and multiplies it by a tenth of the second
            // parameter minus one. For example, values 5 and 1001 give 5000 and 1000, and 1000 /
            // 10.0 = 100, so the result is 100 * 5000 = 500000. Convert.ToUInt64 rounds to the
            // nearest integer, with halves going to even.
            uint deviceTimeBase = (uint)this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 1)).Value * 1000;
            uint pointCount = (uint)this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(this.OscilloscopeView.ToolBase.ModelFactory.CreateAddress<ICodeAddress>(731, 1)).Value - 1;
            return Convert.ToUInt64(pointCount / 10.0) * deviceTimeBase;
        }

        private void LoadOscillogramFromDevice(IOnlineOscillogram onlineOscillogram)
        {
            try
            {
                // The upload runs on the calling thread, and the message is shown while it runs.
                this.OscilloscopeView.StatusView.SetMessage(Resources.Loading, true);
                this.OscilloscopeView.ToolBase.DeviceFacade.UploadOscillogramData(onlineOscillogram);
                this.OscilloscopeView.StatusView.Message = string.Empty;
                this.OscilloscopeView.ToolBase.AutoScale(onlineOscillogram);
                // The time base of the uploaded data replaces the value read from the device and
                // decides whether an automatic restart follows.
                this._timeBaseInDevice = onlineOscillogram.TimeBase;
                if (this.OscilloscopeView.ToolBase.IsAutoStartRecordingActive && this._timeBaseInDevice >= 500000000U && !this._isStopOperationCalledByUser)
                {
                    // The restart skips writing settings, so the device starts again with the
                    // settings it already holds.
                    this.RestartOscilloscope(onlineOscillogram);
                }
            }
            catch (CommunicationException)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram);
                this.OscilloscopeView.StatusView.Message = string.Empty;
            }
            catch (Exception)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram);
                this.OscilloscopeView.StatusView.Message = string.Empty;
            }
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public void Cleanup()
        {
            // After a first Cleanup the view is null, so repeated calls do nothing.
            if (this.OscilloscopeView == null)
            {
                return;
            }

            if (this._timer != null)
            {
                this._timer.Tick -= this.timer_Elapsed;
            }

            if (this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() is IGroupedProjectFileStorageFrameAdapter projectAdapter)
            {
                projectAdapter.SavingProject -= this.projectAdapter_BeforeSavingProject;
            }

            this.OscilloscopeView.TimerElapsed -= this.OscilloscopeStateRead_TimerElapsed;
            this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged -= this.DeviceAdapter_ConnectionStateChanged;
            this.OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected -= this.Oscillograms_OscillogramSelected;
            this.OscilloscopeView.ToolBase.Oscillograms.OscillogramAdded -= this.Oscillograms_OscillogramAdded;
            this.OscilloscopeView.ToolBase.Oscillograms.OscillogramRemoved -= this.Oscillograms_OscillogramRemoved;
            // Stops the view's polling timer before the view reference is dropped; timer_Elapsed
            // checks for null because the view can be gone when the delay timer fires.
            this.StopActiveStatusRequest();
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

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public IOscilloscopeView OscilloscopeView { get; private set; }

        /// <summary>
        /// Checks if a new oscillogram from the device is available.
        /// </summary>
        public void CheckIfOscillogramIsAvailable()
        {
            // Nothing is offered in read-only or view-only mode or without a running connection.
            // Only a status that has both IsNewData and Triggered leads to the request, which
            // AskUserForLoadingNewOscillogram further limits to one per recording.
            if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly | this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive)
            {
                return;
            }

            if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Running)
            {
                return;
            }

            OscilloscopeStates oscilloscopeState = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
            if (!oscilloscopeState.HasFlag(OscilloscopeStates.IsNewData) || !oscilloscopeState.HasFlag(OscilloscopeStates.Triggered))
            {
                return;
            }

            IOnlineOscillogram onlineOsci = this.OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
            this.AskUserForLoadingNewOscillogram(onlineOsci);
        }

        /// <summary>
        /// Checks if a new oscillogram from the device is available asynchronously.
        /// </summary>
        public void CheckIfOscillogramIsAvailableAsync()
        {
            // A call that comes while the delay is already pending is ignored, so the view is
            // disabled only once.
            if (this._timer.Enabled)
            {
                return;
            }

            this.OscilloscopeView.IsEnabled = false;
            this._timer.Start();
        }

        private void timer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped before the check runs, so each start produces exactly one
                // check.
                this._timer.Stop();
                this._timer.Enabled = false;
                // The tab left before the check was made: nothing is offered over the tab shown (the check is made again when its tab is).
                if (this.OscilloscopeView.ToolBase.IsGuiActive)
                {
                    this.CheckIfOscillogramIsAvailable();
                }
            }
            finally
            {
                // The view is enabled again even when the check throws, unless Cleanup ran in the
                // meantime.
                if (this.OscilloscopeView != null)
                {
                    this.OscilloscopeView.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Starts the oscilloscope.
        /// </summary>
        /// <param name="onlineOscillogram">The online oscillogram.</param>
        public void StartOscilloscope(IOnlineOscillogram onlineOscillogram)
        {
            // A start requested from outside always writes the online oscillogram's settings to
            // the device first.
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
                // The flags are reset before recording starts, so the next triggered status with
                // new data is treated as a new recording and the user can be asked again.
                this._isStopOperationCalledByUser = false;
                this.SetReadOnlyMode(true);
                this.OscilloscopeView.StatusView.SetMessage(Resources.StartingOscilloscope, true);
                if (writeSettings)
                {
                    this.OscilloscopeView.ToolBase.DeviceFacade.WriteOscillogramSettings(onlineOscillogram);
                }

                this._oscillogramLoadToken = false;
                this._isNewOscillogramRequestDone = false;
                this.OscilloscopeView.ToolBase.DeviceFacade.StartRecording();
                // These sleeps block the calling thread for 200 ms in total before the status is
                // read back to set read-only mode.
                System.Threading.Thread.Sleep(100);
                this._oscillogramRecordingFinished = false;
                if (onlineOscillogram.TimeBase >= 500000000U)
                {
                    this.OscilloscopeView.StatusView.ShowRecordingTimePrediction();
                }

                System.Threading.Thread.Sleep(100);
                OscilloscopeStates oscilloscopeState = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                this.UpdateReadOnlyMode(oscilloscopeState);
                // With a forced trigger, the triggered handling runs at once. It still has no
                // effect if the last polled status was already Triggered.
                if (onlineOscillogram?.Trigger is IForcedTrigger)
                {
                    this.OnOscilloscopeStatusChanged(OscilloscopeStates.Triggered);
                }

                // The toolbar commands are only switched when every step succeeded. Exceptions
                // other than CommunicationException leave this method after the finally block
                // clears the message.
                this.OscilloscopeView.ToolBarView.SetCommandEnabled("StartRecording", false);
                this.OscilloscopeView.ToolBarView.SetCommandEnabled("StopRecording", true);
            }
            catch (CommunicationException)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorStartRecording);
                this.OscilloscopeView.StatusView.Message = string.Empty;
            }
            finally
            {
                this.OscilloscopeView.StatusView.Message = string.Empty;
            }
        }

        /// <summary>
        /// Stops the oscilloscope.
        /// </summary>
        public void StopOscilloscope()
        {
            try
            {
                // Set before stopping, so that an upload already in progress does not restart
                // recording.
                this._isStopOperationCalledByUser = true;
                this.OscilloscopeView.ToolBase.DeviceFacade.StopRecording();
                this.OscilloscopeView.StatusView.ResetRecordingTimePrediction();
                // If StopRecording throws, this line is skipped and the views keep their read-only
                // state.
                this.SetReadOnlyMode(false);
            }
            catch (Exception)
            {
                this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorStopRecording);
            }
        }

        private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
        {
            // Merged oscillograms always keep the channel list editable. Other selections lock it
            // only when Initialize found read-only mode; otherwise the current state is left as it
            // is.
            if (args.Oscillogram is IMergedOscillogram)
            {
                this.OscilloscopeView.ChannelListView.IsReadOnly = false;
            }
            else if (this._isReadOnlyMode)
            {
                this.OscilloscopeView.ChannelListView.IsReadOnly = true;
            }

            this.AssignOscillogram(this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
        }

        private void Oscillograms_OscillogramRemoved(object sender, OscillogramEventArgs args)
        {
            // Only removal of the tracked online oscillogram matters. If both the argument and the
            // field are null they compare equal, and the next check returns.
            if (args.Oscillogram != this._onlineOscillogram)
            {
                return;
            }

            if (this._onlineOscillogram == null)
            {
                return;
            }

            this._onlineOscillogram.PropertyChanged -= this.OnlineOscillogram_PropertyChanged;
            this._onlineOscillogram = null;
        }

        private void Oscillograms_OscillogramAdded(object sender, OscillogramEventArgs args)
        {
            if (!(args.Oscillogram is IOnlineOscillogram onlineOsci))
            {
                return;
            }

            // Replacing the tracked oscillogram detaches the old handler first, so one oscillogram
            // never raises duplicate dirty marks.
            if (this._onlineOscillogram != null)
            {
                this._onlineOscillogram.PropertyChanged -= this.OnlineOscillogram_PropertyChanged;
            }

            this._onlineOscillogram = onlineOsci;
            this._onlineOscillogram.PropertyChanged += this.OnlineOscillogram_PropertyChanged;
        }

        private void OnlineOscillogram_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (!(sender is Contracts.Model.Oscillogram.IOnlineOscillogram))
            {
                return;
            }

            // Without a project adapter there is no project to mark dirty, and no view means this
            // presenter has been cleaned up.
            if (!(this.OscilloscopeView?.ToolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter() is IGroupedProjectFileStorageFrameAdapter projectAdapter))
            {
                return;
            }

            switch (e.PropertyName)
            {
                // No further checks, since the time base and position cannot be changed by the user directly
                case nameof(IOnlineOscillogram.TimeBase):
                case nameof(IOnlineOscillogram.Position):
                case nameof(IOnlineOscillogram.SampleRate):
                    projectAdapter.SetProjectDirty(this.OscilloscopeView.ToolBase);
                    return;
                default:
                    if (!string.IsNullOrEmpty(e.PropertyName))
                    {
                        // The prefix test is ordinal and case-sensitive. For example,
                        // "TriggerLevel" marks the project dirty, but "triggerLevel" does not.
                        if (e.PropertyName.StartsWith("Trigger", StringComparison.Ordinal) ||
                            e.PropertyName.StartsWith("Channels", StringComparison.Ordinal))
                        {
                            projectAdapter.SetProjectDirty(this.OscilloscopeView.ToolBase);
                        }
                    }

                    break;
            }
        }

        private void OscilloscopeStateRead_TimerElapsed(object sender, EventArgs e)
        {
            if (this._isReadingOscilloscopeState)
            {
                return;
            }

            // Ticks are ignored while the guard is set, while the connection is not running, or
            // while the wait since the end of the last turn has not passed.
            if (this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Running)
            {
                return;
            }

            TimeSpan turnLength = DateTime.Now - this.lastTurnTime;
            if (turnLength.TotalSeconds < this.pollingWaitSeconds)
            {
                return;
            }

            try
            {
                this._isReadingOscilloscopeState = true;

                DateTime start = DateTime.Now;
                OscilloscopeStates oscilloscopeState = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                this.OnOscilloscopeStatusChanged(oscilloscopeState);
                DateTime end = DateTime.Now;

                TimeSpan readOscilloscopeStatusLength = end - start;
                // The wait is four times the last read duration, rounded and clamped to 1..10
                // seconds. For example, a 0.6 s read gives 2.4, so the wait is 2, and a 3 s read
                // gives 12, so the wait is 10.
                this.pollingWaitSeconds = Convert.ToInt32(readOscilloscopeStatusLength.TotalSeconds * 4.0);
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
                // The turn time is taken after the read and its handling, so the wait counts from
                // the end of the work. The finally block clears the guard even when the read
                // throws.
                this.lastTurnTime = DateTime.Now;
                this._isReadingOscilloscopeState = false;
            }
        }

        private void projectAdapter_BeforeSavingProject(object sender, CancelEventArgs e)
        {
            if (!(this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() is IGroupedProjectFileStorageFrameAdapter projectAdapter))
            {
                return;
            }

            IOscillogramFileWriter oscillogramFileWriter = this.OscilloscopeView.ToolBase.ModelFactory.GetOscillogramFileWriter(this.OscilloscopeView.ToolBase);
            using (var oscillogramStream = new MemoryStream())
            {
                // The online oscillogram is serialized into memory and stored under the group and
                // file name that Initialize reads back.
                oscillogramFileWriter.Write(this.OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>(), oscillogramStream, true);
                projectAdapter.SaveFileToProject(this.OscilloscopeView.ToolBase, this.OscilloscopeView.ToolBase.DeviceFacade.OscillogramGroupName, this.OscilloscopeView.ToolBase.DeviceFacade.OscilloscopeLastSettingsFileName, oscillogramStream.ToArray());
            }
        }

        private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs args)
        {
            if (args.ConnectionState == ConnectionState.Running)
            {
                // Starting the polling also resets the load token and stores the current status as
                // the baseline.
                this.StartActiveStatusRequest();
                if (!this.OscilloscopeView.ToolBase.IsGuiActive)
                {
                    return;
                }

                this._lastOscilloscopeStatus = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
                // Unlike CheckIfOscillogramIsAvailable, a reconnect offers the load for any status
                // with new data, triggered or not, unless the status is exactly NoGtbActive.
                if (!this._lastOscilloscopeStatus.HasFlag(OscilloscopeStates.IsNewData))
                {
                    return;
                }

                if (this._lastOscilloscopeStatus == OscilloscopeStates.NoGtbActive)
                {
                    return;
                }

                IOnlineOscillogram onlineOsci = this.OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
                this.AskUserForLoadingNewOscillogram(onlineOsci);
            }
            else
            {
                this.StopActiveStatusRequest();
                // Clearing the flag lets the next connection offer a load again.
                this._isNewOscillogramRequestDone = false;
            }
        }

        private void AskUserForLoadingNewOscillogram(IOnlineOscillogram onlineOscillogram)
        {
            if (this._isNewOscillogramRequestDone)
            {
                return; // Already done or currently requesting
            }

            if (onlineOscillogram == null)
            {
                // Error while creating online oscillogram. That means a device is not attached. We need to stop requesting here.
                return;
            }

            // The flag is set before the popup and stays set when the user declines, so this
            // recording is not offered again until a start or a lost connection clears it.
            this._isNewOscillogramRequestDone = true;

            if (!this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
            {
                IViewContainerPopupDialog popup = this.OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this.OscilloscopeView.ToolBase);
                ILoadOscillogramRequestView requestView = this.OscilloscopeView.ToolBase.ViewFactory.CreateView<ILoadOscillogramRequestView>(this.OscilloscopeView.ToolBase);
                // This copies IsOscillogramAutoLoadActive, which is false in this branch, so the
                // checkbox starts unticked.
                requestView.LoadAlwaysWithoutRequest = this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive;
                popup.View = requestView;
                popup.ShowPopupDialog();
                if (!popup.IsCommitted)
                {
                    return;
                }

                // After confirmation the user's choice becomes the auto-load setting for later
                // recordings.
                this.OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive = requestView.LoadAlwaysWithoutRequest;
            }

            this.LoadOscillogramFromDevice(onlineOscillogram);
        }

        private void StartActiveStatusRequest()
        {
            this._oscillogramLoadToken = false;
            // The current status becomes the baseline, so the first poll only reacts to a later
            // change.
            this._lastOscilloscopeStatus = this.OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
            this.OscilloscopeView.StartTimer(1000);
        }

        private void StopActiveStatusRequest()
        {
            this.OscilloscopeView.StopTimer();
        }

        private void SetReadOnlyMode(bool isReadOnly)
        {
            // Device or frame read-only mode always wins over the requested value.
            isReadOnly |= this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isReadOnly |= this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

            this.OscilloscopeView.SettingsView.IsReadOnly = isReadOnly;
            // Merged oscillograms keep the channel list editable even in read-only mode.
            this.OscilloscopeView.ChannelListView.IsReadOnly = isReadOnly && !(this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram);
        }

        private void AssignOscillogram(IOscillogram oscillogram)
        {
            this.OscilloscopeView.ChannelListView.Oscillogram = oscillogram;
            this.OscilloscopeView.SettingsView.Oscillogram = oscillogram;
            this.OscilloscopeView.StatusView.Oscillogram = oscillogram;
        }

        private void UpdateReadOnlyMode(OscilloscopeStates oscilloscopeState)
        {
            // Recording locks the views only when the selected oscillogram is the online one;
            // archived selections stay editable unless the device or frame is read-only.
            bool isReadOnly = this.OscilloscopeView.ToolBase.Oscillograms.SelectedOscillogram is IOnlineOscillogram && this.OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState);
            isReadOnly |= this.OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isReadOnly |= this.OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;
            this.OscilloscopeView.SettingsView.IsReadOnly = isReadOnly;
            this.OscilloscopeView.ChannelListView.IsReadOnly = isReadOnly && !(this.OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram);
        }
    }
}
