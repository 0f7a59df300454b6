/*
 * A WinForms user control for one drive channel of a device. It lays out three expandable panels
 * of parameter controls, and each panel is bound to its own parameter monitor. A monitor polls
 * only while its panel is expanded and the page is shown: OnShow, OnHide and the ExpandedChanged
 * handlers start and stop the monitors together. Initialize has to run before OnShow, because it
 * resolves the services, the parameter handles and the connection manager that the rest of the
 * class uses. Each of the two buttons opens a modal progress form with a WorkerInput. Only the
 * current-controller button first checks the cached connection state and reads three drive words
 * that can block the reset.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.AddIn.I700MotorCommissioning.Properties;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;

namespace Lanrovel.AddIn.I700MotorCommissioning.CtrlSettings
{
   
    /// <summary>
    /// Commissioning page showing live current, speed and position controller parameters, with
    /// buttons that reset controller settings from the recently selected motor.
    /// </summary>
    public class CtrlSettingsControl : UserControl
    {
  
        /// <summary>
        /// Resolved in Initialize. It is used to look up the three status parameters, to read them
        /// on each click, and it is passed on in every WorkerInput.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Set in Initialize and used by OnShow, OnHide and the state-change handler, so none of
        /// these can run before Initialize.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached copy of the device's state, refreshed in Initialize, in OnShow and in the change
        /// handler. Only btnInitializeCurrent_Click reads it.
        /// </summary>
        private ConnectionState connectionState;

        private IDevice myDevice;
        /// <summary>
        /// Added to every index this class builds itself, and handed to the three monitors and to
        /// each WorkerInput.
        /// </summary>
        private int myOffset;
        /// <summary>
        /// When null, RefreshButtons keeps both reset buttons disabled.
        /// </summary>
        private IMotorCommissioning myMotorCommissioningStrategy;
        /// <summary>
        /// True only while Initialize is filling in fields. RefreshButtons returns early while it
        /// is set.
        /// </summary>
        private bool updateButtonsLocked;

        /// <summary>
        /// The three handles are resolved once in Initialize at base index plus offset, subindex 0,
        /// and read again on every click of the current reset button.
        /// </summary>
        private IIndexParameter driveStatusWordParameter;
        private UInt16 driveStatusWord;
        private IIndexParameter driveModeSelectionParameter;
        private byte driveModeSelection;
        private IIndexParameter identificationStatusWordParameter;
        private UInt16 identificationStatusWord;

        /// <summary>
        /// Only RecentlySelectedMotor is taken from it, and only at click time, so each reset uses
        /// the selection current at that moment.
        /// </summary>
        private MotorControl relatedMotorControl;

        /// <summary>
        /// Backing field for the lazily resolved ActionManager property.
        /// </summary>
        private IActionManager actionManager;
     
        public CtrlSettingsControl()
        {
            InitializeComponent();

            // Both tooltip objects and buttons are created by InitializeComponent, so this must
            // follow it. The texts come from the resource strings.
            toolTipBtnInitializeCurrent.SetToolTip(btnInitializeCurrent, Resources.ToolTipBtnInitializeCtrlSet);
            toolTipBtnInitializeSpeed.SetToolTip(btnInitializeSpeed, Resources.ToolTipBtnInitializeSpeedControllerCtrlSet);
        }

        /// <summary>
        /// Binds the page to a device and a channel offset. device, offset and the strategy are not
        /// checked here. A null strategy only leaves the buttons disabled.
        /// </summary>
        public void Initialize(IDevice device, int offset, IMotorCommissioning motorCommissioningStrategy, MotorControl motorControl)
        {
            // Rejected here because both reset buttons read RecentlySelectedMotor from it.
            if (motorControl == null)
            {
                throw new ArgumentNullException(nameof(motorControl));
            }

            // Locked so RefreshButtons does nothing until every field it uses is set. The single
            // call at the end then applies the real state.
            updateButtonsLocked = true;

            myDevice = device;
            myOffset = offset;
            myMotorCommissioningStrategy = motorCommissioningStrategy;
            relatedMotorControl = motorControl;

            // Services are looked up on each call to Initialize, not cached across instances.
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

            connectionManager = SystemManager.GetService<IConnectionManager>();
            // Initial state, so the current button's checks work even before OnShow attaches the
            // change handler.
            connectionState = connectionManager.GetConnectionState(myDevice);

            // Each index is shifted by the offset, e.g. offset 0x800 turns 0x6041 into 0x6841. The
            // subindex is always 0.
            driveModeSelectionParameter = indexParameterManager.GetIndexParameter(myDevice,
                0x2825 + myOffset, 0);
            identificationStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice,
                0x2832 + myOffset, 0);
            driveStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice,
                0x6041 + myOffset, 0);

            // Each monitor receives the offset before its Initialize call, so the offset is
            // already in place when Initialize runs.
            parMonCompCurrent.Offset = offset;
            parMonCompCurrent.Initialize(device);
            parMonCompSpeed.Offset = offset;
            parMonCompSpeed.Initialize(device);
            parMonCompPosition.Offset = offset;
            parMonCompPosition.Initialize(device);

            updateButtonsLocked = false;
            RefreshButtons();
        }


        /// <summary>
        /// Starts monitoring for open panels and attaches connection tracking when the tab becomes
        /// visible. Each call must be balanced by OnHide, which detaches the handler.
        /// </summary>
        public void OnShow()
        {
            //Start refreshing current values for expanded (visible) ParameterControls only
            if (panelCurrent.IsExpanded)
            {
                parMonCompCurrent.Start();
            }

            if (panelSpeed.IsExpanded)
            {
                parMonCompSpeed.Start();
            }

            if (panelPosition.IsExpanded)
            {
                parMonCompPosition.Start();
            }

            connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;
            // The handler is attached only while shown, so the state is read again to pick up
            // changes made while hidden.
            connectionState = connectionManager.GetConnectionState(myDevice);
        }

        /// <summary>
        /// Handle behavior when the user switches to another tab.
        /// </summary>
        public void OnHide()
        {
            //Stop refreshing current values for expanded (visible) ParameterControls only
            if (panelCurrent.IsExpanded)
            {
                // Monitors of collapsed panels were already stopped by their ExpandedChanged
                // handler, so only expanded ones need stopping.
                parMonCompCurrent.Stop();
            }

            if (panelSpeed.IsExpanded)
            {
                parMonCompSpeed.Stop();
            }

            if (panelPosition.IsExpanded)
            {
                parMonCompPosition.Stop();
            }

            // After this, connectionState keeps its last value until OnShow reads it again.
            connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;
        }


        /// <summary>
        /// Keeps the current monitor running exactly while its panel is open.
        /// </summary>
        private void panelCurrent_ExpandedChanged(object sender, EventArgs e)
        {
            if (panelCurrent.IsExpanded)
            {
                parMonCompCurrent.Start();
            }
            else
            {
                parMonCompCurrent.Stop();
            }
        }

        /// <summary>
        /// Full controller reset with use case InitializeControllerSettings, guarded by drive
        /// checks when connected.
        /// </summary>
        private void btnInitializeCurrent_Click(object sender, EventArgs e)
        {
            // The drive checks run only while connected. When not connected, the reset starts
            // without them.
            if (ConnectionState.Connected == connectionState)
            {
                #region Check drive status

                // Stays null unless one of the checks below finds a blocking condition. A null
                // value lets the reset go ahead.
                string abortReason = null;

                // All three reads are issued on every connected click, and their results are
                // checked together afterwards.
                IParameterResult driveStatusWordResult = indexParameterManager.Read(driveStatusWordParameter);
                IParameterResult identificationStatusWordResult = indexParameterManager.Read(identificationStatusWordParameter);
                IParameterResult driveModeSelectionResult = indexParameterManager.Read(driveModeSelectionParameter);

                // A failed read of any of the three words cancels the reset without a message.
                if (driveStatusWordResult.HasError || identificationStatusWordResult.HasError || driveModeSelectionResult.HasError)
                {
                    return;
                }

                // Convert.ToByte throws above 255, and the UInt16 conversions throw above 65535 or
                // below zero. Any such failure also cancels silently.
                try
                {
                    // These fields hold only the values from the last click; nothing outside this
                    // handler writes them.
                    driveStatusWord = Convert.ToUInt16(driveStatusWordResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
                    identificationStatusWord = Convert.ToUInt16(identificationStatusWordResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
                    driveModeSelection = Convert.ToByte(driveModeSelectionResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // Conversion failed
                    return;
                }

                // Only all three low bits together count as the blocking drive state, e.g. 0x0027
                // aborts while 0x0003 passes. The checks are exclusive, so only the first matching
                // reason is shown.
                if ((driveStatusWord & 0x0007) == 0x0007)
                {
                    abortReason = Resources.AbortReasonDriveStatus;
                }
                else if ((identificationStatusWord & 0x0002) == 0x0002)
                {
                    // Reached only when the drive status passed. Bit 0x0002 alone decides here,
                    // e.g. 0x0003 aborts.
                    abortReason = Resources.AbortReasonIdentificationRunning;
                }
                else if (driveModeSelection == 5 || driveModeSelection == 6
                         || driveModeSelection == 8 || driveModeSelection ==9 || driveModeSelection == 10)
                {
                    // Modes 5, 6 and 8 to 10 abort; 7 and every other value pass.
                    abortReason = Resources.AbortReasonDriveModeIdentification;
                }

                // Any reason shows a modal message and ends the handler, so no progress form
                // opens.
                if (abortReason != null)
                {
                    AbortMessageForm abortMessageForm = new AbortMessageForm();

                    // Two newlines separate the general message from the specific reason.
                    string abortMessage = Resources.CurrentlyParameterizationCanNotBeDone
                                          + "\n\n" + abortReason;
                    abortMessageForm.SetMessage(abortMessage);

                    // ShowDialog does not dispose the form on close, hence the explicit Dispose.
                    abortMessageForm.ShowDialog();

                    abortMessageForm.Dispose();

                    return;
                }

                #endregion

            }

            // Reached when connected with all checks passed, or when not connected at all.
            ReportWithProgressForm reportWithProgressForm = new ReportWithProgressForm();

            // RecentlySelectedMotor is read here at click time, not in Initialize.
            reportWithProgressForm.Initialize(new WorkerInput
            {
                UseCase = UseCase.InitializeControllerSettings,
                Device = myDevice,
                Offset = myOffset,
                IndexParameterManager = indexParameterManager,
                MotorCommissioningStrategy = myMotorCommissioningStrategy,
                RecentlySelectedMotor = relatedMotorControl.RecentlySelectedMotor
            });
            // Disposed explicitly because ShowDialog leaves the form alive after closing.
            reportWithProgressForm.ShowDialog();
            reportWithProgressForm.Dispose();
        }

        private void btnInitializeCurrent_MouseEnter(object sender, EventArgs e)
        {
            // Toggling Active resets the tooltip so it appears again on each entry, not only the
            // first.
            toolTipBtnInitializeCurrent.Active = false;
            toolTipBtnInitializeCurrent.Active = true;
        }

        /// <summary>
        /// Same start and stop pattern as for the current panel, for the speed monitor.
        /// </summary>
        private void panelSpeed_ExpandedChanged(object sender, EventArgs e)
        {
            if (panelSpeed.IsExpanded)
            {
                parMonCompSpeed.Start();
            }
            else
            {
                parMonCompSpeed.Stop();
            }
        }

        /// <summary>
        /// Speed-controller-only reset (InitializeSpeedControllerOnly). Unlike the current reset,
        /// it runs no connection or drive status check before the progress form opens.
        /// </summary>
        private void btnInitializeSpeed_Click(object sender, EventArgs e)
        {
            ReportWithProgressForm reportWithProgressForm = new ReportWithProgressForm();

            reportWithProgressForm.Initialize(new WorkerInput
            {
                UseCase = UseCase.InitializeSpeedControllerOnly,
                Device = myDevice,
                Offset = myOffset,
                IndexParameterManager = indexParameterManager,
                MotorCommissioningStrategy = myMotorCommissioningStrategy,
                RecentlySelectedMotor = relatedMotorControl.RecentlySelectedMotor
            });
            // Disposed after the modal dialog closes, as in the current reset handler.
            reportWithProgressForm.ShowDialog();
            reportWithProgressForm.Dispose();
        }

        /// <summary>
        /// Same Active toggle as the current button, so this tooltip also shows again on each
        /// entry.
        /// </summary>
        private void btnInitializeSpeed_MouseEnter(object sender, EventArgs e)
        {
            toolTipBtnInitializeSpeed.Active = false;
            toolTipBtnInitializeSpeed.Active = true;
        }


        /// <summary>
        /// Same start and stop pattern, for the position monitor.
        /// </summary>
        private void panelPosition_ExpandedChanged(object sender, EventArgs e)
        {
            if (panelPosition.IsExpanded)
            {
                parMonCompPosition.Start();
            }
            else
            {
                parMonCompPosition.Stop();
            }
        }


        /// <summary>
        /// Called at the end of Initialize and after each connection state change. The execution
        /// level is checked again only at these points.
        /// </summary>
        private void RefreshButtons()
        {
            if (updateButtonsLocked)
            {
                return;
            }

            // Enabled only with a commissioning strategy and the action manager at Normal
            // execution level. Connection state takes no part.
            bool device = (myMotorCommissioningStrategy != null && ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Normal));

            // Both buttons always share the same enabled state.
            btnInitializeCurrent.Enabled = device;
            btnInitializeSpeed.Enabled = device;
        }

        /// <summary>
        /// Reacts on changes of the general connection state of the device.
        /// </summary>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // The event arguments are not checked, so any change event leads to reading the state
            // of myDevice again.
            connectionState = connectionManager.GetConnectionState(myDevice);
            RefreshButtons();
        }

        /// <summary>
        /// Looked up from SystemManager on first access only, then kept in actionManager.
        /// </summary>
        private IActionManager ActionManager
        {
            get
            {
                // Resolved on first use and cached afterwards.
                return actionManager ?? (actionManager = SystemManager.GetService<IActionManager>());
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The parameter monitors and tooltips were created with components, so disposing it
            // releases them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Every parameter control inside a panel is bound to that panel's
        /// monitor, so starting or stopping one monitor covers all controls in the panel. The
        /// expanded heights are 420, 250 and 94 for the current, speed and position panels. Texts
        /// and positions come from ApplyResources. The layout is suspended while the panels are
        /// filled and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlSettingsControl));
            this.parMonCompCurrent = new ParameterMonitorComponent(this.components);
            this.parMonCompSpeed = new ParameterMonitorComponent(this.components);
            this.parMonCompPosition = new ParameterMonitorComponent(this.components);
            this.panelCurrent = new ExpandablePanel();
            this.lblFieldWeakeningController = new Label();
            this.lblFieldController = new Label();
            this.lblVectorFrequencyControl = new Label();
            this.lblLimitations = new Label();
            this.lblCurrentController = new Label();
            this.btnInitializeCurrent = new Button();
            this.parCtrl_2BA3_0_CtrlSet = new ParameterControl();
            this.parCtrl_2B08_2_CtrlSet = new ParameterControl();
            this.parCtrl_2B08_1_CtrlSet = new ParameterControl();
            this.parCtrl_2B05_2_CtrlSet = new ParameterControl();
            this.parCtrl_2B05_1_CtrlSet = new ParameterControl();
            this.parCtrl_29E3_0_CtrlSet = new ParameterControl();
            this.parCtrl_29E0_2_CtrlSet = new ParameterControl();
            this.parCtrl_29E0_1_CtrlSet = new ParameterControl();
            this.parCtrl_29C0_2_CtrlSet = new ParameterControl();
            this.parCtrl_29C0_1_CtrlSet = new ParameterControl();
            this.parCtrl_2943_0_CtrlSet = new ParameterControl();
            this.parCtrl_2942_2_CtrlSet = new ParameterControl();
            this.parCtrl_2942_1_CtrlSet = new ParameterControl();
            this.parCtrl_6073_0_CtrlSet = new ParameterControl();
            this.parCtrl_6080_0_CtrlSet = new ParameterControl();
            this.lblSpeedController = new Label();
            this.btnInitializeSpeed = new Button();
            this.parCtrl_2904_0_CtrlSet = new ParameterControl();
            this.parCtrl_2903_0_CtrlSet = new ParameterControl();
            this.parCtrl_2900_2_CtrlSet = new ParameterControl();
            this.parCtrl_2900_3_CtrlSet = new ParameterControl();
            this.parCtrl_2900_1_CtrlSet = new ParameterControl();
            this.panelSpeed = new ExpandablePanel();
            this.parCtrl_2910_2_Load = new ParameterControl();
            this.parCtrl_2910_3_Load = new ParameterControl();
            this.panelPosition = new ExpandablePanel();
            this.label1 = new Label();
            this.parameterControl1 = new ParameterControl();
            this.toolTipBtnInitializeCurrent = new ToolTip(this.components);
            this.toolTipBtnInitializeSpeed = new ToolTip(this.components);
            this.label2 = new Label();
            this.label3 = new Label();
            this.panelCurrent.SuspendLayout();
            this.panelSpeed.SuspendLayout();
            this.panelPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCurrent
            // 
            this.panelCurrent.Controls.Add(this.label2);
            this.panelCurrent.Controls.Add(this.lblFieldWeakeningController);
            this.panelCurrent.Controls.Add(this.lblFieldController);
            this.panelCurrent.Controls.Add(this.lblVectorFrequencyControl);
            this.panelCurrent.Controls.Add(this.lblLimitations);
            this.panelCurrent.Controls.Add(this.lblCurrentController);
            this.panelCurrent.Controls.Add(this.btnInitializeCurrent);
            this.panelCurrent.Controls.Add(this.parCtrl_2BA3_0_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2B08_2_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2B08_1_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2B05_2_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2B05_1_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_29E3_0_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_29E0_2_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_29E0_1_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_29C0_2_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_29C0_1_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2943_0_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2942_2_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_2942_1_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_6073_0_CtrlSet);
            this.panelCurrent.Controls.Add(this.parCtrl_6080_0_CtrlSet);
            resources.ApplyResources(this.panelCurrent, "panelCurrent");
            this.panelCurrent.ExpandedHeight = 420;
            this.panelCurrent.Name = "panelCurrent";
            this.panelCurrent.ExpandedChanged += new EventHandler(this.panelCurrent_ExpandedChanged);
            // 
            // lblFieldWeakeningController
            // 
            this.lblFieldWeakeningController.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblFieldWeakeningController, "lblFieldWeakeningController");
            this.lblFieldWeakeningController.Name = "lblFieldWeakeningController";
            // 
            // lblFieldController
            // 
            this.lblFieldController.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblFieldController, "lblFieldController");
            this.lblFieldController.Name = "lblFieldController";
            // 
            // lblVectorFrequencyControl
            // 
            this.lblVectorFrequencyControl.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblVectorFrequencyControl, "lblVectorFrequencyControl");
            this.lblVectorFrequencyControl.Name = "lblVectorFrequencyControl";
            // 
            // lblLimitations
            // 
            this.lblLimitations.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblLimitations, "lblLimitations");
            this.lblLimitations.Name = "lblLimitations";
            // 
            // lblCurrentController
            // 
            this.lblCurrentController.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblCurrentController, "lblCurrentController");
            this.lblCurrentController.Name = "lblCurrentController";
            // 
            // btnInitializeCurrent
            // 
            resources.ApplyResources(this.btnInitializeCurrent, "btnInitializeCurrent");
            this.btnInitializeCurrent.Name = "btnInitializeCurrent";
            this.btnInitializeCurrent.UseVisualStyleBackColor = true;
            this.btnInitializeCurrent.Click += new EventHandler(this.btnInitializeCurrent_Click);
            this.btnInitializeCurrent.MouseEnter += new EventHandler(this.btnInitializeCurrent_MouseEnter);
            // 
            // parCtrl_2BA3_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2BA3_0_CtrlSet, "parCtrl_2BA3_0_CtrlSet");
            this.parCtrl_2BA3_0_CtrlSet.Name = "parCtrl_2BA3_0_CtrlSet";
            this.parCtrl_2BA3_0_CtrlSet.ParameterId = "I2BA3:0";
            this.parCtrl_2BA3_0_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2B08_2_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2B08_2_CtrlSet, "parCtrl_2B08_2_CtrlSet");
            this.parCtrl_2B08_2_CtrlSet.Name = "parCtrl_2B08_2_CtrlSet";
            this.parCtrl_2B08_2_CtrlSet.ParameterId = "I2B08:2";
            this.parCtrl_2B08_2_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2B08_1_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2B08_1_CtrlSet, "parCtrl_2B08_1_CtrlSet");
            this.parCtrl_2B08_1_CtrlSet.Name = "parCtrl_2B08_1_CtrlSet";
            this.parCtrl_2B08_1_CtrlSet.ParameterId = "I2B08:1";
            this.parCtrl_2B08_1_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2B05_2_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2B05_2_CtrlSet, "parCtrl_2B05_2_CtrlSet");
            this.parCtrl_2B05_2_CtrlSet.Name = "parCtrl_2B05_2_CtrlSet";
            this.parCtrl_2B05_2_CtrlSet.ParameterId = "I2B05:2";
            this.parCtrl_2B05_2_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2B05_1_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2B05_1_CtrlSet, "parCtrl_2B05_1_CtrlSet");
            this.parCtrl_2B05_1_CtrlSet.Name = "parCtrl_2B05_1_CtrlSet";
            this.parCtrl_2B05_1_CtrlSet.ParameterId = "I2B05:1";
            this.parCtrl_2B05_1_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_29E3_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_29E3_0_CtrlSet, "parCtrl_29E3_0_CtrlSet");
            this.parCtrl_29E3_0_CtrlSet.Name = "parCtrl_29E3_0_CtrlSet";
            this.parCtrl_29E3_0_CtrlSet.ParameterId = "I29E3:0";
            this.parCtrl_29E3_0_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_29E0_2_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_29E0_2_CtrlSet, "parCtrl_29E0_2_CtrlSet");
            this.parCtrl_29E0_2_CtrlSet.Name = "parCtrl_29E0_2_CtrlSet";
            this.parCtrl_29E0_2_CtrlSet.ParameterId = "I29E0:2";
            this.parCtrl_29E0_2_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_29E0_1_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_29E0_1_CtrlSet, "parCtrl_29E0_1_CtrlSet");
            this.parCtrl_29E0_1_CtrlSet.Name = "parCtrl_29E0_1_CtrlSet";
            this.parCtrl_29E0_1_CtrlSet.ParameterId = "I29E0:1";
            this.parCtrl_29E0_1_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_29C0_2_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_29C0_2_CtrlSet, "parCtrl_29C0_2_CtrlSet");
            this.parCtrl_29C0_2_CtrlSet.Name = "parCtrl_29C0_2_CtrlSet";
            this.parCtrl_29C0_2_CtrlSet.ParameterId = "I29C0:2";
            this.parCtrl_29C0_2_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_29C0_1_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_29C0_1_CtrlSet, "parCtrl_29C0_1_CtrlSet");
            this.parCtrl_29C0_1_CtrlSet.Name = "parCtrl_29C0_1_CtrlSet";
            this.parCtrl_29C0_1_CtrlSet.ParameterId = "I29C0:1";
            this.parCtrl_29C0_1_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2943_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2943_0_CtrlSet, "parCtrl_2943_0_CtrlSet");
            this.parCtrl_2943_0_CtrlSet.Name = "parCtrl_2943_0_CtrlSet";
            this.parCtrl_2943_0_CtrlSet.ParameterId = "I2943:0";
            this.parCtrl_2943_0_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2942_2_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2942_2_CtrlSet, "parCtrl_2942_2_CtrlSet");
            this.parCtrl_2942_2_CtrlSet.Name = "parCtrl_2942_2_CtrlSet";
            this.parCtrl_2942_2_CtrlSet.ParameterId = "I2942:2";
            this.parCtrl_2942_2_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_2942_1_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2942_1_CtrlSet, "parCtrl_2942_1_CtrlSet");
            this.parCtrl_2942_1_CtrlSet.Name = "parCtrl_2942_1_CtrlSet";
            this.parCtrl_2942_1_CtrlSet.ParameterId = "I2942:1";
            this.parCtrl_2942_1_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_6073_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_6073_0_CtrlSet, "parCtrl_6073_0_CtrlSet");
            this.parCtrl_6073_0_CtrlSet.Name = "parCtrl_6073_0_CtrlSet";
            this.parCtrl_6073_0_CtrlSet.ParameterId = "I6073:0";
            this.parCtrl_6073_0_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // parCtrl_6080_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_6080_0_CtrlSet, "parCtrl_6080_0_CtrlSet");
            this.parCtrl_6080_0_CtrlSet.Name = "parCtrl_6080_0_CtrlSet";
            this.parCtrl_6080_0_CtrlSet.ParameterId = "I6080:0";
            this.parCtrl_6080_0_CtrlSet.ParameterMonitor = this.parMonCompCurrent;
            // 
            // lblSpeedController
            // 
            this.lblSpeedController.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblSpeedController, "lblSpeedController");
            this.lblSpeedController.Name = "lblSpeedController";
            // 
            // btnInitializeSpeed
            // 
            resources.ApplyResources(this.btnInitializeSpeed, "btnInitializeSpeed");
            this.btnInitializeSpeed.Name = "btnInitializeSpeed";
            this.btnInitializeSpeed.UseVisualStyleBackColor = true;
            this.btnInitializeSpeed.Click += new EventHandler(this.btnInitializeSpeed_Click);
            this.btnInitializeSpeed.MouseEnter += new EventHandler(this.btnInitializeSpeed_MouseEnter);
            // 
            // parCtrl_2904_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2904_0_CtrlSet, "parCtrl_2904_0_CtrlSet");
            this.parCtrl_2904_0_CtrlSet.Name = "parCtrl_2904_0_CtrlSet";
            this.parCtrl_2904_0_CtrlSet.ParameterId = "I2904:0";
            this.parCtrl_2904_0_CtrlSet.ParameterMonitor = this.parMonCompSpeed;
            // 
            // parCtrl_2903_0_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2903_0_CtrlSet, "parCtrl_2903_0_CtrlSet");
            this.parCtrl_2903_0_CtrlSet.Name = "parCtrl_2903_0_CtrlSet";
            this.parCtrl_2903_0_CtrlSet.ParameterId = "I2903:0";
            this.parCtrl_2903_0_CtrlSet.ParameterMonitor = this.parMonCompSpeed;
            // 
            // parCtrl_2900_2_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2900_2_CtrlSet, "parCtrl_2900_2_CtrlSet");
            this.parCtrl_2900_2_CtrlSet.Name = "parCtrl_2900_2_CtrlSet";
            this.parCtrl_2900_2_CtrlSet.ParameterId = "I2900:2";
            this.parCtrl_2900_2_CtrlSet.ParameterMonitor = this.parMonCompSpeed;
            // 
            // parCtrl_2900_3_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2900_3_CtrlSet, "parCtrl_2900_3_CtrlSet");
            this.parCtrl_2900_3_CtrlSet.Name = "parCtrl_2900_3_CtrlSet";
            this.parCtrl_2900_3_CtrlSet.ParameterId = "I2900:3";
            this.parCtrl_2900_3_CtrlSet.ParameterMonitor = this.parMonCompSpeed;
            // 
            // parCtrl_2900_1_CtrlSet
            // 
            resources.ApplyResources(this.parCtrl_2900_1_CtrlSet, "parCtrl_2900_1_CtrlSet");
            this.parCtrl_2900_1_CtrlSet.Name = "parCtrl_2900_1_CtrlSet";
            this.parCtrl_2900_1_CtrlSet.ParameterId = "I2900:1";
            this.parCtrl_2900_1_CtrlSet.ParameterMonitor = this.parMonCompSpeed;
            // 
            // panelSpeed
            // 
            this.panelSpeed.Controls.Add(this.label3);
            this.panelSpeed.Controls.Add(this.parCtrl_2910_2_Load);
            this.panelSpeed.Controls.Add(this.parCtrl_2910_3_Load);
            this.panelSpeed.Controls.Add(this.parCtrl_2904_0_CtrlSet);
            this.panelSpeed.Controls.Add(this.lblSpeedController);
            this.panelSpeed.Controls.Add(this.parCtrl_2900_1_CtrlSet);
            this.panelSpeed.Controls.Add(this.parCtrl_2900_3_CtrlSet);
            this.panelSpeed.Controls.Add(this.parCtrl_2900_2_CtrlSet);
            this.panelSpeed.Controls.Add(this.parCtrl_2903_0_CtrlSet);
            this.panelSpeed.Controls.Add(this.btnInitializeSpeed);
            resources.ApplyResources(this.panelSpeed, "panelSpeed");
            this.panelSpeed.ExpandedHeight = 250;
            this.panelSpeed.Name = "panelSpeed";
            this.panelSpeed.ExpandedChanged += new EventHandler(this.panelSpeed_ExpandedChanged);
            // 
            // parCtrl_2910_2_Load
            // 
            resources.ApplyResources(this.parCtrl_2910_2_Load, "parCtrl_2910_2_Load");
            this.parCtrl_2910_2_Load.Name = "parCtrl_2910_2_Load";
            this.parCtrl_2910_2_Load.ParameterId = "I2910:2";
            this.parCtrl_2910_2_Load.ParameterMonitor = this.parMonCompSpeed;
            // 
            // parCtrl_2910_3_Load
            // 
            this.parCtrl_2910_3_Load.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2910_3_Load, "parCtrl_2910_3_Load");
            this.parCtrl_2910_3_Load.Name = "parCtrl_2910_3_Load";
            this.parCtrl_2910_3_Load.ParameterId = "I2910:3";
            this.parCtrl_2910_3_Load.ParameterMonitor = this.parMonCompSpeed;
            // 
            // panelPosition
            // 
            this.panelPosition.Controls.Add(this.label1);
            this.panelPosition.Controls.Add(this.parameterControl1);
            resources.ApplyResources(this.panelPosition, "panelPosition");
            this.panelPosition.ExpandedHeight = 94;
            this.panelPosition.Name = "panelPosition";
            this.panelPosition.ExpandedChanged += new EventHandler(this.panelPosition_ExpandedChanged);
            // 
            // label1
            // 
            this.label1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl1
            // 
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I2980:0";
            this.parameterControl1.ParameterMonitor = this.parMonCompPosition;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // CtrlSettingsControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelPosition);
            this.Controls.Add(this.panelSpeed);
            this.Controls.Add(this.panelCurrent);
            this.Name = "CtrlSettingsControl";
            this.panelCurrent.ResumeLayout(false);
            this.panelSpeed.ResumeLayout(false);
            this.panelPosition.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Owns the three monitors and both tooltips, because they were created with it. Dispose
        /// releases them through this container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// One monitor per panel. Each is started and stopped only through its panel's expansion
        /// and through OnShow and OnHide.
        /// </summary>
        private ParameterMonitorComponent parMonCompCurrent;
        private ParameterMonitorComponent parMonCompSpeed;
        private ParameterMonitorComponent parMonCompPosition;
        /// <summary>
        /// Its ExpandedChanged event drives parMonCompCurrent.
        /// </summary>
        private ExpandablePanel panelCurrent;
        private Label lblFieldWeakeningController;
        private Label lblFieldController;
        private Label lblVectorFrequencyControl;
        private Label lblLimitations;
        private Label lblCurrentController;
        private Button btnInitializeCurrent;
        private Label lblSpeedController;
        private Button btnInitializeSpeed;
        /// <summary>
        /// Each control name holds the index and subindex of its ParameterId, e.g.
        /// parCtrl_2900_1_CtrlSet shows "I2900:1".
        /// </summary>
        private ParameterControl parCtrl_2904_0_CtrlSet;
        private ParameterControl parCtrl_2903_0_CtrlSet;
        private ParameterControl parCtrl_2BA3_0_CtrlSet;
        private ParameterControl parCtrl_2B08_2_CtrlSet;
        private ParameterControl parCtrl_2900_2_CtrlSet;
        private ParameterControl parCtrl_2900_3_CtrlSet;
        private ParameterControl parCtrl_2B08_1_CtrlSet;
        private ParameterControl parCtrl_2900_1_CtrlSet;
        private ParameterControl parCtrl_2B05_2_CtrlSet;
        private ParameterControl parCtrl_2B05_1_CtrlSet;
        private ParameterControl parCtrl_29E3_0_CtrlSet;
        private ParameterControl parCtrl_29E0_2_CtrlSet;
        private ParameterControl parCtrl_29E0_1_CtrlSet;
        private ParameterControl parCtrl_29C0_2_CtrlSet;
        private ParameterControl parCtrl_29C0_1_CtrlSet;
        private ParameterControl parCtrl_2943_0_CtrlSet;
        private ParameterControl parCtrl_2942_2_CtrlSet;
        private ParameterControl parCtrl_2942_1_CtrlSet;
        private ParameterControl parCtrl_6073_0_CtrlSet;
        private ParameterControl parCtrl_6080_0_CtrlSet;
        private ExpandablePanel panelSpeed;
        /// <summary>
        /// The two _Load controls sit in the speed panel and are bound to the speed monitor.
        /// </summary>
        private ParameterControl parCtrl_2910_2_Load;
        private ParameterControl parCtrl_2910_3_Load;
        private ExpandablePanel panelPosition;
        private Label label1;
        /// <summary>
        /// The only parameter control in the position panel, bound to "I2980:0" through
        /// parMonCompPosition.
        /// </summary>
        private ParameterControl parameterControl1;
        /// <summary>
        /// Attached to the two reset buttons in the constructor and reactivated on each mouse
        /// entry.
        /// </summary>
        private ToolTip toolTipBtnInitializeCurrent;
        private ToolTip toolTipBtnInitializeSpeed;
        /// <summary>
        /// label2 belongs to the current panel and label3 to the speed panel. Both take their texts
        /// from resources.
        /// </summary>
        private Label label2;
        private Label label3;
    }
}
