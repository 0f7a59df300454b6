namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CanOpen
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Engineering;
    using System.Globalization;
    using Lanrovel.Services.WriteAccessProtection;

    /// <summary>
    /// User control for the CANopen consumer heartbeat time index based parameter.
    /// </summary>
    public partial class CanOpenConsumerHeartbeatTimeControl : UserControl, IParameterMonitorClient
    {
        #region Fields

        /// <summary>
        /// Null until Initialize and again after Release.
        /// </summary>
        private IParameter currentParameter = null;
        private IParameterMonitor parameterMonitor;
        private string parameterId;
        private bool allowEdit = true;
        private bool hasWriteProtection = false;

        #endregion

        #region Constructor

        #region Public Constructors

        public CanOpenConsumerHeartbeatTimeControl()
        {
            InitializeComponent();
            // Without an initialized SystemManager (for example in the designer), ParameterManager
            // stays null.
            if (SystemManager.IsInitialized)
            {
                this.ParameterManager = SystemManager.GetService<IIndexParameterManager>();
            }            
            this.parameterControl_HeartbeatDefinitionX.ParameterId = this.ParameterId;
        }

        #endregion

        #endregion

        #region Properties

        #region Public Properties
        
        /// <summary>
        /// Gets or sets the <see cref="Lanrovel.Gui.ParameterToolbox.IParameterMonitor"/> object, 
        /// that is used to control the values.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get { return this.parameterMonitor; }
            set
            {
                // The old monitor is unregistered first so it stops sending Notify calls to this
                // control.
                if (this.parameterMonitor != null)
                {
                    this.parameterMonitor.Unregister(this);
                }

                this.parameterMonitor = value;
                // The inner parameter control always follows the same monitor as this control.
                this.parameterControl_HeartbeatDefinitionX.ParameterMonitor = this.parameterMonitor;

                if (this.parameterMonitor != null)
                {
                    this.parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ParameterId, that is used to initialize the ParameterControl.
        /// </summary>
        /// <value>The ID of the parameter.</value>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId {
            get
            {
                return this.parameterId;
            }
            set
            {
                this.parameterId = value;
                this.parameterControl_HeartbeatDefinitionX.ParameterId = this.parameterId;
            }
        }
        /// <summary>
        /// Gets the <see cref="IParameterManager" />.
        /// </summary>
        /// <value>The <see cref="IParameterManager" />.</value>
        private IParameterManager ParameterManager { get; set; }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Calls the Initialize method of the derived ParameterControl.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Initialize(IParameter parameter)
        {
            // The ArgumentNullException is thrown before any state changes.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            // Shows the control again if NotifyParameterNotFound hid it earlier.
            this.Visible = true;
            currentParameter = parameter;
            // The labels are only renumbered for index-based IDs. Otherwise they keep their
            // resource text. For sub-index 3 both labels are formatted with 3.
            if (parameter.Id is IndexId) 
            {
                var subIndex = ((IndexId)parameter.Id).SubIndex;
                labelNodeAddressX.Text = string.Format(Resource.NodeAddressX, subIndex);
                labelHeartbeatTimeX.Text = string.Format(Resource.HeartbeatTimeX, subIndex);
            }
        }

        /// <summary>
        /// Releases the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Release(IParameter parameter)
        {
            this.currentParameter = null;
        }

        /// <summary>
        /// Notifies that a requested parameter was not found.
        /// </summary>
        public void NotifyParameterNotFound()
        {
            // The control is hidden rather than showing stale values.
            this.Visible = false;
        }

        /// <summary>Notifies of an update.</summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // A null result leaves both boxes and their states unchanged.
            if (parameterResult == null)
            {
                return;
            }
            // On error the values are left as they were, and only the state marks them.
            if (parameterResult.HasError)
            {
                this.valueTextBoxControlNodeAddressX.AppliedDeviceState = DigitalOutput.DeviceState.Error;
                this.valueTextBoxControlHeartbeatTimeX.AppliedDeviceState = DigitalOutput.DeviceState.Error;
            }
            else
            {
                // A result from the device source is shown as Offline, and an Online source as
                // Online. Any other source keeps the previous state, but the values below still
                // update.
                if (parameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    this.valueTextBoxControlNodeAddressX.AppliedDeviceState = DigitalOutput.DeviceState.Offline;
                    this.valueTextBoxControlHeartbeatTimeX.AppliedDeviceState = DigitalOutput.DeviceState.Offline;
                }
                else if(parameterResult.DataSource == ParameterValueDataSource.Online)
                {
                    this.valueTextBoxControlNodeAddressX.AppliedDeviceState = DigitalOutput.DeviceState.Online;
                    this.valueTextBoxControlHeartbeatTimeX.AppliedDeviceState = DigitalOutput.DeviceState.Online;
                }
                // One combined value feeds both boxes. For 0x00050064, node address is 5 and
                // heartbeat time is 100.
                valueTextBoxControlNodeAddressX.Value = GetNodeAddress(parameterResult.ParameterValue);
                valueTextBoxControlHeartbeatTimeX.Value = GetHeartbeatTime(parameterResult.ParameterValue);
            }
        }

        /// <summary>
        /// Edit possible (is not read only).
        /// </summary>
        /// <value>if set to <c> true</c> then a invalid value can be entered.</value>
        [DefaultValue(true)]
        [Category("Behavior")]
        public bool AllowEdit
        {
            get { return this.allowEdit; }
            set
            {
                this.allowEdit = value;
                UpdateEditState();
            }
        }

        /// <summary>
        /// Sets the write protection.
        /// </summary>
        /// <param name="isProtected">if set to <c>true</c> [is protected].</param>
        public void SetWriteProtection(bool isProtected)
        {
            // Write protection overrides allowEdit. UpdateEditState reads both hasWriteProtection and allowEdit.
            this.hasWriteProtection = isProtected;
            this.allowEdit = !isProtected;
            UpdateEditState();
        }

        /// <summary>
        /// Updates the edit state.
        /// </summary>
        private void UpdateEditState()
        {
            valueTextBoxControlNodeAddressX.IsEditable = hasWriteProtection ? false : allowEdit;
            valueTextBoxControlHeartbeatTimeX.IsEditable = hasWriteProtection ? false : allowEdit;
        }

        /// <summary>
        /// Gets the node address.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        /// <returns>number</returns>
        public static int GetNodeAddress(IParameterValue parameterValue)
        {
            // A null value shows as 0 instead of throwing.
            if (parameterValue == null)
            {
                return 0;
            }
            // Bits 16–23 only; bits 24–31 are ignored. For 0x12050064 the result is 5.
            return ((Convert.ToInt32(parameterValue.Value) & 0xff0000) >> 16);
        }

        /// <summary>
        /// Gets the heartbeat time.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        /// <returns>integer</returns>
        public static int GetHeartbeatTime(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return 0;
            }
            // The low 16 bits only, so the result is always in 0..65535.
            return (Convert.ToInt32(parameterValue.Value) & 0xffff);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Method for the event ValueConfirmed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void valueTextBoxControl_ValueConfirmed(object sender, EventArgs e)
        {
            // Both boxes share this handler, so confirming either one writes the whole combined
            // value built from both.
            CalculateConsumerHeartbeatTime();

        }

        /// <summary>
        /// Calculate consumer heartbeat time value.
        /// </summary>
        private void CalculateConsumerHeartbeatTime()
        {
            var nodeAddressMaskField = (int)valueTextBoxControlNodeAddressX.Value;
            var heartbeatTime = (int)valueTextBoxControlHeartbeatTimeX.Value;

            // Node address 5 and time 100 give (5 << 16) + 100 = 327780 = 0x00050064. A time above
            // 0xFFFF carries into the node-address bits, and an address above 0xFF reaches bit 24.
            var regValue = (nodeAddressMaskField << 16) + heartbeatTime;
            // Converted to the parameter's declared data type. If regValue does not fit that type,
            // Convert.ChangeType throws OverflowException.
            object typeCorrectedNewValue = Convert.ChangeType(regValue, currentParameter.ValueDataType, CultureInfo.InvariantCulture);
            // The write goes through the parameter manager. The new value reaches the boxes again
            // only through a later Notify.
            IParameterValue newParameterValue = ParameterManager.CreateParameterValue(currentParameter, null, typeCorrectedNewValue);
            ParameterManager.Write(newParameterValue);
        }

        #endregion
    }
}
