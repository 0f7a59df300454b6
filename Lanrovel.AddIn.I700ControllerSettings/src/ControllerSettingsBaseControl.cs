using Lanrovel.AddIn.I700ControllerSettings.Properties;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrovel.AddIn.I700ControllerSettings
{
    /// <summary>
    /// base control from which inherites the applications for the normal ControllerSettings (not DoubleAxis)
    /// </summary>
    public partial class ControllerSettingsBaseControl : UserControl
    {
        private ITracing tracing;
        
        /// <summary>
        /// the device
        /// </summary>
        private IDevice device;
        /// <summary>
        /// the mode from the device
        /// </summary>
        private int operationModeFromDevice;
        /// <summary>
        /// the selected motor control from the device (is used also for the combobox selection)
        /// </summary>
        private int motorControlFromDevice;
        /// <summary>
        /// the selected motor control (is use for the selection to view the correct signalflow)
        /// </summary>
        private int selectedMotorControl;
        /// <summary>
        /// the selected operation mode
        /// </summary>
        private int selectedOperationMode;
        /// <summary>
        /// the axis offset
        /// </summary>
        private int axisOffset;

        // the control instances of the signal flows depending on the selected mode
        private Control csPositionModeSmAsm;
        private Control csVelocityModeSmAsm;
        private Control csTorqueModeSmAsm;
        private Control csVelocityModeVf;
        private Control velocityModeVf;
        private Control velocityModeSmAsm;

        /// <summary>
        /// parameter value data source for communication status notification for parameter motor control mode
        /// </summary>
        private Lanrovel.Model.Parameter.ParameterValueDataSource motorControlFromDeviceDataSource;  
      
        /// <summary>
        /// parameter value data source for communication status notification
        /// for parameter operation mode 
        /// </summary>
        private Lanrovel.Model.Parameter.ParameterValueDataSource operationModeFromDeviceDataSource;
        /// <summary>
        /// dictionary containing the allowed values of both parameters
        /// </summary>
        private readonly Dictionary<string, int[]> operationModeDictionary = new Dictionary<string, int[]>();

        /// <summary>
        /// The designer builds the layout here. The control is not usable until Initialize has
        /// supplied the device and offset, and InitializeMode should follow once the subclass has
        /// finished its own setup.
        /// </summary>
        public ControllerSettingsBaseControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initialize the control
        /// </summary>
        /// <param name="actualDevice"></param>
        /// <param name="offset"></param>
        public void Initialize(IDevice actualDevice, int offset)
        {
            // Tracing is assigned here and not in the constructor. Any method that logs through
            // it, such as ReadControlDependencies, will fail with a null reference if it runs
            // before Initialize.
            this.tracing = SystemManager.GetTracing(this);

            // assigning parameters
            this.device = actualDevice;
            this.axisOffset = offset;
            // The offset is set before Initialize so the monitor already registers the offset
            // parameters. The same offset is added to 0x2C00 and 0x6060 when reading, for example
            // offset 0x800 reads 0x3400 and 0x6860.
            this.parameterMonitorControl.Offset = offset;
            this.parameterMonitorControl.Initialize(actualDevice);

            // clear the combobox from the items
            cbOperationMode.Items.Clear();

            // reading parameter values
            ReadControlDependencies();
            // If the read failed, both fields keep their previous values, which start at 0.
            // Operation mode 0 is never an allowed dialog mode, so the combobox then starts on
            // "please choose".
            this.selectedMotorControl = this.motorControlFromDevice;
            this.selectedOperationMode = this.operationModeFromDevice;

            // getting allowed values of parameters and setting combobox items
            InitializeOperationModeDictionary();
        }

        /// <summary>
        /// Method for setting the modes after addin own initializations
        /// </summary>
        public void InitializeMode()
        {
            // reading parameter motor control and operation mode from device, updating dialog
            ReadControlDependencies();
            // The selection only follows the device when the device mode can be shown. Otherwise
            // the previous selection is kept, and if that is also not allowed
            // RefillcbOperationMode inserts "please choose".
            if (IsAllowedDialogMode(motorControlFromDevice, operationModeFromDevice))
            {
                this.selectedMotorControl = this.motorControlFromDevice;
                this.selectedOperationMode = this.operationModeFromDevice;
            }

            // if possible leave dialog in mode same as device, else select an allowed mode
            RefillcbOperationMode();

            // set led state
            SetModeFromDevice();
        }

        /// <summary>
        /// start online communication
        /// </summary>
        public void StartOnlineCommunication()
        {
            parameterMonitorControl.Start();
            // Only signal-flow controls that implement II700Control take part in online
            // communication. Other panel content is left untouched.
            if (this.ActionPanel != null && this.ActionPanel is II700Control)
            {
                ((II700Control)this.ActionPanel).StartOnlineCommunication();
            }
        }

        /// <summary>
        /// stop online communication
        /// </summary>
        public void StopOnlineCommunication()
        {
            parameterMonitorControl.Stop();
            if (this.ActionPanel != null && this.ActionPanel is II700Control)
            {
                ((II700Control)this.ActionPanel).StopOnlineCommunication();
            }
        }


        #region private properties to instantiate the control of the selected operation mode         

        /// <summary>
        /// Getter of the CS position mode SM_ASM control
        /// </summary>
        private Control CsPositionModeSmAsm
        {
            get
            {
                if (this.csPositionModeSmAsm == null)
                {
                    // Each signal flow is created lazily and reused across selections. The motor
                    // control used is the one read from the device at the time of first creation,
                    // and the ActionPanel setter initializes the control again with the selected
                    // motor control each time it is shown. These instances are disposed only in
                    // Dispose, not when they are removed from the panel.
                    this.csPositionModeSmAsm = new SignalFlow.CsPositionModeSmAsm();
                    ((II700Control)this.csPositionModeSmAsm).Initialize(this.device, this.parameterMonitorControl.Offset, this.motorControlFromDevice);
                }

                return this.csPositionModeSmAsm;
            }
        }
        /// <summary>
        /// Getter of the CS velocity mode SM_ASM control
        /// </summary>
        private Control CsVelocityModeSmAsm
        {
            get
            {
                if (this.csVelocityModeSmAsm == null)
                {
                    this.csVelocityModeSmAsm = new SignalFlow.CsVelocityModeSmAsm();
                    ((II700Control)this.csVelocityModeSmAsm).Initialize(this.device, this.parameterMonitorControl.Offset, this.motorControlFromDevice);
                }

                return this.csVelocityModeSmAsm;
            }
        }
        /// <summary>
        /// Getter of the cs torque mode SM_ASM control
        /// </summary>
        private Control CsTorqueModeSmAsm
        {
            get
            {
                if (this.csTorqueModeSmAsm == null)
                {
                    this.csTorqueModeSmAsm = new SignalFlow.CsTorqueModeSmAsm();
                    ((II700Control)this.csTorqueModeSmAsm).Initialize(this.device, this.parameterMonitorControl.Offset, this.motorControlFromDevice);
                }

                return this.csTorqueModeSmAsm;
            }
        }
        /// <summary>
        /// Getter of the cs velocity mode VF control
        /// </summary>
        private Control CsVelocityModeVf
        {
            get
            {
                if (this.csVelocityModeVf == null)
                {
                    this.csVelocityModeVf = new SignalFlow.CsVelocityModeVf();
                    ((II700Control)this.csVelocityModeVf).Initialize(this.device, this.parameterMonitorControl.Offset, this.motorControlFromDevice);
                }

                return this.csVelocityModeVf;
            }
        }
        /// <summary>
        /// Getter of the velocity mode VF control
        /// </summary>
        private Control VelocityModeVf
        {
            get
            {
                if (this.velocityModeVf == null)
                {
                    this.velocityModeVf = new SignalFlow.VelocityModeVf();
                    ((II700Control)this.velocityModeVf).Initialize(this.device, this.parameterMonitorControl.Offset, this.motorControlFromDevice);
                }

                return this.velocityModeVf;
            }
        }

        /// <summary>
        /// Getter of the velocity mode SM_ASM control
        /// </summary>
        private Control VelocityModeSmAsm
        {
            get
            {
                if (this.velocityModeSmAsm == null)
                {
                    this.velocityModeSmAsm = new SignalFlow.VelocityModeSmAsm();
                    ((II700Control)this.velocityModeSmAsm).Initialize(this.device, this.parameterMonitorControl.Offset, this.motorControlFromDevice);
                }

                return this.velocityModeSmAsm;
            }
        }
        #endregion

        /// <summary>
        /// set and get the control set in the actionPanel
        /// </summary>
        public Control ActionPanel {
            get
            {
                if (this.actionPanel == null)
                {
                    return null;
                }

                // The panel holds at most one child, because the setter always cleans the panel
                // before adding.
                return (this.actionPanel.HasChildren && this.actionPanel.Controls[0] != null) ? this.actionPanel.Controls[0] : null;
            }

            set
            {
                // cleanup old control
                if(value == null)
                {
                    CleanActionPanel();
                    return;
                }

                // The old flow's communication is stopped before the new one starts, so two flows
                // never poll at the same time.
                CleanActionPanel();

                // set AddIn version in the I700-Controls
                II700Control iControlValue = value as II700Control;
                if(iControlValue != null)
                {
                    iControlValue.Initialize(this.device, this.axisOffset, this.selectedMotorControl);
                    iControlValue.StartOnlineCommunication();
                }

                // The user control takes the size of the signal flow before the flow is docked.
                // Changing this order changes the layout that the host sees.
                this.actionPanel.Width = value.Width;
                this.actionPanel.Height = value.Height;

                this.Width = value.Width;
                this.Height = value.Height;

                this.actionPanel.Controls.Add(value);
                this.actionPanel.Controls[0].Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Cleans the action panel from existing controls from the signal flow.
        /// </summary>
        private void CleanActionPanel()
        {
            if (actionPanel.Controls.Count > 0)
            {
                for (int i = actionPanel.Controls.Count - 1; i >= 0; i--)
                {
                    // stop communication and remove object
                    II700Control iControlValue = actionPanel.Controls[0] as II700Control;
                    if (iControlValue != null)
                    {
                        iControlValue.StopOnlineCommunication();
                    }
                    // only childs will be removed here, dispose of uninitialized signal flow happens in dispose method
                    actionPanel.Controls.RemoveAt(i); 
                }                
            }
            actionPanel.Controls.Clear();
        }

        /// <summary>
        /// function to read control dependencies: motor control (0x2C00) and operation mode (0x6060)
        /// </summary>
        private void ReadControlDependencies()
        {
            try
            {
                IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
                if (parameterManager == null)
                {
                    tracing.Error("ParameterManager could not be initialized");
                    return;
                }

                // get parameterId + offset
                IndexId parameterId = new IndexId(0x2C00 + this.parameterMonitorControl.Offset, 0);
                IParameter parameterToBeRead = parameterManager.GetParameter(this.device, parameterId);
                IParameterResult parameterResult = parameterManager.Read(parameterToBeRead);

                if (parameterResult.HasError)
                {
                    tracing.Error("ParameterManager could not be read ", parameterResult.Error.ToString());
                    return;
                }

                // If either read or either parse fails, both fields keep their old values. This
                // avoids storing a motor control from one read together with an operation mode
                // from an earlier one.
                int motorControl;
                if (!Int32.TryParse(parameterResult.ParameterValue.Value.ToString(), out motorControl))
                {
                    tracing.Error("Converting data from index 0x2C00 to Int32 value");
                    return;
                }
                
                // get parameterId + offset
                parameterId = new IndexId(0x6060 + this.parameterMonitorControl.Offset, 0);
                parameterToBeRead = parameterManager.GetParameter(this.device, parameterId);
                parameterResult = parameterManager.Read(parameterToBeRead);

                if (parameterResult.HasError)
                {
                    tracing.Error("ParameterManager could not be read ", parameterResult.Error.ToString());
                    return;
                }

                int operationMode;
                if (!Int32.TryParse(parameterResult.ParameterValue.Value.ToString(), out operationMode))
                {
                    return;
                }


                this.motorControlFromDevice = motorControl;
                this.operationModeFromDevice = operationMode;
            }
            catch (Exception ex)
            {
                this.tracing.Exception(ex);
            }
        }

        /// <summary>
        /// Callback methode for the comobx event cbOperationMode_SelectedIndexChanged.
        /// 
        /// If an value is selected, the TabPage will be changed. </summary>
        /// <param name="sender">Sender of the Event.</param>
        /// <param name="e">New value from the comobox.</param>
        private void cbOperationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get the selected mode from selected item
            int[] selectedMode = null;
            if (this.cbOperationMode.SelectedItem == null)
            {
                this.ActionPanel = null;
                return;
            }

            // "Please choose" sits at index 0. After the user picks a real entry, that placeholder
            // is removed and the selection index is shifted down by one. Setting SelectedIndex
            // raises this handler again, which then finds no placeholder and does the actual work.
            // The outer call then continues with the same selection.
            if (cbOperationMode.Items.Contains(Resources.PleaseChoose) && cbOperationMode.SelectedIndex != 0)
            {
                // remove "pleaseChoose" item and set selection index for Items.RemoveAt)()
                int index = cbOperationMode.SelectedIndex;
                cbOperationMode.Items.RemoveAt(0);
                cbOperationMode.SelectedIndex = index - 1;
            }

            if (this.operationModeDictionary.ContainsKey(cbOperationMode.SelectedItem.ToString()))
            {
                this.operationModeDictionary.TryGetValue(cbOperationMode.SelectedItem.ToString(), out selectedMode);
            }
            else
            {
                // Fallback lookup by position, for the case where the item text is not exactly a
                // dictionary key.
                foreach (KeyValuePair<string, int[]> entry in this.operationModeDictionary)
                {
                    if (cbOperationMode.SelectedIndex == cbOperationMode.Items.IndexOf(entry.Key))
                    {
                        selectedMode = entry.Value;
                        break;
                    }
                }
            }

            if (selectedMode == null || selectedMode.Length < 2)
            {
                this.ActionPanel = null;
                return;
            }

            this.selectedMotorControl = selectedMode[0];
            this.selectedOperationMode = selectedMode[1];

            // Motor control 6 only has views for operation modes 2 and 9, which matches
            // IsAllowedDialogMode rejecting 8 and 10 for it. The other allowed motor controls, 1
            // and 2, share the views for 2, 8, 9 and 10.
            if (this.selectedMotorControl == 6)
            {
                switch (this.selectedOperationMode)
                {
                    case 2:
                        this.ActionPanel = this.VelocityModeVf;
                        break;
                    case 9:
                        this.ActionPanel = this.CsVelocityModeVf;
                        break;
                    default:
                        this.ActionPanel = null;
                        break;
                }
            }
            else
            {
                switch (this.selectedOperationMode)
                {
                    case 2:
                        this.ActionPanel = this.VelocityModeSmAsm;
                        break;
                    case 8:
                        this.ActionPanel = this.CsPositionModeSmAsm;
                        break;
                    case 9:
                        this.ActionPanel = this.CsVelocityModeSmAsm;
                        break;
                    case 10:
                        this.ActionPanel = this.CsTorqueModeSmAsm;
                        break;
                    default:
                        this.ActionPanel = null;
                        break;
                }
            }

            this.toolTip.SetToolTip(this.cbOperationMode, this.cbOperationMode.SelectedItem == null ?
                string.Empty : this.cbOperationMode.SelectedItem.ToString());

            // enable led on update of dialog
            SetLedModeEnabled();
        }

        /// <summary>
        /// Set the modes from device
        /// </summary>
        private void SetModeFromDevice() 
        {
            // retrieve selected motor control and operation mode from combobox (including also relevant virtual mode signal flow)
            if (this.cbOperationMode.SelectedItem == null || operationModeDictionary.Count == 0)
            {
                // An empty selection or an empty mode list cannot match the device, so the LED is
                // switched off.
                ledControl1.LedState = false;
                return;
            }

            int[] selectedMode = null;
            if (this.operationModeDictionary.ContainsKey(cbOperationMode.SelectedItem.ToString()))
            {
                this.operationModeDictionary.TryGetValue(cbOperationMode.SelectedItem.ToString(), out selectedMode);
            }
            else
            {
                foreach (KeyValuePair<string, int[]> entry in this.operationModeDictionary)
                {
                    if (cbOperationMode.SelectedIndex == cbOperationMode.Items.IndexOf(entry.Key))
                    {
                        selectedMode = entry.Value;
                        break;
                    }
                }
            }

            if (selectedMode == null || selectedMode.Length < 2)
            {
                ledControl1.LedState = false;
                return;
            }

            this.selectedMotorControl = selectedMode[0];
            this.selectedOperationMode = selectedMode[1];

            //enable led when selctedd mode matches device
            SetLedModeEnabled();
        }

        /// <summary>
        /// Sets the LED of LedControl1  to true or false.
        /// </summary>
        private void SetLedModeEnabled()
        {
            // The LED is only cleared when neither value came from the device. A single
            // device-sourced value is enough to go on to the comparison.
            if (operationModeFromDeviceDataSource != ParameterValueDataSource.Device &&
                motorControlFromDeviceDataSource != ParameterValueDataSource.Device)
            {
                ledControl1.LedState = false;
                return;
            }

            //enable led when all modes from device are selectedd and the mode is allowed in dialog
            if (IsAllowedDialogMode(motorControlFromDevice, operationModeFromDevice) &&
                this.selectedMotorControl == motorControlFromDevice && this.selectedOperationMode == operationModeFromDevice)
            {
                ledControl1.LedState = true;
            }
            else
            {
                ledControl1.LedState = false;
            }
        }

        /// <summary>
        /// Methode for initializing the dictionary with parameter values.
        /// Key  = Allowed Value from 0x6060,  --> Value from index 6060h 
        /// Key1 = MotorControlMode 0x2c00 +  OperationMode 0x6060 --> Value from 2 Indizes formated in 0x2c00 + 0x6060
        ///
        /// only motor control mode "same as FCode" and VF, ASM/SM is allowed for commissioning assistance </summary>
        private void InitializeOperationModeDictionary()
        {
            IParameterManager service = SystemManager.GetService<IParameterManager>();
            if (service == null)
            {
                this.tracing.Error("ParameterManager could not be initialized");
                return;
            }

            IParameter parameterCode = service.GetParameter(device, new IndexId(0x2C00 + this.parameterMonitorControl.Offset, 0));

            IAllowedValueList motorControlModeOption = parameterCode.Option as IAllowedValueList;
            if (motorControlModeOption == null)
            {
                this.tracing.Error("read error on parameter 0x2C00");
                this.cbOperationMode.Visible = false;
                return;
            }

            parameterCode = service.GetParameter(device, new IndexId(0x6060 + this.parameterMonitorControl.Offset, 0));

            // check if operations control mode has a linear value, which should be only case in OCT (Operations Control Terminal) 
            if (parameterCode.Option is ILinearValue)
            {
                Dictionary<int, string> ignoredOperationControl = new Dictionary<int, string>();
                ignoredOperationControl.Add(2, Resources.TxtOperationMode2);
                ignoredOperationControl.Add(8, Resources.TxtOperationMode8);
                ignoredOperationControl.Add(9, Resources.TxtOperationMode9);
                ignoredOperationControl.Add(10, Resources.TxtOperationMode10);
            
                foreach (KeyValuePair<IParameterValue, string> mcEntry in motorControlModeOption.AllowedValues)
                {
                    foreach (KeyValuePair<int, string> ocEntry in ignoredOperationControl)
                    {
                        int mcValue = Convert.ToInt32(mcEntry.Key.DeviceValue, CultureInfo.InvariantCulture);
                        int ocValue = Convert.ToInt32(ocEntry.Key, CultureInfo.InvariantCulture);

                        if (IsAllowedDialogMode(mcValue, ocValue))
                        {
                            // Dictionary.Add throws if two combinations format to the same text.
                            // Keys are "motor text - mode text", for example "X - Y".
                            this.operationModeDictionary.Add(
                            string.Format(CultureInfo.InvariantCulture, "{0} - {1}", mcEntry.Value, ocEntry.Value),
                            new Int32[] { mcValue, ocValue });
                        }
                    }
                }
            }
            else
            {
                IAllowedValueList operationModeOption = parameterCode.Option as IAllowedValueList;
                if (operationModeOption == null)
                {
                    this.tracing.Error("read error on parameter 0x6060");
                    this.cbOperationMode.Visible = false;
                    return;
                }

                foreach (KeyValuePair<IParameterValue, string> mcEntry in motorControlModeOption.AllowedValues)
                {
                    foreach (KeyValuePair<IParameterValue, string> ocEntry in operationModeOption.AllowedValues)
                    {
                        int mcValue = Convert.ToInt32(mcEntry.Key.DeviceValue, CultureInfo.InvariantCulture);
                        int ocValue = Convert.ToInt32(ocEntry.Key.DeviceValue, CultureInfo.InvariantCulture);

                        // fill dictionary by inserting one new entry for mc and oc couples
                        if (IsAllowedDialogMode(mcValue, ocValue))
                        {
                        // Here the keys are built from the IParameterValue objects themselves, not
                        // from their display texts, so the combobox shows whatever ToString
                        // returns for those values.
                        this.operationModeDictionary.Add(
                            string.Format(CultureInfo.InvariantCulture, "{0} - {1}", mcEntry.Key, ocEntry.Key),
                            new Int32[] { mcValue, ocValue });
                        }
                    }
                }
            }

            // get combobox and insert first "PleaseChoose" and then all values of the dictionary,
            // determine max width to adapt the drop down list width
            this.RefillcbOperationMode();
        }

        /// <summary>
        /// Refills the operation mode combo box.
        /// </summary>
        private void RefillcbOperationMode()
        {
            // clean initial value (usually after first opening dialog, when the cmb was empty)
            if (cbOperationMode.Items.Contains(Resources.PleaseChoose))
            {
                // The placeholder is always at index 0 when present, because it is only ever added
                // or inserted there.
                cbOperationMode.Items.RemoveAt(0);
            }

            // Items are filled only once. Later calls only change the selection, so entries that
            // were added stay in place even if the allowed values change.
            if (cbOperationMode.Items.Count == 0)
            {
                // Without visual styles, 22 px is added per item for the drop-down chrome. The
                // drop-down is made at least as wide as the combobox itself.
                int comboboxItemOffset = Application.RenderWithVisualStyles ? 0 : 22;
                int maxWith = cbOperationMode.Width;

                foreach (KeyValuePair<string, int[]> entry in this.operationModeDictionary)
                {
                    int itemWidth = TextRenderer.MeasureText(entry.Key, cbOperationMode.Font).Width + comboboxItemOffset;
                    if (itemWidth > maxWith)
                    {
                        maxWith = itemWidth;
                    }

                    cbOperationMode.Items.Add(entry.Key);
                }

                cbOperationMode.DropDownWidth = maxWith;
            }

            // select the current device mode in combobox
            if (IsAllowedDialogMode(selectedMotorControl, selectedOperationMode))
            {
                // The loop does not break after a match. If several entries match, the last one
                // stays selected, and each assignment raises SelectedIndexChanged.
                foreach (KeyValuePair<string, int[]> entry in this.operationModeDictionary)
                {
                    if (entry.Value[0] == this.selectedMotorControl && entry.Value[1] == this.selectedOperationMode)
                    {
                        this.cbOperationMode.SelectedIndex = this.cbOperationMode.Items.IndexOf(entry.Key);
                    }
                }
            }
            else
            {
                // add select option in case of disallowed control mode
                if (cbOperationMode.Items.Count == 0)
                {
                    cbOperationMode.Items.Add(Resources.PleaseChoose);
                }
                else
                {
                    cbOperationMode.Items.Insert(0, Resources.PleaseChoose);
                }

                // Selecting the placeholder raises SelectedIndexChanged. That handler finds no
                // dictionary entry and clears the action panel.
                cbOperationMode.SelectedIndex = 0;
            }

            this.toolTip.SetToolTip(this.cbOperationMode, this.cbOperationMode.SelectedItem == null ?
                string.Empty : this.cbOperationMode.SelectedItem.ToString());
        }

        /// <summary>
        /// Allowed combinations are motor control 1, 2 or 6 with any nonzero operation mode, except
        /// that 6 excludes modes 8 and 10. For example, (6, 9) is allowed and (6, 8) is not.
        /// </summary>
        private static bool IsAllowedDialogMode(int motorControlMode, int operationControlMode)
        {
            if (operationControlMode == 0)
            {
                return false;
            }
            if (motorControlMode != 1 && motorControlMode != 2 && motorControlMode != 6)
            {
                return false;
            }
            if (motorControlMode == 6)
            {
                if (operationControlMode == 8 || operationControlMode == 10)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// parameter I2C00 result notified to refresh the mode led
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pvcI2c00_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {                 
            if(e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // Convert.ToInt32 throws for non-numeric values, and nothing here catches that
            // exception.
            int mcMode = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // A repeated notification with the same value and the same data source is ignored. A
            // change of source alone, such as going from offline to device, still refreshes the
            // LED.
            if ((mcMode == this.motorControlFromDevice) && (this.motorControlFromDeviceDataSource == e.ParameterResult.DataSource))
            {
                return;
            }
                
            this.motorControlFromDevice = mcMode;            
            this.motorControlFromDeviceDataSource = e.ParameterResult.DataSource;
            SetLedModeEnabled();
        }

        /// <summary>
        /// parameter 6060 result notified to refresh the mode led
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pvc6060_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {            
            if (e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            int opMode = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // Same de-duplication as for I2C00. Both the value and the data source must be
            // unchanged for the update to be skipped.
            if ((opMode == this.operationModeFromDevice) && (this.operationModeFromDeviceDataSource == e.ParameterResult.DataSource))
            {
                return;
            }
            this.operationModeFromDevice = opMode;            
            this.operationModeFromDeviceDataSource = e.ParameterResult.DataSource;
            SetLedModeEnabled();
        }
    }
}
