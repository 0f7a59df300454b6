/*
 * Shows an unsigned time count as a calendar date and time measured from a base time, and parses
 * such text back into a count. It builds on LinearValue, whose constructor runs first and sets the
 * limits and factor. This class then fixes the base time from the parameter type's display
 * attribute and builds a culture-specific date-time pattern with milliseconds. The unit captured
 * from the parameter at construction decides the scaling to and from milliseconds in both
 * directions. The static IsUtcTimeSpanParameter decides from the element whether a parameter
 * qualifies.
 */
using System;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using DorsaVo;

namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
    internal class UtcTimeSpanOption : LinearValue, IUtcTimeSpanOption
    {
        #region Fields

        private readonly ITracing tracing;

        private DateTime baseTime;
        private readonly string originalUnit;
        private LXDParameterType parameterType;

        private string dateTimeFormat;
        private char[] decimalSeparators;
        #endregion

        #region Constructors

        public UtcTimeSpanOption(IParameter parameter, LXDElement lxdElement, LXDParameterType parameterType) : base(parameter, lxdElement)
        {
            this.tracing = SystemManager.GetTracing(this);
            this.originalUnit = parameter.Unit;
            this.parameterType = parameterType;
            this.Initialize();
        }

        #endregion

        #region Overrides of LinearValue
        
        public override string GetValueText(object value, NumberFormat numberFormat)
        {
            // Ignores numberFormat, so every format shows the date text; trailing
            // decimal-separator characters are trimmed from its end.
            return this.GetUtcTime(value).ToString(this.dateTimeFormat, CultureSettings.RegionalSettings).TrimEnd(this.decimalSeparators);
        }

        #endregion

        #region Private methods

        private DateTime GetUtcTime(object value)
        {
            ulong timeValue = 0;
            try
            {
                // A value that cannot convert to UInt64 is traced and treated as 0, which displays
                // the base time.
                timeValue = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                this.tracing.Exception("UtcTimeSpanOption.GetValueText failed!", e);
            }

            ulong ms;
            // Example: 90 with unit "s" becomes 90000 ms, so with the default base the text shows
            // 2000-01-01 00:01:30.000 in the regional pattern. Any unit other than ns, µs or ms is
            // treated as seconds, and ns and µs drop their sub-millisecond part.
            switch (this.originalUnit)
            {
                case "ns":
                    ms = timeValue / 1000000;
                    break;
                case "µs":
                    ms = timeValue / 1000;
                    break;
                case "ms":
                    ms = timeValue;
                    break;
                default:
                    ms = timeValue * 1000; // s
                    break;
            }

            return this.baseTime.AddMilliseconds(ms);
        }

        public override object ParseValueText(string text, IFormatProvider formatProvider)
        {
            // The date is parsed with the regional settings; formatProvider is only used to hand
            // the count on to the base parser.
            ulong timeValue = this.TextToDate(text, CultureSettings.RegionalSettings);
            
            // Zero marks a parse failure or a time before the base, so a text equal to the base
            // time also yields null.
            if (timeValue == 0)
            {
                return null;
            }

            // The count is turned into text and parsed again into the value data type by
            // ParameterOptionBase, since LinearValue does not override ParseValueText.
            return base.ParseValueText(timeValue.ToString(formatProvider), formatProvider);
        }

        public override string ValidateValue(object value)
        {
            return base.ValidateValue(value);
        }

        private ulong TextToDate(object value, IFormatProvider formatProvider)
        {
            DateTime time;
            if (!DateTime.TryParseExact(value.ToString(), this.dateTimeFormat, formatProvider,
                DateTimeStyles.None, out time))
            {
                return 0;
            }

            if (time < this.baseTime)
            {
                return 0;
            }

            // Milliseconds since the base are scaled back to the original unit; for seconds the
            // division drops the millisecond part, e.g. 00:01:30.500 gives 90500 ms and then 90 s.
            ulong timeValue = Convert.ToUInt64((time - this.baseTime).TotalMilliseconds);
            switch (this.originalUnit)
            {
                case "ns":
                    return timeValue * 1000000;
                case "µs":
                    return timeValue * 1000;
                case "ms":
                    return timeValue;
                default:
                    return timeValue / 1000; // s
            }
        }

        private void Initialize()
        {
            // The default base is 2000-01-01 00:00:00. It is replaced by the display attribute
            // when that parses as a date in invariant culture.
            this.baseTime = new DateTime(2000, 1, 1, 0, 0, 0);
            DateTime time;
            if (!string.IsNullOrEmpty(this.parameterType.DisplayAttribute)
                && DateTime.TryParse(this.parameterType.DisplayAttribute, CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out time))
            {
                this.baseTime = time;
            }  
            // Inserts the regional decimal separator and fff after the seconds of the long time
            // pattern, e.g. "h:mm:ss tt" becomes "h:mm:ss.fff tt" with a period separator. Display
            // and parsing share this pattern, so text must match it exactly.
            this.dateTimeFormat = CultureSettings.RegionalSettings.DateTimeFormat.ShortDatePattern + " " + 
                CultureSettings.RegionalSettings.DateTimeFormat.LongTimePattern.Replace(":ss", ":ss" + 
                    CultureSettings.RegionalSettings.NumberFormat.NumberDecimalSeparator + "fff");
            this.decimalSeparators = CultureSettings.RegionalSettings.NumberFormat.NumberDecimalSeparator.ToCharArray();
        }

        #endregion

        #region static Methods

        public static bool IsUtcTimeSpanParameter(LXDElement lxdElement, string unit)
        {
            try
            {
                // Returns false when a display type other than DateTimeRelative is set or the
                // display attribute is empty. A missing type element throws when its attribute is
                // read, and every exception in this method ends in false.
                LXDParameterType type = LXDServiceProvider.ResolveTemplateElement<LXDParameterType>(lxdElement);
                // parameter display type is not readable in a time format dd.mm.yyyy hh:mm:ss
                if (type != null && type.Display != null &&
                    type.Display != "DateTimeRelative"
                    || string.IsNullOrEmpty(type.DisplayAttribute))
                {
                    return false;
                }

                DisplayTimeOption.TimeUnit timeUnit = GetTimeUnit(unit);
                if (timeUnit == DisplayTimeOption.TimeUnit.Unknown)
                {
                    return false;
                }

                // Factor parts are compared as strings, so only identical texts such as "1" and
                // "1" pass.
                LXDDisplayFactor factor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(lxdElement);
                // with a conversion factor like 120/1000 the base time will be always 0
                if (factor != null && factor.Numerator != factor.Denominator)
                {
                    return false;
                }

                string high;
                LXDLimits limits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdElement);
                // Without limits, the high bound is the maximum of the element's item data type.
                if (limits == null)
                {
                    Type type1;
                    Model.Communication.ItemDataType itemDataType;
                    ParameterBase.GetDataType(lxdElement, out type1,out itemDataType);
                    high = ParameterBase.GetMaxValue(itemDataType).ToString();
                }
                else
                {
                    if (string.IsNullOrEmpty(limits.HighLimit))
                    {
                        return false;
                    }
                    high = limits.HighLimit;
                }

                // The high limit is compared with 300 seconds expressed in the parameter's unit:
                // 300, 300000, 3e8 or 3e11. Example: unit ms with a high limit of 4294967295
                // qualifies, while 60000 ms does not.
                double highLimit = double.Parse(high, ParameterBase.LxdFormatProvider);

                double highValue = 0;
                if (timeUnit == DisplayTimeOption.TimeUnit.Second)
                {
                    highValue = 300d;
                }
                else if (timeUnit == DisplayTimeOption.TimeUnit.Millisecond)
                {
                    highValue = 300000d;
                }
                else if (timeUnit == DisplayTimeOption.TimeUnit.Microsecond)
                {
                    highValue = 3e+08;
                }
                else if (timeUnit == DisplayTimeOption.TimeUnit.Nanosecond)
                {
                    highValue = 3e+11;
                }

                // Finally check if the parameter value range is greater than 300 seconds.
                return highLimit > highValue;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the exact strings s, ms, µs and ns are recognised; anything else, including null,
        /// is Unknown.
        /// </summary>
        private static DisplayTimeOption.TimeUnit GetTimeUnit(string unit)
        {
            switch (unit)
            {
                case "s":
                    return DisplayTimeOption.TimeUnit.Second;
                case "ms":
                    return DisplayTimeOption.TimeUnit.Millisecond;
                case "µs":
                    return DisplayTimeOption.TimeUnit.Microsecond;
                case "ns":
                    return DisplayTimeOption.TimeUnit.Nanosecond;
                default:
                    return DisplayTimeOption.TimeUnit.Unknown;
            }
        }

        #endregion
    }
}
