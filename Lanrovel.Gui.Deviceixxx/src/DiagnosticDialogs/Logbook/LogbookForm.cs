/*
 * Hosts a control that reads the device's logbook and a status bar that shows the reader's state,
 * its progress and the device time. Load starts the parameter monitor, subscribes to connection
 * state changes and hands this form to the control as its observer, and closing undoes each of
 * these, so the two handlers must stay paired. The device time comes from the value component
 * bound to "I0x2D81:3" and is shown in the status bar and passed to the control. The reset button
 * is enabled only while online and no application switch forbids resets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;

namespace Lanrovel.Gui.Deviceixxx.DiagnosticDialogs.Logbook
{
    public partial class LogbookForm : Form, ILogbookReaderObserver
    {
        private readonly IDevice device;

        public LogbookForm(IDevice device)
        {
            this.device = device;
            InitializeComponent();
            FormLayout.InitializeCommonWindow(this);
        }

        #region ILogbookReaderObserver

        /// <summary>
        /// Progress drops to zero only on Start, and the bar is visible only while the state is
        /// Reading. A null text is shown as an empty label.
        /// </summary>
        public void OnStateChanged(LogbookReaderState state, string text, Image stateImage)
        {
            if (state == LogbookReaderState.Start)
            {
                toolStripProgressBarReading.Value = 0;
            }

            toolStripStatusLabelState.Text = text ?? string.Empty;
            toolStripStatusLabelState.Image = stateImage;
            toolStripProgressBarReading.Visible = state == LogbookReaderState.Reading;
        }

        /// <summary>
        /// Maximum is set before Value because the progress bar throws when Value lies outside its
        /// range.
        /// </summary>
        public void OnProgressChanged(int maximum, int progressValue)
        {
            toolStripProgressBarReading.Maximum = maximum;
            toolStripProgressBarReading.Value = progressValue;
        }

        public void OnItemRead(ILogbookItem logbookItem)
        {
        }

        #endregion

        #region event handling

        private void LogbookFormLoad(object sender, EventArgs e)
        {
            if (DesignMode == false)
            {
                parameterMonitorComponent.Initialize(device);
                parameterMonitorComponent.Start();

                SystemManager.GetService<IConnectionManager>().ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;

                IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
                if (applicationController != null && applicationController.IsSwitchSet(ApplicationSwitches.DisallowErrorResetDuringOperation))
                {
                    sbtnResetError.Enabled = false;
                }

                // The view is refreshed before reading starts, so the button and time colour match
                // the current connection state.
                RefreshView();

                // Passing this form as the observer routes the reader's state and progress reports
                // to OnStateChanged and OnProgressChanged.
                logbookEtherCATControl.StartReading(device, this);
            }
        }

        private void LogbookFormHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // While any modifier key is held, the event stays unhandled and the default help runs
            // instead of the error detail help.
            if (ModifierKeys != Keys.None)
            {
                // on key pressed ?
                return; // no special DevHelp
            }
            hlpevent.Handled = true;
            logbookEtherCATControl.CallErrorDetailHelp();
        }

        private void LogbookFormFormClosing(object sender, FormClosingEventArgs e)
        {
            parameterMonitorComponent.Stop();
            logbookEtherCATControl.AbortReading();
            // Unsubscribing keeps the connection manager from holding on to the closed form and
            // refreshing its disposed controls.
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
        }

        private void SbtnResetErrorClick(object sender, EventArgs e)
        {
            IResetError resetError = SystemManager.GetService<IResetError>();
            resetError.ResetError(device, resetError.GetAxis(device));
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Events for other devices are ignored, matched by reference and not by equality.
            if (ReferenceEquals(deviceEventArgs.Device, device))
            {
                RefreshView();
            }
        }

        private void RefreshView()
        {
            ConnectionState connectionState = SystemManager.GetService<IConnectionManager>().GetConnectionState(device);
            RefreshStatusBar(connectionState);
            IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
            // The switch takes precedence over the connection state, and without an application
            // controller the button keeps its current state.
            if (applicationController != null)
            {
                if (applicationController.IsSwitchSet(ApplicationSwitches.DisallowErrorResetDuringOperation))
                {
                    sbtnResetError.Enabled = false;
                }
                else
                {
                    sbtnResetError.Enabled = (connectionState == ConnectionState.Online);
                }
            }
        }

        private void RefreshStatusBar(ConnectionState connectionState)
        {
            if (connectionState == ConnectionState.Online)
            {
                toolStripStatusLabelCurrentTime.BackColor = Colors.DeviceReadOnlyValue;
            }
            else if (connectionState == ConnectionState.ReadError)
            {
                toolStripStatusLabelCurrentTime.BackColor = Colors.ReadError;
            }
            else
            {
                toolStripStatusLabelCurrentTime.BackColor = Colors.OfflineReadOnlyValue;
            }
        }

        #endregion

        private void parameterValueComponent0x2D81S3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                // The raw value is nanoseconds, divided down to whole seconds. Values above
                // UInt32.MaxValue seconds make Convert.ToUInt32 throw OverflowException.
                long timeInNanoSeconds = Convert.ToInt64(Convert.ToUInt64(e.ParameterResult.ParameterValue.Value, CultureSettings.RegionalSettings) / 1000000000L);
                uint timeInNanoSecondsUnsigned = Convert.ToUInt32(timeInNanoSeconds);
                // Example: 90061 seconds gives 1 day (86400), then 3661 leaves 1 hour, then 61
                // leaves 1 minute, and 1 second remains.
                uint days = timeInNanoSecondsUnsigned / (24 * 60 * 60);
                timeInNanoSecondsUnsigned -= days * 24 * 60 * 60;
                uint hours = timeInNanoSecondsUnsigned / (60 * 60);
                timeInNanoSecondsUnsigned -= hours * 60 * 60;
                uint minutes = timeInNanoSecondsUnsigned / 60;
                timeInNanoSecondsUnsigned -= minutes * 60;

                // Days are not padded but the other fields use two digits, so the example above
                // shows "1:01:01:01".
                string timeFormatted = string.Format(CultureSettings.RegionalSettings, "{0}:{1:D2}:{2:D2}:{3:D2}", days, hours, minutes, timeInNanoSecondsUnsigned);
                toolStripStatusLabelCurrentTime.Text = timeFormatted;
                logbookEtherCATControl.CurrentDeviceTime = timeFormatted;
            }
        }
    }
}
