using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;
using Lanrovel.Strategies.Motor;

namespace Lanrovel.AddIn.I700MotorCommissioning.Feedback
{
    /// <summary>
    /// UserControl of the AddIn I700 MotorCommissioning. 
    /// </summary>
    public partial class FeedbackControl : UserControl
    {
        #region Fields
        private ITracing tracing;
        /// <summary>
        /// Used to communicate with drive controllers using the IndexParameter
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        private ConnectionState connectionState;
        private IDevice myDevice;
        /// <summary>
        /// Added to every index read here except the cable check index 11364.
        /// </summary>
        private int myOffset;
        private string userRole;

        /// <summary>
        /// Strategy for the commissioning of the motor
        /// </summary>
        private IMotorCommissioning myMotorCommissioningStrategy;
        /// <summary>
        /// Strategy for the commissioning of the Encoder
        /// </summary>
        private IEncoderCommissioning myEncoderCommissioningStrategy;
        /// <summary>
        /// Supported feedback type of the drive (from parameter I11743_5)
        /// </summary>
        private byte supportedFeedbackType;
        /// <summary>
        /// Currently selected encoder type of the drive
        /// </summary>
        private byte encoderType;
        /// <summary>
        /// Has the firmware support to identify type code.
        /// </summary>
        private byte typeCodeIsSupportedByFirmware;
        private byte hiperfaceDeterminedTypeCode;
        private byte hiperfaceUserDefinedTypeCode;

        /// <summary>
        /// True from Initialize until the first OnShow applies the initial panel layout.
        /// </summary>
        private bool isFirstStart;

        // Drive Status Word.
        IIndexParameter driveStatusWordParameter;
        /// <summary>
        /// Drive Status Word of the drive. Flags specified by:
        ///b2: Op-state
        ///b1: drive ready
        ///b0: controller enable
        /// </summary>
        private UInt16 driveStatusWord;

        // Drive Mode Selection.
        IIndexParameter driveModeSelectionParameter;
        /// <summary>
        /// Drive Mode Selection (only display)
        ///Contains values of the drive modes:
        ///1: Open-loop vector control induction motor
        ///2: Open-loop vector control synchronous motor
        ///3: Closed-loop induction motor
        ///4: Closed-loop synchronous motor
        ///5: Identification induction motor (rotating identification)
        ///6: Identification induction motor (rotating identification, angle specified via motor type parameter
        ///7: Identification induction motor (locked identification)
        ///8: Identification induction motor (locked identification, angle specified via motor type parameter)
        ///9: Identification encoder
        ///10: Identification inductance matrix
        /// </summary>
        private byte driveModeSelection;

        // Identification Status Word
        IIndexParameter identificationStatusWordParameter;
        private UInt16 identificationStatusWord;

        // Supported feedback type.
        IIndexParameter supportedFeedbackTypeParameter;

        // Cable check is supported
        IIndexParameter cableCheckIsSupportedParameter;

        /// <summary>
        /// Each flag records whether that tip is currently shown by the MouseMove handlers, to
        /// avoid showing it again on every move.
        /// </summary>
        private bool toolTipBtnSelectResolverIsShown;
        private bool toolTipBtnSelectEncoderIsShown;
        private bool toolTipBtnIdentifyEncoderIsShown;
        private bool toolTipBtnExecuteCableCheckIsShown;
        private bool toolTipBtnIdentifyPolePositionIsShown;
        #endregion

        #region Constructors
        /// <summary>
        /// constructor of this class (without arguments) 
        /// </summary>
        public FeedbackControl()
        {
            InitializeComponent();

            toolTipBtnIdentifyPolePosition.SetToolTip(btnIdentifyPolePosition, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipButtonStartPPI);
            toolTipBtnSelectEncoder.SetToolTip(btnSelectEncoder, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipBtnSelectEncoder);
            toolTipBtnSelectResolver.SetToolTip(btnSelectResolver, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipBtnSelectResolver);
            toolTipBtnIdentifyEncoder.SetToolTip(btnIdentifyEncoder, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipBtnIdentifyEncoder);
            toolTipBtnExecuteCableCheck.SetToolTip(btnExecuteCableCheck, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipButtonExecuteCableCheck);

            pbxInfo.Image = CommonResources.ImageWarning;
            lblClickIdentify.Text = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ClickOnIdentifyEncoder;
        }
        #endregion

        #region Methods
        public void Initialize(IDevice device, int offset, IMotorCommissioning motorCommissioningStrategy, IEncoderCommissioning encoderCommissioningStrategy, string motorCommissioningRole)
        {
            // Resetting the flag makes a repeated Initialize reapply the initial panel layout on
            // the next OnShow.
            isFirstStart = true;

            // get access of system components
            tracing = SystemManager.GetTracing(this);

            // save parameter
            myDevice = device;
            myOffset = offset;
            myMotorCommissioningStrategy = motorCommissioningStrategy;
            myEncoderCommissioningStrategy = encoderCommissioningStrategy;

            // get connection manager
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            connectionManager = SystemManager.GetService<IConnectionManager>();
            connectionState = connectionManager.GetConnectionState(myDevice);

            // get drive mode selection
            driveModeSelectionParameter = indexParameterManager.GetIndexParameter(myDevice, (10277 + myOffset), 0);

            // get drive identification status word (only options 5,6,7 and 8)
            identificationStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, (10290 + myOffset), 0);
            // These synchronous reads only seed the cached words. A failed or null result leaves
            // them unchanged, and the select handlers read them again before use.
            IParameterResult result = indexParameterManager.Read(identificationStatusWordParameter);
            GetIdentificationStatusWord(result);

            // get drive status word (only options 5,6,7 and 8)
            driveStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, (24641 + myOffset), 0);
            result = indexParameterManager.Read(driveStatusWordParameter);
            GetDriveStatusWord(result);

            // get parameter for supported feedback type
            supportedFeedbackTypeParameter = indexParameterManager.GetIndexParameter(myDevice, (11743 + myOffset), 5);

            // passing device information to monitoring components for online mode
            parMonCompCommon.Offset = offset;
            // Each monitor gets the same offset that was added to the indexes read directly above.
            parMonCompCommon.Initialize(device);

            parMonCompResolver.Offset = offset;
            parMonCompResolver.Initialize(device);

            parMonCompEncoder.Offset = offset;
            parMonCompEncoder.Initialize(device);

            parMonCompPPI.Offset = offset;
            parMonCompPPI.Initialize(device);

            parMonCompMonitoringSettings.Offset = offset;
            parMonCompMonitoringSettings.Initialize(device);

            parMonCompCableCheck.Offset = offset;
            parMonCompCableCheck.Initialize(device);

            GetControlTextsFromDeviceDescription();

            //Initial: ppi method radion button 360
            radioBtn360.Checked = true;

            userRole = motorCommissioningRole;
            // motorCommissioningRole must not be null. The comparison is exact and case-sensitive.
            if (userRole.Equals("Developer"))
            {
                // The developer monitor is started and stopped only while this panel is visible,
                // so it follows the role chosen here.
                this.panelDeveloper.Visible = true;
                parMonCompDeveloper.Offset = offset;
                parMonCompDeveloper.Initialize(device);
            }

            // Unlike every other index here, 11364 (0x2C64, the index behind the I2C64 controls)
            // gets no offset. A null result means cable check is not supported: the rich text box
            // is shown instead of the I2C64:1 control and the execute button.
            cableCheckIsSupportedParameter = indexParameterManager.GetIndexParameter(myDevice, 11364, 2);
            this.rtbxCableCheck.Visible = (cableCheckIsSupportedParameter == null);
            this.parCtrl_2C64_1_CableCheck.Visible = (!this.rtbxCableCheck.Visible);
            this.btnExecuteCableCheck.Visible = this.parCtrl_2C64_1_CableCheck.Visible;

            // supportedFeedbackType is still unread at this point (0 on a fresh control). Online,
            // encoder selection stays disabled until a notification or the first OnShow updates
            // it.
            RefreshControls();
        }

        public void OnShow()
        {
            // Start parameter monitoring
            parMonCompCommon.Start();
            // Only monitors of expanded panels run. Collapsed ones are started later by their
            // ExpandedChanged handlers.
            if (expandablePanelResolver.IsExpanded)
            {
                parMonCompResolver.Start();
            }
            if (expandablePanelEncoder.IsExpanded)
            {
                parMonCompEncoder.Start();
            }
            if (expandablePanelCableCheck.IsExpanded)
            {
                parMonCompCableCheck.Start();
            }
            if (expandablePanelPPI.IsExpanded)
            {
                parMonCompPPI.Start();
            }
            if (expandablePanelMonitoringSettings.IsExpanded)
            {
                parMonCompMonitoringSettings.Start();
            }

            if (this.panelDeveloper.Visible)
            {
                parMonCompDeveloper.Start();
            }

            // OnShow register event handler
            connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;
            // Changes made while hidden were not received, so the state is read again here.
            connectionState = connectionManager.GetConnectionState(myDevice);

            //Set expanddable panel behavior
            if (isFirstStart)
            {
                SetInitialPanelBehavior();
                isFirstStart = false;
            }
        }

        public void OnHide()
        {
            // Stop parameter monitoring
            parMonCompCommon.Stop();
            // Stops the same set OnShow started, chosen by the same expand and visibility tests.
            if (expandablePanelResolver.IsExpanded)
            {
                parMonCompResolver.Stop();
            }
            if (expandablePanelEncoder.IsExpanded)
            {
                parMonCompEncoder.Stop();
            }
            if (expandablePanelCableCheck.IsExpanded)
            {
                parMonCompCableCheck.Stop();
            }
            if (expandablePanelPPI.IsExpanded)
            {
                parMonCompPPI.Stop();
            }
            if (expandablePanelMonitoringSettings.IsExpanded)
            {
                parMonCompMonitoringSettings.Stop();
            }

            if (this.panelDeveloper.Visible)
            {
                parMonCompDeveloper.Stop();
            }

            // OnHide unregister event handler
            connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;
        }
        #endregion

        #region Event handlers

        #region Expandable panel resolver events
        private void expandablePanelResolver_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelResolver.IsExpanded)
            {
                parMonCompResolver.Start();
            }
            else
            {
                parMonCompResolver.Stop();
            }
        }

        private void btnSelectResolver_Click(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);
            // Disabled while the drive is checked and the wizard is open. Every return path below
            // sets it back to enabled.
            this.btnSelectResolver.Enabled = false;
            // Offline, all drive checks are skipped and the wizard opens directly.
            if (connectionState == ConnectionState.Online)
            {
                tracing.Info("Connection state Ok.");

                string abortReason = null;

                // get drive status word, identification status word and drive mode selection
                IParameterResult driveStatusWordParameterResult = indexParameterManager.Read(driveStatusWordParameter);
                IParameterResult identificationStatusWordParameterResult = indexParameterManager.Read(identificationStatusWordParameter);
                IParameterResult driveModeSelectionParameterResult = indexParameterManager.Read(driveModeSelectionParameter);
                // If any of the three reads fails, no wizard opens. The button is re-enabled and
                // nothing is shown to the user beyond the trace.
                if (driveStatusWordParameterResult.HasError || identificationStatusWordParameterResult.HasError || driveModeSelectionParameterResult.HasError)
                {
                    tracing.Error("Error while reading drive status word, identification status word or drive mode selection.");
                    this.btnSelectResolver.Enabled = true;

                    tracing.LeaveMethod();
                    return;
                }
                // Convert.ToUInt16 or ToByte throws for values outside 0..65535 or 0..255, or for
                // non-numeric values. These are treated like read errors.
                try
                {
                    driveStatusWord = Convert.ToUInt16(driveStatusWordParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    identificationStatusWord = Convert.ToUInt16(identificationStatusWordParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    driveModeSelection = Convert.ToByte(driveModeSelectionParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    tracing.Exception("Exception while interpreting drive status word, identification status word or drive mode selection.", ex);
                    this.btnSelectResolver.Enabled = true;

                    tracing.LeaveMethod();
                    return;
                }

                // All three low bits must be set to abort, that is controller enable, drive ready
                // and op-state. Example: 0x0007 or 0x000F aborts, while 0x0003 does not. The
                // checks are ordered, so only the first matching reason is reported.
                if ((driveStatusWord & 0x0007) == 0x0007)
                {
                    // abort condition drive status is OC/CE/RDY
                    abortReason = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.AbortReasonDriveStatus;
                }
                else if ((identificationStatusWord & 0x0002) == 0x0002)
                {
                    // abort condition identification running
                    abortReason = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.AbortReasonIdentificationRunning;
                }
                else if ((driveModeSelection == 5) || (driveModeSelection == 6) || (driveModeSelection == 7) || (driveModeSelection == 8) || (driveModeSelection == 9) || (driveModeSelection == 10))
                {
                    // abort condition drive mode identification
                    int index = 10277 + myOffset;
                    // The index is shown as four hex digits. Example: with offset 0, 10277 gives
                    // "0x2825", the same index as the I2825:0 control in the developer panel.
                    abortReason =
                        string.Format(CultureInfo.InvariantCulture, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.AbortReasonDriveModeIdentification,
                                      "0x" + index.ToString("X4", CultureInfo.InvariantCulture));
                }

                if (abortReason != null)
                {
                    var abortForm = new AbortMessageForm();
                    abortForm.SetMessage(Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.CurrentlyParameterizationCanNotBeDone + "\n\n" + abortReason);
                    abortForm.ShowDialog();
                    abortForm.Dispose();

                    tracing.Info("Abort with reason: {0}", abortReason);

                    this.btnSelectResolver.Enabled = true;

                    tracing.LeaveMethod();
                    return;
                }
            }

            SelectResolverWizardForm selectResolverWizardForm = new SelectResolverWizardForm();
            selectResolverWizardForm.Initialize(myDevice, myOffset, myMotorCommissioningStrategy, myEncoderCommissioningStrategy);
            selectResolverWizardForm.ShowDialog();
            selectResolverWizardForm.Dispose();

            this.btnSelectResolver.Enabled = true;
            this.tracing.LeaveMethod();
        }

        private void btnSelectResolver_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip is toggled off and on each time the pointer enters the button.
            this.toolTipBtnSelectResolver.Active = false;
            this.toolTipBtnSelectResolver.Active = true;
        }

        private void expandablePanelResolver_MouseMove(object sender, MouseEventArgs e)
        {

            // Tool tips does not functional in GX because tool tip 
            // are processed by built-in VS SDK UserControl.MouseMove() method
            // which sets the Control.Capture property to True.
            // To avoid that this tool tips does not functional we use the MouseMove event handler

            Panel panel = sender as Panel;
            if (panel == null)
            {
                return;
            }

            // GetChildAtPoint uses panel coordinates. Only a Button directly under the pointer
            // counts, not nested controls.
            Button button = panel.GetChildAtPoint(e.Location) as Button;
            if (button != null)
            {
                // The flag stops Show from being called again on every mouse move while the
                // pointer stays over the button. It is cleared when the pointer is over no button.
                if (!toolTipBtnSelectResolverIsShown)
                {
                    // in child control located
                    string message = null;
                    if (button == this.btnSelectResolver)
                    {
                        message = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipBtnSelectResolver;
                    }

                    if (message != null)
                    {
                        // The +18 places the tip below the pointer instead of under it.
                        toolTipBtnSelectResolver.Show(message, panel, e.Location.X, e.Location.Y + 18);
                        toolTipBtnSelectResolverIsShown = true;
                    }
                }
            }
            else
            {
                toolTipBtnSelectResolver.Hide(panel);
                toolTipBtnSelectResolverIsShown = false;
            }
        }
        #endregion

        #region Expandable panel encoder events
        private void expandablePanelEncoder_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelEncoder.IsExpanded)
            {
                parMonCompEncoder.Start();
            }
            else
            {
                parMonCompEncoder.Stop();
            }
        }

        private void parValComp_2C40_0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Failed or empty results are ignored, so the last good encoder type stays in effect.
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            GetEncoderType(e.ParameterResult);
            RefreshControls();
        }

        private void GetEncoderType(IParameterResult parameterResult)
        {
            try
            {
                // A value outside 0..255 or not convertible leaves encoderType unchanged.
                encoderType = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                tracing.Debug("Value conversion error related to: {0}", "encoderType");
            }
        }

        private void parValComp_2C41_8_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            GetTypeCodeSupportedByFirmware(e.ParameterResult);
            RefreshControls();
        }

        private void GetTypeCodeSupportedByFirmware(IParameterResult parameterResult)
        {
            try
            {
                // A value outside 0..255 or not convertible leaves the previous value unchanged.
                typeCodeIsSupportedByFirmware = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                tracing.Debug("Value conversion error related to: {0}", "typeCodeIsSupportedByFirmware");
            }
        }

        private void btnSelectEncoder_Click(object sender, EventArgs e)
        {
            tracing.EnterMethod(sender, e);

            // Disabled while the drive is checked and the wizard is open. Every return path below
            // sets it back to enabled.
            this.btnSelectEncoder.Enabled = false;

            // Offline, all drive checks are skipped and the wizard opens directly.
            if (connectionState == ConnectionState.Online)
            {
                tracing.Info("Connection state Ok.");

                string abortReason = null;

                // get drive status word, identification status word and drive mode selection
                IParameterResult driveStatusWordParameterResult = indexParameterManager.Read(driveStatusWordParameter);
                IParameterResult identificationStatusWordParameterResult = indexParameterManager.Read(identificationStatusWordParameter);
                IParameterResult driveModeSelectionParameterResult = indexParameterManager.Read(driveModeSelectionParameter);
                if (driveStatusWordParameterResult.HasError || identificationStatusWordParameterResult.HasError || driveModeSelectionParameterResult.HasError)
                {
                    tracing.Error("Error while reading drive status word, identification status word or drive mode selection.");
                    this.btnSelectEncoder.Enabled = true;

                    tracing.LeaveMethod();
                    return;
                }
                try
                {
                    driveStatusWord = Convert.ToUInt16(driveStatusWordParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    identificationStatusWord = Convert.ToUInt16(identificationStatusWordParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    driveModeSelection = Convert.ToByte(driveModeSelectionParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    tracing.Exception("Exception while interpreting drive status word, identification status word or drive mode selection.", ex);
                    this.btnSelectEncoder.Enabled = true;

                    tracing.LeaveMethod();
                    return;
                }

                if ((driveStatusWord & 0x0007) == 0x0007)
                {
                    // abort condition drive status is OC/CE/RDY
                    abortReason = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.AbortReasonDriveStatus;
                }
                else if ((identificationStatusWord & 0x0002) == 0x0002)
                {
                    // abort condition identification running
                    abortReason = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.AbortReasonIdentificationRunning;
                }
                else if ((driveModeSelection == 5) || (driveModeSelection == 6) || (driveModeSelection == 7) || (driveModeSelection == 8) || (driveModeSelection == 9) || (driveModeSelection == 10))
                {
                    // abort condition drive mode identification
                    int index = 10277 + myOffset;
                    abortReason =
                        string.Format(CultureInfo.InvariantCulture, Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.AbortReasonDriveModeIdentification,
                                      "0x" + index.ToString("X4", CultureInfo.InvariantCulture));
                }

                if (abortReason != null)
                {
                    var abortForm = new AbortMessageForm();
                    abortForm.SetMessage(Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.CurrentlyParameterizationCanNotBeDone + "\n\n" + abortReason);
                    abortForm.ShowDialog();
                    abortForm.Dispose();

                    tracing.Info("Abort with reason: {0}", abortReason);

                    this.btnSelectEncoder.Enabled = true;

                    tracing.LeaveMethod();
                    return;
                }
            }

            SelectEncoderWizardForm selectEncoderWizardForm = new SelectEncoderWizardForm();
            selectEncoderWizardForm.Initialize(myDevice, myOffset, myMotorCommissioningStrategy, myEncoderCommissioningStrategy);
            selectEncoderWizardForm.ShowDialog();
            selectEncoderWizardForm.Dispose();

            this.btnSelectEncoder.Enabled = true;
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Unlike the select wizards, no drive status, identification or mode check is made before
        /// this dialog opens.
        /// </summary>
        private void btnIdentifyEncoder_Click(object sender, EventArgs e)
        {
            tracing.EnterMethod(sender, e);
#if MISSING_DIALOGS
            EncoderIdentificationForm encoderIdentificationForm = new EncoderIdentificationForm();
            encoderIdentificationForm.Initialize(myDevice, myOffset, userRole);
            encoderIdentificationForm.ShowDialog();
            encoderIdentificationForm.Dispose();
#endif
            tracing.LeaveMethod();
        }

        private void parValComp_2C41_1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            GetHiperfaceDetectedTypeCode(e.ParameterResult);
            RefreshControls();
        }

        private void GetHiperfaceDetectedTypeCode(IParameterResult parameterResult)
        {
            try
            {
                // A value outside 0..255 or not convertible leaves the previous value unchanged.
                hiperfaceDeterminedTypeCode = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                tracing.Debug("Value conversion error related to: {0}", "hiperfaceDeterminedTypeCode");
            }
        }

        private void parValComp_2C41_2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            GetHiperfaceUserDefinedTypeCode(e.ParameterResult);
            RefreshControls();
        }

        private void GetHiperfaceUserDefinedTypeCode(IParameterResult parameterResult)
        {
            try
            {
                // A value outside 0..255 or not convertible leaves the previous value unchanged.
                hiperfaceUserDefinedTypeCode = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                tracing.Debug("Value conversion error related to: {0}", "hiperfaceUserDefinedTypeCode");
            }
        }

        private void btnSelectEncoder_MouseEnter(object sender, EventArgs e)
        {
            this.toolTipBtnSelectEncoder.Active = false;
            this.toolTipBtnSelectEncoder.Active = true;
        }

        private void btnIdentifyEncoder_MouseEnter(object sender, EventArgs e)
        {
            this.toolTipBtnIdentifyEncoder.Active = false;
            this.toolTipBtnIdentifyEncoder.Active = true;
        }

        private void expandablePanelEncoder_MouseMove(object sender, MouseEventArgs e)
        {
            Panel panel = sender as Panel;
            if (panel == null)
            {
                return;
            }

            // Each button has its own flag, so either tip is shown once per hover. Both tips are
            // hidden and both flags cleared when the pointer is over no button.
            Button button = panel.GetChildAtPoint(e.Location) as Button;
            if (button != null)
            {
                // in child control located
                if ((button == this.btnSelectEncoder) && (!toolTipBtnSelectEncoderIsShown))
                {
                    toolTipBtnSelectEncoder.Show(Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipBtnSelectEncoder, panel, e.Location.X, e.Location.Y + 18);
                    toolTipBtnSelectEncoderIsShown = true;
                }

                if ((button == this.btnIdentifyEncoder) && (!toolTipBtnIdentifyEncoderIsShown))
                {
                    toolTipBtnIdentifyEncoder.Show(Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipBtnIdentifyEncoder, panel, e.Location.X, e.Location.Y + 18);
                    toolTipBtnIdentifyEncoderIsShown = true;
                }
            }
            else
            {
                toolTipBtnSelectEncoder.Hide(panel);
                toolTipBtnSelectEncoderIsShown = false;
                toolTipBtnIdentifyEncoder.Hide(panel);
                toolTipBtnIdentifyEncoderIsShown = false;
            }
        }

        #endregion

        #region Cable check

        private void btnExecuteCableCheck_Click(object sender, EventArgs e)
        {
            tracing.EnterMethod(sender, e);
            CcForm form = new CcForm();
            form.Initialize(myDevice, myOffset, this.userRole);
            form.ShowDialog();
            form.Dispose();
            tracing.LeaveMethod();
        }

        private void expandablePanelCableCheck_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelCableCheck.IsExpanded)
            {
                parMonCompCableCheck.Start();
            }
            else
            {
                parMonCompCableCheck.Stop();
            }
        }

        private void expandablePanelCableCheck_MouseMove(object sender, MouseEventArgs e)
        {
            // Tool tips does not functional in GX because tool tip 
            // are processed by built-in VS SDK UserControl.MouseMove() method
            // which sets the Control.Capture property to True.
            // To avoid that this tool tips does not functional we use the MouseMove event handler

            Panel panel = sender as Panel;
            if (panel == null)
            {
                return;
            }

            Button button = panel.GetChildAtPoint(e.Location) as Button;
            if (button != null)
            {
                // Only the execute button shows a tip. Other buttons neither show one nor change
                // the flag.
                if ((button == this.btnExecuteCableCheck) && (!toolTipBtnExecuteCableCheckIsShown))
                {
                    toolTipBtnExecuteCableCheck.Show(Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipButtonExecuteCableCheck, panel, e.Location.X, e.Location.Y + 18);
                    toolTipBtnExecuteCableCheckIsShown = true;
                }
            }
            else
            {
                toolTipBtnExecuteCableCheck.Hide(panel);
                toolTipBtnExecuteCableCheckIsShown = false;
            }
        }

        private void btnExecuteCableCheck_MouseEnter(object sender, EventArgs e)
        {
            toolTipBtnExecuteCableCheck.Active = false;
            toolTipBtnExecuteCableCheck.Active = true;
        }
        #endregion

        #region Expandable panel PPI events
        private void expandablePanelPPI_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelPPI.IsExpanded)
            {
                parMonCompPPI.Start();
            }
            else
            {
                parMonCompPPI.Stop();
            }
        }

        private void radioBtn360_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked.
            // This guard makes one switch call PpiMethodChanged only once.
            if (!radioBtn360.Checked)
            {
                return;
            }

            PpiMethodChanged();
        }

        private void radioBtnMin_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioBtnMin.Checked)
            {
                return;
            }

            PpiMethodChanged();
        }

        private void radioBtnWithoutMovement_CheckedChanged(object sender, EventArgs e)
        {
            if (!radioBtnWithoutMovement.Checked)
            {
                return;
            }

            PpiMethodChanged();
        }

        /// <summary>
        /// Without movement hides both parameter panels, since neither parameter set applies.
        /// </summary>
        private void PpiMethodChanged()
        {
            if (radioBtn360.Checked)
            {
                panelMethod360.Visible = true;
                panelMethodMin.Visible = false;
            }
            else if (radioBtnMin.Checked)
            {
                panelMethod360.Visible = false;
                panelMethodMin.Visible = true;
            }
            else
            {
                panelMethod360.Visible = false;
                panelMethodMin.Visible = false;
            }
        }

        private void btnIdentifyPolePosition_Click(object sender, EventArgs e)
        {
            tracing.EnterMethod(sender, e);

            // 5 is used for the 360 method and also when no radio button is checked. Min gives 6
            // and without movement gives 7.
            byte ppiMethod = 5;
            if (radioBtnMin.Checked)
            {
                ppiMethod = 6;
            }

            if (radioBtnWithoutMovement.Checked)
            {
                ppiMethod = 7;
            }


            // Sub-index 2 is the default and sub-index 4 is used for feedback type 3. 11267 is
            // 0x2C03, matching the I2C03:2 and I2C03:4 controls in this panel. A stale or unread
            // feedback type (0) selects sub-index 2.
            IIndexParameter actionUserInterfaceParameter = indexParameterManager.GetIndexParameter(myDevice, (11267 + myOffset), 2);
            if (supportedFeedbackType == 3)
            {
                actionUserInterfaceParameter = indexParameterManager.GetIndexParameter(myDevice, (11267 + myOffset), 4);
            }

            PpiForm ppiForm = new PpiForm();
            ppiForm.Initialize(myDevice, myOffset, ppiMethod, actionUserInterfaceParameter, userRole);
            ppiForm.ShowDialog();
            // Stop is called after the modal dialog closes and before Dispose.
            ppiForm.Stop();
            ppiForm.Dispose();
            tracing.LeaveMethod();
        }

        private void expandablePanelPPI_MouseMove(object sender, MouseEventArgs e)
        {

            // Tool tips does not functional in GX because tool tip 
            // are processed by built-in VS SDK UserControl.MouseMove() method
            // which sets the Control.Capture property to True.
            // To avoid that this tool tips does not functional we use the MouseMove event handler

            Panel panel = sender as Panel;
            // A sender that is not a Panel is ignored.
            if (panel != null)
            {
                Button button = panel.GetChildAtPoint(e.Location) as Button;
                if (button != null)
                {
                    if (!toolTipBtnIdentifyPolePositionIsShown)
                    {
                        // in child control located
                        string message = null;

                        if (button == this.btnIdentifyPolePosition)
                        {
                            message = Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.ToolTipButtonStartPPI;
                        }

                        if (message != null)
                        {
                            toolTipBtnIdentifyPolePosition.Show(message, panel, e.Location.X, e.Location.Y + 18);
                            toolTipBtnIdentifyPolePositionIsShown = true;
                        }
                    }
                }
                else
                {
                    toolTipBtnIdentifyPolePosition.Hide(panel);
                    toolTipBtnIdentifyPolePositionIsShown = false;
                }
            }
        }

        private void btnIdentifyPolePosition_MouseEnter(object sender, EventArgs e)
        {
            this.toolTipBtnIdentifyPolePosition.Active = false;
            this.toolTipBtnIdentifyPolePosition.Active = true;
        }
        #endregion

        #region Expandable panel monitoring settings
        private void expandablePanelMonitoringSettings_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelMonitoringSettings.IsExpanded)
            {
                parMonCompMonitoringSettings.Start();
            }
            else
            {
                parMonCompMonitoringSettings.Stop();
            }
        }
        #endregion

        #region Get supported type event handle
        /// <summary>
        /// Algorithm to analyze the supported feedback system type. The parameter 11743_5 is it required.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parValComp_2DDF_5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.HasError) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            GetSupportedFeedbackType(e.ParameterResult);
            RefreshControls();
        }

        /// <summary>
        /// Gets supported feedback type of the drive and safe it to the local field.
        /// </summary>
        /// <param name="parameterResult">Parameter result of the supported feedback type.</param>
        private void GetSupportedFeedbackType(IParameterResult parameterResult)
        {
            try
            {
                // A value outside 0..255 or not convertible leaves the previous value unchanged.
                supportedFeedbackType = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                tracing.Debug("Value conversion error related to: {0}", "supportedFeedbackType");
            }
        }
        #endregion

        /// <summary>
        /// The state is re-read for this control's device regardless of which device raised the
        /// event.
        /// </summary>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            connectionState = connectionManager.GetConnectionState(myDevice);
            RefreshControls();
        }
        
        /// <summary>
        /// Refreshes the enabled state of the parameter configuration buttons.
        /// </summary>
        private void RefreshControls()
        {
            // Enable buttons for options 2 and 3
            bool createEnable = false;
            if (myEncoderCommissioningStrategy != null)
            {
                // The encoder wizard needs a strategy and the Configuration execution level. It is
                // allowed offline, or online only when the drive reports feedback type 3. If the
                // feedback type parameter is missing, it stays disabled online.
                if (connectionState == ConnectionState.Offline || (connectionState == ConnectionState.Online && supportedFeedbackTypeParameter != null && 3 == supportedFeedbackType))
                {
                    if (ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Configuration)
                    {
                        createEnable = true;
                    }
                }
            }

            btnSelectEncoder.Enabled = createEnable;

            createEnable = false;
            if (myEncoderCommissioningStrategy != null)
            {
                // The resolver wizard has the same strategy and execution-level rules. Online it
                // is allowed for feedback type 2, and also when the drive has no feedback type
                // parameter at all, so the resolver is the fallback.
                if (connectionState == ConnectionState.Offline || (connectionState == ConnectionState.Online && supportedFeedbackTypeParameter != null && 2 == supportedFeedbackType) ||
                    (connectionState == ConnectionState.Online && supportedFeedbackTypeParameter == null))
                {
                    if (ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Configuration)
                    {
                        createEnable = true;
                    }
                }
            }

            btnSelectResolver.Enabled = createEnable;
            // The identify button is visible only for encoder type 2 on a drive reporting feedback
            // type 3. Its Enabled state is updated only while visible.
            this.btnIdentifyEncoder.Visible = ((encoderType == 2) && (supportedFeedbackType == 3));            
            if (this.btnIdentifyEncoder.Visible)
            {
                this.btnIdentifyEncoder.Enabled = connectionState == ConnectionState.Online && this.ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Configuration;
            }
           
            // Pole position identification is possible only online at the Configuration level.
            // Offline, the button is disabled.
            this.btnIdentifyPolePosition.Enabled = (connectionState == ConnectionState.Online && this.ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Configuration);

            // Both Hiperface panels are shown only for encoder type 2.
            this.panelHiperfaceCommError.Visible = (encoderType == 2);

            // Firmware support value 1 lights the LED and hides the I2C41:2 and I2C41:3 controls.
            // Any other value, including the initial 0, shows them.
            this.ledCtrl_2C41_8.LedState = (typeCodeIsSupportedByFirmware == 1);
            this.parCtrl_2C41_2_Encoder.Visible = !(typeCodeIsSupportedByFirmware == 1);
            this.parCtrl_2C41_3_Encoder.Visible = !(typeCodeIsSupportedByFirmware == 1); 
                        
            bool visibleInfoIcon = false;
            if (this.btnIdentifyEncoder.Visible && this.btnIdentifyEncoder.Enabled)
            {
                // The hint appears when the identify button is usable and either no type code has
                // been determined (0), or the firmware cannot identify type codes (0) and the
                // determined and user-defined codes differ. Example: determined 5, user-defined 7,
                // firmware 0 shows it; firmware 1 hides it.
                if ((hiperfaceDeterminedTypeCode == 0) || ((typeCodeIsSupportedByFirmware == 0) && (hiperfaceDeterminedTypeCode != hiperfaceUserDefinedTypeCode)))
                {
                    visibleInfoIcon = true;
                }
            }

            if (visibleInfoIcon)
            {
                pbxInfo.Visible = true;
                lblClickIdentify.Visible = true;
            }
            else
            {
                pbxInfo.Visible = false;
                lblClickIdentify.Visible = false;
            }

            this.panelHiperface.Visible = (encoderType == 2);

            // The cable check button follows the same rule as pole position identification.
            this.btnExecuteCableCheck.Enabled = connectionState == ConnectionState.Online && this.ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Configuration;
        }

        private void GetControlTextsFromDeviceDescription()
        {
            try
            {
                // 11329 is 0x2C41, so with offset 0 this reads the display name of the same
                // parameter the I2C41:8 LED shows.
                IIndexParameter parameter = indexParameterManager.GetIndexParameter(myDevice, (11329 + myOffset), 8);
                if (parameter != null)
                {
                    int index = parameter.DisplayName.IndexOf(":", StringComparison.OrdinalIgnoreCase);
                    // Only the text after the first colon is kept and trimmed. Example: "Type:
                    // code supported" becomes "code supported".
                    if (index < 0)
                    {
                        index = 0;
                    }

                    this.ledCtrl_2C41_8.LabelText = parameter.DisplayName.Substring(index + 1).Trim();
                }
            }
            catch
            {
                tracing.Debug("Error in GetControlTextsFromDeviceDescription()");
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Runs once on the first OnShow after Initialize, so later shows keep the user's expand
        /// and collapse choices.
        /// </summary>
        private void SetInitialPanelBehavior()
        {
            // Important: To evaluate the supported feedback type the content in the supportedFeedbackTypeParameter 
            // (usually of the paramter 11743_5) must be read from the drive controller. Otherwise
            // if a user starts the parameter configuration to set a feedback system the supportedFeedbackType variable
            // is undefined (0).
            if (supportedFeedbackTypeParameter != null)
            {
                IParameterResult result = indexParameterManager.Read(supportedFeedbackTypeParameter);
                if (!result.HasError)
                {
                    GetSupportedFeedbackType(result);
                }
            }

            // If the parameter exists but the read failed, supportedFeedbackType keeps its
            // previous value, 0 on a fresh control. With 0, both the resolver and encoder panels
            // start collapsed.
            if ((supportedFeedbackTypeParameter == null) || (2 == supportedFeedbackType))
            {
                expandablePanelResolver.IsExpanded = true;
            }
            else
            {
                expandablePanelResolver.IsExpanded = false;
            }

            if (3 == supportedFeedbackType)
            {
                expandablePanelEncoder.IsExpanded = true;
            }
            else
            {
                expandablePanelEncoder.IsExpanded = false;
            }

            // Cable check starts expanded only when index 11364:2 exists.
            this.expandablePanelCableCheck.IsExpanded = (cableCheckIsSupportedParameter != null);
            expandablePanelPPI.IsExpanded = true;
            expandablePanelMonitoringSettings.IsExpanded = false;
        }

        /// <summary>
        /// Gets the drive identification status word.
        /// </summary>
        /// <param name="parameterResult"></param>
        private void GetIdentificationStatusWord(IParameterResult parameterResult)
        {
            // A null or failed result leaves the cached word unchanged. tracing may still be null
            // if this runs before Initialize sets it.
            if ((parameterResult == null) || (parameterResult.ParameterValue == null) || (parameterResult.ParameterValue.Value == null) || (parameterResult.HasError))
            {
                return;
            }

            try
            {
                identificationStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                if (tracing != null)
                {
                    tracing.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Gets the drive status word
        /// </summary>
        /// <param name="parameterResult"></param>
        private void GetDriveStatusWord(IParameterResult parameterResult)
        {
            // A null or failed result leaves the cached word unchanged. tracing may still be null
            // if this runs before Initialize sets it.
            if ((parameterResult == null) || (parameterResult.ParameterValue == null) || (parameterResult.ParameterValue.Value == null) || (parameterResult.HasError))
            {
                return;
            }

            try
            {
                driveStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                if (tracing != null)
                {
                    tracing.Exception(ex);
                }
            }
        }
        #endregion

        private IActionManager actionManager;
        private IActionManager ActionManager
        {
            get
            {
                // Fetched on first use and cached for the lifetime of the control.
                if (actionManager == null)
                {
                    this.actionManager = SystemManager.GetService<IActionManager>();
                }
                return this.actionManager;
            }
        }
    }
}
