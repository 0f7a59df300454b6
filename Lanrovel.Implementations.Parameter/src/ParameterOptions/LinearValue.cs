/*
 * Scales a device integer or real into a display value by a numerator/denominator factor and back,
 * and keeps the display limits, decimal count and write flag that go with it. The constructor
 * reads the display factor, limits and object attributes from the element once. The derived
 * decimal count then drives rounding in ConvertToValue and text formatting in GetValueText.
 * ConvertToDeviceValue applies the inverse factor and rounds to a whole number before casting to
 * the item data type. Rounding of display values is bounded by LowLimit and HighLimit once those
 * are set, and ValidateValue checks values against the same limits.
 */
using System;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using DorsaVo;

namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
    internal class LinearValue : ParameterOptionBase, ILinearValue
    {
        #region Fields

        private readonly ITracing tracing;

        private readonly LXDElement lxdElement;

        /// <summary>
        /// A factor of 1/1 makes both conversion methods return their input unchanged.
        /// </summary>
        private int numerator = 1;
        private int denominator = 1;

        #endregion

        #region Constructors

        public LinearValue(IParameter parameter, LXDElement lxdElement) : base(parameter)
        {
            this.tracing = SystemManager.GetTracing(this);

            this.lxdElement = lxdElement;

            this.Initialize();
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            LXDDisplayFactor lxdDisplayFactor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(this.lxdElement);
            if (lxdDisplayFactor != null)
            {
                this.numerator = int.Parse(lxdDisplayFactor.Numerator, ParameterBase.LxdFormatProvider);
                this.denominator = int.Parse(lxdDisplayFactor.Denominator, ParameterBase.LxdFormatProvider);

                if (lxdDisplayFactor.HasAttribute("Decimals"))
                {
                    this.AfterCommaDigits = lxdDisplayFactor.Decimals;
                }
                else
                {
                    // Without an explicit Decimals attribute, the count comes from the factor:
                    // when both parts are powers of ten, the difference in digit counts gives the
                    // places. Example: 1/100 gives lengths 1 and 3, so 2 places; 1000/1 gives 1 -
                    // 4, clamped to 0. Any other factor, such as 3/1, gets 15 places.
                    double numeratorId = Math.Log10(this.numerator);
                    double denominatorId = Math.Log10(this.denominator);

                    if (IsInt(numeratorId) && IsInt(denominatorId))
                    {
                        int numeratorDigits = this.numerator.ToString(CultureInfo.InvariantCulture).Length;
                        int denominatorDigits = this.denominator.ToString(CultureInfo.InvariantCulture).Length;

                        this.AfterCommaDigits = Math.Max(0, denominatorDigits - numeratorDigits);
                    }
                    else
                    {
                        this.AfterCommaDigits = 15;
                    }
                }
            }
            else
            {
                // Without a display factor, values are shown with no decimal places.
                this.AfterCommaDigits = 0;
            }

            LXDLimits lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(this.lxdElement);
            if (lxdLimits != null)
            {
                // Explicit limits are taken as display values and parsed into the value data type
                // without any scaling.
                object value = ParameterBase.Parse(this.Parameter.ValueDataType, lxdLimits.LowLimit, ParameterBase.LxdFormatProvider);
                this.LowLimit = new ParameterValue(this.Parameter, value);

                value = ParameterBase.Parse(this.Parameter.ValueDataType, lxdLimits.HighLimit, ParameterBase.LxdFormatProvider);
                this.HighLimit = new ParameterValue(this.Parameter, value);
            }
            else if (this.numerator == 1)
            {
                // With numerator 1 the data type range is simply converted. LowLimit is assigned
                // first, so while it is converted neither limit exists yet and Round cannot bound
                // the result.
                this.LowLimit = new ParameterValue(this.Parameter, this.ConvertToValue(ParameterBase.GetMinValue(this.Parameter.ItemDataType)));
                this.HighLimit = new ParameterValue(this.Parameter, this.ConvertToValue(ParameterBase.GetMaxValue(this.Parameter.ItemDataType)));
            }
            else
            {
                // For other numerators the scaled range can land just outside the device range
                // after rounding, so each bound is moved back inside. The result of ConvertToValue
                // is unboxed as double here.
                double displayFactor = (double)this.numerator / this.denominator;

                double minDeviceValue = Convert.ToDouble(ParameterBase.GetMinValue(this.Parameter.ItemDataType));
                double maxDeviceValue = Convert.ToDouble(ParameterBase.GetMaxValue(this.Parameter.ItemDataType));

                double maxValue = (double)this.ConvertToValue(ParameterBase.GetMaxValue(this.Parameter.ItemDataType));
                this.HighLimit = new ParameterValue(this.Parameter, this.CalculateValidHighLimit(maxValue, displayFactor, maxDeviceValue));

                double minValue = (double)this.ConvertToValue(ParameterBase.GetMinValue(this.Parameter.ItemDataType));
                this.LowLimit = new ParameterValue(this.Parameter, this.CalculateValidLowLimit(minValue, displayFactor, minDeviceValue));
            }

            LXDObjectAttributes lxdAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(this.lxdElement);
            if (lxdAttributes != null)
            {
                // Write access follows the element's AccessWrite attribute and defaults to true
                // when the attribute element is absent.
                this.HasWriteAccess = lxdAttributes.AccessWrite;
            }
            else
            {
                this.HasWriteAccess = true;
            }
        }

        /// <summary>
        /// Accepts a result within 1e-6 of a whole number, so small floating error from Math.Log10
        /// still counts as a power of ten.
        /// </summary>
        private static bool IsInt(double value)
        {
            return Math.Abs(value - Math.Round(value)) < 0.000001;
        }

        #endregion

        #region ParameterOptionBase Implementation

        /// <summary>
        /// Converts the value read from device.
        /// </summary>
        /// <param name="value">The device value.</param>
        /// <returns>The converted value.</returns>
        public override object ConvertToDeviceValue(object value)
        {
            // Inverse of ConvertToValue: numerator and denominator are passed swapped and the
            // result is rounded to a whole number. Example: factor 1/10 and display value 12.3
            // give 12.3 * 10 / 1 = 123, returned as Int16 for an INT16 item.
            if (this.numerator == 1 && this.denominator == 1)
            {
                return value;
            }

            double displayValue =
                this.EvaluateDisplayFactor(Convert.ToDouble(value, CultureInfo.InvariantCulture), this.denominator, this.numerator);

            if (this.Parameter.ItemDataType == ItemDataType.INT16)
            {
                return Convert.ToInt16(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.INT32)
            {
                return Convert.ToInt32(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.INT64)
            {
                return Convert.ToInt64(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.UINT16)
            {
                return Convert.ToUInt16(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.UINT32)
            {
                return Convert.ToUInt32(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.UINT64)
            {
                return Convert.ToUInt64(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.UINT8)
            {
                return Convert.ToByte(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.INT8)
            {
                return Convert.ToSByte(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.REAL32)
            {
                return Convert.ToSingle(displayValue);
            }

            if (this.Parameter.ItemDataType == ItemDataType.REAL64)
            {          
                return Convert.ToDouble(displayValue);
            }

            // When the factor is not 1/1, any item type other than the eight integer and two real
            // types above is rejected.
            throw new InvalidOperationException("Data type for linear value not supported!");
        }

        /// <summary>
        /// Converts the value read from device.
        /// </summary>
        /// <param name="deviceValue">The device value.</param>
        /// <returns>The converted value.</returns>
        public override object ConvertToValue(object deviceValue)
        {
            // Example: factor 1/10 gives 1 decimal place, so device value 123 becomes 12.3, is
            // rounded to 1 place (bounded by the limits once set), and is converted to the value
            // data type with invariant culture.
            if (this.numerator == 1 && this.denominator == 1)
            {
                return deviceValue;
            }

            return
                Convert.ChangeType(
                    this.EvaluateDisplayFactor(
                        Convert.ToDouble(deviceValue, CultureInfo.InvariantCulture),
                        this.numerator,
                        this.denominator,
                        this.AfterCommaDigits),
                    this.Parameter.ValueDataType,
                    CultureInfo.InvariantCulture);
        }

        public override string ValidateValue(object value)
        {
            this.tracing.EnterMethod(value);

            string errorMessage = null;

            // Checks run in order: null, exact runtime type, then the low limit before the high
            // limit. Null is returned when the value passes all of them.
            if (value == null)
            {
                errorMessage = Resources.ValueNotSet;
            }
            else if (value.GetType() != this.Parameter.ValueDataType)
            {
                errorMessage = Resources.WrongDataType;
            }
            else
            {
                if (ParameterBase.Compare(value, this.LowLimit.Value) < 0)
                {
                    // The message is the resource text followed by the limit in brackets,
                    // formatted with the default number format, and with the unit appended when
                    // the parameter has one.
                    if (string.IsNullOrEmpty(this.Parameter.Unit))
                    {
                        errorMessage = string.Format(CultureSettings.Language, "{0} [{1}]", Resources.ValueBelowLowLimit, this.LowLimit.GetFormattedValueText(NumberFormat.Default));
                    }
                    else
                    {
                        errorMessage = string.Format(CultureSettings.Language, "{0} [{1} {2}]", Resources.ValueBelowLowLimit, this.LowLimit.GetFormattedValueText(NumberFormat.Default), this.Parameter.Unit);
                    }
                }
                else if (ParameterBase.Compare(value, this.HighLimit.Value) > 0)
                {
                    if (string.IsNullOrEmpty(this.Parameter.Unit))
                    {
                        errorMessage = string.Format(CultureSettings.Language, "{0} [{1}]", Resources.ValueAboveHighLimit, this.HighLimit.GetFormattedValueText(NumberFormat.Default));
                    }
                    else
                    {
                        errorMessage = string.Format(CultureSettings.Language, "{0} [{1} {2}]", Resources.ValueAboveHighLimit, this.HighLimit.GetFormattedValueText(NumberFormat.Default), this.Parameter.Unit);
                    }
                }
            }

            this.tracing.LeaveMethod(errorMessage);
            return errorMessage;
        }

        public override string GetValueText(object value, NumberFormat numberFormat)
        {
            if (numberFormat == NumberFormat.Default || numberFormat == NumberFormat.Coded)
            {
                // A REAL64 whose regional text uses exponent notation is reformatted through
                // decimal to show plain digits. Values beyond decimal's range fall back to
                // exponent format with five digits. Values that format without an exponent go on
                // to the fixed-decimals branch below.
                if (this.Parameter.ItemDataType == ItemDataType.REAL64)
                {
                    string valueString = string.Format(CultureSettings.RegionalSettings, "{0}", value);
                    if (valueString.ToUpperInvariant().Contains("E")) // exponential format
                    {
                        try
                        {
                            decimal sourceValue = Convert.ToDecimal(value);
                            return string.Format(CultureSettings.RegionalSettings, "{0}", sourceValue);
                        }
                        catch (OverflowException)
                        {
                            return string.Format(CultureSettings.RegionalSettings, "{0:E5}", value);
                        }
                    }
                }
            }

            // show decimal places from DisplayFactor attribute in UI (Display)
            if (numberFormat == NumberFormat.Default || numberFormat == NumberFormat.Coded)
            {
                string format = "{0}";
                // Builds a custom format with one zero per decimal place, e.g. AfterCommaDigits 2
                // gives "{0:0.00}", so 3 prints as 3.00; with 0 places the plain "{0}" is used.
                if (AfterCommaDigits > 0)
                {
                    format = "{0:0.";
                    for (int i = 0; i < AfterCommaDigits; i++)
                    {
                        format += "0";
                    }

                    format += "}";
                }

                return string.Format(CultureSettings.RegionalSettings, format, value);
            }

            return base.GetValueText(value, numberFormat);
        }

        #endregion

        #region ILinearValue Implementation

        public IParameterValue LowLimit { get; private set; }

        public IParameterValue HighLimit { get; private set; }

        /// <summary>
        /// Decimal places used for both display text and rounding; set once in Initialize.
        /// </summary>
        public int AfterCommaDigits { get; private set; }

        #endregion

        #region IWritableValue Implementation

        private bool HasWriteAccess { get; set; }

        #endregion

        #region IConvertibleValue Implementation

        public int Numerator
        {
            get
            {
                return this.numerator;
            }
        }

        public int Denominator
        {
            get
            {
                return this.denominator;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Used toward the device: the result is rounded to a whole number, and an infinite result
        /// falls back to the unscaled input.
        /// </summary>
        private double EvaluateDisplayFactor(double sourceValue, int numeratorValue, int denominatorValue)
        {
            double displayValue = (sourceValue * numeratorValue) / denominatorValue;
            displayValue = Math.Round(displayValue, 0);

            if (double.IsNegativeInfinity(displayValue) || double.IsPositiveInfinity(displayValue))
            {
                return sourceValue;
            }

            return displayValue;
        }

        /// <summary>
        /// Used toward the display: an infinite product returns the input unchanged; any other
        /// result goes through the limit-aware Round.
        /// </summary>
        private double EvaluateDisplayFactor(double sourceValue, int numeratorValue, int denominatorValue, int afterCommaDigits)
        {
            double displayValue = (sourceValue * numeratorValue) / denominatorValue;

            if (double.IsNegativeInfinity(displayValue) || double.IsPositiveInfinity(displayValue))
            {
                return sourceValue;
            }

            displayValue = Round(displayValue, afterCommaDigits);
            return displayValue;
        }

        /// <summary>
        /// Rounds to the given places, but a result that would cross a limit is instead truncated
        /// down (above HighLimit) or stepped up one unit (below LowLimit). Example: 9.996 at 2
        /// places with HighLimit 9.99 rounds to 10.00, so it is floored to 9.99. With LowLimit
        /// 1.01, 1.0049 rounds to 1.00, so floor 100 plus 1 gives 1.01.
        /// </summary>
        internal double Round(double value, int afterCommaDigits)
        {
            double roundValue = Math.Round(value, afterCommaDigits);

            if (this.HighLimit != null && ParameterBase.Compare(roundValue, this.HighLimit.Value) > 0)
            {
                return this.Round(value, afterCommaDigits, true);
            }
            else if (this.LowLimit != null && ParameterBase.Compare(roundValue, this.LowLimit.Value) < 0)
            {
                return this.Round(value, afterCommaDigits, false);
            }

            return roundValue;
        }

        private double Round(double value, int afterCommaDigits, bool floor)
        {
            // Scales to whole units of the last decimal place, floors, and adds one unit when
            // rounding up.
            double powerValue = Math.Pow(10, afterCommaDigits);

            double newValue = Math.Floor(value * powerValue);

            if (!floor)
            {
                newValue += 1;
            }

            return newValue / powerValue;
        }

        /// <summary>
        /// Workaround for wrong high limits due to the rounding to specific afterCommaDigits (e.g. ETG924)
        /// </summary>
        private double CalculateValidHighLimit(double highLimit, double factor, double deviceHighLimit)
        {
            // Kept when scaling back by the factor stays within the device maximum. Otherwise it
            // is lowered by one unit of the last decimal place (no smaller than 1e-5) until it
            // fits. Example: with 2 places it steps down by 0.01.
            if (highLimit / factor <= deviceHighLimit)
            {
                return highLimit;
            }

            double subtractValue = 1;
            for (int i = 0; i < Math.Min(this.AfterCommaDigits, 5); i++)
            {
                subtractValue = subtractValue / 10;
            }

            double validHighLimit = highLimit;

            while (validHighLimit / factor > deviceHighLimit)
            {
                validHighLimit -= subtractValue;
            }

            return validHighLimit;
        }

        /// <summary>
        /// Workaround for wrong low limits due to the rounding to specific afterCommaDigits (e.g. ETG924)
        /// </summary>
        private double CalculateValidLowLimit(double lowLimit, double factor, double deviceLowLimit)
        {
            // The low bound is moved until its device value is not below the device minimum.
            if (lowLimit / factor >= deviceLowLimit)
            {
                return lowLimit;
            }

            // The step size matches CalculateValidHighLimit: 10 to the minus decimal count, capped
            // at 5 places, so 15 places still step by 0.00001.
            double addValue = 1;
            for (int i = 0; i < Math.Min(this.AfterCommaDigits, 5); i++)
            {
                addValue = addValue / 10;
            }

            double validLowLimit = lowLimit;

            while (validLowLimit / factor < deviceLowLimit)
            {
                validLowLimit += addValue;
            }

            return validLowLimit;
        }

        #endregion
    }
}
