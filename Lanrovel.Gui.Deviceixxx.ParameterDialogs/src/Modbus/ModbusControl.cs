/*
 * Shows a device's Modbus parameters as a WinForms page: designer-built parameter controls at the
 * top, and expandable panels below for communication monitoring, data mapping, fieldbus custom
 * words and alarm suppression. The constructor only builds the designer controls. Initialize must
 * run next: it creates the custom words control, fetches the services, hides elements the device
 * lacks and subscribes to write-protection changes. OnShow, OnHide and the panels' ExpandedChanged
 * events start and stop the panel monitors, so a panel's monitor runs only while that panel is
 * expanded and the page is shown. The edit button replaces the mapping table's contents through a
 * selection form, and Dispose removes the event subscription.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Common.Resources;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus
{
    /// <summary>
    /// Summary description for ModbusControl.
    /// </summary>
    public class ModbusControl : ParameterDialogBase
    {
        #region Members

        /// <summary>
        /// Stays null when SystemManager was not initialized during Initialize, yet the 550 check,
        /// InitializeAlarmSuppressionPanel and the edit button all call it without a null check.
        /// </summary>
        private IParameterManager parameterManager;
        /// <summary>
        /// Created in Initialize rather than in InitializeComponent; OnHide and
        /// expandablePanel_ExpandedChanged dereference it, so they rely on Initialize having run
        /// first.
        /// </summary>
        private FieldbusCustomWordsControl fieldbusCustomWordsControl;

        /// <summary> 
        /// ERforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each field name mirrors the ParameterId set in InitializeComponent, e.g.
        /// parameterControl_2322_002 is bound to "I2322:2". The top-panel controls use the
        /// inherited parameterMonitorComponent, which this class never starts or stops.
        /// </summary>
        private ParameterControl parameterControl_2322_002;
        private ParameterControl parameterControl_2321_002;
        private Label labelText3;
        private ParameterControl parameterControl_2322_001;
        private ParameterControl parameterControl_2321_001;
        private Label labelText1;
        /// <summary>
        /// Bound to the same parameter, I2323:0, as parameterControl_2323_000; Initialize hides
        /// both together.
        /// </summary>
        private ModbusDipSwitchControl modbusDipSwitchControl;
        private ParameterControl parameterControl_2323_000;
        private ParameterControl parameterControl_2322_003;
        private ParameterControl parameterControl_2321_003;
        private Label labelText5;
        private Panel panelForExpandablePanels;
        private GuiToolbox.ExpandablePanel expandablePanelCommunicationMonitoring;
        private ParameterControl parameterControl_2858_002;
        private Label labelText7;
        private ParameterControl parameterControl_2858_001;
        private Label labelText8;
        /// <summary>
        /// Drives the 2858:1 and 2858:2 controls and runs only while its panel is expanded.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentCommunicationMonitoring;
        private GuiToolbox.ExpandablePanel expandablePanelDataMapping;
        /// <summary>
        /// Drives the 232D:0 control in the data mapping panel.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentDataMapping;
        private Label labelText9;
        private ParameterControl parameterControl_232D_000;
        /// <summary>
        /// Disposed and set to null in Dispose. OnShow and OnHide check it for null, but
        /// expandablePanel_ExpandedChanged and the edit button do not.
        /// </summary>
        private ModbusMappingTableControl modbusMappingTableControl;
        private Button buttonDataMappingEdit;
        private Panel panel1;
        private Label lblRunReverseCCW;
        private Label lblRunForwardCW;
        private Label lblStartReverseCCW;
        private Label lblStartForwardCW;
        private Label label1;
        private PictureBox pictureBoxWarning;
        private ParameterControl parameterControl_282B_1;
        private ParameterControl parameterControl_2631_37;
        private GuiToolbox.ExpandablePanel expandablePanelFieldbusCustomWords;
        private Panel panelContainerFieldbusCustomWords;
        private Panel panelTop;
        private GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        /// <summary>
        /// Unlike the other two services, it is looked up even when SystemManager is not
        /// initialized; the view-only check tolerates a null result.
        /// </summary>
        private IApplicationLogic ApplicationLogic { get; set; }

        /// <summary>
        /// Assigned only when SystemManager.IsInitialized; Initialize and Dispose both dereference
        /// it.
        /// </summary>
        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }
        private PictureBox pictureBoxInfo0x2321Sub3;
        private PictureBox pictureBoxInfo0x2321Sub2;
        private PictureBox pictureBoxInfo0x2321Sub1;
        private ToolTip toolTip1;
        private GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;
        /// <summary>
        /// Initialized only when InitializeAlarmSuppressionPanel decides to show its panel. That
        /// panel has no ExpandedChanged handler, so it has no monitor to start or stop.
        /// </summary>
        private AlarmSuppressionControl AlarmSuppressionControl;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Only builds the designer controls; no device is known until Initialize is called.
        /// </summary>
        public ModbusControl()
        {
            //
            // Erforderlich für die Unterstützung des Windows Form-Designers.
            //
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs base.Initialize first, and ParameterDialogContainer is read only after that call.
        /// The services must be fetched before the 550 check and InitializeAlarmSuppressionPanel,
        /// which both use parameterManager.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // The custom words control is created here rather than in the designer because it
            // needs the device and the container passed to Initialize.
            fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
            fieldbusCustomWordsControl.Initialize(device, ParameterDialogContainer);
            panelContainerFieldbusCustomWords.Controls.Add(fieldbusCustomWordsControl);
            fieldbusCustomWordsControl.Dock = DockStyle.Top;

            // Parameter and protection services are fetched only once the system manager is
            // initialized; later code in this method uses both without further checks.
            if (SystemManager.IsInitialized)
            {
                this.parameterManager = SystemManager.GetService<IParameterManager>();
                WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            }

            // Monitor-Komponente für Communication Monitoring
            this.parameterMonitorComponentCommunicationMonitoring.Initialize(device);
            // Both panel monitors are bound to the device here but not started;
            // expandablePanel_ExpandedChanged starts them.
            this.parameterMonitorComponentDataMapping.Initialize(device);

            this.ApplicationLogic = SystemManager.GetService<IApplicationLogic>();
            // View-only mode disables mapping edits once here; a later write-protection change for
            // this device sets the button's state again.
            if (this.ApplicationLogic != null && ApplicationLogic.IsViewOnlyModeActive)
            {
                this.buttonDataMappingEdit.Enabled = false;
            }
            // Subscribed unconditionally, so this assumes the service lookup above returned a
            // manager; the handler is removed again in Dispose.
            WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;          

            // Initialisierung der Dialogelemente
            this.expandablePanelCommunicationMonitoring.IsExpanded = false;
            // All three monitored panels start collapsed, so none of their monitors polls until
            // the user expands one.
            this.expandablePanelDataMapping.IsExpanded = false;
            this.expandablePanelFieldbusCustomWords.IsExpanded = false;

            // The first three names end in a comma and space so the four labels read as one list;
            // the last one has none.
            lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 6)) + ", ";
            lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 7)) + ", ";
            lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 8)) + ", ";
            lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 9));

            // The three info icons share one image; their tooltip texts come from resources in
            // InitializeComponent.
            pictureBoxInfo0x2321Sub1.Image = Icons_16x16.ic_info_16x16;
            pictureBoxInfo0x2321Sub2.Image = Icons_16x16.ic_info_16x16;
            pictureBoxInfo0x2321Sub3.Image = Icons_16x16.ic_info_16x16;

            // Initialisierung der 550 Sonderelementale
            if (!Defines.Isi550(device) || this.parameterManager.GetParameter(device, (ParameterId)new IndexId(8995, 0)) == null)
            {
                // Reached when Defines.Isi550 returns false, or when it returns true but parameter
                // 8995:0 is absent. Because || short-circuits, the lookup runs only in the second
                // case. The 2321 parameter controls stay visible; only their info icons, the DIP
                // switch and the 2323:0 control are hidden.
                this.modbusDipSwitchControl.Visible = false;
                this.parameterControl_2323_000.Visible = false;
                this.pictureBoxInfo0x2321Sub1.Visible = false;
                this.pictureBoxInfo0x2321Sub2.Visible = false;
                this.pictureBoxInfo0x2321Sub3.Visible = false;
            }
            // Runs last; it reuses parameterManager for its own lookup of 10332:1.
            InitializeAlarmSuppressionPanel(device);
        }

        #endregion

        #region  InitializeAlarmSuppressionPanel

        /// <summary>
        /// The alarm suppression panel is shown only when the device has parameter 10332:1 and the
        /// error list holds at least one entry; a null or empty list hides the panel.
        /// </summary>
        private void InitializeAlarmSuppressionPanel(IDevice device)
        {
            var activeDiagnosisParameter = parameterManager.GetParameter(device, (ParameterId)new IndexId(10332, 1));
            // The error list is retrieved even when the parameter lookup above returned null,
            // because both are evaluated before the test.
            var retriever = new ErrorListRetriever(device);
            var errors = retriever.GetErrorList();
            bool hasErrorsForAlarmSuppression = errors != null && errors.Any();

            if (activeDiagnosisParameter != null && hasErrorsForAlarmSuppression)
            {
                expandablePanelAlarmSuppression.IsExpanded = false;
                AlarmSuppressionControl.Initialize(device, errors);
            }
            else
            {
                expandablePanelAlarmSuppression.Hide();
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Events for other devices return early. The button is enabled only when the state equals
        /// Write, so any other state disables it, even if view-only mode had disabled it earlier.
        /// </summary>
        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            if (deviceEventArgs.Device != Device)
            {
                return;
            }

            buttonDataMappingEdit.Enabled = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) == WriteProtectionState.Write;
        }

        #endregion

        #region  ParameterDialog methods

        /// <summary>
        /// The mapping table's own OnShow runs before the replay, so any Initialize(Device) from
        /// the handler comes after it. The handler ignores its sender, which is why null is passed.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            if (null != this.modbusMappingTableControl)
            {
                this.modbusMappingTableControl.OnShow();
            }
            // Replays the expand state so the monitors of panels already expanded start again
            // after being stopped in OnHide.
            this.expandablePanel_ExpandedChanged(null, new System.EventArgs());
        }

        public override void OnHide()
        {
            base.OnHide();
            if (null != this.modbusMappingTableControl)
            {
                this.modbusMappingTableControl.OnHide();
            }
            // All three monitors are stopped no matter which panels are expanded, so no polling
            // continues while the page is hidden.
            parameterMonitorComponentCommunicationMonitoring.Stop();
            parameterMonitorComponentDataMapping.Stop();
            fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
        }
        #endregion ParameterDialog methods

        /// <summary>
        /// Start/Stop the parameter monitor when starting/stopping the expandable panels
        /// </summary>
        private void expandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            // The sender is ignored and all three panels are re-read on each call, so toggling one
            // panel also reapplies the state of the others. For example, expanding the custom
            // words panel while data mapping is expanded also re-initializes the mapping table.
            if (this.expandablePanelCommunicationMonitoring.IsExpanded == true)
            {
                // Communication Monitoring
                this.parameterMonitorComponentCommunicationMonitoring.Start();
            }
            else
            {
                this.parameterMonitorComponentCommunicationMonitoring.Stop();
            }

            if (this.expandablePanelDataMapping.IsExpanded == true)
            {
                // Data mapping
                this.parameterMonitorComponentDataMapping.Start();
                // The mapping table is re-initialized every time the data mapping panel expands or
                // the page is shown with it expanded, so it reflects the current device state.
                this.modbusMappingTableControl.Initialize(Device);
            }
            else
            {
                this.parameterMonitorComponentDataMapping.Stop();
            }

            if (this.expandablePanelFieldbusCustomWords.IsExpanded)
            {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        /// <summary>
        /// Opens the selection form limited to parameters flagged as configurable for either PDO
        /// kind, preloaded with the current mapping. The mapping is replaced and the table
        /// refreshed only when the user confirms with OK.
        /// </summary>
        private void buttonDataMappingEdit_Click(object sender, System.EventArgs e)
        {
            // A new form is created on each click and disposed only on the OK path.
            ParameterSelectionForm parameterSelectionForm = new ParameterSelectionForm();

            IList<IParameter> filteredParameters = new List<IParameter>();
            // The full parameter list is fetched and filtered again on each click, so it follows
            // the device's current parameters.
            foreach (IParameter parameter in this.parameterManager.GetParameters(this.Device))
            {
                // A parameter qualifies if it carries either flag; having both adds it once.
                if ((parameter.Attributes & ParameterAttributes.ConfigurablePDO) == ParameterAttributes.ConfigurablePDO || (parameter.Attributes & ParameterAttributes.ConfigurableGlobalPDO) == ParameterAttributes.ConfigurableGlobalPDO)
                {
                    filteredParameters.Add(parameter);
                }
            }

            // The argument 24 is passed to the selection form together with the device and the
            // filtered list.
            parameterSelectionForm.Initialize(this.Device, 24, filteredParameters, Resource.FieldbusModbus, false, false, false);

            // The form receives the current mapping before ShowDialog, so editing starts from the
            // table's present contents.
            parameterSelectionForm.ParameterConfiguration = this.modbusMappingTableControl.MappedParameters;

            if (parameterSelectionForm.ShowDialog(this) == DialogResult.OK)
            {
                // On any result other than OK, the table keeps its previous MappedParameters and
                // is not refreshed.
                this.modbusMappingTableControl.MappedParameters = parameterSelectionForm.ParameterConfiguration;

                parameterSelectionForm.Dispose();
                parameterSelectionForm = null;
                // The refresh comes after the new mapping is assigned, so the table shows the
                // confirmed selection.
                this.modbusMappingTableControl.RefreshData();
            }
        }

        /// <summary>
        /// InitializeComponent always sets components, so the nested cleanup runs whenever
        /// disposing is true. The mapping table is disposed and nulled here, so the null checks in
        /// OnShow and OnHide skip it afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // Detaches the handler so the manager no longer invokes it on this control
                    // once it is disposed.
                    WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
                    if (this.modbusMappingTableControl != null)
                    {
                        this.modbusMappingTableControl.Dispose();
                        this.modbusMappingTableControl = null;
                    }

                    components.Dispose();
                }
            }

            // Base disposal runs last, after the handler and the table have been released.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusControl));
            this.parameterControl_2322_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2321_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText3 = new System.Windows.Forms.Label();
            this.parameterControl_2322_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2321_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText1 = new System.Windows.Forms.Label();
            this.parameterControl_2323_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2322_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2321_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText5 = new System.Windows.Forms.Label();
            this.panelForExpandablePanels = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
            this.expandablePanelDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.buttonDataMappingEdit = new System.Windows.Forms.Button();
            this.modbusMappingTableControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus.ModbusMappingTableControl();
            this.parameterControl_232D_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentDataMapping = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.labelText9 = new System.Windows.Forms.Label();
            this.expandablePanelAlarmSuppression = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.AlarmSuppressionControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl();
            this.expandablePanelCommunicationMonitoring = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl_2858_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentCommunicationMonitoring = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.labelText8 = new System.Windows.Forms.Label();
            this.parameterControl_2858_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText7 = new System.Windows.Forms.Label();
            this.modbusDipSwitchControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus.ModbusDipSwitchControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRunReverseCCW = new System.Windows.Forms.Label();
            this.lblRunForwardCW = new System.Windows.Forms.Label();
            this.lblStartReverseCCW = new System.Windows.Forms.Label();
            this.lblStartForwardCW = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pictureBoxInfo0x2321Sub3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfo0x2321Sub2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfo0x2321Sub1 = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelForExpandablePanels.SuspendLayout();
            this.expandablePanelFieldbusCustomWords.SuspendLayout();
            this.expandablePanelDataMapping.SuspendLayout();
            this.expandablePanelAlarmSuppression.SuspendLayout();
            this.expandablePanelCommunicationMonitoring.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2321Sub3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2321Sub2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2321Sub1)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterControl_2322_002
            // 
            this.parameterControl_2322_002.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2322_002, "parameterControl_2322_002");
            this.parameterControl_2322_002.Name = "parameterControl_2322_002";
            this.parameterControl_2322_002.ParameterId = "I2322:2";
            this.parameterControl_2322_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2321_002
            // 
            this.parameterControl_2321_002.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2321_002, "parameterControl_2321_002");
            this.parameterControl_2321_002.Name = "parameterControl_2321_002";
            this.parameterControl_2321_002.ParameterId = "I2321:2";
            this.parameterControl_2321_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelText3
            // 
            resources.ApplyResources(this.labelText3, "labelText3");
            this.labelText3.Name = "labelText3";
            // 
            // parameterControl_2322_001
            // 
            this.parameterControl_2322_001.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2322_001, "parameterControl_2322_001");
            this.parameterControl_2322_001.Name = "parameterControl_2322_001";
            this.parameterControl_2322_001.ParameterId = "I2322:1";
            this.parameterControl_2322_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2321_001
            // 
            this.parameterControl_2321_001.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2321_001, "parameterControl_2321_001");
            this.parameterControl_2321_001.Name = "parameterControl_2321_001";
            this.parameterControl_2321_001.ParameterId = "I2321:1";
            this.parameterControl_2321_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelText1
            // 
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            // 
            // parameterControl_2323_000
            // 
            this.parameterControl_2323_000.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2323_000, "parameterControl_2323_000");
            this.parameterControl_2323_000.Name = "parameterControl_2323_000";
            this.parameterControl_2323_000.ParameterId = "I2323:0";
            this.parameterControl_2323_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2322_003
            // 
            this.parameterControl_2322_003.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2322_003, "parameterControl_2322_003");
            this.parameterControl_2322_003.Name = "parameterControl_2322_003";
            this.parameterControl_2322_003.ParameterId = "I2322:3";
            this.parameterControl_2322_003.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2321_003
            // 
            this.parameterControl_2321_003.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2321_003, "parameterControl_2321_003");
            this.parameterControl_2321_003.Name = "parameterControl_2321_003";
            this.parameterControl_2321_003.ParameterId = "I2321:3";
            this.parameterControl_2321_003.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelText5
            // 
            resources.ApplyResources(this.labelText5, "labelText5");
            this.labelText5.Name = "labelText5";
            // 
            // panelForExpandablePanels
            // 
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusCustomWords);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelDataMapping);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelAlarmSuppression);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelCommunicationMonitoring);
            resources.ApplyResources(this.panelForExpandablePanels, "panelForExpandablePanels");
            this.panelForExpandablePanels.Name = "panelForExpandablePanels";
            // 
            // expandablePanelFieldbusCustomWords
            // 
            this.expandablePanelFieldbusCustomWords.Controls.Add(this.panelContainerFieldbusCustomWords);
            resources.ApplyResources(this.expandablePanelFieldbusCustomWords, "expandablePanelFieldbusCustomWords");
            this.expandablePanelFieldbusCustomWords.ExpandedHeight = 814;
            this.expandablePanelFieldbusCustomWords.Name = "expandablePanelFieldbusCustomWords";
            this.expandablePanelFieldbusCustomWords.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // panelContainerFieldbusCustomWords
            // 
            resources.ApplyResources(this.panelContainerFieldbusCustomWords, "panelContainerFieldbusCustomWords");
            this.panelContainerFieldbusCustomWords.Name = "panelContainerFieldbusCustomWords";
            // 
            // expandablePanelDataMapping
            // 
            this.expandablePanelDataMapping.Controls.Add(this.buttonDataMappingEdit);
            this.expandablePanelDataMapping.Controls.Add(this.modbusMappingTableControl);
            this.expandablePanelDataMapping.Controls.Add(this.parameterControl_232D_000);
            this.expandablePanelDataMapping.Controls.Add(this.labelText9);
            resources.ApplyResources(this.expandablePanelDataMapping, "expandablePanelDataMapping");
            this.expandablePanelDataMapping.ExpandedHeight = 761;
            this.expandablePanelDataMapping.Name = "expandablePanelDataMapping";
            this.expandablePanelDataMapping.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // buttonDataMappingEdit
            // 
            resources.ApplyResources(this.buttonDataMappingEdit, "buttonDataMappingEdit");
            this.buttonDataMappingEdit.Name = "buttonDataMappingEdit";
            this.buttonDataMappingEdit.UseVisualStyleBackColor = true;
            this.buttonDataMappingEdit.Click += new System.EventHandler(this.buttonDataMappingEdit_Click);
            // 
            // modbusMappingTableControl
            // 
            resources.ApplyResources(this.modbusMappingTableControl, "modbusMappingTableControl");
            this.modbusMappingTableControl.Name = "modbusMappingTableControl";
            // 
            // parameterControl_232D_000
            // 
            resources.ApplyResources(this.parameterControl_232D_000, "parameterControl_232D_000");
            this.parameterControl_232D_000.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            this.parameterControl_232D_000.Name = "parameterControl_232D_000";
            this.parameterControl_232D_000.ParameterId = "I232D:0";
            this.parameterControl_232D_000.ParameterMonitor = this.parameterMonitorComponentDataMapping;
            // 
            // labelText9
            // 
            resources.ApplyResources(this.labelText9, "labelText9");
            this.labelText9.Name = "labelText9";
            // 
            // expandablePanelAlarmSuppression
            // 
            this.expandablePanelAlarmSuppression.Controls.Add(this.AlarmSuppressionControl);
            resources.ApplyResources(this.expandablePanelAlarmSuppression, "expandablePanelAlarmSuppression");
            this.expandablePanelAlarmSuppression.ExpandedHeight = 411;
            this.expandablePanelAlarmSuppression.Name = "expandablePanelAlarmSuppression";
            // 
            // AlarmSuppressionControl
            // 
            resources.ApplyResources(this.AlarmSuppressionControl, "AlarmSuppressionControl");
            this.AlarmSuppressionControl.Name = "AlarmSuppressionControl";
            // 
            // expandablePanelCommunicationMonitoring
            // 
            this.expandablePanelCommunicationMonitoring.Controls.Add(this.parameterControl_2858_001);
            this.expandablePanelCommunicationMonitoring.Controls.Add(this.labelText8);
            this.expandablePanelCommunicationMonitoring.Controls.Add(this.parameterControl_2858_002);
            this.expandablePanelCommunicationMonitoring.Controls.Add(this.labelText7);
            resources.ApplyResources(this.expandablePanelCommunicationMonitoring, "expandablePanelCommunicationMonitoring");
            this.expandablePanelCommunicationMonitoring.ExpandedHeight = 235;
            this.expandablePanelCommunicationMonitoring.Name = "expandablePanelCommunicationMonitoring";
            this.expandablePanelCommunicationMonitoring.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // parameterControl_2858_001
            // 
            this.parameterControl_2858_001.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2858_001, "parameterControl_2858_001");
            this.parameterControl_2858_001.Name = "parameterControl_2858_001";
            this.parameterControl_2858_001.ParameterId = "I2858:1";
            this.parameterControl_2858_001.ParameterMonitor = this.parameterMonitorComponentCommunicationMonitoring;
            // 
            // labelText8
            // 
            resources.ApplyResources(this.labelText8, "labelText8");
            this.labelText8.Name = "labelText8";
            // 
            // parameterControl_2858_002
            // 
            resources.ApplyResources(this.parameterControl_2858_002, "parameterControl_2858_002");
            this.parameterControl_2858_002.Name = "parameterControl_2858_002";
            this.parameterControl_2858_002.ParameterId = "I2858:2";
            this.parameterControl_2858_002.ParameterMonitor = this.parameterMonitorComponentCommunicationMonitoring;
            // 
            // labelText7
            // 
            resources.ApplyResources(this.labelText7, "labelText7");
            this.labelText7.Name = "labelText7";
            // 
            // modbusDipSwitchControl
            // 
            resources.ApplyResources(this.modbusDipSwitchControl, "modbusDipSwitchControl");
            this.modbusDipSwitchControl.Name = "modbusDipSwitchControl";
            this.modbusDipSwitchControl.ParameterId = "I2323:0";
            this.modbusDipSwitchControl.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRunReverseCCW);
            this.panel1.Controls.Add(this.lblRunForwardCW);
            this.panel1.Controls.Add(this.lblStartReverseCCW);
            this.panel1.Controls.Add(this.lblStartForwardCW);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblRunReverseCCW
            // 
            resources.ApplyResources(this.lblRunReverseCCW, "lblRunReverseCCW");
            this.lblRunReverseCCW.Name = "lblRunReverseCCW";
            // 
            // lblRunForwardCW
            // 
            resources.ApplyResources(this.lblRunForwardCW, "lblRunForwardCW");
            this.lblRunForwardCW.Name = "lblRunForwardCW";
            // 
            // lblStartReverseCCW
            // 
            resources.ApplyResources(this.lblStartReverseCCW, "lblStartReverseCCW");
            this.lblStartReverseCCW.Name = "lblStartReverseCCW";
            // 
            // lblStartForwardCW
            // 
            resources.ApplyResources(this.lblStartForwardCW, "lblStartForwardCW");
            this.lblStartForwardCW.Name = "lblStartForwardCW";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl_282B_1
            // 
            this.parameterControl_282B_1.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = Lanrovel.Gui.EditControls.LayoutOption.EditFieldFillFineCompact;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pictureBoxInfo0x2321Sub3);
            this.panelTop.Controls.Add(this.pictureBoxInfo0x2321Sub2);
            this.panelTop.Controls.Add(this.pictureBoxInfo0x2321Sub1);
            this.panelTop.Controls.Add(this.parameterDialogLabel1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.labelText1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.parameterControl_2321_001);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_2322_001);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            this.panelTop.Controls.Add(this.labelText3);
            this.panelTop.Controls.Add(this.parameterControl_2321_002);
            this.panelTop.Controls.Add(this.parameterControl_2322_002);
            this.panelTop.Controls.Add(this.parameterControl_2322_003);
            this.panelTop.Controls.Add(this.parameterControl_2323_000);
            this.panelTop.Controls.Add(this.parameterControl_2321_003);
            this.panelTop.Controls.Add(this.modbusDipSwitchControl);
            this.panelTop.Controls.Add(this.labelText5);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // pictureBoxInfo0x2321Sub3
            // 
            resources.ApplyResources(this.pictureBoxInfo0x2321Sub3, "pictureBoxInfo0x2321Sub3");
            this.pictureBoxInfo0x2321Sub3.Name = "pictureBoxInfo0x2321Sub3";
            this.pictureBoxInfo0x2321Sub3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxInfo0x2321Sub3, resources.GetString("pictureBoxInfo0x2321Sub3.ToolTip"));
            // 
            // pictureBoxInfo0x2321Sub2
            // 
            resources.ApplyResources(this.pictureBoxInfo0x2321Sub2, "pictureBoxInfo0x2321Sub2");
            this.pictureBoxInfo0x2321Sub2.Name = "pictureBoxInfo0x2321Sub2";
            this.pictureBoxInfo0x2321Sub2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxInfo0x2321Sub2, resources.GetString("pictureBoxInfo0x2321Sub2.ToolTip"));
            // 
            // pictureBoxInfo0x2321Sub1
            // 
            resources.ApplyResources(this.pictureBoxInfo0x2321Sub1, "pictureBoxInfo0x2321Sub1");
            this.pictureBoxInfo0x2321Sub1.Name = "pictureBoxInfo0x2321Sub1";
            this.pictureBoxInfo0x2321Sub1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxInfo0x2321Sub1, resources.GetString("pictureBoxInfo0x2321Sub1.ToolTip"));
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // ModbusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForExpandablePanels);
            this.Controls.Add(this.panelTop);
            this.Name = "ModbusControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelForExpandablePanels, 0);
            this.panelForExpandablePanels.ResumeLayout(false);
            this.expandablePanelFieldbusCustomWords.ResumeLayout(false);
            this.expandablePanelDataMapping.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.PerformLayout();
            this.expandablePanelCommunicationMonitoring.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2321Sub3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2321Sub2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2321Sub1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
