using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.AddIn.Device9400.FieldBus
{
    /// <summary>
    /// MXI Interbus field bus control.
    /// </summary>
    /// <remarks>
    /// INTBUS status -> 13861:0
    ///   Bit 0 to Bit 3
    ///
    /// INTBUS_ DIP_SWITCH -> 13920 (INTBUS_DIP_I_ADDR)
    ///   (Display of DIP switch position (Interbus base station address)
    /// INTBUS_ADDR_AKT -> 13863:0 (INTBUS_ACTIVE_DATA_RATE)
    /// </remarks>
    public partial class Device9400MxiInterbusFieldbusControl : UserControl, IFieldbusDiagnosisMonitorControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Device9400MxiInterbusFieldbusControl"/> class.
        /// </summary>
        public Device9400MxiInterbusFieldbusControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the Initialized event of the parameterValueComponent861 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent861_Initialized(object sender, ParameterEventArgs e)
        {
            // The LEDs start from the parameter's default value. Results notified later replace
            // it.
            SetSwitchOnInhibit(e.Parameter.DefaultValue);
         
            // All three LEDs share one tooltip naming bits 0 to 3, since they are decoded from the
            // same parameter.
            string toolTip = e.Parameter.FullName + " Bit 0" + System.Environment.NewLine
                             + e.Parameter.FullName + " Bit 1" + System.Environment.NewLine
                             + e.Parameter.FullName + " Bit 2" + System.Environment.NewLine
                             + e.Parameter.FullName + " Bit 3";

            // Only LedControls placed directly on this control get the tooltip.
            this.Controls.OfType<LedControl>().ToList().ForEach(control => { control.SetToolTipText(toolTip); });
            
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent861 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent861_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            this.SetSwitchOnInhibit(e.ParameterResult.ParameterValue);
        }

        /// <summary>
        /// Called when [parameter control DIP switch VisibleChanged].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnParameterControlDIPSwitchVisibleChanged(object sender, EventArgs e)
        {
            // The address picture is shown only while the DIP switch value is shown.
            this.pbAddressHardware.Visible = (sender as ParameterControl).Visible;
        }

        /// <summary>
        /// Updates the control(s).
        /// </summary>
        /// <param name="parameterOffset">The parameter offset.</param>
        private void UpdateParameterOffset(int parameterOffset)
        {
            // With offset 13000 these give the designer IDs "C13920:0", "C13863:0" and "C13861:0".
            this.parameterControlDIPSwitch.ParameterId = "C" + (920 + parameterOffset) + ":0";
            this.parameterControlActiveDataRate.ParameterId = "C" + (863 + parameterOffset) + ":0";

            //parameter C861+n :13861
            this.ledControlInitialization.ParameterId = "C" + (861 + parameterOffset) + ":0";
            this.ledControlReadyForOperation.ParameterId = "C" + (861 + parameterOffset) + ":0";
            this.ledControlActive.ParameterId = "C" + (861 + parameterOffset) + ":0";
            // This has to carry the same ID as the three LEDs, because its events set their
            // states.
            this.parameterValueComponent861.ParameterId = "C" + (861 + parameterOffset) + ":0";
        }

        /// <summary>
        /// Sets the on switch inhibit.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        private void SetSwitchOnInhibit(IParameterValue parameterValue)
        {
            try
            {

                // If the option is not an IBitField, this call throws and the catch below logs it.
                // The LEDs then keep their previous states.
                BitArray bitArray = (parameterValue.Parameter.Option as IBitField).GetBitArray(parameterValue.Value);


                // All three start false, so a null bit array turns every LED off.
                bool isInitializing = false;
                bool isOnreadyForoperation = false;
                bool isActive = false;

                // Bits 0 to 3 are read as one state. All clear means initialization, only bit 0
                // means ready for operation, and only bit 1 means active. Any other pattern, such
                // as bits 0 and 1 both set or bit 2 set, lights no LED, and at most one LED is
                // ever on.
                if (bitArray != null && !bitArray.Get(0) && !bitArray.Get(1) && !bitArray.Get(2) && !bitArray.Get(3))
                {
                    isInitializing = true;
                }

                if (bitArray != null && bitArray.Get(0) == true && !bitArray.Get(1) && !bitArray.Get(2) && !bitArray.Get(3))
                {
                    isOnreadyForoperation = true;
                }

                if (bitArray != null && !bitArray.Get(0) && bitArray.Get(1) == true && !bitArray.Get(2) && !bitArray.Get(3))
                {
                    isActive = true;
                }

                // Every LED is written each time, so a state from an earlier value never stays
                // lit.
                this.ledControlInitialization.LedState = isInitializing;
                this.ledControlReadyForOperation.LedState = isOnreadyForoperation;
                this.ledControlActive.LedState = isActive;

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, since this runs from the parameter
                // event handlers.
                Engineering.SystemManager.GetTracing(this).Exception("Evaluating value for LedControl failed.", ex);
            }
        }

        /// <summary>
        /// Validates the parameter availability.
        /// </summary>
        private void ValidateParameterAvailability()
        {
            var controls = this.Controls.OfType<UserControl>().ToList();
            // Types are compared exactly, so subclasses of ParameterControl or LedControl are not
            // counted. Only direct child controls are checked.
            var it = controls.Select(control => new { control, type = control.GetType() })
                .Where(e => (e.type.Equals(typeof(ParameterControl)) || e.type.Equals(typeof(LedControl))) && e.control.Visible)
                .Select(e => e.control);

            // This is false when none of the parameter controls or LEDs is visible.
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
                        // The flag is OR-ed in, so the designer's Standard and NoUnit flags stay
                        // set and repeated calls change nothing.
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
            this.parameterMonitorComponent.Initialize(device);
            // Visibility is checked only after the monitor has been given the device.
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
