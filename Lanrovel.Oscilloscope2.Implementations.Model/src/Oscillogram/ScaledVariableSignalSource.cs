/*
 * Keeps a device variable's scaling as Numerator, Denominator and Factor, and each time one of
 * them is set it recomputes the default limits from the base class's original limits. The device's
 * scaling is read again only through the ConfigureScaling delegate. Clone rebuilds the source from
 * name, number set and address, then CopyTo carries every setting across.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A variable of the device shown in the scaling the device gives it: the raw range times
    /// Factor * Numerator / Denominator gives the default limits, so Scale and UnScale (through
    /// the limits) and ResetScaling follow a changed factor. The device's scaling is read again
    /// through ConfigureScaling.
    /// </summary>
    internal class ScaledVariableSignalSource : ScalableSignalSource, IScaledVariableSignalSource, IScalableVariableSignalSource
    {
        /// <summary>
        /// The three start as 1, 1 and 1.0, a scale of 1. Field initialisers don't run
        /// UpdateDefaultLimits, so the default limits start as the base class sets them.
        /// </summary>
        private int _numerator = 1;
        private int _denominator = 1;
        private INumber _factor = new DoubleNumber(1);

        public ScaledVariableSignalSource(string name, INumberSet numberSet, IAddress address)
            : base(name, numberSet, address, numberSet.MinValue, numberSet.MaxValue, string.Empty)
        {
            ConfigureScalingAfterUpload = true;
            // Offset starts at zero and takes no part in UpdateDefaultLimits.
            Offset = new DoubleNumber(0);
        }

        public int Numerator
        {
            get { return _numerator; }
            // Each of the three setters recomputes at once, so setting all three recomputes three
            // times and only the result after the last one stays.
            set { _numerator = value; UpdateDefaultLimits(); }
        }

        public int Denominator
        {
            get { return _denominator; }
            set { _denominator = value; UpdateDefaultLimits(); }
        }

        public int AfterComma { get; set; }

        public INumber Offset { get; set; }

        public INumber Factor
        {
            get { return _factor; }
            set { _factor = value; UpdateDefaultLimits(); }
        }

        public IAddress ScalingParameterAddress { get; set; }

        public byte ChannelType { get; set; }

        public bool IsConfigurationEnabled { get; set; }

        public bool ConfigureScalingAfterUpload { get; set; }

        public ConfigureScaling ConfigureScaling { get; set; }

        /// <summary>Reads the device's scaling again; false where the scaling is fixed.</summary>
        public bool UpdateScalingValues()
        {
            // With no delegate, false is returned without a call; otherwise the delegate's own
            // answer is passed on.
            return ConfigureScaling != null && ConfigureScaling(this);
        }

        public override ISignalSource Clone()
        {
            // The new instance's constructor sets ConfigureScalingAfterUpload and Offset, and
            // CopyTo then overwrites both with this source's values.
            return CopyTo(new ScaledVariableSignalSource(Name, NumberSet, Address));
        }

        protected T CopyTo<T>(T clone) where T : ScaledVariableSignalSource
        {
            clone.Parent = Parent;
            // Fields, not properties, are written, so no recomputation runs; the default limits
            // are copied as they are a few lines below.
            clone._numerator = _numerator;
            clone._denominator = _denominator;
            clone._factor = _factor;
            clone.AfterComma = AfterComma;
            clone.Offset = Offset;
            clone.ScalingParameterAddress = ScalingParameterAddress;
            clone.ChannelType = ChannelType;
            clone.IsConfigurationEnabled = IsConfigurationEnabled;
            clone.ConfigureScalingAfterUpload = ConfigureScalingAfterUpload;
            clone.ConfigureScaling = ConfigureScaling;
            clone.DefaultLowerLimit = DefaultLowerLimit;
            clone.DefaultUpperLimit = DefaultUpperLimit;
            clone.DefaultUnit = DefaultUnit;
            clone.LowerLimit = LowerLimit;
            clone.UpperLimit = UpperLimit;
            clone.Unit = Unit;
            return clone;
        }

        private void UpdateDefaultLimits()
        {
            // A zero denominator or a missing factor leaves the previous default limits in place
            // rather than dividing by zero.
            if (_denominator == 0 || _factor == null)
            {
                return;
            }
            // Evaluated left to right in double, so the int division can't truncate. For example,
            // factor 2.5, numerator 1 and denominator 10 give 2.5 * 1 / 10 = 0.25, and an original
            // range of -32768 to 32767 becomes -8192 to 8191.75.
            var scale = _factor.ToDouble() * _numerator / _denominator;
            DefaultLowerLimit = new DoubleNumber(OriginalLowerLimit.ToDouble() * scale);
            DefaultUpperLimit = new DoubleNumber(OriginalUpperLimit.ToDouble() * scale);
        }
    }
}
