/*
 * Shows the device logbook read by the embedded EtherCAT logbook control and mirrors the reader's
 * state and progress in the status strip through the observer callbacks. Load starts the parameter
 * monitor that feeds I0x2580:4 into the time label, subscribes to connection changes and starts
 * reading; FormClosing undoes all three, so any new startup step needs a matching step there. The
 * reset-error button writes 0 and then 1 to a per-axis parameter. It is disabled below access
 * level 2 and is turned off whenever the device leaves the online state.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Action;
using System.Drawing;
using Lanrovel.GuiToolbox;
using Lanrovel.Gui.ServiceDataUpload;

namespace Lanrovel.AddIn.DeviceI900.Logbook10F3
{
    /// <summary>
    /// Logbook form
    /// </summary>
    public partial class LogbookForm : Form, ILogbookReaderObserver
    {
        private readonly IDevice device;

        const int ErrorCodesTopicId = 904000; // Topic id

        private IActionManager actionManager;

        public LogbookForm(IDevice device)
        {
            this.device = device;
            this.InitializeComponent();

            FormLayout.InitializeCommonWindow(this);
        }

        private void LogbookForm_Load(object sender, EventArgs e)
        {
            // The monitor is bound to this device before it starts; it drives
            // parameterValueComponent0x2580S4, whose notifications update the time label.
            this.parameterMonitorComponent.Initialize(this.device);
            this.parameterMonitorComponent.Start();

            // The connection service keeps a reference to this form until FormClosing removes the
            // handler again.
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged += this.ConnectionManagerOnConnectionStateChanged;

            this.RefreshStatusBar();

            // Only the access level is checked here, not the connection state; later connection
            // changes adjust the button.
            if (this.ActionManager.ExecutionLevel != ActionManagerExecutionLevel.AccessLevel2)
            {
                this.sbtnResetError.Enabled = false;
            }

            // The form passes itself as the observer, so the control reports back through
            // OnStateChanged and OnProgressChanged.
            logbookEtherCATControl.StartReading(device, this);
        }

        private void LogbookForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.parameterMonitorComponent.Stop();
            logbookEtherCATControl.AbortReading();
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged -= this.ConnectionManagerOnConnectionStateChanged;
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Events for other devices are ignored, and the devices are compared by reference.
            if (deviceEventArgs.Device == this.device)
            {
                this.RefreshStatusBar();
                // Going online re-enables the button only at access level 2, while any state other
                // than Online disables it whatever the level.
                if (SystemManager.GetService<IConnectionManager>().GetConnectionState(this.device) == ConnectionState.Online)
                {
                    if (this.ActionManager.ExecutionLevel == ActionManagerExecutionLevel.AccessLevel2)
                    {
                        this.sbtnResetError.Enabled = true;
                    }
                }
                else
                {
                    this.sbtnResetError.Enabled = false;
                }
            }
        }

        private void parameterValueComponent0x2580S4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // An empty or incomplete result leaves the text shown before unchanged.
            if (e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                this.toolStripStatusLabelCurrentTime.Text = e.ParameterResult.ParameterValue.ValueText;
            }
        }

        private void RefreshStatusBar()
        {
            ConnectionState connectionState = SystemManager.GetService<IConnectionManager>().GetConnectionState(this.device);
            // Online gives the read-only value colour; every other connection state gives the
            // read-error colour.
            this.toolStripStatusLabelCurrentTime.BackColor = connectionState == ConnectionState.Online
                ? Colors.DeviceReadOnlyValue : Colors.ReadError;
        }

        private void LogbookForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the event as handled stops it from being passed on to parent controls, and
            // the control then opens the help for the error detail.
            hlpevent.Handled = true;
            logbookEtherCATControl.CallErrorDetailHelp();
        }

        /// <summary>
        /// this method resets the error of the given branch.
        /// </summary>
        private void axisAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ITracing tracing = SystemManager.GetTracing(this);

            try
            {
                // Subindex 0 of index 10305 is written for axis 1. WriteResetError only traces its
                // own failures, so the debug line is written even when a write failed.
                WriteResetError(10305);
                tracing.Debug("Reset error axis 1");
            }
            catch (Exception ex)
            {
                tracing.Exception("Reset error failed", ex);
            }
        }

        private void axisBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ITracing tracing = SystemManager.GetTracing(this);

            try
            {
                // Same as axis 1, using index 12353 for axis 2.
                WriteResetError(12353);
                tracing.Debug("Reset error axis 2");
            }
            catch (Exception ex)
            {
                tracing.Exception("Reset error failed", ex);
            }
        }

        private void sbtnResetError_Click(object sender, EventArgs e)
        {
            // The main part of the split button resets axis A; passing null as the event arguments
            // works because the handler does not read them.
            this.axisAToolStripMenuItem_Click(this, null);
        }

        /// <summary>
        /// Looks up subindex 0 of the given index and writes 0, then writes 1 only if the first
        /// write succeeded, so the value goes through a 0-to-1 change. A missing parameter does
        /// nothing, and errors are only traced, never shown to the user.
        /// </summary>
        void WriteResetError(int index)
        {
            ITracing tracing = SystemManager.GetTracing(this);

            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

            try
            {
                IParameter parameter = parameterManager.GetParameter(this.device, new IndexId(index, 0));
                if (parameter != null)
                {
                    IParameterValue pv = parameterManager.CreateParameterValue(parameter, (byte)0, null);
                    IParameterResult result = parameterManager.Write(pv);
                    if (result.HasError)
                    {
                        tracing.Error(result.Error.ToString());
                    }
                    else
                    {
                        pv = parameterManager.CreateParameterValue(parameter, (byte)1, null);
                        result = parameterManager.Write(pv);
                        if (result.HasError)
                        {
                            tracing.Error(result.Error.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception("Reset error failed", ex);
            }
        }

        #region ILogbookReaderObserver Members

        public void OnStateChanged(LogbookReaderState state, string text, Image stateImage)
        {
            // A new read starts the bar from zero, a null text clears the label, and the bar is
            // shown only while the state is InProgress.
            if (state == LogbookReaderState.Start)
            {
                this.toolStripProgressBarReading.Value = 0;
            }
            this.toolStripStatusLabelState.Text = text ?? string.Empty;
            this.toolStripStatusLabelState.Image = stateImage;
            this.toolStripProgressBarReading.Visible = (state == LogbookReaderState.InProgress);
        }

        public void OnProgressChanged(int maximum, int progressValue)
        {
            // Maximum is set before Value because the bar rejects a value above its current
            // maximum; for example, with a maximum of 100, the call (500, 250) would throw if the
            // two lines were swapped.
            this.toolStripProgressBarReading.Maximum = maximum;
            this.toolStripProgressBarReading.Value = progressValue;
        }

        public void OnItemRead(ILogbookItem logbookItem)
        {

        }

        #endregion

        private IActionManager ActionManager
        {
            // The action manager is fetched on first use and cached for later access-level checks.
            get { return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>()); }
        }
    }
}
