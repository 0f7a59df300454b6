/*
 * A diagnosis tab for a DrivePLC device that shows the stored fault history, codes C168, C169 and
 * C170 at subindex 1 to 8, plus C179 and C183. All of these values are polled by one shared
 * ParameterMonitorComponent. Initialize hands the device to the monitor and sets the help
 * provider, and the show and hide hooks start and stop polling. The delete button writes to the
 * device through a parameter manager that is injected on first use.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.Action;

namespace Lanrovel.AddIn.DeviceDrivePLC
{
    /// <summary>
    /// UserControl that is used to display information about drive errors.
    /// </summary>
    [HelpContextType(Services.HelpManager.HelpTargetContext.DiagnosisControl)]
    [HelpDialogReferenceName("HI_00000001")]
    public class DiagnosisControl : DiagnosisMainControl
    {
        /// <summary>
        /// Filled by service injection on the first read of ParameterManager.
        /// </summary>
        private IParameterManager parameterManager;

        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisControl"/> class.
        /// </summary>
        public DiagnosisControl() {
            // Creates the controls and the monitor. The monitor has no device until Initialize
            // runs.
            this.InitializeComponent();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the parameter manager that manages parameter classes and values (if set after object creation, the members will be affected).
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager {
            get {
                // Injection runs only while the field is null. If it leaves the field null, every
                // later read tries again and then returns null.
                if (parameterManager == null) {
                    SystemManager.InjectServices(this);
                }
                return this.parameterManager;
            }
            set {
                // A value set here, either by the container through [Dependency] or directly, is
                // returned as is and skips injection.
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// Gets the AddIn control that is displayed in the AddIn area.
        /// </summary>
        public override Control AddInControl {
            // The control hosts itself in the add-in area.
            get { return this; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Is called when the AddIn control is made visible.
        /// </summary>
        public override void OnShowAddInControl() {
            // Parameters are polled only while the tab is visible. OnHideAddInControl stops the
            // monitor again.
            this.parameterMonitorComponent.Start();
            base.OnShowAddInControl();
        }

        /// <summary>
        /// Is called when the AddIn control is made invisible.
        /// </summary>
        public override void OnHideAddInControl() {
            this.parameterMonitorComponent.Stop();
            base.OnHideAddInControl();
        }

        /// <summary>
        /// Initializes <see cref="DiagnosisMainControl"/> with the given arguments
        /// </summary>
        /// <param name="addInControlDescription">Associated <see cref="IAddInControlDescription"/> instance.</param>
        /// <param name="device">Associated <see cref="IDevice"/> instance.</param>
        public void Initialize(IAddInControlDescription addInControlDescription, IDevice device) {
            // Must run before the control is shown, because the monitor needs the device before
            // Start is called. GetControl calls this right after construction.
            IHelpProviderFactory helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            // The help provider is taken per device, so the help shown matches the device passed
            // in.
            this.HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            this.AddInControlDescription = addInControlDescription;
            // The device bound here is read back as parameterMonitorComponent.Device by the delete
            // handler.
            this.parameterMonitorComponent.Initialize(device);
            // The DrivePLC tab shows only its own panel, so the base control's logbook, IO
            // terminal and fieldbus sections stay hidden.
            base.LogbookVisible = false;
            base.IOTerminalVisible = false;
            base.FieldBusDiagnosisVisible = false;
        }

        #endregion

        #region Private methods
        /// <summary>
        /// delete logbook of DrivePLC device
        /// </summary>
        private void actionButtonDelete_Click(object sender, EventArgs e)
        {
            // The finally block restores the cursor even when the parameter lookup or write
            // throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Clears the stored fault log by writing 1 to code 167 of the monitored device.
                // The write result is not checked.
                IParameter parameter = this.ParameterManager.GetParameter(this.parameterMonitorComponent.Device, new CodeId(167));
                IParameterValue parameterValue = this.ParameterManager.CreateParameterValue(parameter, 1);
                this.ParameterManager.Write(parameterValue);
            }
            catch (Exception ex)
            {
                // Failures are only traced, so an exception never leaves the click handler.
                SystemManager.GetTracing(this).Exception("Delete DrivePLC logbook failed!", ex);
            }
            finally 
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Designer supporting code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The monitor component was created with this container, so it is disposed together
            // with it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Eight rows, subindex 1 to 8, each showing C168, C169 and C170. Row 1 carries the
        /// "Failure", "Failtime" and "Counter" labels and wider layouts (Text9, Text11, Text13)
        /// than rows 2 to 8 (Text0, Text2, Text4). C179 and C183 are shown separately. All controls
        /// share one monitor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosisControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.actionButtonDelete = new Gui.Action.ActionButton();
            this.parameterControlC170S8 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponent = new Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControlC169S8 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S8 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S7 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S7 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S7 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S6 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S6 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S6 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S5 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S5 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S5 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S4 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S4 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S4 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S3 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S3 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S3 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S2 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S2 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S2 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC170S1 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC169S1 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC168S1 = new Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControlC179 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControlC183 = new Gui.ParameterToolbox.ParameterControl();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.actionButtonDelete);
            this.panelMain.Controls.Add(this.parameterControlC170S8);
            this.panelMain.Controls.Add(this.parameterControlC169S8);
            this.panelMain.Controls.Add(this.parameterControlC168S8);
            this.panelMain.Controls.Add(this.parameterControlC170S7);
            this.panelMain.Controls.Add(this.parameterControlC169S7);
            this.panelMain.Controls.Add(this.parameterControlC168S7);
            this.panelMain.Controls.Add(this.parameterControlC170S6);
            this.panelMain.Controls.Add(this.parameterControlC169S6);
            this.panelMain.Controls.Add(this.parameterControlC168S6);
            this.panelMain.Controls.Add(this.parameterControlC170S5);
            this.panelMain.Controls.Add(this.parameterControlC169S5);
            this.panelMain.Controls.Add(this.parameterControlC168S5);
            this.panelMain.Controls.Add(this.parameterControlC170S4);
            this.panelMain.Controls.Add(this.parameterControlC169S4);
            this.panelMain.Controls.Add(this.parameterControlC168S4);
            this.panelMain.Controls.Add(this.parameterControlC170S3);
            this.panelMain.Controls.Add(this.parameterControlC169S3);
            this.panelMain.Controls.Add(this.parameterControlC168S3);
            this.panelMain.Controls.Add(this.parameterControlC170S2);
            this.panelMain.Controls.Add(this.parameterControlC169S2);
            this.panelMain.Controls.Add(this.parameterControlC168S2);
            this.panelMain.Controls.Add(this.parameterControlC170S1);
            this.panelMain.Controls.Add(this.parameterControlC169S1);
            this.panelMain.Controls.Add(this.parameterControlC168S1);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.parameterControlC179);
            this.panelMain.Controls.Add(this.parameterControlC183);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // actionButtonDelete
            // 
            this.actionButtonDelete.ActionName = null;
            resources.ApplyResources(this.actionButtonDelete, "actionButtonDelete");
            this.actionButtonDelete.Name = "actionButtonDelete";
            this.actionButtonDelete.UseVisualStyleBackColor = true;
            this.actionButtonDelete.Click += new System.EventHandler(this.actionButtonDelete_Click);
            // 
            // parameterControlC170S8
            // 
            this.parameterControlC170S8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S8, "parameterControlC170S8");
            this.parameterControlC170S8.Name = "parameterControlC170S8";
            this.parameterControlC170S8.ParameterId = "C170:8";
            this.parameterControlC170S8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S8
            // 
            this.parameterControlC169S8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S8, "parameterControlC169S8");
            this.parameterControlC169S8.Name = "parameterControlC169S8";
            this.parameterControlC169S8.ParameterId = "C169:8";
            this.parameterControlC169S8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S8
            // 
            this.parameterControlC168S8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S8, "parameterControlC168S8");
            this.parameterControlC168S8.Name = "parameterControlC168S8";
            this.parameterControlC168S8.ParameterId = "C168:8";
            this.parameterControlC168S8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S7
            // 
            this.parameterControlC170S7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S7, "parameterControlC170S7");
            this.parameterControlC170S7.Name = "parameterControlC170S7";
            this.parameterControlC170S7.ParameterId = "C170:7";
            this.parameterControlC170S7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S7
            // 
            this.parameterControlC169S7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S7, "parameterControlC169S7");
            this.parameterControlC169S7.Name = "parameterControlC169S7";
            this.parameterControlC169S7.ParameterId = "C169:7";
            this.parameterControlC169S7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S7
            // 
            this.parameterControlC168S7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S7, "parameterControlC168S7");
            this.parameterControlC168S7.Name = "parameterControlC168S7";
            this.parameterControlC168S7.ParameterId = "C168:7";
            this.parameterControlC168S7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S6
            // 
            this.parameterControlC170S6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S6, "parameterControlC170S6");
            this.parameterControlC170S6.Name = "parameterControlC170S6";
            this.parameterControlC170S6.ParameterId = "C170:6";
            this.parameterControlC170S6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S6
            // 
            this.parameterControlC169S6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S6, "parameterControlC169S6");
            this.parameterControlC169S6.Name = "parameterControlC169S6";
            this.parameterControlC169S6.ParameterId = "C169:6";
            this.parameterControlC169S6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S6
            // 
            this.parameterControlC168S6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S6, "parameterControlC168S6");
            this.parameterControlC168S6.Name = "parameterControlC168S6";
            this.parameterControlC168S6.ParameterId = "C168:6";
            this.parameterControlC168S6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S5
            // 
            this.parameterControlC170S5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S5, "parameterControlC170S5");
            this.parameterControlC170S5.Name = "parameterControlC170S5";
            this.parameterControlC170S5.ParameterId = "C170:5";
            this.parameterControlC170S5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S5
            // 
            this.parameterControlC169S5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S5, "parameterControlC169S5");
            this.parameterControlC169S5.Name = "parameterControlC169S5";
            this.parameterControlC169S5.ParameterId = "C169:5";
            this.parameterControlC169S5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S5
            // 
            this.parameterControlC168S5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S5, "parameterControlC168S5");
            this.parameterControlC168S5.Name = "parameterControlC168S5";
            this.parameterControlC168S5.ParameterId = "C168:5";
            this.parameterControlC168S5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S4
            // 
            this.parameterControlC170S4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S4, "parameterControlC170S4");
            this.parameterControlC170S4.Name = "parameterControlC170S4";
            this.parameterControlC170S4.ParameterId = "C170:4";
            this.parameterControlC170S4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S4
            // 
            this.parameterControlC169S4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S4, "parameterControlC169S4");
            this.parameterControlC169S4.Name = "parameterControlC169S4";
            this.parameterControlC169S4.ParameterId = "C169:4";
            this.parameterControlC169S4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S4
            // 
            this.parameterControlC168S4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S4, "parameterControlC168S4");
            this.parameterControlC168S4.Name = "parameterControlC168S4";
            this.parameterControlC168S4.ParameterId = "C168:4";
            this.parameterControlC168S4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S3
            // 
            this.parameterControlC170S3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S3, "parameterControlC170S3");
            this.parameterControlC170S3.Name = "parameterControlC170S3";
            this.parameterControlC170S3.ParameterId = "C170:3";
            this.parameterControlC170S3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S3
            // 
            this.parameterControlC169S3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S3, "parameterControlC169S3");
            this.parameterControlC169S3.Name = "parameterControlC169S3";
            this.parameterControlC169S3.ParameterId = "C169:3";
            this.parameterControlC169S3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S3
            // 
            this.parameterControlC168S3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S3, "parameterControlC168S3");
            this.parameterControlC168S3.Name = "parameterControlC168S3";
            this.parameterControlC168S3.ParameterId = "C168:3";
            this.parameterControlC168S3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S2
            // 
            this.parameterControlC170S2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text4;
            resources.ApplyResources(this.parameterControlC170S2, "parameterControlC170S2");
            this.parameterControlC170S2.Name = "parameterControlC170S2";
            this.parameterControlC170S2.ParameterId = "C170:2";
            this.parameterControlC170S2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S2
            // 
            this.parameterControlC169S2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text2;
            resources.ApplyResources(this.parameterControlC169S2, "parameterControlC169S2");
            this.parameterControlC169S2.Name = "parameterControlC169S2";
            this.parameterControlC169S2.ParameterId = "C169:2";
            this.parameterControlC169S2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S2
            // 
            this.parameterControlC168S2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text0;
            resources.ApplyResources(this.parameterControlC168S2, "parameterControlC168S2");
            this.parameterControlC168S2.Name = "parameterControlC168S2";
            this.parameterControlC168S2.ParameterId = "C168:2";
            this.parameterControlC168S2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC170S1
            // 
            this.parameterControlC170S1.LabelText = "Counter";
            this.parameterControlC170S1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text13;
            resources.ApplyResources(this.parameterControlC170S1, "parameterControlC170S1");
            this.parameterControlC170S1.Name = "parameterControlC170S1";
            this.parameterControlC170S1.ParameterId = "C170:1";
            this.parameterControlC170S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC169S1
            // 
            this.parameterControlC169S1.LabelText = "Failtime";
            this.parameterControlC169S1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text11;
            resources.ApplyResources(this.parameterControlC169S1, "parameterControlC169S1");
            this.parameterControlC169S1.Name = "parameterControlC169S1";
            this.parameterControlC169S1.ParameterId = "C169:1";
            this.parameterControlC169S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC168S1
            // 
            this.parameterControlC168S1.LabelText = "Failure";
            this.parameterControlC168S1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text9;
            resources.ApplyResources(this.parameterControlC168S1, "parameterControlC168S1");
            this.parameterControlC168S1.Name = "parameterControlC168S1";
            this.parameterControlC168S1.ParameterId = "C168:1";
            this.parameterControlC168S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControlC179
            // 
            resources.ApplyResources(this.parameterControlC179, "parameterControlC179");
            this.parameterControlC179.Name = "parameterControlC179";
            this.parameterControlC179.ParameterId = "C179";
            this.parameterControlC179.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC183
            // 
            this.parameterControlC183.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Text1;
            resources.ApplyResources(this.parameterControlC183, "parameterControlC183");
            this.parameterControlC183.Name = "parameterControlC183";
            this.parameterControlC183.ParameterId = "C183";
            this.parameterControlC183.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // DiagnosisControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "DiagnosisControl";
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds every parameter control, label1 and the delete button. SetChildIndex(panelMain, 0)
        /// puts it in front of the base control's own children.
        /// </summary>
        private Panel panelMain;

        /// <summary>
        /// Owned by the components container, so Dispose releases it. Every ParameterControl points
        /// at this monitor.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;

        /// <summary>
        /// Uses layout Text1, while C179 sets no layout and keeps the control's default.
        /// </summary>
        private ParameterControl parameterControlC183;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Field names follow the pattern C&lt;code&gt;S&lt;subindex&gt;, so parameterControlC169S3
        /// shows "C169:3".
        /// </summary>
        private ParameterControl parameterControlC170S1;

        private ParameterControl parameterControlC169S1;

        private ParameterControl parameterControlC168S1;

        /// <summary>
        /// Its text and placement come only from the resources.
        /// </summary>
        private Label label1;

        private ParameterControl parameterControlC179;

        private ParameterControl parameterControlC170S2;

        private ParameterControl parameterControlC169S2;

        private ParameterControl parameterControlC168S2;

        private ParameterControl parameterControlC170S8;

        private ParameterControl parameterControlC169S8;

        private ParameterControl parameterControlC168S8;

        private ParameterControl parameterControlC170S7;

        private ParameterControl parameterControlC169S7;

        private ParameterControl parameterControlC168S7;

        private ParameterControl parameterControlC170S6;

        private ParameterControl parameterControlC169S6;

        private ParameterControl parameterControlC168S6;

        private ParameterControl parameterControlC170S5;

        private ParameterControl parameterControlC169S5;

        private ParameterControl parameterControlC168S5;

        private ParameterControl parameterControlC170S4;

        private ParameterControl parameterControlC169S4;

        private ParameterControl parameterControlC168S4;

        private ParameterControl parameterControlC170S3;

        private ParameterControl parameterControlC169S3;

        private ParameterControl parameterControlC168S3;
        /// <summary>
        /// ActionName is null, so the button acts only through its Click handler,
        /// actionButtonDelete_Click.
        /// </summary>
        private ActionButton actionButtonDelete;

        #endregion

    }
}
