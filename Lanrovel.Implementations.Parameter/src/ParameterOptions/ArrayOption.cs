/*
 * Handles byte-array parameters whose maximum length in bytes comes from the LXD data type.
 * Conversions in both directions hand back a clone, so caller and parameter do not hold the same
 * array instance. Values are shown and entered as a run of hex byte pairs. Validation accepts only
 * byte arrays no longer than Length.
 */
namespace Lanrovel.Implementations.Parameter.ParameterOptions
{
  using Lanrovel.Engineering;
  using Lanrovel.Model.Parameter;

  using DorsaVo;

  using System;
  using System.Globalization;
  using System.Text;

  internal class ArrayOption : ParameterOptionBase, IArrayOption
  {
    private readonly ITracing tracing;

    private readonly LXDElement lxdElement;

    /// <summary>
    /// Initializes a new instance of the <see cref="ArrayOption"/> class.
    /// </summary>
    /// <param name="parameter">The parameter to use</param>
    /// <param name="lxdElement">The LXD element to use</param>
    public ArrayOption(IParameter parameter, LXDElement lxdElement)
      : base(parameter)
    {
      this.tracing = SystemManager.GetTracing(this);
      this.lxdElement = lxdElement;
      this.Initialize();      
    }

    private void Initialize()
    {
      LXDDataType lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(this.lxdElement);
      // Length is fixed at construction and is the upper bound that ValidateValue checks.
      this.Length = lxdDataType.GetByteLength();
    }


    public override object ConvertToDeviceValue(object value)
    {
      if (value == null)
        return null;

      return ((Array)value).Clone();
    }

    public override object ConvertToValue(object deviceValue)
    {
      if (deviceValue == null)
        return null;

      return ((Array)deviceValue).Clone();
    }
    

    public override string GetValueText(object value, NumberFormat numberFormat)
    {
      if (numberFormat == NumberFormat.Default) // Wenn Hex nicht anders bestimmt wird.
        numberFormat = NumberFormat.Hex;

      Array valueArray = (Array)value;

      // Capacity estimate of two characters per element plus four spare.
      StringBuilder stringBuilder = new StringBuilder(valueArray.Length * 2 + 4);
      foreach (object arrayValue in valueArray)
      {
        // Drops the first two characters of each element's text and joins the rest without
        // separators, giving one continuous string.
        stringBuilder.Append(ParameterBase.GetValueString(arrayValue, numberFormat).Substring(2));
      }

      return stringBuilder.ToString();
    }

    public override object ParseValueText(string text, IFormatProvider formatProvider)
    {
      this.tracing.EnterMethod(text);
      // The prefix is matched case-insensitively, so "0X1A" and "1a" both parse to the same single
      // byte.
      if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
      {
        text = text.Substring(2);
      }

      // Each byte takes two characters. For example, "1A2B" gives length 2 and the bytes 0x1A and
      // 0x2B.
      int length = (text.Length + 1) / 2;
      byte[] result = new byte[length];

      for (int i = 0; i < length; i++)
      {
        result[i] = byte.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber, formatProvider);
      }

      this.tracing.LeaveMethod(result);
      return result;
    }




    /// <summary>
    /// Validate the given value.
    /// </summary>
    /// <param name="value">Value to validate</param>
    /// <returns>
    /// <c>null</c> if the given value is valid, otherwise the reason
    /// </returns>
    public override string ValidateValue(object value)
    {
      this.tracing.EnterMethod(value);
      if (value == null)
      {
        throw new ArgumentNullException("value");
      }

      string result;

      byte[] bytesValue = value as byte[];
      // Any other object, including arrays with other element types, is reported as a wrong data
      // type.
      if (bytesValue == null)
      {
        result = Resources.WrongDataType;
        this.tracing.LeaveMethod(result);
        return result;
      }

      // Shorter arrays pass; only arrays longer than Length fail.
      if (bytesValue.Length > this.Length)
      {
        result = Resources.InputTooLong;
        this.tracing.LeaveMethod(result);
        return result;
      }

      result = null;
      this.tracing.LeaveMethod(result);
      return result;
    }
      

    #region IArrayOption Members


    /// <summary>
    /// Gets the length of the array in bytes.
    /// </summary>
    public int Length { get; private set; }

    #endregion
  }
}
