/*
 * Shows a time parameter counted in s, ms, µs or ns as days:hours:minutes:seconds, on top of the
 * LinearValue behaviour. IsDisplayTimeParameter decides from the LXD element and the unit string
 * whether a parameter qualifies. The constructor then stores the parsed unit, which GetValueText
 * uses to scale its divisors. If formatting fails, the base class text is returned instead.
 */
namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.Parameter;

  using DorsaVo;

  using System;

  internal class DisplayTimeOption : LinearValue
  {
    public enum TimeUnit
    {
      Unknown,
      Second,
      Millisecond,
      Microsecond,
      Nanosecond
    }

    private readonly ITracing tracing;

    /// <summary>
    /// Determines whether the specifed element represents a display time parameter.
    /// </summary>
    /// <param name="lxdElement">The LXD element.</param>
    /// <param name="unit">The unit.</param>
    /// <returns>
    ///  <c>true</c> if the specifed element represents a display time parameter; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsDisplayTimeParameter(LXDElement lxdElement, string unit)
    {
      try
      {
        // Unknown units are rejected before the LXD element is consulted.
        TimeUnit timeUnit = GetTimeUnit(unit);
        if (timeUnit == TimeUnit.Unknown)
          return false;

        LXDCodeAttributes lxdCodeAttributes = LXDServiceProvider.ResolveTemplateElement<LXDCodeAttributes>(lxdElement);
        // Parameters that are writable, by code attributes or by object attributes, are not shown
        // as durations.
        if (lxdCodeAttributes != null && lxdCodeAttributes.AccessWrite)
          return false;
        LXDObjectAttributes lxdObjectAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(lxdElement);
        if (lxdObjectAttributes != null && lxdObjectAttributes.AccessWrite)
          return false;        

        LXDDisplayFactor lxdDisplayFactor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(lxdElement);
        // The factor strings are compared as text, so only a factor whose numerator and
        // denominator are written identically passes.
        if (lxdDisplayFactor != null && lxdDisplayFactor.Numerator != lxdDisplayFactor.Denominator)
          return false;
        
        string highlimit;
        LXDLimits lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdElement);
        // Without limits, the maximum of the item data type serves as the high limit. Limits with
        // an empty high limit reject the parameter.
        if (lxdLimits == null)
        {
          Type valueDataType;
          ItemDataType itemDataType;
          ParameterBase.GetDataType(lxdElement, out valueDataType, out itemDataType);
          highlimit = ParameterBase.GetMaxValue(itemDataType).ToString();
        }
        else
        {
          if (string.IsNullOrEmpty(lxdLimits.HighLimit))
            return false;

          highlimit = lxdLimits.HighLimit;
        }
        double currentValue = double.Parse(highlimit, ParameterBase.LxdFormatProvider);
      
        // This is five minutes in the parameter's unit, for example 300 for s and 300000 for ms.
        // Only a high limit above it qualifies, so a ms parameter limited to 65535 is shown as a
        // plain number.
        double actualValue = 0.0;
        if (timeUnit == TimeUnit.Second)        
          actualValue = 60.0 * 5;        
        else if (timeUnit == TimeUnit.Millisecond)        
          actualValue = 60.0 * 5 * 1000;        
        else if (timeUnit == TimeUnit.Microsecond)        
          actualValue = 60.0 * 5 * 1000 * 1000;        
        else if (timeUnit == TimeUnit.Nanosecond)        
          actualValue = 60.0 * 5 * 1000 * 1000 * 1000;        

        return currentValue > actualValue;
      }
      catch (Exception)
      {
        // Any parse or lookup failure means the parameter is not treated as a display time.
        return false;
      }
    }

    private static TimeUnit GetTimeUnit(string unit)
    {
      // Exact, case-sensitive match; any other string gives Unknown.
      switch(unit)
      {
        case "s": return TimeUnit.Second;
        case "ms": return TimeUnit.Millisecond;
        case "µs": return TimeUnit.Microsecond;
        case "ns": return TimeUnit.Nanosecond;
      }
      return TimeUnit.Unknown;
    }

    /// <summary>   
    /// Gets or sets the unit.
    /// </summary>
    private TimeUnit Unit { get; set; }


    /// <summary>
    /// Initializes a new instance of the <see cref="DisplayTimeOption"/> class.
    /// </summary>
    /// <param name="parameter">The parameter to use</param>
    /// <param name="lxdElement">The LXD element to use</param>
    /// <param name="unit">The unit.</param>
    public DisplayTimeOption(IParameter parameter, LXDElement lxdElement, string unit)
      : base(parameter, lxdElement)
    {
      this.tracing = SystemManager.GetTracing(this);
      // An Unknown unit leaves the divisors in GetValueText at their seconds values.
      this.Unit = GetTimeUnit(unit);      
    }

    public override string GetValueText(object value, NumberFormat numberFormat)
    {
      try
      {
        double content = Convert.ToDouble(value);

        const double SecondsPerDay = 60.0 * 60.0 * 24;
        const double SecondsPerHour = 60.0 * 60.0;
        const double SecondsPerMinute = 60.0;
        const double SecondsPerSecond = 1;
        double secondsPerDay = SecondsPerDay;
        double secondsPerHour = SecondsPerHour;
        double secondsPerMinute = SecondsPerMinute;
        double secondsPerSecond = SecondsPerSecond;

        if (this.Unit == TimeUnit.Millisecond)
        {
          secondsPerDay *= 1000.0;
          secondsPerHour *= 1000.0;
          secondsPerMinute *= 1000;
          secondsPerSecond *= 1000;
        }
        else if (this.Unit == TimeUnit.Microsecond)
        {
          secondsPerDay *= 1000.0 * 1000;
          secondsPerHour *= 1000.0 * 1000;
          secondsPerMinute *= 1000.0 * 1000;
          secondsPerSecond *= 1000.0 * 1000;          
        }
        else if (this.Unit == TimeUnit.Nanosecond)
        {
          secondsPerDay *= 1000.0 * 1000 * 1000;
          secondsPerHour *= 1000.0 * 1000 * 1000;
          secondsPerMinute *= 1000.0 * 1000 * 1000;
          secondsPerSecond *= 1000.0 * 1000 * 1000;
        }
                
        // Trace for 90061500 ms: 1 day, rest 3661500; 1 hour, rest 61500; 1 minute, rest 1500; 1.5
        // seconds. This is shown as 1:01:01:01.5.
        double days = Math.Truncate(content/secondsPerDay);
        double rest1 = content - (days * secondsPerDay);

        double hours = Math.Truncate(rest1/secondsPerHour);
        double rest2 = rest1 - (hours * secondsPerHour);

        double minutes = Math.Truncate(rest2/secondsPerMinute);
        double rest3 = rest2 - (minutes * secondsPerMinute);

        double seconds = rest3/secondsPerSecond;

        // For a negative input, truncation keeps the sign on every part. Only days keeps it in the
        // text; the other parts are shown as absolute values.
        return string.Format(CultureSettings.RegionalSettings, "{0:0}:{1:00}:{2:00}:{3:00.####################}", days, Math.Abs(hours), Math.Abs(minutes), Math.Abs(seconds));
      }
      catch (Exception ex)
      {
        this.tracing.Exception("DisplayTimeOption.GetValueText failed!", ex);
        return base.GetValueText(value, numberFormat);
      }
    }
  }
}
