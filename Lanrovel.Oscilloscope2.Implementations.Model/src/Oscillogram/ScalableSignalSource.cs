/*
 * A signal source that maps raw values linearly between original limits and current display
 * limits, and also carries a unit. The original limits fall back to the number set's own minimum
 * and maximum unless they are set. The constructor starts the current limits and unit at the
 * defaults, and ResetScaling later restores them. Scale converts a raw value to the display range,
 * and UnScale converts it back.
 */
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Oscilloscope2.Contracts.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// <see cref="IScalableSignalSource"/>>
    /// </summary>
    internal class ScalableSignalSource : SignalSource, IScalableSignalSource
    {
        /// <summary>
        /// Shared by every instance and created on first use through DoubleNumberSet.
        /// </summary>
        private static INumberSet _doubleNumberSet;

        /// <summary>
        /// Null until set; the getters below then fall back to the number set's minimum and
        /// maximum.
        /// </summary>
        private INumber _originalLowerLimit;
        private INumber _originalUpperLimit;

        private static INumberSet DoubleNumberSet
        {
            get { return _doubleNumberSet ?? (_doubleNumberSet = new DoubleNumberSet()); }
        }

        public ScalableSignalSource(string name, INumberSet numberSet, IAddress address, INumber defaultLowerLimit,
                                    INumber defaultUpperLimit, string defaultUnit)
            : base(name, numberSet, address)
        {
            DefaultLowerLimit = defaultLowerLimit;
            DefaultUpperLimit = defaultUpperLimit;
            DefaultUnit = defaultUnit;
            LowerLimit = defaultLowerLimit;
            UpperLimit = defaultUpperLimit;
            Unit = defaultUnit;
        }

        /// <summary>
        /// Clones the current instance.
        /// </summary>
        /// <returns> the cloned instance</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "We use the clone here so it will not be disposed.")]
        public override ISignalSource Clone()
        {
            // The constructor sets the current limits and unit from the defaults, so the
            // initializer then overwrites them with this instance's current values. The original
            // limits are read through their getters, so when this instance holds none, the clone
            // stores the number set's fallback limits explicitly.
            return new ScalableSignalSource(Name, NumberSet, Address, DefaultLowerLimit, DefaultUpperLimit, DefaultUnit)
                {
                    Parent = Parent,
                    LowerLimit = LowerLimit,
                    UpperLimit = UpperLimit,
                    DefaultUnit = DefaultUnit ?? string.Empty,
                    Unit = Unit ?? string.Empty,
                    OriginalLowerLimit = OriginalLowerLimit,
                    OriginalUpperLimit = OriginalUpperLimit
                };
        }

        /// <summary>
        /// lower limit for the signal-source
        /// </summary>
        public INumber LowerLimit { get; set; }

        /// <summary>
        /// upper limit for the signal-source
        /// </summary>
        public INumber UpperLimit { get; set; }

        public string Unit { get; set; }

        public INumber DefaultLowerLimit { get; set; }

        public INumber DefaultUpperLimit { get; set; }

        public string DefaultUnit { get; set; }

        public INumber OriginalLowerLimit
        {
            get { return _originalLowerLimit ?? NumberSet.MinValue; }
            set { _originalLowerLimit = value; }
        }

        public INumber OriginalUpperLimit
        {
            get { return _originalUpperLimit ?? NumberSet.MaxValue; }
            set { _originalUpperLimit = value; }
        }

        /// <summary>
        /// The value is mapped linearly from the original limits to the current limits. For example,
        /// originals 0..1000 with limits 0..10 map 500 to 5. Originals -100..100 with limits 0..10
        /// map 0 to 5. Equal original limits divide by zero and give Infinity or NaN, not an
        /// exception.
        /// </summary>
        public INumber Scale(INumber unscaledNumber)
        {
            // A null input gives null instead of an exception.
            if (unscaledNumber == null) return null;
            double max1 = OriginalUpperLimit.ToDouble();
            double min1 = OriginalLowerLimit.ToDouble();
            double diff1 = max1 - min1;

            double max2 = UpperLimit.ToDouble();
            double min2 = LowerLimit.ToDouble();
            double diff2 = max2 - min2;

            // The result is created by the shared double number set, not by this source's own
            // number set.
            return DoubleNumberSet.CreateNumber(min2 + diff2 * (unscaledNumber.ToDouble() - min1) / diff1);
        }

        /// <summary>
        /// Inverse of Scale, mapping from the current limits back to the original limits. For
        /// example, with originals 0..1000 and limits 0..10, the value 5 maps back to 500. If the
        /// two current limits are equal, the division is by zero and gives Infinity or NaN.
        /// </summary>
        public INumber UnScale(INumber scaledNumber)
        {
            if (scaledNumber == null) return null;

            double max1 = OriginalUpperLimit.ToDouble();
            double min1 = OriginalLowerLimit.ToDouble();
            double diff1 = max1 - min1;

            double max2 = UpperLimit.ToDouble();
            double min2 = LowerLimit.ToDouble();
            double diff2 = max2 - min2;

            // The result is created in the number set of the original lower limit. When no
            // original lower limit is stored, that is this source's own number set, because the
            // getter then returns NumberSet.MinValue.
            return OriginalLowerLimit.NumberSet.CreateNumber(min1 + diff1 * (scaledNumber.ToDouble() - min2) / diff2);
        }

        public void ResetScaling()
        {
            // The original limits are left untouched, so only the display range and the unit
            // return to their defaults.
            LowerLimit = DefaultLowerLimit;
            UpperLimit = DefaultUpperLimit;
            Unit = DefaultUnit;
        }
    }
}
