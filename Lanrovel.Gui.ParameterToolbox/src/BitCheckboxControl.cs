/*
 * Binds a check box to one bit of an integer parameter. A monitor set through ParameterMonitor
 * hands it the parameter via Initialize and its values via Notify, which set Checked from bit
 * BitIndex. A user click flips only that bit of the last value received and starts a write through
 * the parameter manager. When the write reports back through NotifyFinished, the control asks the
 * monitor to refresh, so the shown state comes from the device again.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// A check box that shows one bit of a parameter, the bit <see cref="BitIndex"/> of its value;
    /// checking or clearing it writes the value with only that bit changed.
    /// </summary>
    public class BitCheckboxControl : CheckBox, IParameterMonitorClient, IParameterResultNotification
    {
        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;
        private IParameterValue currentParameterValue;
        /// <summary>
        /// True only while Notify sets Checked, so a change coming from the device is not written
        /// back as if the user made it.
        /// </summary>
        private bool notifying;

        public BitCheckboxControl()
        {
            this.AutoCheck = true;
        }

        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get => this.parameterMonitor;
            set
            {
                // Unregisters from the old monitor before registering with the new one, so a
                // control moved between monitors stays registered only with the new one; null
                // detaches it.
                this.parameterMonitor?.Unregister(this);
                this.parameterMonitor = value;
                this.parameterMonitor?.Register(this);
            }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId { get; set; }

        [Category("Behavior")]
        [DefaultValue(0)]
        public int BitIndex { get; set; }

        [Category("Behavior")]
        [DefaultValue(null)]
        public string BitExpression { get; set; }

        public void Initialize(IParameter parameter)
        {
            this.currentParameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            // Shows the control again in case an earlier NotifyParameterNotFound hid it.
            this.Visible = true;
        }

        public void Release(IParameter parameter)
        {
            this.currentParameter = null;
            this.currentParameterValue = null;
        }

        public void Notify(IParameterResult parameterResult)
        {
            // Results for other parameters, or with no value, are ignored, so one monitor can feed
            // many controls.
            if (parameterResult?.ParameterValue?.Value == null || parameterResult.Parameter != this.currentParameter)
            {
                return;
            }

            this.currentParameterValue = parameterResult.ParameterValue;
            this.notifying = true;
            // For value 0x0A and BitIndex 1: 0x0A >> 1 = 5 and 5 & 1 = 1, so the box is checked.
            this.Checked = ((Convert.ToInt64(this.currentParameterValue.Value, CultureInfo.InvariantCulture) >> this.BitIndex) & 1) == 1;
            this.notifying = false;
        }

        public void NotifyParameterNotFound()
        {
            this.Visible = false;
        }

        public void NotifyFinished(IParameterResult result)
        {
            if (this.currentParameter != null)
            {
                this.parameterMonitor?.Refresh(this.currentParameter);
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Nothing is written until a value has arrived, since the new value is built from the
            // last one received.
            if (this.notifying || this.currentParameter == null || this.currentParameterValue == null)
            {
                return;
            }

            long value = Convert.ToInt64(this.currentParameterValue.Value, CultureInfo.InvariantCulture);
            long mask = 1L << this.BitIndex;
            // With a last value of 5, checking BitIndex 1 gives 5 | 2 = 7, and clearing BitIndex 0
            // gives 5 & ~1 = 4.
            value = this.Checked ? value | mask : value & ~mask;
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            // The long is converted back to the parameter's own data type, which throws if the
            // result does not fit that type.
            parameterManager.StartWrite(
                this,
                parameterManager.CreateParameterValue(this.currentParameter, null, Convert.ChangeType(value, this.currentParameter.ValueDataType, CultureInfo.InvariantCulture)));
        }
    }
}
