namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanrovel.Engineering;

    /// <summary>
    /// An edited number, typed in the regional culture and written to the description in the
    /// invariant culture, with the unit the motor descriptions use for its item.
    /// </summary>
    internal class DecimalProperty : Property
    {
        private const NumberStyles Styles = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;

        /// <summary>The units of the motor data items, as the MDXF import writes them.</summary>
        private static readonly Dictionary<string, string> Units = new Dictionary<string, string>
        {
            { "PN", "kW" }, { "nN", "rpm" }, { "IN", "A" }, { "fN", "Hz" }, { "UN", "V" }, { "Imax", "A" }, { "nmax", "rpm" }, { "J", "kgcm²" },
            { "Rs (Strang)", "Ohm" }, { "Lh", "mH" }, { "R2' (Strang)", "Ohm" }, { "L1s", "mH" }, { "IµN (Strang)", "A" }, { "Ld (absolut)", "mH" }, { "Lq (absolut)", "mH" },
            { "Q1e/Qe", "%" }, { "t1", "min" }, { "t2", "min" }, { "MN", "Nm" }, { "KELL,20°C", "V/1000rpm" }, { "TCBr", "%/°C" }
        };

        public DecimalProperty(string partitionId, string name, string lxdName, Func<IProperty, bool> isMandatory, IProperty dependency)
            : base(partitionId, name, lxdName, isMandatory, dependency)
        {
        }

        public DecimalProperty(string partitionId, string name, string lxdName, Func<IProperty, bool> isMandatory, string defaultValue, IProperty dependency)
            : base(partitionId, name, lxdName, isMandatory, dependency)
        {
            base.InititalValueFromLXD = defaultValue;
        }

        /// <summary>Gets the number of decimal places a value read from a description keeps.</summary>
        public int AllowedDigitsAfterDecimalPoint => 3;

        public override string Unit
        {
            get
            {
                string unit;
                // The saturation curves (partitions "...-Sättigungskennlinie") are ratios in percent.
                return Units.TryGetValue(this.LxdName, out unit) ? unit : (this.PartitionId.Contains("Sättigungskennlinie") ? "%" : null);
            }
        }

        public override object InititalValueFromLXD
        {
            set
            {
                base.InititalValueFromLXD = value is decimal ? ((decimal)value).ToString(CultureSettings.RegionalSettings) : value;
            }
        }

        protected override string CheckValue(string text)
        {
            decimal number;
            if (decimal.TryParse(text, Styles, CultureSettings.RegionalSettings, out number))
            {
                return null;
            }

            return string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoNumberError, this.DisplayName, text);
        }
    }
}
