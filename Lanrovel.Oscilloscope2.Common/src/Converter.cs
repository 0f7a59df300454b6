/*
 * Converter turns nanosecond counts into a value with the largest fitting unit from ns up to s,
 * and parses "value unit" strings back into nanoseconds. It also formats INumber values with
 * engineering prefixes and trigger edges as resource text. The public ToString overloads call the
 * private ConvertNanoseconds pair, which share the same unit table and two-stage scaling. The
 * number formatter uses the Math class of this namespace rather than System.Math.
 */
using System;
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Common
{
  /// <summary>
  /// Converts number and time values into string.
  /// </summary>
  public static class Converter
  {
    #region Methods

    /// <summary>
    /// Whole factors of 1000 are stripped first so exact values stay integral, then the rest is
    /// divided as a double until it drops below 1000. Example: 1500000 becomes 1500 at "µs", then
    /// 1.5 at "ms".
    /// </summary>
    private static TimeValue ConvertNanoseconds(ulong nanoSeconds)
    {
      var unit = new[] {"ns", "µs", "ms", "s"};

      var timeValue = new TimeValue();
      var timeInUnit = nanoSeconds;
      var i = 0;
      timeValue.Time = 0d;
      timeValue.Unit = "s";
      if (nanoSeconds == 0) return timeValue;

      while ((i < unit.Length) && (timeInUnit % 1000 == 0) && (i < unit.Length))
      {
        timeInUnit /= 1000;
        i++;
      }

      timeValue.Time = timeInUnit;
      while ((i < unit.Length) && (timeValue.Time >= 1000) && (i < unit.Length))
      {
        timeValue.Time /= 1000;
        i++;
      }

      // Both loops can push i one past "s"; stepping back and multiplying by 1000 keeps seconds as
      // the largest unit. Example: 5e12 ns ends with i=4 and Time 5, which becomes 5000 s.
      if (i >= unit.Length)
      {
        i--;
        timeValue.Time *= 1000;
      }

      timeValue.Unit = unit[i];
      return timeValue;
    }

    private static TimeValue ConvertNanoseconds(long nanoSeconds)
    {
      var unit = new[] {"ns", "µs", "ms", "s"};

      var timeInUnit = nanoSeconds;
      var i = 0;
      var timeValue = new TimeValue();
      if (nanoSeconds == 0)
      {
        timeValue.Time = 0d;
        timeValue.Unit = "s";
        return timeValue;
      }

      // C# remainder keeps the dividend's sign, so -3000 % 1000 is 0 and negative values are
      // stripped the same way; the second loop compares the magnitude.
      while ((i < unit.Length) && (timeInUnit % 1000 == 0))
      {
        timeInUnit /= 1000;
        i++;
      }

      timeValue.Time = timeInUnit;
      while ((i < unit.Length) && (System.Math.Abs(timeValue.Time) >= 1000))
      {
        timeValue.Time /= 1000.0;
        i++;
      }

      if (i >= unit.Length)
      {
        i--;
        timeValue.Time *= 1000.0;
      }

      timeValue.Unit = unit[i];
      return timeValue;
    }

        public static bool TryParseToNanoseconds(IFormatProvider culture, string time, out long nanoSeconds)
        {
            nanoSeconds = 0;
            if (string.IsNullOrEmpty(time)) return false;
            // Input must be exactly a number and a unit separated by one space. Example: "1.5 ms"
            // gives 1.5 × 1000000 = 1500000.
            var strArr = time.Split(' ');
            if (strArr.Length != 2) return false;
            if (!double.TryParse(strArr[0], NumberStyles.Float, culture, out var ohne)) return false;
            long factor;
            switch (strArr[1].Trim())
            {
                case "ns":
                    factor = 1L;
                    break;
                case "µs":
                case "us":
                    factor = 1000L;
                    break;
                case "ms":
                    factor = 1000000L;
                    break;
                case "s":
                    factor = 1000000000L;
                    break;
                default:
                    return false;
            }
            // The cast drops any fraction of a nanosecond toward zero.
            nanoSeconds = (long)(ohne * factor);
            return true;
        }

    /// <summary>
    /// Converts the specified nanoseconds into a string.
    /// </summary>
    /// <param name="culture">The culture.</param>
    /// <param name="nanoSeconds">The nano seconds.</param>
    /// <returns>The time value as string.</returns>
    public static string ToString(IFormatProvider culture, ulong nanoSeconds)
    {
      var converted = ConvertNanoseconds(nanoSeconds);
      return string.Format(culture, "{0} {1}", converted.Time, converted.Unit);
    }

    public static string ToString(IFormatProvider culture, ulong nanoSeconds, int digits)
    {
      var converted = ConvertNanoseconds(nanoSeconds);
      // Rounding happens after unit scaling, so digits counts decimals of the displayed unit.
      return string.Format(culture, "{0} {1}", System.Math.Round(converted.Time, digits), converted.Unit);
    }

    public static string ToString(IFormatProvider culture, long nanoSeconds)
    {
      var converted = ConvertNanoseconds(nanoSeconds);
      return string.Format(culture, "{0} {1}", converted.Time, converted.Unit);
    }

    public static string ToString(INumber number)
    {
      if (number == null) return string.Empty;
      return number + " ";
    }

    public static string ToStringExt(INumber number)
    {
      if (number == null) return string.Empty;
      return ToStringExt(number, 3);
    }

    private static string ToStringExt(INumber number, int digits)
    {
      if (number == null) return string.Empty;

      // Zero is returned directly because the downward loop below would otherwise multiply it all
      // the way to the smallest prefix.
      if (number.IsEqualTo(0))
      {
        return number + " ";
      }

      // Index 8 is the empty prefix, and each step up or down is a factor of 1000. Example: 12345
      // becomes 12.345 at index 9, giving "12.345 k"; 0.002 becomes 2 at index 7, giving "2 m".
      var listOfIndicators = new[] {"y", "z", "a", "f", "p", "n", "µ", "m", "", "k", "M", "G", "T", "P", "E", "Z", "Y"};
      var refIndex = 8;
      var backup = number;
      // Math here is this namespace's INumber Math class, not System.Math.
      while (Math.Abs(number).IsGreaterOrEqualThan(1000) && (refIndex < listOfIndicators.Length))
      {
        number = number.Div(1000);
        refIndex++;
      }

      while (Math.Abs(number).IsLessThan(1) && (refIndex > 0))
      {
        number = number.Mul(1000);
        refIndex--;
      }

      number = Math.Round(number, digits);
      // If the upward loop runs past "Y", the index equals the table length and the unscaled
      // original value is returned instead.
      return (refIndex >= 0) && (refIndex < listOfIndicators.Length)
        ? number + " " + listOfIndicators[refIndex]
        : backup.ToString();
    }

    public static string ToString(TriggerEdge triggerEdge)
    {
      switch (triggerEdge)
      {
        case TriggerEdge.RisingEdge:
          return Resources.Rising;
        case TriggerEdge.FallingEdge:
          return Resources.Falling;
        case TriggerEdge.RisingOrFallingEdge:
          return Resources.Changing;
        case TriggerEdge.ValueEqual:
          return Resources.EqualToValue;
        case TriggerEdge.ValueNotEqual:
          return Resources.NotEqualToValue;
        case TriggerEdge.ValueGreaterThan:
          return Resources.GreaterThanValue;
        case TriggerEdge.ValueLessThan:
          return Resources.LessThanValue;
      }

      // Any other edge value yields an empty string.
      return string.Empty;
    }

    #endregion
  }
}
