/*
 * Turns an i900 encoder description into device parameter values and also filters encoder
 * descriptions and picks an actual speed filter time. GetFeedbackParameterization reads the
 * encoder's data items as strings: interface, Hiperface type ID, absolute revolutions, increments
 * per revolution and supply voltage. It sends each one through AddObjectValueStringToResultList.
 * That helper finds the parameter at parameterOffset plus a fixed index and subindex, normalizes
 * the text, parses it and stores one result per parameter. Most missing or malformed items are
 * traced and skipped, so they do not fail the whole call. The parameter manager is injected lazily
 * through its property the first time it is needed.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text.RegularExpressions;
  using System;

  using Lanrovel.Model.Device;
  using Lanrovel.Model.Encoder;
  using Lanrovel.Model.Motor;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.Parameter;
  using Lanrovel.Strategies.Encoder;
  using DorsaVo;
  using Unity;

  /// <summary>
  /// Encoder commissioning for i900 devices.
  /// </summary>
  [StrategyComponent]
  public class EncoderCommissioningI900 : IEncoderCommissioning
  {
    /// <summary>
    /// Backing field for ParameterManager. GetFeedbackParameterization fills it from the property,
    /// and then passes it straight to the static helper.
    /// </summary>
    private IIndexParameterManager parameterManager;

    #region | CONST |

    /// <summary>
    /// These are compared with the interface value after ToUpperInvariant and Trim, so they must
    /// stay uppercase and contain no spaces.
    /// </summary>
    private const string UppercasedEncoderInterfaceHiperface = "HIPERFACE";
    private const string UppercasedEncoderInterfaceSinCos = "SINCOS";

    /// <summary>
    /// Keys passed to GetDataItem on the LxdEncoder. Each must match the item name exactly as it is
    /// stored in the description.
    /// </summary>
    private const string ItemKeyEncoderInterface = "Encoder Interface";
    private const string ItemKeyIncrementsPerRevolution = "Increments / revolution";
    private const string ItemKeyHiperfaceTypeId = "Hiperface Type ID";
    private const string ItemKeyAbsoluteRevolutions = "Absolute revolutions";
    private const string ItemKeySupplyVoltage = "Supply voltage";

    #endregion

    /// <summary>
    /// Gets or sets the parameter manager.
    /// </summary>
    [Dependency]
    public IIndexParameterManager ParameterManager
    {
      get
      {
        // With no injected value yet, SystemManager is asked to inject this instance, which can
        // set the field through the Dependency setter. If nothing sets it, null is returned.
        if (this.parameterManager == null)
        {
          SystemManager.InjectServices(this);
        }

        return this.parameterManager;
      }

      set
      {
        this.parameterManager = value;
      }
    }

    /// <summary>
    /// Get the feedback configuration data for the provided encoder description
    /// and motor description by issuing the encoder identification commands.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="motorDescription">The motor description.</param>
    /// <returns>The feedback configuration data.</returns>
    public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription)
    {
      return null;
    }

    /// <summary>
    /// Get the feedback parameterization for the provided configuration data.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="parameterOffset">The parameter offset.</param>
    /// <param name="motorDescription">The motor description.</param>
    /// <param name="encoderDescription">The encoder description.</param>
    /// <param name="feedbackConfigurationData">The feedback configuration data.</param>
    /// <returns>The values that have to be sent to a controller for being able to parameterize the device.</returns>
    public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData)
    {
      // Holds one entry per written parameter, each with its own message, so a bad item does not
      // block the others.
      var result = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

      // Without an LxdEncoder or an encoder id, the empty dictionary is returned with a message,
      // and nothing is looked up.
      if ((encoderDescription.LxdEncoder == null) || string.IsNullOrEmpty(encoderDescription.LxdEncoder.EncoderId))
      {
        return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(result, "Incomplete or invalid encoder description data.");
      }

      var tracing = SystemManager.GetTracing(this);
      // Resolves injection once and stores the manager in the field, because the helper receives
      // the manager as an argument.
      this.parameterManager = this.ParameterManager;
      string encoderInterface = null;

      var dataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);
      if (dataItem == null)
      {
        tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
      }
      else if (!string.IsNullOrEmpty(dataItem.Value))
      {
        // Example: " sincos " becomes "SINCOS" and writes "1" to index 0x2C40 subindex 0.
        // "Hiperface" writes "2". Any other non-empty interface writes nothing and is not traced.
        encoderInterface = dataItem.Value.ToUpperInvariant().Trim();

        if (encoderInterface.Equals(UppercasedEncoderInterfaceSinCos))
        {
          AddObjectValueStringToResultList(device, parameterOffset, this.parameterManager, 0x2C40, 0, "1", result);
        }
        else if (encoderInterface.Equals(UppercasedEncoderInterfaceHiperface))
        {
          AddObjectValueStringToResultList(device, parameterOffset, this.parameterManager, 0x2C40, 0, "2", result);
        }
      }
      else
      {
        tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
      }

      // The type ID and the absolute revolutions are only read for HIPERFACE. A missing or unknown
      // interface skips both without tracing.
      if (!string.IsNullOrEmpty(encoderInterface) && encoderInterface.Equals(UppercasedEncoderInterfaceHiperface))
      {
        var dataItem2 = encoderDescription.LxdEncoder.GetDataItem(ItemKeyHiperfaceTypeId);
        if (dataItem2 == null)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyHiperfaceTypeId, encoderDescription.EncoderId);
        }
        else if (!string.IsNullOrEmpty(dataItem2.Value) && !dataItem2.Value.Trim().Equals("-"))
        {
          // The type ID text is passed unchanged, so a hex form like "2Bh" is rewritten by the
          // helper to "0x2B". An empty value or "-" is skipped with no trace.
          AddObjectValueStringToResultList(device, parameterOffset, this.parameterManager, 0x2C41, 2, dataItem2.Value, result);
        }

        var dataItem3 = encoderDescription.LxdEncoder.GetDataItem(ItemKeyAbsoluteRevolutions);
        if (dataItem3 == null)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
        }
        else if (!string.IsNullOrEmpty(dataItem3.Value))
        {
          ushort value;
          // Parsed as ushort with LXD.NUMERICFORMATPROVIDER. Negative values, text, or values
          // above 65535 are traced. Zero parses but writes nothing.
          if (!ushort.TryParse(dataItem3.Value, NumberStyles.Integer, LXD.NUMERICFORMATPROVIDER, out value))
          {
            tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
          }
          else if (value > (ushort)0)
          {
            // Formatted again with the invariant culture, so the helper always receives plain
            // digits.
            AddObjectValueStringToResultList(device, parameterOffset, this.parameterManager, 0x2C41, 3, value.ToString(CultureInfo.InvariantCulture), result);
          }
        }
        else
        {
          tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
        }
      }

      var dataItem4 = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);
      if (dataItem4 == null)
      {
        tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
      }
      else if (!string.IsNullOrEmpty(dataItem4.Value))
      {
        uint value;
        // Same pattern with uint: text that does not parse is traced, and zero writes nothing.
        if (!uint.TryParse(dataItem4.Value, NumberStyles.Integer, LXD.NUMERICFORMATPROVIDER, out value))
        {
          tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
        }
        else if (value > (uint)0)
        {
          AddObjectValueStringToResultList(device, parameterOffset, this.parameterManager, 0x2C42, 1, value.ToString(CultureInfo.InvariantCulture), result);
        }
      }
      else
      {
        tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
      }

      var dataItem5 = encoderDescription.LxdEncoder.GetDataItem(ItemKeySupplyVoltage);
      if (dataItem5 == null)
      {
        tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
      }
      else if (!string.IsNullOrEmpty(dataItem5.Value))
      {
        double value;
        // Any value that parses as a double is written, including zero or negative values.
        // Example: "4.75" stays "4.75" here, but the helper cuts it to "4" if the parameter has an
        // integer type.
        if (!double.TryParse(dataItem5.Value, NumberStyles.Float, LXD.NUMERICFORMATPROVIDER, out value))
        {
          tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
        }
        else
        {
          AddObjectValueStringToResultList(device, parameterOffset, this.parameterManager, 0x2C42, 2, value.ToString(CultureInfo.InvariantCulture), result);
        }
      }
      else
      {
        tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
      }

      // Reaching this point gives a result with no message, even if every item failed. Item
      // failures appear only in the dictionary entries and the trace.
      return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(result, null);
    }

    /// <summary>
    /// Gets the actual speed filter time parameterization.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="parameterOffset">The parameter offset.</param>
    /// <param name="encoderDescription">The encoder description.</param>
    /// <returns>The actual speed filter time parameterization.</returns>
    public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription)
    {
      // Offsets above 65535 throw before any description or device access.
      if (parameterOffset > ushort.MaxValue)
      {
        throw new ArgumentOutOfRangeException("parameterOffset");
      }

      if (encoderDescription != null)
      {
        if (encoderDescription.LxdEncoder == null)
        {
          return new Result<double, IParameterValue>(-1, null, "Invalid encoder description");
        }

        // With a description, the filter time depends only on increments per revolution: 128 gives
        // 0.3 and 1024 gives 0. Each error path returns -1 with no parameter value.
        var dataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);
        if (dataItem == null || string.IsNullOrEmpty(dataItem.Value))
        {
          return new Result<double, IParameterValue>(-1, null, "Missing data item in encoder description");
        }

        uint value;
        if (!uint.TryParse(dataItem.Value, NumberStyles.Integer, LXD.NUMERICFORMATPROVIDER, out value))
        {
          return new Result<double, IParameterValue>(-1, null, "Parsing data item from encoder description failed");
        }

        // Index 10500 subindex 0 is fetched only after the description data has been read and
        // parsed.
        var parameter = this.ParameterManager.GetIndexParameter(device, 10500,  0); // 10500.00
        if (parameter == null)
        {
          return new Result<double, IParameterValue>(-1, null, "Parameter not found");
        }

        double actualSpeedFilterTimeValue = 0;
        if (value <= 128)
        {
          actualSpeedFilterTimeValue = 0.3;
        }

        var parameterValue = this.ParameterManager.CreateParameterValue(parameter, actualSpeedFilterTimeValue);
        // If the manager rejects the value, the chosen time is still returned, together with the
        // validation message and a null parameter value.
        if (!parameterValue.IsValid)
        {
          return new Result<double, IParameterValue>(actualSpeedFilterTimeValue, null, parameterValue.ValidationMessage);
        }

        return new Result<double, IParameterValue>(actualSpeedFilterTimeValue, parameterValue, null);
      }
      else
      {
        // Without a description, the device default must exist and be valid. The returned value is
        // still a fixed 0.3 and not the default itself.
        var parameter = this.ParameterManager.GetIndexParameter(device, 10500, 0); // 10500.00
        if (parameter == null)
        {
          return new Result<double, IParameterValue>(-1, null, "Parameter not found");
        }

        if (parameter.DefaultValue == null)
        {
          return new Result<double, IParameterValue>(-1, null, "Missing default value");
        }

        if (!parameter.DefaultValue.IsValid)
        {
          return new Result<double, IParameterValue>(-1, null, "Invalid default value");
        }

        // Reads the field directly. The ParameterManager getter called above has already triggered
        // injection if it was needed.
        var defaultValue = this.parameterManager.CreateParameterValue(parameter, 0.3);

        return new Result<double, IParameterValue>(0.3, defaultValue, null);
      }
    }

    /// <summary>
    /// Gets all encoder descriptions that are supported by the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="encoderDescriptions">All available encoder descriptions.</param>
    /// <returns>All available encoder descriptions that are supported by the device.</returns>
    public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions)
    {
      var result = new List<IEncoderDescription>();

      // Keeps only HIPERFACE or SINCOS encoders, compared case-insensitively and trimmed as in
      // GetFeedbackParameterization.
      foreach (var encoderDescription in encoderDescriptions)
      {
        // A description is dropped if it has no LxdEncoder, no interface item, or a null value. An
        // empty value is dropped too, because it matches neither constant.
        if (encoderDescription.LxdEncoder != null)
        {
          var dataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);
          if (dataItem != null && dataItem.Value != null)
          {
            if (dataItem.Value.ToUpperInvariant().Trim().Equals(UppercasedEncoderInterfaceHiperface) || dataItem.Value.ToUpperInvariant().Trim().Equals(UppercasedEncoderInterfaceSinCos))
            {
              result.Add(encoderDescription);
            }
          }
        }
      }

      // Kept descriptions stay in their input order.
      return new ReadOnlyCollection<IEncoderDescription>(result);
    }

    private static void AddObjectValueStringToResultList(IDevice device, int parameterOffset, IParameterManager parameterManager, int index, int subIndex, string valueString, IDictionary<ParameterId, IResult<object, IParameterValue>> result)
    {
      // The id is the offset plus the fixed index. For example, offset 0x0800 with index 0x2C42
      // gives 0x3442, with the subindex unchanged.
      var parameterId = new IndexId(parameterOffset + index, subIndex);
      // Any earlier entry for the same id is removed, so the Add calls below cannot throw on a
      // duplicate key and the latest value wins.
      if (result.ContainsKey(parameterId))
      {
        result.Remove(parameterId);
      }

      var parameter = parameterManager.GetParameter(device, parameterId);
      if (parameter == null)
      {
        // The entry keeps the raw string with a message and no parameter value, so the caller can
        // still show what was intended.
        result.Add(parameterId, new Result<string, IParameterValue>(valueString, null, "Parameter not found"));
        return;
      }

      // Hex suffixes are rewritten only for non-string parameters: "0x1Fh" loses its trailing h
      // and becomes "0x1F", and "1Fh" becomes "0x1F". String parameters keep the text as it is.
      if (parameter.ValueDataType != typeof(string))
      {
        var regexPrefix = new Regex("^0(x|X)([0-9A-Fa-f])+h$");
        var regexPostfix = new Regex("^([0-9A-Fa-f])+h$");

        if (regexPrefix.IsMatch(valueString))
        {
          valueString = valueString.Substring(0, valueString.Length - 1); // Remove postfix
        }
        else if (regexPostfix.IsMatch(valueString))
        {
          valueString = "0x" + valueString.Substring(0, valueString.Length - 1); // Remove postfix and add prefix
        }
      }

      // Looks for '.' first and falls back to ',' only if there is no '.', so "1,5" is treated
      // like "1.5".
      var indexDecimalPoint = valueString.IndexOf(".", StringComparison.Ordinal);
      if (indexDecimalPoint < 0)
      {
        indexDecimalPoint = valueString.IndexOf(",", StringComparison.Ordinal);
      }

      // Only integer parameter types are cut at the separator, so "4.75" becomes "4". A separator
      // at position 0, as in ".5", is not cut.
      if (indexDecimalPoint > 0)
      {
        if (parameter.ValueDataType == typeof(byte) ||
            parameter.ValueDataType == typeof(ushort) ||
            parameter.ValueDataType == typeof(uint) ||
            parameter.ValueDataType == typeof(ulong) ||
            parameter.ValueDataType == typeof(sbyte) ||
            parameter.ValueDataType == typeof(short) ||
            parameter.ValueDataType == typeof(int) ||
            parameter.ValueDataType == typeof(long))
        {
          valueString = valueString.Substring(0, indexDecimalPoint);
        }
      }

      // Parses with the same number format provider as the caller, so the separator rules match
      // the TryParse calls above.
      var parseResult = parameterManager.Parse(parameter, valueString, LXD.NUMERICFORMATPROVIDER);
      // On failure the possibly rewritten string is stored with the manager's message, or with a
      // generic message if the manager's message is empty.
      if (parseResult.Value == null || !parseResult.Successful)
      {
        var errorMessage = "Parsing value failed";
        if (!string.IsNullOrEmpty(parseResult.Message))
        {
          errorMessage = parseResult.Message;
        }

        result.Add(parameterId, new Result<string, IParameterValue>(valueString, null, errorMessage));
        return;
      }

      // Parsed values that fail validation are still stored with their parameter value, along with
      // the validation message.
      if (!parseResult.Value.IsValid || parseResult.Value.ValidationMessage != null)
      {
        var errorMessage = "Invalid value";
        if (!string.IsNullOrEmpty(parseResult.Value.ValidationMessage))
        {
          errorMessage = parseResult.Value.ValidationMessage;
        }

        result.Add(parameterId, new Result<string, IParameterValue>(valueString, parseResult.Value, errorMessage));
        return;
      }

      result.Add(parameterId, new Result<string, IParameterValue>(valueString, parseResult.Value, null));
    }
  }
}
