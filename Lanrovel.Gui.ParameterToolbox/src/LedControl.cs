/*
 * Lights an LED from one bit of an integer parameter fed by a parameter monitor, using the same
 * register, Initialize and Notify pattern as the bit check box but read-only. Each value is tested
 * with BitExpression when that parses as a mask comparison, and with bit BitIndex otherwise.
 * BitInverted then flips the result.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// An LED that shows one bit of a parameter: the bit <see cref="BitIndex"/> of its value, or
    /// the outcome of <see cref="BitExpression"/> ("(value &amp; 0x0040) == 0x0040").
    /// </summary>
    public class LedControl : Common.Widgets.LedControl, IParameterMonitorClient
    {
        /// <summary>
        /// Accepts only the form (value &amp; MASK) == or != NUMBER, each number decimal or
        /// 0x-prefixed hex, with free spacing and any letter case; anything else falls back to
        /// BitIndex.
        /// </summary>
        private static readonly Regex ExpressionPattern = new Regex(
            @"^\s*\(\s*value\s*&\s*(0x[0-9a-f]+|\d+)\s*\)\s*(==|!=)\s*(0x[0-9a-f]+|\d+)\s*$",
            RegexOptions.IgnoreCase);

        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;

        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get => this.parameterMonitor;
            set
            {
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
        public uint BitIndex { get; set; }

        /// <summary>
        /// Gets or sets whether the LED is lit while the bit is cleared.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool BitInverted { get; set; }

        [Category("Behavior")]
        [DefaultValue(null)]
        public string BitExpression { get; set; }

        public void Initialize(IParameter parameter)
        {
            // A parameter the device does not have (null, as the 9400 diagnosis hands it on) hides the LED.
            this.currentParameter = parameter;
            this.Visible = parameter != null;
            this.SetToolTipText(parameter?.FullName);
        }

        public void Release(IParameter parameter)
        {
            this.currentParameter = null;
        }

        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult?.ParameterValue?.Value == null || parameterResult.Parameter != this.currentParameter)
            {
                return;
            }

            // The expression is parsed again for every value, so a change to BitExpression takes
            // effect with the next notification.
            this.LedState = this.Evaluate(Convert.ToInt64(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture));
        }

        public void NotifyParameterNotFound()
        {
            this.Visible = false;
        }

        private bool Evaluate(long value)
        {
            var match = string.IsNullOrEmpty(this.BitExpression) ? null : ExpressionPattern.Match(this.BitExpression);
            bool state;
            if (match != null && match.Success)
            {
                // For "(value & 0x0040) == 0x0040" and value 0xC1: 0xC1 & 0x40 = 0x40, which is
                // equal, so the state is on; value 0x81 gives 0, so it is off.
                var equal = (value & ParseNumber(match.Groups[1].Value)) == ParseNumber(match.Groups[3].Value);
                state = match.Groups[2].Value == "==" ? equal : !equal;
            }
            else
            {
                // An expression that does not match the pattern is passed over without notice, and
                // this bit test is used instead.
                state = ((value >> (int)this.BitIndex) & 1) == 1;
            }

            // Comparing with != acts as an exclusive or: BitInverted false keeps the state, true
            // reverses it.
            return state != this.BitInverted;
        }

        private static long ParseNumber(string text)
        {
            // A number too large for a long makes Parse throw an OverflowException out of Notify.
            return text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? long.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : long.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
