/*
 * Shows and edits a device's Modbus TCP fieldbus parameters as one page made of a top panel and
 * several expandable panels. The designer code binds most parameter controls to the inherited
 * parameterMonitorComponent. The one exception is the mapping-table header control, which uses its
 * own data-mapping monitor. Initialize wires in the device-dependent parts: the custom words
 * control, the services, label texts and the alarm suppression panel. OnShow, OnHide and the
 * shared expand handler then start and stop the data-mapping and custom-words monitors to match
 * which panels are open. Two value components feed handlers that set the diagnosis LEDs, and
 * Dispose detaches the write-protection subscription made in Initialize.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;
using DorsaVo;
using Resource = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.ModbusTcp
{
    /// <summary>
    /// Modbus TCP
    /// </summary>
    public class ModbusTcpControl : ParameterDialogBase
    {
        /// <summary>
        /// Assigned only when SystemManager is initialized; both the alarm suppression setup and
        /// the mapping edit dialog read parameters through it.
        /// </summary>
        private IParameterManager parameterManager;

        /// <summary>
        /// Created in Initialize rather than by the designer, so OnHide and the expand handler,
        /// which use its monitor, depend on Initialize having run first.
        /// </summary>
        private FieldbusCustomWordsControl fieldbusCustomWordsControl;

        private IContainer components;

        private Panel panelTop;

        private Panel panel1;

        private Label lblRunReverseCCW;

        private Label lblRunForwardCW;

        private Label lblStartReverseCCW;

        private Label lblStartForwardCW;

        private Label label1;

        private PictureBox pictureBoxWarning;

        private ParameterControl parameterControl_282B_1;

        private ParameterControl parameterControl_2631_37;

        private ParameterControl parCtrl23B3Sub0;

        private ParameterControl parCtrl23B1Sub5;

        private ParameterControl parCtrl23B2Sub5;

        private ParameterControl parCtrl23B1Sub1;

        private ParameterControl parCtrl23B2Sub3;

        private ParameterControl parCtrl23B1Sub2;

        private ParameterControl parCtrl23B2Sub2;

        private ParameterControl parCtrl23B1Sub3;

        private ParameterControl parCtrl23B2Sub1;

        private GuiToolbox.ExpandablePanel expandablePanelFaultReaction;

        private ParameterControl parCtrl2859Sub3;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabel2;

        private GuiToolbox.ExpandablePanel expandablePanelDataMapping;

        private Button buttonDataMappingEdit;

        private ParameterControl parameterControl_232D_000;

        private Label labelText9;

        private GuiToolbox.ExpandablePanel expandablePanelFieldbusCustomWords;

        private Panel panelContainerFieldbusCustomWords;

        /// <summary>
        /// A monitor separate from the inherited one, bound only to parameterControl_232D_000, so
        /// that control is polled only while the data mapping panel is open.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentDataMapping;

        private ParameterControl parCtrl23B6Sub1;

        private ParameterControl parameterControl0x23B5Sub2;

        private ParameterControl parameterControl0x23B4Sub2;

        private ParameterControl parameterControl0x23B1Sub11;

        private ParameterControl parameterControl0x23B0Sub0;

        private ParameterControl parameterControl0x23B5Sub1;

        private ParameterControl parameterControl0x23B4Sub1;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabel5;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabel3;

        private ParameterControl parameterControl0x23B1Sub6;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabel8;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabel7;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabelInvalidConfig;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabelStackInitializationError;

        private ParameterControl parCtrl2859Sub7;

        private ParameterControl parCtrl23B1Sub10;

        private ParameterControl parCtrl2859Sub9;

        private ParameterControl parCtrl23B6Sub2;

        private ParameterControl parCtrl23B6Sub5;

        private ParameterControl parCtrl2859Sub8;

        private ParameterControl parCtrl2859Sub4;

        private GuiToolbox.ExpandablePanel expandablePanelDiagnosis;

        /// <summary>
        /// Has no ParameterId; its state is set only by the I23B9:0 result handler.
        /// </summary>
        private LedControl ledControl_23B9Sub0;

        /// <summary>
        /// Has no ParameterId; its state is set only by the I23B8:0 result handler.
        /// </summary>
        private LedControl ledControl_23B8Sub0;

        /// <summary>
        /// Watches I23B8:0 on the inherited monitor and raises the notifications that drive
        /// ledControl_23B8Sub0.
        /// </summary>
        private ParameterValueComponent parameterValueComponentI23B8Sub0;

        /// <summary>
        /// Watches I23B9:0 on the inherited monitor and raises the notifications that drive
        /// ledControl_23B9Sub0.
        /// </summary>
        private ParameterValueComponent parameterValueComponentI23B9Sub0;

        private GuiToolbox.ParameterDialogLabel parameterDialogLabel4;

        private ParameterControl parameterControl3;

        private ParameterControl parameterControl4;

        private ParameterControl parameterControl5;

        private ParameterControl parameterControl6;

        private ParameterControl parameterControl1;

        private ParameterControl parameterControl2;

        /// <summary>
        /// Bound to I23B3:0, the same parameter that parCtrl23B3Sub0 shows, so both display one
        /// value.
        /// </summary>
        private Toolbox.RotarySwitchControl rotarySwitchControl_23B3;

        /// <summary>
        /// Set to null in Dispose, which is why OnShow and OnHide test it before use.
        /// </summary>
        private ModbusMappingTableControl modbusMappingTableControl;

        private GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;

        /// <summary>
        /// Initialized only when the device offers the suppression mask and an error list;
        /// otherwise its panel is hidden.
        /// </summary>
        private AlarmSuppressionControl AlarmSuppressionControl;

        /// <summary>
        /// Read once in Initialize to disable the edit button in view-only mode.
        /// </summary>
        private IApplicationLogic ApplicationLogic { get; set; }

        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        /// <summary>
        /// Builds only the designer layout; no device data is touched until Initialize supplies the
        /// device.
        /// </summary>
        public ModbusTcpControl()
        {
            this.InitializeComponent();
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            // Runs first because the steps below read base.ParameterDialogContainer and
            // base.Device, which this call sets up.
            base.Initialize(device, description, container);

            // The custom words control is built at runtime because it needs the device and
            // container, which are not known when the designer code runs.
            this.fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
            this.fieldbusCustomWordsControl.Initialize(device, base.ParameterDialogContainer);
            this.panelContainerFieldbusCustomWords.Controls.Add(this.fieldbusCustomWordsControl);
            // Docked to the top of its container panel, so the control keeps its own height and
            // takes the panel's width.
            this.fieldbusCustomWordsControl.Dock = DockStyle.Top;

            if (Lanrovel.Engineering.SystemManager.IsInitialized)
            {
                this.parameterManager = Lanrovel.Engineering.SystemManager.GetService<IParameterManager>();
                this.WriteAccessProtectionManager =
                    Lanrovel.Engineering.SystemManager.GetService<IWriteAccessProtectionManager>();
            }

            // The monitor must know the device before the expand handler first calls Start on it.
            this.parameterMonitorComponentDataMapping.Initialize(device);
            this.ApplicationLogic = Lanrovel.Engineering.SystemManager.GetService<IApplicationLogic>();
            if (this.ApplicationLogic != null && this.ApplicationLogic.IsViewOnlyModeActive)
            {
                this.buttonDataMappingEdit.Enabled = false;
            }

            // WriteAccessProtectionManager is only assigned when SystemManager is initialized, so
            // this subscription throws if that service is unavailable; Dispose unsubscribes it
            // again.
            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged +=
                this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

            // Both panels start collapsed so that their monitors stay stopped until the user opens
            // them.
            this.expandablePanelDataMapping.IsExpanded = false;
            this.expandablePanelFieldbusCustomWords.IsExpanded = false;

            // initialize display names of labels
            this.lblStartForwardCW.Text =
                Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 6)) + ", ";
            this.lblStartReverseCCW.Text =
                Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 7)) + ", ";
            this.lblRunForwardCW.Text =
                Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 8)) + ", ";
            // Only this last label lacks the trailing ", ", so the four labels side by side read
            // as one list such as "A, B, C, D".
            this.lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 9));

            // initialize header texts
            this.parameterDialogLabelInvalidConfig.Text =
                Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(10329, 3));
            // Like the run labels, these header texts come from the device's parameter display
            // names rather than from the designer resources.
            this.parameterDialogLabelStackInitializationError.Text =
                Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(10329, 4));

            // Runs last because it needs parameterManager, which is assigned above.
            this.InitializeAlarmSuppressionPanel(device);
        }

        private void InitializeAlarmSuppressionPanel(IDevice device)
        {
            // parameterManager is null unless SystemManager was initialized in Initialize, so this
            // call relies on that service being present.
            IParameter suppressionMask =
                this.parameterManager.GetParameter(device, new IndexId(10332, 1)); // Alarm / error suppression
            // The list may be null; the check below treats null the same as an empty list.
            IEnumerable<LXDError> errors = new ErrorListRetriever(device).GetErrorList();

            // Any() enumerates the error list once more; the panel is shown only when the device
            // has both the suppression mask parameter and at least one error to list.
            bool isErrorListAvailable = errors != null && errors.Any();
            if (suppressionMask != null && isErrorListAvailable)
            {
                this.expandablePanelAlarmSuppression.IsExpanded = false;

                // The same enumerable that passed the Any() test is handed on, so the control
                // enumerates it again.
                this.AlarmSuppressionControl.Initialize(device, errors);
            }
            else
            {
                // Without a mask parameter or any errors, the whole alarm suppression panel is
                // hidden and AlarmSuppressionControl is never initialized.
                this.expandablePanelAlarmSuppression.Hide();
            }
        }

        /// <summary>
        /// Subscribed in Initialize and removed in Dispose.
        /// </summary>
        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender,
            DeviceEventArgs deviceEventArgs)
        {
            // The protection manager raises this event for every device, so changes to other
            // devices must not touch this page's edit button.
            if (!ReferenceEquals(deviceEventArgs.Device, base.Device))
            {
                return;
            }

            // The edit button is re-enabled only when the device is NotProtected; this handler
            // does not check view-only mode, so a protection change can enable the button again
            // after Initialize disabled it.
            this.buttonDataMappingEdit.Enabled =
                this.WriteAccessProtectionManager.GetWriteAccessProtectionState(base.Device) ==
                WriteProtectionState.NotProtected;
        }

        public override void OnShow()
        {
            base.OnShow();
            if (this.modbusMappingTableControl != null)
            {
                // The table is told it is shown before the expand handler below may re-initialize
                // it.
                this.modbusMappingTableControl.OnShow();
            }

            // Expanded state may have changed while the page was hidden and OnHide stopped both
            // monitors, so the expand handler is replayed here to restart exactly the monitors of
            // the panels that are open.
            this.expandablePanel_ExpandedChanged(null, new EventArgs());
        }

        public override void OnHide()
        {
            // The base class handles its own state first; this method then stops the monitors
            // owned by this page.
            base.OnHide();

            if (this.modbusMappingTableControl != null)
            {
                this.modbusMappingTableControl.OnHide();
            }

            // Both monitors are stopped regardless of panel state; OnShow restarts only the ones
            // whose panels are expanded.
            this.parameterMonitorComponentDataMapping.Stop();
            // This needs the custom words control created in Initialize; OnHide before Initialize
            // would meet a null field.
            this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
        }

        private void expandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            // Both expandable panels share this handler, and it is also called from OnShow with a
            // null sender, so it reads the state of both panels instead of relying on the sender.
            if (this.expandablePanelDataMapping.IsExpanded)
            {
                // The monitor is started before the table reloads, so the header control bound to
                // it is updated while the table is shown.
                this.parameterMonitorComponentDataMapping.Start();

                // The mapping table is initialized again on every expand and every show, so it
                // reloads from the device each time rather than keeping an earlier state.
                this.modbusMappingTableControl.Initialize(base.Device, new IndexId(9148, 1), new IndexId(9147, 1));
            }
            else
            {
                this.parameterMonitorComponentDataMapping.Stop();
            }

            if (this.expandablePanelFieldbusCustomWords.IsExpanded)
            {
                // The custom words control polls only while its panel is open, mirroring the data
                // mapping monitor above.
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        private void buttonDataMappingEdit_Click(object sender, EventArgs e)
        {
            // A new form is created on each click, so no dialog state carries over between edits.
            var form = new ParameterSelectionForm();

            List<IParameter> parameters = new List<IParameter>();
            // Only parameters flagged for either transfer direction, AppToDev or DevToApp, are
            // offered for mapping.
            foreach (var parameter in this.parameterManager.GetParameters(base.Device))
            {
                // Each flag is tested by masking, so a parameter with only DevToApp set qualifies.
                // A parameter with both flags set is still added once, because both tests sit in
                // one condition.
                if ((parameter.Attributes & ParameterAttributes.AppToDev) == ParameterAttributes.AppToDev ||
                    (parameter.Attributes & ParameterAttributes.DevToApp) == ParameterAttributes.DevToApp)

                {
                    parameters.Add(parameter);
                }
            }

            // The selection starts from every device parameter that passed the transfer-direction
            // filter.
            form.Initialize(base.Device, ParameterList.SelectableList, parameters,
                Resource.FieldbusModbus, false, false, false);
            // The dialog starts from the current mapping so the user edits it rather than starting
            // from an empty list.
            form.ParameterConfiguration = this.modbusMappingTableControl.MappedParameters;

            // On cancel the method returns before Dispose, so the mapping is left unchanged.
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The edited mapping replaces the old one in full and the table is refreshed so it
            // shows the new entries.
            this.modbusMappingTableControl.MappedParameters = form.ParameterConfiguration;
            // Only the OK path reaches this Dispose.
            form.Dispose();
            form = null;

            // Assigning MappedParameters alone is followed by an explicit refresh so the table
            // redraws the new list.
            this.modbusMappingTableControl.RefreshData();
        }

        /// <summary>
        /// Sets the control-source LED from each notified value of I23B8:0.
        /// </summary>
        private void parameterValueComponentI23B8Sub0_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            // Notifications without a result or value leave the LED as it was; only an unverified
            // value turns it off.
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            // An unverified value turns the LED off so the last state is not kept on stale data.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                this.ledControl_23B8Sub0.LedState = false;
                return;
            }

            // The invariant culture makes a textual value convert the same way regardless of the
            // user's locale. For example, 3 gives 3 and lights the LED.
            int actualControlSource = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // Control sources 2, 3 and 4 light the LED; every other value, for example 1, turns it
            // off.
            if ((actualControlSource == 2) || (actualControlSource == 3) || (actualControlSource == 4))
            {
                this.ledControl_23B8Sub0.LedState = true;
                return;
            }

            this.ledControl_23B8Sub0.LedState = false;
        }

        /// <summary>
        /// Mirrors the I23B8:0 handler for the setpoint-source LED. Missing results or values leave
        /// the LED unchanged, and an unverified value turns it off.
        /// </summary>
        private void parameterValueComponentI23B9Sub0_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                this.ledControl_23B9Sub0.LedState = false;
                return;
            }

            // For example, 0 or 4 lights the LED, while 1 or 5 falls through to the off state
            // below.
            int actualSetpointSource = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // Setpoint sources 0, 2, 3 and 4 light the LED; unlike the control source LED, 0 is
            // included here.
            switch (actualSetpointSource)
            {
                case 0:
                case 2:
                case 3:
                case 4:
                    this.ledControl_23B9Sub0.LedState = true;
                    return;
            }

            // Reached for every value not listed in the switch.
            this.ledControl_23B9Sub0.LedState = false;
        }

        /// <summary>
        /// Release of all resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only when components exists, which InitializeComponent always creates,
            // so the event unsubscription and table disposal happen on every managed dispose.
            if (disposing && (components != null))
            {
                // Removes the same handler that Initialize attached, so the manager no longer
                // holds this disposed page through its event.
                this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -=
                    this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

                // The mapping table is disposed and nulled so that OnShow and OnHide skip it if
                // they are called after disposal.
                if (this.modbusMappingTableControl != null)
                {
                    this.modbusMappingTableControl.Dispose();
                    this.modbusMappingTableControl = null;
                }

                // Also disposes the components created with this container, such as the
                // data-mapping monitor and both value components.
                components.Dispose();
            }

            // Called whether or not disposing is true, so the base class always runs its own
            // cleanup.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModbusTcpControl));
            this.panelTop = new System.Windows.Forms.Panel();
            this.rotarySwitchControl_23B3 = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox.RotarySwitchControl();
            this.parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl0x23B5Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23B4Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23B1Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23B0Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23B5Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23B4Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl0x23B1Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRunReverseCCW = new System.Windows.Forms.Label();
            this.lblRunForwardCW = new System.Windows.Forms.Label();
            this.lblStartReverseCCW = new System.Windows.Forms.Label();
            this.lblStartForwardCW = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B3Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B1Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B2Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B1Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B2Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B1Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B2Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B1Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B2Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelFaultReaction = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterDialogLabel8 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel7 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelInvalidConfig = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelStackInitializationError = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parCtrl2859Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B1Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B6Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B6Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23B6Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.expandablePanelDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.modbusMappingTableControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus.ModbusMappingTableControl();
            this.buttonDataMappingEdit = new System.Windows.Forms.Button();
            this.parameterControl_232D_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentDataMapping = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.labelText9 = new System.Windows.Forms.Label();
            this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
            this.expandablePanelDiagnosis = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl_23B9Sub0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl_23B8Sub0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponentI23B8Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentI23B9Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelAlarmSuppression = new GuiToolbox.ExpandablePanel();
            this.AlarmSuppressionControl = new Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.expandablePanelFaultReaction.SuspendLayout();
            this.expandablePanelDataMapping.SuspendLayout();
            this.expandablePanelFieldbusCustomWords.SuspendLayout();
            this.expandablePanelDiagnosis.SuspendLayout();
            this.expandablePanelAlarmSuppression.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.rotarySwitchControl_23B3);
            this.panelTop.Controls.Add(this.parameterDialogLabel4);
            this.panelTop.Controls.Add(this.parameterControl0x23B5Sub2);
            this.panelTop.Controls.Add(this.parameterControl0x23B4Sub2);
            this.panelTop.Controls.Add(this.parameterControl0x23B1Sub11);
            this.panelTop.Controls.Add(this.parameterControl0x23B0Sub0);
            this.panelTop.Controls.Add(this.parameterControl0x23B5Sub1);
            this.panelTop.Controls.Add(this.parameterControl0x23B4Sub1);
            this.panelTop.Controls.Add(this.parameterDialogLabel5);
            this.panelTop.Controls.Add(this.parameterDialogLabel3);
            this.panelTop.Controls.Add(this.parameterControl0x23B1Sub6);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
            this.panelTop.Controls.Add(this.parCtrl23B3Sub0);
            this.panelTop.Controls.Add(this.parCtrl23B1Sub5);
            this.panelTop.Controls.Add(this.parCtrl23B2Sub5);
            this.panelTop.Controls.Add(this.parCtrl23B1Sub1);
            this.panelTop.Controls.Add(this.parCtrl23B2Sub3);
            this.panelTop.Controls.Add(this.parCtrl23B1Sub2);
            this.panelTop.Controls.Add(this.parCtrl23B2Sub2);
            this.panelTop.Controls.Add(this.parCtrl23B1Sub3);
            this.panelTop.Controls.Add(this.parCtrl23B2Sub1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // rotarySwitchControl_23B3
            // 
            resources.ApplyResources(this.rotarySwitchControl_23B3, "rotarySwitchControl_23B3");
            this.rotarySwitchControl_23B3.Name = "rotarySwitchControl_23B3";
            this.rotarySwitchControl_23B3.ParameterId = "I23B3:0";
            this.rotarySwitchControl_23B3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel4
            // 
            resources.ApplyResources(this.parameterDialogLabel4, "parameterDialogLabel4");
            this.parameterDialogLabel4.Name = "parameterDialogLabel4";
            // 
            // parameterControl0x23B5Sub2
            // 
            this.parameterControl0x23B5Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x23B5Sub2, "parameterControl0x23B5Sub2");
            this.parameterControl0x23B5Sub2.Name = "parameterControl0x23B5Sub2";
            this.parameterControl0x23B5Sub2.ParameterId = "I23B5:2";
            this.parameterControl0x23B5Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x23B4Sub2
            // 
            this.parameterControl0x23B4Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x23B4Sub2, "parameterControl0x23B4Sub2");
            this.parameterControl0x23B4Sub2.Name = "parameterControl0x23B4Sub2";
            this.parameterControl0x23B4Sub2.ParameterId = "I23B4:2";
            this.parameterControl0x23B4Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x23B1Sub11
            // 
            this.parameterControl0x23B1Sub11.LanrovelLayout = 5;
            resources.ApplyResources(this.parameterControl0x23B1Sub11, "parameterControl0x23B1Sub11");
            this.parameterControl0x23B1Sub11.Name = "parameterControl0x23B1Sub11";
            this.parameterControl0x23B1Sub11.ParameterId = "I23B1:11";
            this.parameterControl0x23B1Sub11.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x23B0Sub0
            // 
            this.parameterControl0x23B0Sub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x23B0Sub0, "parameterControl0x23B0Sub0");
            this.parameterControl0x23B0Sub0.Name = "parameterControl0x23B0Sub0";
            this.parameterControl0x23B0Sub0.ParameterId = "I23B0:0";
            this.parameterControl0x23B0Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x23B5Sub1
            // 
            this.parameterControl0x23B5Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x23B5Sub1, "parameterControl0x23B5Sub1");
            this.parameterControl0x23B5Sub1.Name = "parameterControl0x23B5Sub1";
            this.parameterControl0x23B5Sub1.ParameterId = "I23B5:1";
            this.parameterControl0x23B5Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x23B4Sub1
            // 
            this.parameterControl0x23B4Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x23B4Sub1, "parameterControl0x23B4Sub1");
            this.parameterControl0x23B4Sub1.Name = "parameterControl0x23B4Sub1";
            this.parameterControl0x23B4Sub1.ParameterId = "I23B4:1";
            this.parameterControl0x23B4Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel5
            // 
            resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
            this.parameterDialogLabel5.Name = "parameterDialogLabel5";
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parameterControl0x23B1Sub6
            // 
            this.parameterControl0x23B1Sub6.LanrovelLayout = 5;
            resources.ApplyResources(this.parameterControl0x23B1Sub6, "parameterControl0x23B1Sub6");
            this.parameterControl0x23B1Sub6.Name = "parameterControl0x23B1Sub6";
            this.parameterControl0x23B1Sub6.ParameterId = "I23B1:6";
            this.parameterControl0x23B1Sub6.ParameterMonitor = this.parameterMonitorComponent;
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
            this.pictureBoxWarning.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl_282B_1
            // 
            this.parameterControl_282B_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B3Sub0
            // 
            this.parCtrl23B3Sub0.LanrovelLayout = 5;
            resources.ApplyResources(this.parCtrl23B3Sub0, "parCtrl23B3Sub0");
            this.parCtrl23B3Sub0.Name = "parCtrl23B3Sub0";
            this.parCtrl23B3Sub0.ParameterId = "I23B3:0";
            this.parCtrl23B3Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B1Sub5
            // 
            this.parCtrl23B1Sub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B1Sub5, "parCtrl23B1Sub5");
            this.parCtrl23B1Sub5.Name = "parCtrl23B1Sub5";
            this.parCtrl23B1Sub5.ParameterId = "I23B1:5";
            this.parCtrl23B1Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B2Sub5
            // 
            this.parCtrl23B2Sub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B2Sub5, "parCtrl23B2Sub5");
            this.parCtrl23B2Sub5.Name = "parCtrl23B2Sub5";
            this.parCtrl23B2Sub5.ParameterId = "I23B2:5";
            this.parCtrl23B2Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B1Sub1
            // 
            this.parCtrl23B1Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B1Sub1, "parCtrl23B1Sub1");
            this.parCtrl23B1Sub1.Name = "parCtrl23B1Sub1";
            this.parCtrl23B1Sub1.ParameterId = "I23B1:1";
            this.parCtrl23B1Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B2Sub3
            // 
            this.parCtrl23B2Sub3.AllowEdit = false;
            this.parCtrl23B2Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B2Sub3, "parCtrl23B2Sub3");
            this.parCtrl23B2Sub3.Name = "parCtrl23B2Sub3";
            this.parCtrl23B2Sub3.ParameterId = "I23B2:3";
            this.parCtrl23B2Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B1Sub2
            // 
            this.parCtrl23B1Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B1Sub2, "parCtrl23B1Sub2");
            this.parCtrl23B1Sub2.Name = "parCtrl23B1Sub2";
            this.parCtrl23B1Sub2.ParameterId = "I23B1:2";
            this.parCtrl23B1Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B2Sub2
            // 
            this.parCtrl23B2Sub2.AllowEdit = false;
            this.parCtrl23B2Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B2Sub2, "parCtrl23B2Sub2");
            this.parCtrl23B2Sub2.Name = "parCtrl23B2Sub2";
            this.parCtrl23B2Sub2.ParameterId = "I23B2:2";
            this.parCtrl23B2Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B1Sub3
            // 
            this.parCtrl23B1Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B1Sub3, "parCtrl23B1Sub3");
            this.parCtrl23B1Sub3.Name = "parCtrl23B1Sub3";
            this.parCtrl23B1Sub3.ParameterId = "I23B1:3";
            this.parCtrl23B1Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B2Sub1
            // 
            this.parCtrl23B2Sub1.AllowEdit = false;
            this.parCtrl23B2Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl23B2Sub1, "parCtrl23B2Sub1");
            this.parCtrl23B2Sub1.Name = "parCtrl23B2Sub1";
            this.parCtrl23B2Sub1.ParameterId = "I23B2:1";
            this.parCtrl23B2Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelFaultReaction
            // 
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabel8);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabel7);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabelInvalidConfig);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabelStackInitializationError);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub7);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl23B1Sub10);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub9);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl23B6Sub2);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl23B6Sub5);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub8);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub4);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl23B6Sub1);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub3);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabel2);
            resources.ApplyResources(this.expandablePanelFaultReaction, "expandablePanelFaultReaction");
            this.expandablePanelFaultReaction.ExpandedHeight = 265;
            this.expandablePanelFaultReaction.Name = "expandablePanelFaultReaction";
            // 
            // parameterDialogLabel8
            // 
            resources.ApplyResources(this.parameterDialogLabel8, "parameterDialogLabel8");
            this.parameterDialogLabel8.Name = "parameterDialogLabel8";
            // 
            // parameterDialogLabel7
            // 
            resources.ApplyResources(this.parameterDialogLabel7, "parameterDialogLabel7");
            this.parameterDialogLabel7.Name = "parameterDialogLabel7";
            // 
            // parameterDialogLabelInvalidConfig
            // 
            resources.ApplyResources(this.parameterDialogLabelInvalidConfig, "parameterDialogLabelInvalidConfig");
            this.parameterDialogLabelInvalidConfig.Name = "parameterDialogLabelInvalidConfig";
            // 
            // parameterDialogLabelStackInitializationError
            // 
            resources.ApplyResources(this.parameterDialogLabelStackInitializationError, "parameterDialogLabelStackInitializationError");
            this.parameterDialogLabelStackInitializationError.Name = "parameterDialogLabelStackInitializationError";
            // 
            // parCtrl2859Sub7
            // 
            this.parCtrl2859Sub7.LanrovelLayout = 0;
            resources.ApplyResources(this.parCtrl2859Sub7, "parCtrl2859Sub7");
            this.parCtrl2859Sub7.Name = "parCtrl2859Sub7";
            this.parCtrl2859Sub7.ParameterId = "I2859:7";
            this.parCtrl2859Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B1Sub10
            // 
            this.parCtrl23B1Sub10.LanrovelLayout = 7;
            resources.ApplyResources(this.parCtrl23B1Sub10, "parCtrl23B1Sub10");
            this.parCtrl23B1Sub10.Name = "parCtrl23B1Sub10";
            this.parCtrl23B1Sub10.ParameterId = "I23B1:10";
            this.parCtrl23B1Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub9
            // 
            this.parCtrl2859Sub9.LanrovelLayout = 0;
            resources.ApplyResources(this.parCtrl2859Sub9, "parCtrl2859Sub9");
            this.parCtrl2859Sub9.Name = "parCtrl2859Sub9";
            this.parCtrl2859Sub9.ParameterId = "I2859:9";
            this.parCtrl2859Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B6Sub2
            // 
            this.parCtrl23B6Sub2.LanrovelLayout = 7;
            resources.ApplyResources(this.parCtrl23B6Sub2, "parCtrl23B6Sub2");
            this.parCtrl23B6Sub2.Name = "parCtrl23B6Sub2";
            this.parCtrl23B6Sub2.ParameterId = "I23B6:2";
            this.parCtrl23B6Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B6Sub5
            // 
            this.parCtrl23B6Sub5.LanrovelLayout = 7;
            resources.ApplyResources(this.parCtrl23B6Sub5, "parCtrl23B6Sub5");
            this.parCtrl23B6Sub5.Name = "parCtrl23B6Sub5";
            this.parCtrl23B6Sub5.ParameterId = "I23B6:5";
            this.parCtrl23B6Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub8
            // 
            this.parCtrl2859Sub8.LanrovelLayout = 0;
            resources.ApplyResources(this.parCtrl2859Sub8, "parCtrl2859Sub8");
            this.parCtrl2859Sub8.Name = "parCtrl2859Sub8";
            this.parCtrl2859Sub8.ParameterId = "I2859:8";
            this.parCtrl2859Sub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub4
            // 
            this.parCtrl2859Sub4.LanrovelLayout = 0;
            resources.ApplyResources(this.parCtrl2859Sub4, "parCtrl2859Sub4");
            this.parCtrl2859Sub4.Name = "parCtrl2859Sub4";
            this.parCtrl2859Sub4.ParameterId = "I2859:4";
            this.parCtrl2859Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23B6Sub1
            // 
            this.parCtrl23B6Sub1.LanrovelLayout = 7;
            resources.ApplyResources(this.parCtrl23B6Sub1, "parCtrl23B6Sub1");
            this.parCtrl23B6Sub1.Name = "parCtrl23B6Sub1";
            this.parCtrl23B6Sub1.ParameterId = "I23B6:1";
            this.parCtrl23B6Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub3
            // 
            this.parCtrl2859Sub3.LanrovelLayout = 0;
            resources.ApplyResources(this.parCtrl2859Sub3, "parCtrl2859Sub3");
            this.parCtrl2859Sub3.Name = "parCtrl2859Sub3";
            this.parCtrl2859Sub3.ParameterId = "I2859:3";
            this.parCtrl2859Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // expandablePanelDataMapping
            // 
            this.expandablePanelDataMapping.Controls.Add(this.modbusMappingTableControl);
            this.expandablePanelDataMapping.Controls.Add(this.buttonDataMappingEdit);
            this.expandablePanelDataMapping.Controls.Add(this.parameterControl_232D_000);
            this.expandablePanelDataMapping.Controls.Add(this.labelText9);
            resources.ApplyResources(this.expandablePanelDataMapping, "expandablePanelDataMapping");
            this.expandablePanelDataMapping.ExpandedHeight = 761;
            this.expandablePanelDataMapping.Name = "expandablePanelDataMapping";
            this.expandablePanelDataMapping.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // modbusMappingTableControl
            // 
            resources.ApplyResources(this.modbusMappingTableControl, "modbusMappingTableControl");
            this.modbusMappingTableControl.Name = "modbusMappingTableControl";
            // 
            // buttonDataMappingEdit
            // 
            resources.ApplyResources(this.buttonDataMappingEdit, "buttonDataMappingEdit");
            this.buttonDataMappingEdit.Name = "buttonDataMappingEdit";
            this.buttonDataMappingEdit.UseVisualStyleBackColor = true;
            this.buttonDataMappingEdit.Click += new System.EventHandler(this.buttonDataMappingEdit_Click);
            // 
            // parameterControl_232D_000
            // 
            this.parameterControl_232D_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_232D_000, "parameterControl_232D_000");
            this.parameterControl_232D_000.Name = "parameterControl_232D_000";
            this.parameterControl_232D_000.ParameterId = "I232D:0";
            this.parameterControl_232D_000.ParameterMonitor = this.parameterMonitorComponentDataMapping;
            // 
            // labelText9
            // 
            resources.ApplyResources(this.labelText9, "labelText9");
            this.labelText9.Name = "labelText9";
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
            // expandablePanelDiagnosis
            // 
            this.expandablePanelDiagnosis.Controls.Add(this.parameterControl3);
            this.expandablePanelDiagnosis.Controls.Add(this.parameterControl4);
            this.expandablePanelDiagnosis.Controls.Add(this.parameterControl5);
            this.expandablePanelDiagnosis.Controls.Add(this.parameterControl6);
            this.expandablePanelDiagnosis.Controls.Add(this.parameterControl1);
            this.expandablePanelDiagnosis.Controls.Add(this.parameterControl2);
            this.expandablePanelDiagnosis.Controls.Add(this.ledControl_23B9Sub0);
            this.expandablePanelDiagnosis.Controls.Add(this.ledControl_23B8Sub0);
            resources.ApplyResources(this.expandablePanelDiagnosis, "expandablePanelDiagnosis");
            this.expandablePanelDiagnosis.ExpandedHeight = 180;
            this.expandablePanelDiagnosis.Name = "expandablePanelDiagnosis";
            // 
            // parameterControl3
            // 
            this.parameterControl3.AllowEdit = false;
            this.parameterControl3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I23B8:0";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl4
            // 
            this.parameterControl4.AllowEdit = false;
            this.parameterControl4.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I23B9:0";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl5
            // 
            this.parameterControl5.AllowEdit = false;
            resources.ApplyResources(this.parameterControl5, "parameterControl5");
            this.parameterControl5.Name = "parameterControl5";
            this.parameterControl5.ParameterId = "I23BA:5";
            this.parameterControl5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl6
            // 
            this.parameterControl6.AllowEdit = false;
            resources.ApplyResources(this.parameterControl6, "parameterControl6");
            this.parameterControl6.Name = "parameterControl6";
            this.parameterControl6.ParameterId = "I23BA:1";
            this.parameterControl6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl1
            // 
            this.parameterControl1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I23BA:3";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl2
            // 
            this.parameterControl2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I23BA:2";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl_23B9Sub0
            // 
            this.ledControl_23B9Sub0.BitExpression = null;
            resources.ApplyResources(this.ledControl_23B9Sub0, "ledControl_23B9Sub0");
            this.ledControl_23B9Sub0.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            this.ledControl_23B9Sub0.Name = "ledControl_23B9Sub0";
            this.ledControl_23B9Sub0.ParameterId = null;
            this.ledControl_23B9Sub0.TextRequired = false;
            // 
            // ledControl_23B8Sub0
            // 
            this.ledControl_23B8Sub0.BitExpression = null;
            resources.ApplyResources(this.ledControl_23B8Sub0, "ledControl_23B8Sub0");
            this.ledControl_23B8Sub0.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            this.ledControl_23B8Sub0.Name = "ledControl_23B8Sub0";
            this.ledControl_23B8Sub0.ParameterId = null;
            this.ledControl_23B8Sub0.TextRequired = false;
            // 
            // parameterValueComponentI23B8Sub0
            // 
            this.parameterValueComponentI23B8Sub0.ParameterId = "I23B8:0";
            this.parameterValueComponentI23B8Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI23B8Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI23B8Sub0_ParameterResultNotified);
            // 
            // parameterValueComponentI23B9Sub0
            // 
            this.parameterValueComponentI23B9Sub0.ParameterId = "I23B9:0";
            this.parameterValueComponentI23B9Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI23B9Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI23B9Sub0_ParameterResultNotified);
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
            // ModbusTcpControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelDiagnosis);
            this.Controls.Add(this.expandablePanelFieldbusCustomWords);
            this.Controls.Add(this.expandablePanelDataMapping);
            this.Controls.Add(this.expandablePanelAlarmSuppression);
            this.Controls.Add(this.expandablePanelFaultReaction);
            this.Controls.Add(this.panelTop);
            this.Name = "ModbusTcpControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.expandablePanelFaultReaction, 0);
            this.Controls.SetChildIndex(this.expandablePanelAlarmSuppression, 0);
            this.Controls.SetChildIndex(this.expandablePanelDataMapping, 0);
            this.Controls.SetChildIndex(this.expandablePanelFieldbusCustomWords, 0);
            this.Controls.SetChildIndex(this.expandablePanelDiagnosis, 0);
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.expandablePanelFaultReaction.ResumeLayout(false);
            this.expandablePanelDataMapping.ResumeLayout(false);
            this.expandablePanelFieldbusCustomWords.ResumeLayout(false);
            this.expandablePanelDiagnosis.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
