/*
 * Shows one minimum or maximum signal limit as a scaled number in a text box, lets the user edit
 * it, and writes the edited value back to the device. Two ParameterValueComponents feed it. The
 * function result picks a scaling parameter whose linear option sets Denominator and whose unit
 * fills label2. The value result supplies the raw number that GetDisplayValue divides by
 * Denominator. The parameter monitor calls Initialize before Notify or a confirmed edit can work,
 * because both read currentParameter. The write-access protection state and the FullAccess switch
 * decide, through SetWriteProtection and UpdateEditState, whether the text box accepts input.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.Engineering;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput
{
    /// <summary>
    /// The monitor calls Initialize, Release, NotifyParameterNotFound and Notify on this control
    /// once the ParameterMonitor setter has registered it.
    /// </summary>
    public class MinMaxSignalValueControl : UserControl, IParameterMonitorClient
    {

        /// <summary>
        /// Set by Initialize and cleared by Release; Notify filters on its id and
        /// CalculateMinMaxLimit writes to it.
        /// </summary>
        private IParameter currentParameter;
        private IParameterMonitor parameterMonitor;
        private string parameterId;
        private string parameterIdFunction;
        /// <summary>
        /// Combined with allowEdit in UpdateEditState; either one on its own makes the text box
        /// read-only.
        /// </summary>
        private bool hasWriteProtection;
        /// <summary>
        /// Last function code read; it chooses which parameter supplies the unit and scaling.
        /// </summary>
        private int parameterValueFunction;
        /// <summary>
        /// Last raw value from the value component, 0 until the first result arrives. It is shown
        /// again whenever the scaling changes, so the display follows the new Denominator.
        /// </summary>
        private int rawValue;
        private IContainer components;
        private Label label1;
        private Label label2;
        private ParameterControl parameterControlMinMaxignal;
        private ValueTextBoxControl valueTextBoxControlMinMaxValue;
        private ParameterValueComponent parameterValueComponentFunction;
        private ParameterValueComponent parameterValueComponentValue;
        private ReferenceNumberControl referenceNumberControl1;
        /// <summary>
        /// Stays null when SystemManager is not initialized, so the parameter lookup and the write
        /// both need an initialized system.
        /// </summary>
        private IParameterManager ParameterManager
        {
            get;
            set;
        }
        private IApplicationController ApplicationController
        {
            get;
            set;
        }
        private IWriteAccessProtectionManager WriteAccessProtectionManager
        {
            get;
            set;
        }
        /// <summary>
        /// Last protection state seen. It starts at the enum's default value, so a first reading
        /// equal to that default leaves editability as it was.
        /// </summary>
        private WriteProtectionState WapState
        {
            get;
            set;
        }
        private bool allowEdit = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxSignalValueControl">MinMaxSignalValueControl</see> class.
        /// </summary>
        public MinMaxSignalValueControl()
        {
            // Must run before the service block, because SetWriteProtection changes
            // valueTextBoxControlMinMaxValue, which is created here.
            InitializeComponent();

            // Without an initialized SystemManager the service properties stay null and no
            // protection event is subscribed.
            if (SystemManager.IsInitialized)
            {
                ParameterManager = SystemManager.GetService<IIndexParameterManager>();
                ApplicationController = SystemManager.GetService<IApplicationController>();
                WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
                // Dispose removes this subscription.
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
                // With FullAccess set the control starts write-protected, and the state-change
                // handler keeps it so, because it enables editing only while that switch is unset.
                if (ApplicationController.IsSwitchSet(ApplicationSwitches.FullAccess))
                {
                    SetWriteProtection(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets which limit (minimum or maximum) this control shows.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(MinMaxLimit.Min)]
        public MinMaxLimit Limit { get; set; }

        /// <summary>
        /// Gets or sets the device of this control.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IParameterMonitor">IParameterMonitor</see> for this control. A read-only parameter
        /// is added to the monitored parameter list.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get { return parameterMonitor; }
            set
            {
                // The old monitor is unregistered first so it stops calling this control after the
                // switch.
                if (parameterMonitor != null)
                {
                    parameterMonitor.Unregister(this);
                }

                parameterMonitor = value;
                // The child control and both value components get the same monitor so they receive
                // their own results.
                parameterControlMinMaxignal.ParameterMonitor = parameterMonitor;
                parameterValueComponentFunction.ParameterMonitor = parameterMonitor;
                parameterValueComponentValue.ParameterMonitor = parameterMonitor;

                if (parameterMonitor != null)
                {
                    parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IParameter">IParameter</see> object that will be displayed and edited
        /// with this control.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId
        {
            get { return parameterId; }
            set
            {
                parameterId = value;
                // Only the display control and the value component follow this id; the function
                // component is set separately through ParameterIdFunction.
                parameterControlMinMaxignal.ParameterId = parameterId;
                parameterValueComponentValue.ParameterId = parameterId;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IParameter">IParameter</see> object containing the current function
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterIdFunction
        {
            get { return parameterIdFunction; }
            set
            {
                parameterIdFunction = value;
                parameterValueComponentFunction.ParameterId = parameterIdFunction;
            }
        }

        /// <summary>
        /// This event is called in startup by the framework. It is called for every monitored parameter.
        /// </summary>
        /// <param name="parameter">
        /// A instance of a <see cref="IParameter">IParameter</see> object, containing all parameter
        /// specific data.
        /// </param>
        public void Initialize(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Makes the control visible again after an earlier NotifyParameterNotFound.
            Visible = true;
            currentParameter = parameter;
            // Applies the current protection state at once; the handler ignores its arguments, so
            // nulls are accepted here.
            WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(null, null);
        }

        /// <summary>
        /// This event is called when the monitor is dismissed.
        /// </summary>
        /// <param name="parameter">
        /// A instance of a <see cref="IParameter">IParameter</see> object, containing all parameter
        /// specific data.
        /// </param>
        public void Release(IParameter parameter)
        {
            currentParameter = null;
        }

        /// <summary>
        /// This event is called, when the parameter does not exist in the actual device or in the current configuration 
        /// </summary>
        public void NotifyParameterNotFound()
        {
            this.Visible = false;
        }

        /// <summary>
        /// This event is called by the monitor after a new value has been read.
        /// </summary>
        /// <param name="parameterResult">
        /// A instance of a <see cref="IParameterResult">IParameterResult</see> object, containing all
        /// information read from the device.
        /// </param>
        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null)
            {
                return;
            }

            // Results for other monitored parameters are ignored; matching uses IdString.
            if (parameterResult.Parameter.Id.IdString != currentParameter.Id.IdString)
            {
                return;
            }

            // On a read error the text box turns to the error color and keeps its previous value.
            if (parameterResult.HasError)
            {
                valueTextBoxControlMinMaxValue.AppliedDeviceState = DeviceState.Error;
                valueTextBoxControlMinMaxValue.AppliedDeviceState = DeviceState.Error;
                return;
            }
            else
            {
                // Net results show as offline and Device results as online; any other data source
                // keeps the current state.
                if (parameterResult.DataSource == ParameterValueDataSource.Net)
                {
                    valueTextBoxControlMinMaxValue.AppliedDeviceState = DeviceState.Offline;
                }
                else if (parameterResult.DataSource == ParameterValueDataSource.Device)
                {
                    valueTextBoxControlMinMaxValue.AppliedDeviceState = DeviceState.Online;
                }
            }

            // This path does not update rawValue, so a later scaling change shows the value
            // component's raw number again. Example: raw 1500 with Denominator 100 shows 15.
            valueTextBoxControlMinMaxValue.Value = GetDisplayValue(Convert.ToInt32(parameterResult.ParameterValue.Value));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value displayed by this instance can be modified.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool AllowEdit
        {
            get { return allowEdit; }
            set
            {
                allowEdit = value;
                // The text box is editable only if this flag is true and no write protection is
                // set.
                UpdateEditState();
            }
        }

        /// <summary>
        /// Sets the write protection to the specified value.
        /// </summary>
        /// <param name="isProtected">Inidicates if the write access protection is activiated or not</param>
        public void SetWriteProtection(bool isProtected)
        {
            // Setting protection off also sets allowEdit back to true, which overrides an earlier
            // AllowEdit = false.
            hasWriteProtection = isProtected;
            // AllowEdit follows the protection flag here; UpdateEditState reads both.
            allowEdit = !isProtected;
            UpdateEditState();
        }

        private void UpdateEditState()
        {
            if (hasWriteProtection || !allowEdit)
            {
                valueTextBoxControlMinMaxValue.IsEditable = false;
            }
            else
            {
                valueTextBoxControlMinMaxValue.IsEditable = true;
            }
        }

        private void valueTextBoxControl_ValueConfirmed(object sender, EventArgs e)
        {
            // The text box raises this event after Return with valid text. It assigns the parsed
            // Value first, so the number read here is the confirmed one.
            CalculateMinMaxLimit();
        }

        /// <summary>
        /// Converts the displayed value to a raw value and writes it to the current parameter.
        /// </summary>
        private void CalculateMinMaxLimit()
        {
            // Turns the display value back to raw and converts it to the parameter's data type.
            // Example: 15.25 with Denominator 100 becomes 1525.
            var value = Convert.ChangeType(GetRawValue(valueTextBoxControlMinMaxValue.Value), currentParameter.ValueDataType, CultureInfo.InvariantCulture);
            var speedLimitationParameterValue = ParameterManager.CreateParameterValue(currentParameter, null, value);
            ParameterManager.Write(speedLimitationParameterValue);
        }

        /// <summary>
        /// Gets the display value of a raw value.
        /// </summary>
        /// <param name="value">The raw value which will be converted to a display value.</param>
        /// <returns>The display value.</returns>
        public decimal GetDisplayValue(int value)
        {
            // A Denominator of zero or less means unscaled. Decimal division keeps the fraction,
            // so 1525 / 100 gives 15.25, not 15.
            if (Denominator > 0)
            {
                return Convert.ToDecimal((decimal)value / Denominator);
            }

            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Gets the raw value of a display value.
        /// </summary>
        /// <param name="value">The display value which will be converted to a raw value.</param>
        /// <returns>The raw value.</returns>
        public int GetRawValue(decimal value)
        {
            if (Denominator > 0)
            {
                // Convert.ToInt32 rounds to the nearest integer, with halves going to even: 15.255
                // × 100 = 1525.5 becomes 1526. Results outside the int range throw
                // OverflowException.
                return Convert.ToInt32(value * Denominator);
            }

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The denominator for calculating raw/display values.
        /// </summary>
        private int Denominator { get; set; }


        private void parameterValueComponentFunction_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // An errored or missing function result keeps the previous scaling, unit and caption.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Read with the invariant culture.
            parameterValueFunction = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            IndexId parameterId = null;
            // Each listed function code selects the id of the parameter that supplies the unit and
            // the linear scaling; any other code selects none.
            switch (parameterValueFunction)
            {
                case 1:
                    parameterId = new IndexId(11741, 0);
                    break;
                case 2:
                    parameterId = new IndexId(11022, 0);
                    break;
                case 3:
                    parameterId = new IndexId(11684, 1);
                    break;
                case 4:
                    parameterId = new IndexId(11685, 1);
                    break;
                case 5:
                    parameterId = new IndexId(11656, 0);
                    break;
                case 6:
                    parameterId = new IndexId(11682, 1);
                    break;
                case 7:
                    parameterId = new IndexId(24695, 0);
                    break;
                case 20:
                    parameterId = new IndexId(16392, 3);
                    break;
                case 21:
                    parameterId = new IndexId(16392, 4);
                    break;
                default:
                    parameterId = null;
                    break;
            }

            if (parameterId != null)
            {
                Visible = true;
                // Looked up on Device, so Device must be set before function results arrive.
                var parameter = ParameterManager.GetParameter(Device, parameterId);
                if (parameter != null)
                {
                    var linearValue = parameter.Option as ILinearValue;
                    // A parameter without a linear option is shown unscaled.
                    if (linearValue != null)
                    {
                        // scaling factor
                        Denominator = linearValue.Denominator;
                    }
                    else
                    {
                        Denominator = 0;
                    }

                    // Parameter is assigned before Value because the text box's Value setter reads
                    // the parameter's AfterCommaDigits. With 2 digits it uses "{0:0.00}", so 15.25
                    // shows as "15.25".
                    valueTextBoxControlMinMaxValue.Parameter = parameter;
                    label2.Text = parameter.Unit;
                    // Shows the stored raw value again with the new Denominator.
                    valueTextBoxControlMinMaxValue.Value = GetDisplayValue(rawValue);

                }
                else
                {
                    // Unknown parameter: the value is shown unscaled, with no unit and no fixed
                    // decimals.
                    Denominator = 0;
                    valueTextBoxControlMinMaxValue.Parameter = null;
                    valueTextBoxControlMinMaxValue.Value = GetDisplayValue(rawValue);
                    label2.Text = string.Empty;
                }
            }
            else
            {
                // Function code without a mapping: same unscaled display as a missing parameter.
                Denominator = 0;
                valueTextBoxControlMinMaxValue.Parameter = null;
                valueTextBoxControlMinMaxValue.Value = GetDisplayValue(rawValue);
                label2.Text = string.Empty;
            }

            // Set reference number and caption according to the limit
            switch (Limit)
            {
                // The caption and reference number are set only after a successful function
                // result; until then the designer values stay.
                case MinMaxLimit.Min:
                    referenceNumberControl1.ReferenceNumber = 1;
                    label1.Text = Resource.MinimumSignal;
                    break;
                case MinMaxLimit.Max:
                    referenceNumberControl1.ReferenceNumber = 2;
                    label1.Text = Resource.MaximumSignal;
                    break;
                // Any other Limit value leaves the caption and reference number unchanged.
                default:
                    break;
            }
        }

        private void parameterValueComponentValue_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Kept so that a later function result can show the value with a different scaling.
            rawValue = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            valueTextBoxControlMinMaxValue.Value = GetDisplayValue(rawValue);
        }

        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Asks the manager for Device's state, so the event's sender and arguments are not
            // used.
            var state = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
            if (state != WapState)
            {
                WapState = state;
                // Editing is enabled only when protection is Disabled and FullAccess is not set;
                // every other combination protects.
                if (WapState == WriteProtectionState.Disabled &&
                    !ApplicationController.IsSwitchSet(ApplicationSwitches.FullAccess))
                {
                    SetWriteProtection(false);
                    return;
                }
                SetWriteProtection(true);
            }
        }

        /// <seealso cref="UserControl.Dispose(bool)" />
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                if (WriteAccessProtectionManager != null)
                {
                    // Detaching stops the manager's event from holding a reference to this
                    // control's handler.
                    WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
                }

                // Also disposes the two ParameterValueComponents, which were created with this
                // container.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method sets the initial properties of the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MinMaxSignalValueControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.parameterControlMinMaxignal = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.valueTextBoxControlMinMaxValue = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput.ValueTextBoxControl();
            this.parameterValueComponentFunction = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentValue = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // parameterControlMinMaxignal
            // 
            this.parameterControlMinMaxignal.AllowEdit = false;
            resources.ApplyResources(this.parameterControlMinMaxignal, "parameterControlMinMaxignal");
            this.parameterControlMinMaxignal.Name = "parameterControlMinMaxignal";
            this.parameterControlMinMaxignal.ParameterId = "I1016:1";
            // 
            // valueTextBoxControlMinMaxValue
            // 
            this.valueTextBoxControlMinMaxValue.BackColor = System.Drawing.Color.Khaki;
            this.valueTextBoxControlMinMaxValue.AppliedDeviceState = Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput.DeviceState.Unknown;
            resources.ApplyResources(this.valueTextBoxControlMinMaxValue, "valueTextBoxControlMinMaxValue");
            this.valueTextBoxControlMinMaxValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.valueTextBoxControlMinMaxValue.FormatString = "";
            this.valueTextBoxControlMinMaxValue.Name = "valueTextBoxControlMinMaxValue";
            this.valueTextBoxControlMinMaxValue.Parameter = null;
            this.valueTextBoxControlMinMaxValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.valueTextBoxControlMinMaxValue.ValueConfirmed += new System.EventHandler<System.EventArgs>(this.valueTextBoxControl_ValueConfirmed);
            // 
            // parameterValueComponentFunction
            // 
            this.parameterValueComponentFunction.ParameterId = "I2639:2";
            this.parameterValueComponentFunction.ParameterMonitor = null;
            this.parameterValueComponentFunction.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentFunction_ParameterResultNotified);
            // 
            // parameterValueComponentValue
            // 
            this.parameterValueComponentValue.ParameterId = "I2639:3";
            this.parameterValueComponentValue.ParameterMonitor = null;
            this.parameterValueComponentValue.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentValue_ParameterResultNotified);
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // MinMaxSignalValueControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.valueTextBoxControlMinMaxValue);
            this.Controls.Add(this.parameterControlMinMaxignal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "MinMaxSignalValueControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
