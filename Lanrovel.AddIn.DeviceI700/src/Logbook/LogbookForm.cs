/*
 * Shows a device logbook read through an EtherCAT control, with the device's current time,
 * connection colour, reading state and progress in the status bar, plus a split button for
 * resetting errors. On load the form starts parameter monitoring, subscribes to connection-state
 * changes and starts reading with itself as the observer. On closing it stops monitoring, aborts
 * reading and unsubscribes. The reader reports back through the observer methods, which update the
 * status label and progress bar. The reset button is disabled without write permission or while
 * the device is offline, and its axis menu is offered only for double-axis devices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.ServiceDataUpload;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.ErrorTextsExportManager;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.ErrorTextsExportManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI700.Logbook
{
    public partial class LogbookForm : Form, ILogbookReaderObserver
    {
        private readonly IDevice device;
        /// <summary>
        /// Filled lazily by the ActionManager property on first use; null until then.
        /// </summary>
        private IActionManager actionManager;

        public LogbookForm(IDevice device)
        {
            this.device = device;

            // Head VS .NET.
            InitializeComponent();

            // Initialisiere das Common-Window
            FormLayout.InitializeCommonWindow(this);
        }

        private void LogbookForm_Load(object sender, EventArgs e)
        {
            this.parameterMonitorComponent.Initialize(this.device);
            this.parameterMonitorComponent.Start();
            // Must stay paired with the unsubscribe in FormClosing, otherwise the service keeps
            // calling into a closed form.
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
            RefreshStatusBar();
           
            // Show err detail menu only for double axis
            var isDoubleAxis = SystemManager.GetService<IResetError>().GetAxis(this.device) == Lanrovel.Services.Device.DeviceAxis.BothAxes;
            // Single-axis devices get only the plain button click, which resets with
            // NoAxisSelected.
            this.sbtnResetError.ShowSplit = isDoubleAxis;

            // Disable if user has no write permissions
            if (this.ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Write)
            {
                this.sbtnResetError.Enabled = false;
            }

            // Auslesen
            logbookEtherCATControl.StartReading(device, this);
        }

        private void LogbookForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.parameterMonitorComponent.Stop();
            logbookEtherCATControl.AbortReading();
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // The event fires for every device, so only changes for this form's own device
            // instance are handled.
            if (ReferenceEquals(deviceEventArgs.Device, this.device))
            {
                RefreshStatusBar();

                // Update error details button
                if (SystemManager.GetService<IConnectionManager>().GetConnectionState(this.device) == ConnectionState.Online)
                {
                    // Coming online re-enables the button only with write permission, while going
                    // offline disables it regardless of permission.
                    if (ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Write)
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
            // If any link in the result chain is null, both the label and the control keep the
            // last time shown.
            if (e.ParameterResult != null && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                string text = e.ParameterResult.ParameterValue.ValueText;
                this.toolStripStatusLabelCurrentTime.Text = text;
                // The same text is passed on so the logbook control knows the current device time.
                this.logbookEtherCATControl.CurrentDeviceTime = text;
            }
        }

        private void RefreshStatusBar()
        {
            // Connection/status bar
            ConnectionState connectionState = SystemManager.GetService<IConnectionManager>().GetConnectionState(this.device);
            // The time label turns to the read-error colour when the device is not online, even
            // though it still shows the last value read.
            this.toolStripStatusLabelCurrentTime.BackColor = connectionState == ConnectionState.Online ? Colors.DeviceReadOnlyValue : Colors.ReadError;
        }

        private void LogbookForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Prüfung, ob irgendwelche "Modifier"-Tasten gedrückt sind
            // Wenn der Help-Aufruf von Drag'N'Drop kommt, dürfen die keinesfalls geöffnet werden
            // Daher ok, da normale F1-Öffnung o.ä. keine gedrückte Modifiertaste enthält.
            if (Control.ModifierKeys != Keys.None)
                return;

            // verhindern, dass jetzt ein EasyStarter-Hilfe-fenster geöffnet wird
            hlpevent.Handled = true;

            // Choose selected logbook entry
            logbookEtherCATControl.CallErrorDetailHelp();
        }

        private void axisAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemManager.GetService<IResetError>().ResetError(this.device, Lanrovel.Services.Device.DeviceAxis.AxisA);
        }

        private void axisBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SystemManager.GetService<IResetError>().ResetError(this.device, Lanrovel.Services.Device.DeviceAxis.AxisB);
        }

        private void sbtnResetError_Click(object sender, EventArgs e)
        {
            // The main button part resets without choosing an axis, while the menu items pass
            // AxisA or AxisB.
            SystemManager.GetService<IResetError>().ResetError(this.device, Lanrovel.Services.Device.DeviceAxis.NoAxisSelected);
        }

        #region ILogbookReaderObserver

        /// <summary>
        /// The bar is visible only in Running, so resetting it on Started makes it reappear empty
        /// instead of showing the previous run's progress.
        /// </summary>
        public void OnStateChanged(LogbookReaderState state, string text, Image stateImage)
        {
            // Ist das Auslesen gestartet worden, beim nächsten Aktualisieren den Wert wieder auf 0 und somit leer setzen
            if (state == LogbookReaderState.Started)
                this.toolStripProgressBarReading.Value = 0;

            // A null text clears the label.
            this.toolStripStatusLabelState.Text = text ?? string.Empty;
            this.toolStripStatusLabelState.Image = stateImage;
            this.toolStripProgressBarReading.Visible = state == LogbookReaderState.Running;
        }

        public void OnProgressChanged(int maximum, int progressValue)
        {
            // Maximum is set before Value, so a new value is checked against the new range. If it
            // were set after, a value above the old maximum would make the Value setter throw
            // ArgumentOutOfRangeException.
            this.toolStripProgressBarReading.Maximum = maximum;
            this.toolStripProgressBarReading.Value = progressValue;
        }

        /// <summary>
        /// The form tracks only reading state and progress, so single items need no handling here.
        /// </summary>
        public void OnItemRead(ILogbookItem logbookItem)
        {
        }

        #endregion

        #region Properties

        private IActionManager ActionManager
        {
            // The first call fetches the service and caches it; later calls reuse the cached
            // instance.
            get { return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>()); }
        }

        #endregion
    }
}
