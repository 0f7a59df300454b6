/*
 * A Windows Forms panel that shows safety diagnosis values for one device. Eight parameter
 * controls and two invisible value components all read through one shared monitor component, which
 * Initialize binds to the device and starts. The two value components raise result events whose
 * handlers print C15011 subindices 1 and 2 as uppercase hex. They also colour the read-only boxes
 * by read error or by the device's current connection state. Initialize must run before results
 * arrive, because GetConnectionState reads the Device it stores.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    /// <summary>
    /// Diagnosis panel that shows safety parameters through one shared monitor, and also shows
    /// C15011 subindices 1 and 2 in hexadecimal.
    /// </summary>
    public class GenericControl : UserControl, Gui.DiagnosisControl.IDiagnosisMonitorControl
    {
        // ReSharper disable once InconsistentNaming
        private static readonly Model.Parameter.CodeId ParameterCode15011_1 = new Model.Parameter.CodeId(15011, 1);
        /// <summary>
        /// These codes must match the "C15011:1" and "C15011:2" ids set in InitializeComponent,
        /// since they decide whether each hex box is shown.
        /// </summary>
        private static readonly Model.Parameter.CodeId ParameterCode15011_2 = new Model.Parameter.CodeId(15011, 2);

        private IContainer components;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15011_001;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15401_000;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15011_002;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15902_000;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15016_000;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15010_000;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15101_000;
        private Gui.ParameterToolbox.ParameterControl parameterControl_15112_000;
        /// <summary>
        /// Read-only boxes whose text and colour are set only by the two result handlers.
        /// </summary>
        private TextBox textBox_15011_001_hex;
        private TextBox textBox_15011_002_hex;
        /// <summary>
        /// Value components with no visual part; they watch C15011:1 and C15011:2 on the monitor
        /// and raise ParameterResultNotified for the hex handlers.
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parValCom_15011_1;
        private Gui.ParameterToolbox.ParameterValueComponent parValCom_15011_2;
        /// <summary>
        /// One monitor feeds all ten parameter consumers, so starting or stopping it pauses or
        /// resumes every displayed value at once.
        /// </summary>
        private Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;

        /// <summary>
        /// Set by Initialize and passed to the connection manager on each result.
        /// </summary>
        private Model.Device.IDevice Device { get; set; }

        private Services.Parameter.ICodeParameterManager ParameterManager { get; set; }

        public GenericControl()
        {
            InitializeComponent();
        }

        public void Initialize(Model.Device.IDevice device)
        {
            Device = device;
            // The monitor must be bound to the device before Start, so these two calls keep this
            // order.
            parameterMonitorComponent.Initialize(device);
            // Monitoring begins here, before StartControl is ever called; StopControl and
            // StartControl then toggle it.
            parameterMonitorComponent.Start();
            // Without an initialized SystemManager, ParameterManager stays null.
            if (SystemManager.IsInitialized)
            {
                ParameterManager = SystemManager.GetService<Services.Parameter.ICodeParameterManager>();
            }


            // Only the hex box is hidden; its value component stays attached to the monitor.
            if (Defines.ExistsParameter(device, ParameterCode15011_1) == false)
            {
                textBox_15011_001_hex.Visible = false;
            }

            if (Defines.ExistsParameter(device, ParameterCode15011_2) == false)
            {
                textBox_15011_002_hex.Visible = false;
            }
        }

        /// <summary>
        /// The control hands itself to the diagnosis host as the monitor control.
        /// </summary>
        public Control DiagnosisMonitorControl => this;

        public void StartControl()
        {
            parameterMonitorComponent.Start();
        }

        public void StopControl()
        {
            parameterMonitorComponent.Stop();
        }

        private void parValCom_15011_1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            // On a read error the box is only recoloured and keeps its last hex text.
            if (e.ParameterResult?.HasError == true)
            {
                textBox_15011_001_hex.BackColor = Colors.ReadError;
                return;
            }

            // The colour follows the connection state at the moment each result arrives.
            var currentConnectionState = GetConnectionState();

            if (currentConnectionState == ConnectionState.Offline)
            {
                textBox_15011_001_hex.BackColor = Colors.OfflineReadOnlyValue;
            }
            else
            {
                textBox_15011_001_hex.BackColor = Colors.DeviceReadOnlyValue;
            }

            // A null result passes the error check above, since null?.HasError is not true, so it
            // still gets recoloured here but its text is left unchanged.
            if (e.ParameterResult is null)
            {
                return;
            }

            // following code not in Function, because of hexadecimal parameter value
            uint temp = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // Prints uppercase with no leading zeros or prefix: 255 becomes "FF" and 4096 becomes
            // "1000". Convert.ToUInt32 above throws for negative values or values above
            // uint.MaxValue.
            textBox_15011_001_hex.Text = Convert.ToString(temp, 16).ToUpperInvariant();
        }

        /// <summary>
        /// Same steps as the subindex 1 handler, writing to the second hex box.
        /// </summary>
        private void parValCom_15011_2_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e.ParameterResult?.HasError == true)
            {
                textBox_15011_002_hex.BackColor = Colors.ReadError;
                return;
            }

            var currentConnectionState = GetConnectionState();

            if (currentConnectionState == ConnectionState.Offline)
            {
                textBox_15011_002_hex.BackColor = Colors.OfflineReadOnlyValue;
            }
            else
            {
                textBox_15011_002_hex.BackColor = Colors.DeviceReadOnlyValue;
            }

            if (e.ParameterResult is null)
            {
                return;
            }

            // following code not in Function, because of hexadecimal parameter value
            uint temp = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // For example, a value of 10 shows as "A" and 4660 as "1234".
            textBox_15011_002_hex.Text = Convert.ToString(temp, 16).ToUpperInvariant();
        }

        /// <summary>
        /// Looks up the connection manager on every call rather than caching it, so a changed
        /// connection state shows up on the next result.
        /// </summary>
        private ConnectionState GetConnectionState()
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager is null)
            {
                // Unknown is not Offline, so without a connection manager the handlers colour the
                // box as a device value.
                return ConnectionState.Unknown;
            }

            return connectionManager.GetConnectionState(Device);
        }

        protected override void Dispose(bool disposing)
        {
            // The value and monitor components were created with this container, so disposing it
            // disposes them too.
            if (disposing && (components is object))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Each ParameterControl gets an id of the form
        /// "C&lt;code&gt;:&lt;subindex&gt;" plus the shared monitor. The value and monitor
        /// components are created with the components container, so Dispose frees them. Position,
        /// size and text come from the resource file by control name, and layout stays suspended
        /// until all ten children are added under a minimum size of 800 by 175.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericControl));
            parameterControl_15011_001 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15401_000 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15011_002 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15902_000 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15016_000 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15010_000 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15101_000 = new Gui.ParameterToolbox.ParameterControl();
            parameterControl_15112_000 = new Gui.ParameterToolbox.ParameterControl();
            textBox_15011_001_hex = new System.Windows.Forms.TextBox();
            textBox_15011_002_hex = new System.Windows.Forms.TextBox();
            parValCom_15011_1 = new Gui.ParameterToolbox.ParameterValueComponent(components);
            parValCom_15011_2 = new Gui.ParameterToolbox.ParameterValueComponent(components);
            parameterMonitorComponent = new Gui.ParameterToolbox.ParameterMonitorComponent(components);
            SuspendLayout();
            // 
            // parameterControl_15011_001
            // 
            parameterControl_15011_001.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15011_001, "parameterControl_15011_001");
            parameterControl_15011_001.Name = "parameterControl_15011_001";
            parameterControl_15011_001.ParameterId = "C15011:1";
            parameterControl_15011_001.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15401_000
            // 
            parameterControl_15401_000.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15401_000, "parameterControl_15401_000");
            parameterControl_15401_000.Name = "parameterControl_15401_000";
            parameterControl_15401_000.ParameterId = "C15401:0";
            parameterControl_15401_000.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15011_002
            // 
            parameterControl_15011_002.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15011_002, "parameterControl_15011_002");
            parameterControl_15011_002.Name = "parameterControl_15011_002";
            parameterControl_15011_002.ParameterId = "C15011:2";
            parameterControl_15011_002.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15902_000
            // 
            parameterControl_15902_000.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15902_000, "parameterControl_15902_000");
            parameterControl_15902_000.Name = "parameterControl_15902_000";
            parameterControl_15902_000.ParameterId = "C15902:0";
            parameterControl_15902_000.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15016_000
            // 
            parameterControl_15016_000.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15016_000, "parameterControl_15016_000");
            parameterControl_15016_000.Name = "parameterControl_15016_000";
            parameterControl_15016_000.ParameterId = "C15016:0";
            parameterControl_15016_000.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15010_000
            // 
            parameterControl_15010_000.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15010_000, "parameterControl_15010_000");
            parameterControl_15010_000.Name = "parameterControl_15010_000";
            parameterControl_15010_000.ParameterId = "C15010:0";
            parameterControl_15010_000.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15101_000
            // 
            parameterControl_15101_000.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15101_000, "parameterControl_15101_000");
            parameterControl_15101_000.Name = "parameterControl_15101_000";
            parameterControl_15101_000.ParameterId = "C15101:0";
            parameterControl_15101_000.ParameterMonitor = parameterMonitorComponent;
            // 
            // parameterControl_15112_000
            // 
            parameterControl_15112_000.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.ModuleZeroPoint;
            resources.ApplyResources(parameterControl_15112_000, "parameterControl_15112_000");
            parameterControl_15112_000.Name = "parameterControl_15112_000";
            parameterControl_15112_000.ParameterId = "C15112:0";
            parameterControl_15112_000.ParameterMonitor = parameterMonitorComponent;
            // 
            // textBox_15011_001_hex
            // 
            resources.ApplyResources(textBox_15011_001_hex, "textBox_15011_001_hex");
            textBox_15011_001_hex.Name = "textBox_15011_001_hex";
            textBox_15011_001_hex.ReadOnly = true;
            // 
            // textBox_15011_002_hex
            // 
            resources.ApplyResources(textBox_15011_002_hex, "textBox_15011_002_hex");
            textBox_15011_002_hex.Name = "textBox_15011_002_hex";
            textBox_15011_002_hex.ReadOnly = true;
            // 
            // parValCom_15011_1
            // 
            parValCom_15011_1.ParameterId = "C15011:1";
            parValCom_15011_1.ParameterMonitor = parameterMonitorComponent;
            parValCom_15011_1.ParameterResultNotified += parValCom_15011_1_ParameterResultNotified;
            // 
            // parValCom_15011_2
            // 
            parValCom_15011_2.ParameterId = "C15011:2";
            parValCom_15011_2.ParameterMonitor = parameterMonitorComponent;
            parValCom_15011_2.ParameterResultNotified += parValCom_15011_2_ParameterResultNotified;
            // 
            // GenericControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(textBox_15011_002_hex);
            Controls.Add(textBox_15011_001_hex);
            Controls.Add(parameterControl_15112_000);
            Controls.Add(parameterControl_15101_000);
            Controls.Add(parameterControl_15010_000);
            Controls.Add(parameterControl_15016_000);
            Controls.Add(parameterControl_15902_000);
            Controls.Add(parameterControl_15011_002);
            Controls.Add(parameterControl_15401_000);
            Controls.Add(parameterControl_15011_001);
            MinimumSize = new System.Drawing.Size(800, 175);
            Name = "GenericControl";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
