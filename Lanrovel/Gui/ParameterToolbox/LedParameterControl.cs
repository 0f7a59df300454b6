namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// An LED bound to a parameter: lit while the parameter's value equals <see cref="OnValue"/>.
    /// Without an <see cref="OnValue"/> the owner sets <see cref="Common.Widgets.LedControl.LedState"/> itself.
    /// </summary>
    public class LedParameterControl : LedControl, IParameterMonitorClient
    {
        [Category("Behavior")]
        [DefaultValue("")]
        public string OnValue { get; set; }

        /// <summary>
        /// The monitor notifies each client of its own parameter only.
        /// </summary>
        public new void Notify(IParameterResult parameterResult)
        {
            if (string.IsNullOrEmpty(this.OnValue) || parameterResult?.ParameterValue?.Value == null)
            {
                return;
            }

            this.LedState = string.Equals(Convert.ToString(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture), this.OnValue, StringComparison.OrdinalIgnoreCase);
        }
    }
}
