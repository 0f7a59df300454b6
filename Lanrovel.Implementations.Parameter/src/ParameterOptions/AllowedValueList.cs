/*
 * Maps a parameter's raw device values to display values through an optional display factor, and
 * limits them to a list of allowed values with localized texts. The constructor reads the display
 * factor, the select list and, for visible strings, the string length from the LXD element once.
 * After that, the conversion, text and validation methods only read that state. GetValueText
 * writes a matched value as "text [value]", and ParseValueText accepts that form or a bare value,
 * so the two round-trip.
 */
namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.Parameter;

  using DorsaVo;

  using System;
  using System.Collections.Generic;
  using System.Globalization;

  internal class AllowedValueList : ParameterOptionBase, IAllowedValueList
  {
    private readonly ITracing tracing;

    private readonly LXDElement lxdElement;

    public int StringLength { get; private set; }

    /// <summary>
    /// Numerator and denominator stay 1/1 when there is no display factor, and then both
    /// conversions return their input unchanged.
    /// </summary>
    private int numerator = 1;
    private int denominator = 1;
    private int afterCommaDigits = 1;

    /// <summary>
    /// Keys are the allowed values parsed to the parameter's value type, and values are their
    /// localized texts. Lookups scan the entries and compare Key.Value, so they do not depend on
    /// key equality.
    /// </summary>
    private readonly Dictionary<IParameterValue, string> allowedValues = new Dictionary<IParameterValue, string>();


    /// <summary>
    /// Initializes a new instance of the <see cref="AllowedValueList"/> class.
    /// </summary>
    /// <param name="parameter">Parameter to use</param>
    /// <param name="lxdElement">LXD element to use</param>
    public AllowedValueList(IParameter parameter, LXDElement lxdElement)
      : base(parameter)
    {
      this.tracing = SystemManager.GetTracing(this);
      this.lxdElement = lxdElement;
      this.Initialize();
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Initialize()
    {
      LXDDisplayFactor lxdDisplayFactor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(this.lxdElement);

      if (lxdDisplayFactor != null)
      {
        this.numerator = int.Parse(lxdDisplayFactor.Numerator, ParameterBase.LxdFormatProvider);
        this.denominator = int.Parse(lxdDisplayFactor.Denominator, ParameterBase.LxdFormatProvider);

        int numeratorCharCount = this.numerator.ToString(CultureInfo.InvariantCulture).Length;
        int denominatorCharCount = this.denominator.ToString(CultureInfo.InvariantCulture).Length;

        // Digits kept after rounding equal the digit-count difference, e.g. 1/1000 gives 4-1 = 3
        // digits; if the numerator is longer no digits are kept.
        this.afterCommaDigits = Math.Max(0, denominatorCharCount - numeratorCharCount);
      }

      LXDSelectList lxdSelectList = LXDServiceProvider.ResolveTemplateElement<LXDSelectList>(this.lxdElement);

      if (lxdSelectList != null)
      {
        foreach (LXDSelectText selectText in lxdSelectList.SelectTexts)
        {
          object value = ParameterBase.Parse(this.Parameter.ValueDataType, selectText.Value, ParameterBase.LxdFormatProvider);
          ParameterValue parameterValue = new ParameterValue(this.Parameter, value, null);

          // Because this assigns through the indexer, an entry the dictionary treats as an
          // existing key replaces the earlier text instead of throwing.
          this.allowedValues[parameterValue] = ParameterBase.GetLocalizedString(selectText);
        }
      }

      if (this.Parameter.ItemDataType == ItemDataType.VisibleString)
      {
        LXDDataType dataType2 = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(this.lxdElement);
        // StringLength stays 0 for every other item data type.
        this.StringLength = dataType2.GetByteLength();
      }
    }

    public override object ConvertToValue(object deviceValue)
    {
      if (this.numerator == 1 && this.denominator == 1)
        return deviceValue;

      // The device value is multiplied by the numerator, divided by the denominator and rounded to
      // afterCommaDigits. For example, device value 1234 with factor 1/1000 gives 1.234, rounded
      // to 3 digits.
      return this.EvaluateDisplayFactor(Convert.ToInt32(deviceValue, CultureInfo.InvariantCulture), this.numerator, this.denominator, this.afterCommaDigits);
    }

    public override object ConvertToDeviceValue(object value)
    {
      if (this.numerator == 1 && this.denominator == 1)
        return value;

      // This is the inverse, with numerator and denominator passed swapped: 1.234 with factor
      // 1/1000 becomes 1.234 / 1 * 1000 = 1234, rounded to a whole int.
      return this.EvaluateDisplayFactor(Convert.ToDouble(value, CultureSettings.RegionalSettings), this.denominator, this.numerator);
    }

    public override string GetValueText(object value, NumberFormat numberFormat)
    {
      foreach (KeyValuePair<IParameterValue, string> allowedValues in this.allowedValues)
      {
        // Equals on boxed values needs the same type, so a boxed long 1 does not match an int 1
        // key.
        if (allowedValues.Key.Value.Equals(value))
          return string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", allowedValues.Value, ParameterBase.GetValueString(allowedValues.Key.Value, numberFormat));
      }

      return ParameterBase.GetValueString(value, numberFormat);
    }

    public override object ParseValueText(string text, IFormatProvider formatProvider)
    {
      tracing.EnterMethod(text);
      if (text == null)
      {
        throw new ArgumentNullException("text");
      }

      if (formatProvider == null)
      {
        formatProvider = CultureInfo.CurrentCulture;
      }

      // "Off [0]" splits into "Off ", "0" and "", so the text between the first brackets is
      // parsed. Text without brackets is parsed whole.
      string[] strings = text.Split(new char[] { '[', ']' });
      object parsedValue;

      if (strings.Length == 1)
      {
        parsedValue = ParameterBase.Parse(this.Parameter.ValueDataType, strings[0], formatProvider);
      }
      else if (strings.Length >= 2)
      {
        parsedValue = ParameterBase.Parse(this.Parameter.ValueDataType, strings[1], formatProvider);
      }
      else
      {
        throw new FormatException("Invalid format for allowed value.");
      }

      tracing.LeaveMethod(parsedValue);
      return parsedValue;
    }

    /// <summary>
    /// Validate the given value. If the given value is invalid the returned string value has to
    /// describe the reason.
    /// </summary>
    /// <param name="value">Value to validate</param>
    /// <returns>
    /// <c>null</c> if the given value is valid, otherwise the reason
    /// </returns>
    public override string ValidateValue(object value)
    {
      tracing.EnterMethod(value);
      if (value == null)
      {
        throw new ArgumentNullException("value");
      }

      bool valid = false;
      // A linear scan with the same type-sensitive Equals as GetValueText. Any value not in the
      // list yields the not-found text, and with an empty list that is every value.
      foreach (IParameterValue val in this.allowedValues.Keys)
      {
        if (value.Equals(val.Value))
        {
          valid = true;
          break;
        }
      }

      string result = null;
      if (!valid)
      {
        result = Resources.AllowedValueNotFound;
      }
      
      tracing.LeaveMethod(result);
      return result;
    }

    #region IAllowedValueList Members

    /// <summary>
    /// Gets the allowed values.
    /// </summary>
    public IDictionary<IParameterValue, string> AllowedValues
    {
      get
      {
        // Returns the internal dictionary itself, so changes made by callers change the allowed
        // values used for validation and text.
        return this.allowedValues;
      }
    }

    private int EvaluateDisplayFactor(double sourceValue, int numeratorValue, int denominatorValue)
    {
      // Math.Round with 0 digits rounds midpoints to even, so 2.5 becomes 2.
      return Convert.ToInt32(Math.Round(((sourceValue / denominatorValue) * numeratorValue), 0));
    }

    private double EvaluateDisplayFactor(int sourceValue, int numeratorValue, int denominatorValue, int afterCommaDigitsValue)
    {
      return Math.Round(((double)(sourceValue * numeratorValue) / denominatorValue), afterCommaDigitsValue);
    }
    #endregion
  }
}
