using System;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Extension;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Tool.i900.Extension;

namespace Lanrovel.Oscilloscope2.Tool.i900.Presenter
{
  internal class OscilloscopePresenter : IOscilloscopePresenter
  {
    /// <summary>
    /// Stores the oscillogram status of the last periodic os state request.
    /// </summary>
    private OscilloscopeStates _lastOscilloscopeStatus;

    /// <summary>
    /// Indicates if a new oscillogram was requested. Prevents multiple requests in a row.
    /// </summary>
    private bool _isNewOscillogramRequestDone;

    /// <summary>
    /// Indicates if the user called the stop operation.
    /// </summary>
    private bool _isStopOperationCalledByUser;

    /// <summary>
    /// Defines the timer used for firing an event after a specified time.
    /// </summary>
    private ITimer _timer;

    /// <summary>
    /// Indicates that the oscilloscope is currently recording, triggered or finished.
    /// </summary>
    private bool _oscillogramRecordingFinished = true;

    /// <summary>
    /// Indicates that the oscillogram load has finished.
    /// </summary>
    private bool _oscillogramLoadToken = true;

    /// <summary>
    /// Indicates that the oscillogram reading is in progress.
    /// </summary>
    private bool _isReadingOscilloscopeState;

    /// <summary>
    /// Stores the last time base added on adapter initialize or recording start.
    /// Used to determine that the oscillogram time base has changed.
    /// </summary>
    private ulong _timeBaseInDevice = UInt64.MaxValue;

    #region public methods

    public void Initialize(IView view)
    {
      // Releases the subscriptions and polling of an earlier Initialize, so calling Initialize
      // twice does not attach every handler a second time.
      Cleanup();
      // This one-shot timer drives CheckIfOscillogramIsAvailableAsync; it stays disabled until
      // that method starts it.
      _timer = view.ToolBase.ViewFactory.CreateTimer();
      _timer.Tick += timer_Elapsed;
      _timer.Interval = 250;
      _timer.Enabled = false;

      OscilloscopeView = view as IOscilloscopeView;
      if (OscilloscopeView == null)
      {
        // The presenter only works with an IOscilloscopeView, so any other view is rejected before
        // handlers are attached.
        throw new InvalidCastException("Presenter instance is of wrong type.");
      }
      OscilloscopeView.TimerElapsed += OscilloscopeStatusRead_TimerElapsed;
      OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected += Oscillograms_OscillogramSelected;

      AssignOscillogram(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);

      var adapterStatus = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

      // A recording already running when the tool opens must not count as finished or loaded, or
      // its data would be ignored when it arrives.
      if (OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(adapterStatus))
      {
        _oscillogramRecordingFinished = false;
        _oscillogramLoadToken = false;
      }

      OscilloscopeView.SettingsView.OscilloscopeState = adapterStatus;
      OscilloscopeView.ToolBarView.OscilloscopeState = adapterStatus;

      OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged += DeviceAdapter_ConnectionStateChanged;

      // The non-short-circuit | evaluates both sources; either a read-only adapter or view-only
      // mode blocks loading.
      bool IsDeviceReadOnly = OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly
                              | OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

      bool deviceConnected = OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState == ConnectionState.Able;
      UpdateReadOnlyMode();

      OscilloscopeView.ToolBarView.SetCommandEnabled("Load", !IsDeviceReadOnly);

      if (deviceConnected)
      {
        // The status is read again here so that the field, not just the views, holds the current
        // state for later change detection.
        _lastOscilloscopeStatus = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

        OscilloscopeView.SettingsView.OscilloscopeState = _lastOscilloscopeStatus;
        OscilloscopeView.ToolBarView.OscilloscopeState = _lastOscilloscopeStatus;

        bool recordingBeforeConnected = OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(_lastOscilloscopeStatus);

        // A recording that started before the tool connected still locks the channel list.
        OscilloscopeView.ChannelListView.IsReadOnly = recordingBeforeConnected;

        StartActiveStatusRequest();

        // The time base is taken from the device parameters rather than from the selected
        // oscillogram.
        _timeBaseInDevice = ReadTimeBaseFromDevice();
      }
    }

    /// <inheritdoc event="OnDeviceAdapter_ConnectionStateChanged" />
    private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
    {
      if (e.ConnectionState == ConnectionState.Able)
      {
        // Polling resumes only while the connection is Able and pauses otherwise.
        StartActiveStatusRequest();
      }
      else
      {
        StopActiveStatusRequest();
      }
    }

    private ulong ReadTimeBaseFromDevice()
    {
      var timeBaseDivisorAddress = OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(9733, 0);
      uint timeBaseDivisor = (uint)OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(timeBaseDivisorAddress).Value;

      var timeBaseMultiplierAddress = OscilloscopeView.ToolBase.ModelFactory.CreateAddress<IIndexAddress>(9734, 0);
      uint timeBaseMultiplier = (uint)OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(timeBaseMultiplierAddress).Value;

      // ReSharper disable once PossibleLossOfFraction
      return Convert.ToUInt64(Convert.ToDouble(timeBaseMultiplier - 1) * timeBaseDivisor / 10.0);
    }

    private void LoadOscillogramFromDevice(IOnlineOscillogram onlineOscillogram)
    {
      try
      {
        OscilloscopeView.StatusView.SetMessage(Resources.Loading, true);
        OscilloscopeView.ToolBase.DeviceFacade.UploadOscillogramData(onlineOscillogram);
        OscilloscopeView.StatusView.Message = string.Empty;

        OscilloscopeView.ToolBase.AutoScale(onlineOscillogram);
        // The uploaded oscillogram's time base becomes the reference for the device's current
        // setting.
        _timeBaseInDevice = onlineOscillogram.TimeBase;

        // Automatic restart needs auto-start on, a time base of at least TIMEBASE_MIN_RECORDING,
        // and no stop requested by the user since the last start.
        if (OscilloscopeView.ToolBase.IsAutoStartRecordingActive && _timeBaseInDevice >= TIMEBASE_MIN_RECORDING && !_isStopOperationCalledByUser)
        {
          // The restart skips writing settings because the device still holds those of the
          // recording just loaded.
          RestartOscilloscope(onlineOscillogram);
        }
      }
      catch (CommunicationException communicationException)
      {
        // Communication and file errors show their own message; any other failure shows only the
        // generic text.
        OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram + "\n" + communicationException.Message);
      }
      catch (FileLoadException fileLoadException)
      {
        OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram + "\n" + fileLoadException.Message);
      }
      catch (Exception)
      {
        OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram);
      }
    }

    public void Cleanup()
    {
      // Without a view there is nothing to release, so Cleanup is a no-op before Initialize and
      // when called twice.
      if (OscilloscopeView == null)
      {
        return;
      }

      if (_timer != null)
      {
        _timer.Tick -= timer_Elapsed;
      }
      OscilloscopeView.TimerElapsed -= OscilloscopeStatusRead_TimerElapsed;
      OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected -= Oscillograms_OscillogramSelected;

      OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged -= DeviceAdapter_ConnectionStateChanged;

      StopActiveStatusRequest();
      // Clearing the view marks the presenter as cleaned up; the timer handler checks for this.
      OscilloscopeView = null;
    }

    public void UpdateView()
    {
      OscilloscopeView.ToolBarView.Presenter.UpdateView();
    }

    #endregion public methods

    #region public properties

    public IOscilloscopeView OscilloscopeView
    {
      get;
      private set;
    }

    #endregion public properties

    #region private methods

    /// <summary>
    /// Starts check of oscilloscope status.
    /// </summary>
    private void StartActiveStatusRequest()
    {
      // Each start of polling re-arms the token, so the next new-data state loads once.
      _oscillogramLoadToken = false;
      OscilloscopeView.StartTimer(OSCILLOSCOPE_SATUS_REQUEST_TIME_MS);
    }

    /// <summary>
    /// Stops check of oscilloscope status.
    /// </summary>
    private void StopActiveStatusRequest()
    {
      OscilloscopeView.StopTimer();
    }

    #endregion private methods

    #region support

    /// <summary>
    /// Checks if the oscillogram of the oscilloscope hardware is different from that one in RAM of the control software. If so, the user is asked to
    /// load the new ("live") hardware oscillogram into the control software.
    /// </summary>
    public void CheckIfOscillogramIsAvailable()
    {
      // Check if conditions for loading a new oscillogram are reached.
      if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly | OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive)
      {
        // In read-only or view-only mode nothing may be loaded, so the check ends here.
        return;
      }

      if (!OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState.Equals(ConnectionState.Able))
      {
        return;
      }

      OscilloscopeStates oscilloscopeStates = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

      if (!oscilloscopeStates.HasFlag(OscilloscopeStates.OscillogramHasNewData))
      {
        return;
      }

      var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();

      // Checksum of oscillogram in model.
      var checkSumParameterSetAddress = OscilloscopeView.ToolBase
          .ModelFactory.CreateAddress<IIndexAddress>(9751, 1);

      // Checks if the checksum of the model and the device is the same. And if so, it does not do anything
      if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.HasParameter(checkSumParameterSetAddress))
      {
        // Matching checksums mean the model already holds this recording.
        if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ReadParameterValue(checkSumParameterSetAddress).IsEqualTo((long)onlineOscillogram.CheckSum))
        {
          return;
        }
        // A different checksum is a new recording, so the user may be asked again even after an
        // earlier request.
        _isNewOscillogramRequestDone = false;
      }

      AskUserForLoadingNewOscillogram(onlineOscillogram);
    }

    /// <summary>
    /// Checks if the oscillogram of the oscilloscope hardware is different from that one in RAM of the control software.
    /// This is done asynchronously with a timer. If you need this to be executed synchronously see <see cref="CheckIfOscillogramIsAvailable" />.
    /// </summary>
    public void CheckIfOscillogramIsAvailableAsync()
    {
      // While a check is still pending, further calls are ignored instead of restarting the timer.
      if (_timer.Enabled)
      {
        return;
      }
      // The view stays disabled until the timer tick re-enables it in its finally block.
      OscilloscopeView.IsEnabled = false;
      _timer.Start();

      return;
    }

    private void timer_Elapsed(object sender, EventArgs e)
    {
      try
      {
        _timer.Stop();
        _timer.Enabled = false;

        // The tab left before the check was made: nothing is offered over the tab shown (the check is made again when its tab is).
        if (OscilloscopeView.ToolBase.IsGuiActive)
        {
          CheckIfOscillogramIsAvailable();
        }
      }
      catch (Exception exception)
      {
        // The null-conditionals cover a Cleanup that ran before the tick fired.
        OscilloscopeView?.ToolBase?.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorCheckIfOscillogramIsAvailable, exception);
      }
      finally
      {
        if (OscilloscopeView != null)
        {
          OscilloscopeView.IsEnabled = true;
        }
      }
    }

    /// <summary>
    /// Asks the user for loading a new oscillogram if any new data is available.
    /// </summary>
    /// <param name="onlineOscillogram">The oscillogram to load in case of the user decides so.</param>
    private void AskUserForLoadingNewOscillogram(IOnlineOscillogram onlineOscillogram)
    {
      // The user is asked at most once per new recording; the flag is reset by a start or a
      // changed checksum.
      if (_isNewOscillogramRequestDone)
      {
        return;
      }

      if (onlineOscillogram == null)
      {
        return;
      }

      _isNewOscillogramRequestDone = true;

      if (!OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
      {
        var popupDialog = OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(OscilloscopeView.ToolBase);
        var view = OscilloscopeView.ToolBase.ViewFactory.CreateView<ILoadOscillogramRequestView>(OscilloscopeView.ToolBase);
        view.LoadAlwaysWithoutRequest = OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive;

        popupDialog.View = view;
        popupDialog.ShowPopupDialog();

        // A cancelled dialog loads nothing, and the auto-load choice is not stored.
        if (!popupDialog.IsCommitted)
        {
          return;
        }

        // Ticking "load always" in the dialog turns on auto-load, so later recordings load without
        // asking.
        OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive = view.LoadAlwaysWithoutRequest;
      }

      LoadOscillogramFromDevice(onlineOscillogram);
    }

    #endregion support

    #region methods for start/stop oscilloscope

    #region start oscilloscope

    /// <summary>
    /// Starts the oscilloscope hardware in a way that it starts recording and waits for trigger.
    /// </summary>
    public void StartOscilloscope(IOnlineOscillogram onlineOscillogram)
    {
      StartOscilloscope(onlineOscillogram, true);
    }

    private void RestartOscilloscope(IOnlineOscillogram onlineOscillogram)
    {
      StartOscilloscope(onlineOscillogram, false);
    }

    /// <summary>
    /// Starts the oscilloscope hardware in a way that it starts recording and waits for trigger.
    /// </summary>
    private void StartOscilloscope(IOnlineOscillogram onlineOscillogram, bool writeSettings)
    {
      try
      {
        // A new start clears the user's stop request, so auto-restart may apply again after this
        // recording.
        _isStopOperationCalledByUser = false;
        UpdateReadOnlyMode();

        OscilloscopeView.StatusView.SetMessage(Resources.StartingOscilloscope, true);

        if (writeSettings)
        {
          // Only a user-initiated start writes settings; the time base written here is the new
          // reference.
          OscilloscopeView.ToolBase.DeviceFacade.WriteOscillogramSettings(onlineOscillogram);
          _timeBaseInDevice = onlineOscillogram.TimeBase;
        }

        _oscillogramLoadToken = false;
        // Both flags are re-armed so the recording now starting is loaded, or asked about, once.
        _isNewOscillogramRequestDone = false;

        OscilloscopeView.ToolBase.DeviceFacade.StartRecording();

        // Short pauses separate the start command from the status read below.
        Thread.Sleep(100);

        // The recording counts as unfinished from here on, so its new-data state leads to a load.
        _oscillogramRecordingFinished = false;

        if (onlineOscillogram.TimeBase >= TIMEBASE_MIN_RECORDING)
        {
          OscilloscopeView.StatusView.ShowRecordingTimePrediction();
        }

        Thread.Sleep(100);
        _lastOscilloscopeStatus = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
        UpdateReadOnlyMode(_lastOscilloscopeStatus);

        // With a forced trigger the view switches straight to Triggered rather than waiting for
        // polling to report it.
        if (onlineOscillogram?.Trigger is IForcedTrigger)
        {
          OnOscilloscopeStatusChanged(OscilloscopeStates.Triggered);
        }

        // Gui will be reenabled in periodic oscilloscope status check with method "OscilloscopeStatusRead_TimerElapsed", and updates again view states

        OscilloscopeView.ToolBarView.SetCommandEnabled("StartRecording", false);
        OscilloscopeView.ToolBarView.SetCommandEnabled("StopRecording", true);
      }
      catch (Exception)
      {
        OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorStartRecording);
      }
      finally
      {
        // The finally block clears the status message on both success and failure.
        OscilloscopeView.StatusView.Message = string.Empty;
      }
    }

    #endregion start oscilloscope

    #region prerecording and triggering

    /// <summary>
    /// Periodically reads the oscilloscope status of the device and adapts the polling interval to the read duration.
    /// </summary>
    private void OscilloscopeStatusRead_TimerElapsed(object sender, EventArgs e)
    {
      // Skips a tick while an earlier read is still running, so status reads never overlap.
      if (_isReadingOscilloscopeState)
      {
        return;
      }

      if (OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState != ConnectionState.Able)
      {
        return;
      }

      // pollingWaitSeconds starts at 0, so the first connected tick reads immediately.
      var duration = DateTime.Now - lastTurnTime;

      if (duration.TotalSeconds < pollingWaitSeconds)
      {
        return;
      }

      try
      {
        _isReadingOscilloscopeState = true;

        var measureStart = DateTime.Now;

        // Read the device's oscilloscope's current status:
        OscilloscopeStates oscilloscopeState = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();

        OnOscilloscopeStatusChanged(oscilloscopeState);

        var duration2 = DateTime.Now - measureStart;

        // The wait is four times the last read duration, clamped to 1..10 s. A 0.8 s read gives
        // 3.2, rounded to 3 s; a 0.1 s read gives 0, raised to 1.
        pollingWaitSeconds = Convert.ToInt32(duration2.TotalSeconds * 4);

        if (pollingWaitSeconds > 10)
        {
          pollingWaitSeconds = 10;
        }

        if (pollingWaitSeconds < 1)
        {
          pollingWaitSeconds = 1;
        }
      }
      finally
      {
        // The timestamp is set in finally, so a failed read still waits before the next try.
        lastTurnTime = DateTime.Now;

        _isReadingOscilloscopeState = false;
      }
    }

    /// <summary>
    /// Is called when the hardware oscilloscope status changes.
    /// </summary>
    /// <param name="oscilloscopeState"></param>
    private void OnOscilloscopeStatusChanged(OscilloscopeStates oscilloscopeState)
    {
      // Views are only updated when the status actually differs from the last one seen.
      if (_lastOscilloscopeStatus == oscilloscopeState)
      {
        return;
      }

      _lastOscilloscopeStatus = oscilloscopeState;

      var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
      if (onlineOscillogram == null)
      {
        // Without an online oscillogram the status is stored but the views are left as they are.
        return;
      }

      OscilloscopeView.SettingsView.OscilloscopeState = oscilloscopeState;
      OscilloscopeView.ToolBarView.OscilloscopeState = oscilloscopeState;

      // Triggered is checked before RecordingInProgress, so a status carrying both flags shows as
      // Triggered.
      if (oscilloscopeState == OscilloscopeStates.NotRecording)
      {
        OscilloscopeView.StatusView.ResetRecordingTimePrediction();
        OscilloscopeView.StatusView.Message = string.Empty;
        OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;
        UpdateReadOnlyMode();
        return;
      }
      else if (oscilloscopeState.HasFlag(OscilloscopeStates.Triggered))
      {
        OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Triggered;
        OscilloscopeView.StatusView.Message = string.Empty;
        UpdateReadOnlyMode();

        if (OscilloscopeView.StatusView.IsRecordingTimePredictionVisible)
        {
          // Trigger has fired, start the prediction of the remaining recording time
          var recordingTime = Convert.ToInt32(onlineOscillogram.TimeBase / 1000 / 1000) * 10;
          recordingTime += (recordingTime / 100) * onlineOscillogram.Trigger.Delay;
          OscilloscopeView.StatusView.StartRecordingTimePrediction(recordingTime);
        }
        return;
      }

      else if (oscilloscopeState.HasFlag(OscilloscopeStates.RecordingInProgress))
      {
        OscilloscopeView.StatusView.Message = string.Empty;
        OscilloscopeView.StatusView.OscilloscopeStatus = Resources.AwaitingTrigger;

        UpdateReadOnlyMode();

        if (onlineOscillogram.TimeBase >= TIMEBASE_MIN_RECORDING)
        {
          OscilloscopeView.StatusView.ShowRecordingTimePrediction();
        }
        return;
      }

      else if (oscilloscopeState.HasFlag(OscilloscopeStates.OscillogramHasNewData))
      {
        // The token ensures one new-data state leads to only one load attempt until polling or a
        // start re-arms it.
        if (_oscillogramLoadToken)
        {
          return;
        }
        _oscillogramLoadToken = true;
        OscilloscopeView.StatusView.ResetRecordingTimePrediction();
        OscilloscopeView.StatusView.OscilloscopeStatus = Resources.Ready;
        OscilloscopeView.StatusView.Message = string.Empty;

        // New data with no recording started or detected by this presenter is not loaded
        // automatically.
        if (_oscillogramRecordingFinished)
        {
          return;
        }

        UpdateReadOnlyMode();

        if (!OscilloscopeView.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable())
        {
          return;
        }

        try
        {
          if (OscilloscopeView.ToolBase.IsGuiActive)
          {
            if (OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive)
            {
              LoadOscillogramFromDevice(onlineOscillogram);

              // Setting this flag stops a later synchronous check from asking the user about the
              // same data.
              _isNewOscillogramRequestDone = true;
            }
            else
            {
              // The status is re-read so the views reflect the device just before the user is
              // asked.
              var oscillogramState = OscilloscopeView.ToolBase.DeviceFacade.ReadOscilloscopeStatus();
              OscilloscopeView.SettingsView.OscilloscopeState = oscillogramState;
              OscilloscopeView.ToolBarView.OscilloscopeState = oscillogramState;

              AskUserForLoadingNewOscillogram(onlineOscillogram);
            }
          }
        }
        catch (Exception exception)
        {
          OscilloscopeView.StatusView.Message = Resources.LoadingFailed;
          OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.Oscillogram + " " + Resources.LoadingFailed, exception);
        }
        // With auto-start off, the recording counts as finished; with it on, the flag stays clear
        // for the restarted recording.
        if (!OscilloscopeView.ToolBase.IsAutoStartRecordingActive)
        {
          _oscillogramRecordingFinished = true;
        }
      }

      // Reached only for states outside the branches above that return early.
      OscilloscopeView.ChannelListView.IsReadOnly = OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState);
    }

    /// <summary>
    /// Recordings with a shorter time base get neither a time prediction nor an automatic restart.
    /// </summary>
    private const int TIMEBASE_MIN_RECORDING = 500_000_000;
    private const int OSCILLOSCOPE_SATUS_REQUEST_TIME_MS = 1000;

    private DateTime lastTurnTime = DateTime.Now;

    private int pollingWaitSeconds;

    #endregion prerecording and triggering

    #region stop oscilloscope

    /// <summary>
    /// Stops the oscilloscope hardware recording.
    /// </summary>
    public void StopOscilloscope()
    {
      try
      {
        // The flag is set before stopping, so an upload that follows does not restart the
        // recording.
        _isStopOperationCalledByUser = true;

        OscilloscopeView.ToolBase.DeviceFacade.StopRecording();

        OscilloscopeView.StatusView.ResetRecordingTimePrediction();
        UpdateReadOnlyMode();
      }
      catch (Exception)
      {
        OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorStopRecording);
      }
    }

    #endregion stop oscilloscope

    #endregion methods for start/stop oscilloscope

    private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
    {
      if (args.Oscillogram is IMergedOscillogram)
      {
        // A merged oscillogram does not belong to the device recording, so its channels stay
        // editable.
        OscilloscopeView.ChannelListView.IsReadOnly = false;
      }
      AssignOscillogram(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
    }

    private void UpdateReadOnlyMode()
    {
      UpdateReadOnlyMode(_lastOscilloscopeStatus);
    }

    /// <summary>
    /// Checks if various view parameter should be set to read only or not.
    /// </summary>
    private void UpdateReadOnlyMode(OscilloscopeStates oscilloscopeState)
    {
      // A running recording locks the settings only while the online oscillogram is selected.
      bool isDeviceReadOnly = OscilloscopeView.ToolBase.Oscillograms.SelectedOscillogram is IOnlineOscillogram &&
                              OscilloscopeView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording(oscilloscopeState);

      isDeviceReadOnly |= OscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
      isDeviceReadOnly |= OscilloscopeView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

      OscilloscopeView.SettingsView.IsReadOnly = isDeviceReadOnly;

      // Merged oscillograms keep an editable channel list even when the settings are locked.
      OscilloscopeView.ChannelListView.IsReadOnly = isDeviceReadOnly && !(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram is IMergedOscillogram);
    }

    private void AssignOscillogram(IOscillogram oscillogram)
    {
      // All three views always show the same oscillogram.
      OscilloscopeView.ChannelListView.Oscillogram = oscillogram;
      OscilloscopeView.SettingsView.Oscillogram = oscillogram;
      OscilloscopeView.StatusView.Oscillogram = oscillogram;
    }
  }
}
