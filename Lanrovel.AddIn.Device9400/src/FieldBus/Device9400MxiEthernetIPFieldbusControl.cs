using Lanrovel.Engineering;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.AddIn.Device9400.FieldBus
{
    /// <summary>
    /// MXI EtherNet IP Field bus control.
    /// </summary>
    /// <remarks>
    /// EIP_ACTIVE_IP_ADR_AKT -> DRC 13010:1 to 13010:4 
    /// EIP_STATUS_MODULE -> DRC 13861:0
    /// EIP_STATUS_CONNECTION -> DRC 13862:0
    /// </remarks>
    public partial class Device9400MxiEthernetIPFieldbusControl : UserControl, IFieldbusDiagnosisMonitorControl
    {
        #region Consructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Device9400MxiEthernetIPFieldbusControl"/> class.
        /// </summary>
        public Device9400MxiEthernetIPFieldbusControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the control(s).
        /// </summary>
        /// <param name="parameterOffset">The parameter offset.</param>
        private void UpdateParameterOffset(int parameterOffset)
        {
            // The designer IDs correspond to an offset of 13000. For example, offset 13000 gives
            // "C13861:0" and "C13862:0", and offset 14000 gives "C14861:0".
            this.parameterControlCIPModuleStatus.ParameterId = "C" + (861 + parameterOffset) + ":0";
            this.parameterControlCIPNetworkStatus.ParameterId = "C" + (862 + parameterOffset) + ":0";
            // The four address fields read subindexes 1 to 4 of one parameter. Offset 13000 gives
            // "C13010:1" to "C13010:4".
            this.activeIpAddressControl.ParameterId1 = ("C" + (10 + parameterOffset)) + ":1";
            this.activeIpAddressControl.ParameterId2 = ("C" + (10 + parameterOffset)) + ":2";
            this.activeIpAddressControl.ParameterId3 = ("C" + (10 + parameterOffset)) + ":3";
            this.activeIpAddressControl.ParameterId4 = ("C" + (10 + parameterOffset)) + ":4";
        }

        /// <summary>
        /// Validates the parameter availability.
        /// </summary>
        private void ValidateParameterAvailability()
        {
            var controls = this.Controls.OfType<UserControl>().ToList();
            // Types are compared exactly, so subclasses of ParameterControl or
            // IPAddressControlWithName are not counted. Only direct child controls are checked.
            var it = controls.Select(control => new { control, type = control.GetType() })
                .Where(e => (e.type.Equals(typeof(ParameterControl)) || e.type.Equals(typeof(IPAddressControlWithName))) && e.control.Visible)
                .Select(e => e.control);
            // This is false when none of the matching controls is visible.
            this.isValidated = it.Count() > 0;
        }

        /// <summary>
        /// Update the lanrovel layout for boolean/enum parameters
        /// </summary>
        /// <param name="device">The device.</param>
        private void UpdateLanrovelLayout(Lanrovel.Model.Device.IDevice device)
        {
            IParameterManager parameterManager = Engineering.SystemManager.GetService<IParameterManager>();
            this.Controls.OfType<ParameterControl>().ToList().ForEach(control =>
            {
                ParameterId paramId = ParameterId.FromIdString(control.ParameterId);
                if (paramId != null)
                {
                    Lanrovel.Model.Parameter.IParameter param = parameterManager.GetParameter(device, paramId);
                    if (param != null && param.Option is Lanrovel.Model.Parameter.IBitField) // boolean parameter
                    {
                        // The flag is OR-ed in, so the designer's Standard flag stays set and
                        // repeated calls change nothing.
                        control.LanrovelLayout |= ParameterControlLanrovelLayoutEnum.IsBoolean;
                    }
                }
            });
        }

        #endregion

        #region IFieldbusDiagnosisMonitorControl Members

        /// <summary>
        /// Gets the DiagnosisMonitorControl.
        /// </summary>
        public Control DiagnosisMonitorControl
        {
            get { return this; }
        }

        #endregion


        #region IDiagnosisMonitorControl Members

        /// <summary>
        /// Initializes the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        public void Initialize(Lanrovel.Model.Device.IDevice device)
        {
            // The monitor gets the device before visibility is checked and before parameters are
            // looked up for the layout.
            this.parameterMonitorComponent.Initialize(device);
            this.activeIpAddressControl.Initialize();
            this.ValidateParameterAvailability();
            this.UpdateLanrovelLayout(device);
        }

        /// <summary>
        /// Starts the control.
        /// </summary>
        public void StartControl()
        {
            this.parameterMonitorComponent.Start();
        }

        /// <summary>
        /// Stops the control.
        /// </summary>
        public void StopControl()
        {
            this.parameterMonitorComponent.Stop();
        }

        /// <summary>
        /// Init
        /// </summary>
        /// <param name="diagnosisTitle">Control title</param>
        /// <param name="parameterOffset">Parameter offset</param>
        public void Init(string diagnosisTitle, int parameterOffset)
        {
            this.labelDiagnosisTitle.Text = diagnosisTitle;
            // The layout pass in Initialize reads these IDs, so this has to run before Initialize
            // for the layout to use them.
            this.UpdateParameterOffset(parameterOffset);
        }

        /// <summary>
        /// Validation.
        /// </summary>
        private bool isValidated = true;

        /// <summary>
        /// Gets a value indicating whether this instance is validated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is validated; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidated
        {
            get { return this.isValidated; }
            set { this.isValidated = value; }

        }

        #endregion
    }
}
