/*
 * Shows one parameter's name and latest value with an arrow for the direction of change. Setting
 * ParameterMonitor registers the control with the new monitor after unregistering it from the old
 * one. Initialize binds the control to a parameter, shows it and resets the trend. Notify accepts
 * results only for the bound parameter and compares each numeric value with the previous one to
 * set Trend and the value text. Release unbinds the parameter, and NotifyParameterNotFound hides
 * the control until the next Initialize.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Shows a parameter's name, its value and whether the value rises, falls or stays since its
    /// last notification.
    /// </summary>
    public class TrendControl : UserControl, IParameterMonitorClient
    {
        private readonly Label labelName = new Label { Dock = DockStyle.Fill, AutoEllipsis = true };
        private readonly Label labelValue = new Label { Dock = DockStyle.Right, Width = 110, TextAlign = System.Drawing.ContentAlignment.MiddleRight };
        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;
        /// <summary>
        /// Null until the first value after Initialize, which therefore always shows a steady
        /// trend.
        /// </summary>
        private double? lastValue;

        public TrendControl()
        {
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelValue);
        }

        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get => this.parameterMonitor;
            set
            {
                // Unregisters before registering, so setting the same monitor again registers the
                // control once more with it.
                this.parameterMonitor?.Unregister(this);
                this.parameterMonitor = value;
                this.parameterMonitor?.Register(this);
            }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId { get; set; }

        /// <summary>
        /// Gets the direction of the last change: 1 rising, -1 falling, 0 steady or not yet known.
        /// </summary>
        public int Trend { get; private set; }

        /// <summary>
        /// Gets the text shown for the value: the value with an arrow for its trend.
        /// </summary>
        public string ValueText => this.labelValue.Text;

        public void Initialize(IParameter parameter)
        {
            this.currentParameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
            this.labelName.Text = parameter.FullName;
            // Resetting makes the first value after rebinding show as steady rather than compared
            // with the old parameter.
            this.lastValue = null;
            this.Visible = true;
        }

        public void Release(IParameter parameter)
        {
            // The shown name and value stay as they were.
            this.currentParameter = null;
        }

        public void Notify(IParameterResult parameterResult)
        {
            var value = parameterResult?.ParameterValue?.Value;
            // Results with no value, or for another parameter (compared by reference), are ignored
            // and leave the text and Trend unchanged.
            if (value == null || parameterResult.Parameter != this.currentParameter)
            {
                return;
            }

            // The value must convert to a number; otherwise Convert throws.
            var number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // Example: 5 then 7 gives 1, 7 then 7 gives 0, and 7 then 3 gives -1.
            this.Trend = this.lastValue == null ? 0 : Math.Sign(number - this.lastValue.Value);
            this.lastValue = number;
            var arrow = this.Trend > 0 ? "\u2191" : this.Trend < 0 ? "\u2193" : "\u2192";
            // If ValueText is empty, only the arrow remains, because Trim drops the leading space.
            this.labelValue.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", parameterResult.ParameterValue.ValueText, arrow).Trim();
        }

        public void NotifyParameterNotFound()
        {
            // Initialize makes the control visible again.
            this.Visible = false;
        }
    }
}
