/*
 * Holds a parameter's value in two forms, the engineering Value and the DeviceValue, and fills
 * whichever one is missing from the other on first read, using the parameter's conversion methods
 * and caching the result in its field. The text getters format through the parameter, but only
 * once the value is verified. IsValid and ValidationMessage run the parameter option's check once,
 * on first access, and then reuse the stored message. Equals, GetHashCode and == all go by the
 * engineering Value, while Compare also orders arrays element by element.
 */
namespace Lanrovel.Implementations.Parameter
{
  using Lanrovel.Engineering;
  using Lanrovel.Implementations.Parameter.ParameterOptions;
  using Lanrovel.Model.Parameter;

  using System;
  using System.Collections;

  /// <summary>
  /// Represents the parameter value.
  /// </summary>
  internal class ParameterValue : IParameterValue
  {
    private readonly ITracing tracing;
    private object value;
    private object deviceValue;
    private string validationMessage;
    private bool isValidated;

    /// <summary>
    /// With exactly three arguments, C# picks this overload over the one with optional parameters,
    /// so such values always count as verified.
    /// </summary>
    public ParameterValue(IParameter parameter, object value, object deviceValue)
    {
      this.tracing = SystemManager.GetTracing(this);

      this.Parameter = parameter;
      this.value = value;
      this.deviceValue = deviceValue;
      this.IsVerified = true;
    }

    public ParameterValue(IParameter parameter, object value, object deviceValue = null, bool isValid = true)
    {
      this.tracing = SystemManager.GetTracing(this);

      this.Parameter = parameter;
      this.value = value;
      this.deviceValue = deviceValue;
      this.IsVerified = isValid;
    }

    #region Public Properties

    public IParameter Parameter { get; private set; }

    public object Value
    {
      get
      {
        try
        {
          // Converts only when the engineering value is missing and a device value exists. The
          // result is stored, so the conversion runs once. If it throws, the error is traced and
          // null is returned, and the next read tries again.
          if (this.value == null && this.deviceValue != null)
          {
            this.value = ((ParameterBase)this.Parameter).ConvertToValue(this.deviceValue);
          }
        }
        catch (Exception ex)
        {
          this.tracing.Exception("Error calculating engineering value!", ex);
        }

        return this.value;
      }
    }

    public object DeviceValue
    {
      get
      {
        try
        {
          // Mirrors Value. The device value is derived from the engineering value only when it is
          // missing, and it is cached once derived.
          if (this.deviceValue == null && this.value != null)
          {
            this.deviceValue = ((ParameterBase)this.Parameter).ConvertToDeviceValue(this.value);
          }
        }
        catch (Exception ex)
        {
          this.tracing.Exception("Error calculating device value!", ex);
        }

        return this.deviceValue;
      }
    }

    public string ValueText
    {
      get
      {
        // An unverified value shows "?" for a writable parameter and an empty string for a
        // read-only one, rather than formatting a value that is not known.
        if (this.IsVerified == false)
        {
          if (this.Parameter.Attributes.HasWriteAccess())
          {
            return "?";
          }

          return string.Empty;
        }

        return ((ParameterBase)this.Parameter).GetValueText(this.Value, NumberFormat.Decimal);
      }
    }

    public bool IsValid
    {
      get
      {
        if (this.isValidated == false)
        {
          this.Validate();
        }

        // A null message means the option found nothing wrong with the value.
        return this.ValidationMessage == null;
      }
    }

    public string ValidationMessage
    {
      get
      {
        if (this.isValidated == false)
        {
          this.Validate();
        }

        return this.validationMessage;
      }

      private set
      {
        this.validationMessage = value;
      }
    }

    /// <summary>
    /// Returns the formatted value text.
    /// </summary>
    /// <param name="numberFormat"> The number format of the value text.</param>
    public string GetFormattedValueText(NumberFormat numberFormat)
    {
      if (this.IsVerified == false)
      {
        if (this.Parameter.Attributes.HasWriteAccess())
        {
          return "?";
        }

        return string.Empty;
      }

      return ((ParameterBase)this.Parameter).GetValueText(this.Value, numberFormat);
    }

    /// <summary>
    /// Returns the formatted value code text.
    /// </summary>
    /// <param name="numberFormat"> The number format of the value text.</param>
    public string GetFormattedDeviceValueText(NumberFormat numberFormat)
    {
      if (this.IsVerified == false)
      {
        if (this.Parameter.Attributes.HasWriteAccess())
        {
          return "?";
        }

        return string.Empty;
      }

      return ParameterBase.GetValueString(this.DeviceValue, numberFormat);
    }

    #endregion

    #region Public Methods and Operators
    /// <summary>
    /// If this value is an array, the other Value is cast to Array and compared with the private
    /// array overload. Otherwise Comparer.Default is used, which puts null before any value and
    /// needs comparable types.
    /// </summary>
    public int Compare(IParameterValue parameterValue)
    {
      if (parameterValue == null)
      {
        throw new ArgumentNullException("parameterValue");
      }

      var value1 = this.Value as Array;
      if (value1 != null)
      {
        return Compare(value1, (Array)parameterValue.Value);
      }

      return Comparer.Default.Compare(this.Value, parameterValue.Value);
    }

    public int CompareDeviceValue(IParameterValue parameterValue)
    {
      if (parameterValue == null)
      {
        throw new ArgumentNullException("parameterValue");
      }

      var value1 = this.DeviceValue as Array;
      if (value1 != null)
      {
        return Compare(value1, (Array)parameterValue.DeviceValue);
      }

      return Comparer.Default.Compare(this.DeviceValue, parameterValue.DeviceValue);
    }
    #endregion

    public bool IsVerified { get; private set; }

    #region methods

    /// <summary>
    /// Length decides first, then the elements in order. For example, {1,2} against {1,2,3} gives
    /// -1 without looking at any element. {1,3} against {1,2} first differs at index 1, where 3
    /// against 2 gives a positive result.
    /// </summary>
    private static int Compare(Array array1, Array array2)
    {
      if (array1.Length < array2.Length)
      {
        return -1;
      }

      if (array1.Length > array2.Length)
      {
        return 1;
      }

      for (int index = 0; index < array1.Length; index++)
      {
        int result = Comparer.Default.Compare(array1.GetValue(index), array2.GetValue(index));
        if (result != 0)
        {
          return result;
        }
      }

      return 0;
    }

    /// <summary>
    /// Validates the value.
    /// </summary>
    private void Validate()
    {
      // Reading Value here can trigger the lazy conversion. The flag is set only after the message
      // is stored, so a failed check runs again next time.
      var option = (ParameterOptionBase)this.Parameter.Option;
      this.ValidationMessage = option.ValidateValue(this.Value);
      this.isValidated = true;
    }

    #endregion

    #region Public Methods and Operators

    public override string ToString()
    {
      return this.ValueText;
    }
    #endregion

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      if (this == obj)
      {
        return true;
      }

      var value = obj as ParameterValue;
      if (value == null)
      {
        return false;
      }

      // Uses object.Equals on the engineering values, so two arrays are equal only if they are the
      // same instance, unlike Compare, which checks their elements.
      if (this.Value == null)
      {
        return value.Value == null;
      }

      return this.Value.Equals(value.Value);
    }

    public override int GetHashCode()
    {
      // Hashes the same Value that Equals compares, so equal instances share a hash. A null value
      // hashes to 0.
      var currentValue = this.Value;
      return currentValue == null ? 0 : currentValue.GetHashCode();
    }

    public static bool operator ==(ParameterValue left, ParameterValue right)
    {
      if ((object)left == null)
      {
        return (object)right == null;
      }

      if ((object)right == null)
      {
        return false;
      }

      // The static object.Equals treats two null values as equal and one null value as unequal.
      return Equals(left.Value, right.Value);
    }

    public static bool operator !=(ParameterValue left, ParameterValue right)
    {
      return !(left == right);
    }
  }
}
