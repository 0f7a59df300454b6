/*
 * Turns the data items of an encoder description into parameter values for a device, suggests an
 * actual-speed filter time from the encoder resolution, and keeps only encoder descriptions with a
 * HIPERFACE or SINCOS interface. GetFeedbackParameterization reads each item and converts it to a
 * string. It then hands the string to AddObjectValueStringToResultList, which resolves the
 * parameter at parameterOffset plus a fixed index, normalizes the string and records one parse
 * result per parameter in a shared dictionary. Missing or unparsable items are traced and skipped
 * rather than failing the whole call. Parameter lookups go through the lazily injected
 * ParameterManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Implementation of <see cref="IEncoderCommissioning"/> for devices using the firmware
  /// of the new generation, e.g. i700, devices.
  /// </summary>
  [StrategyComponent]
  public class EncoderCommissioningI700 : IEncoderCommissioning
  {
    /// <summary>
    /// Interface names in the form the item value takes after ToUpperInvariant and Trim; every
    /// comparison in this class normalizes the value first, so these must stay upper-case.
    /// </summary>
    private const string UppercasedEncoderInterfaceHiperface = "HIPERFACE";
    private const string UppercasedEncoderInterfaceSinCos = "SINCOS";
    /// <summary>
    /// Keys passed to GetDataItem on the encoder record; each caller traces or reports a null item
    /// as missing.
    /// </summary>
    private const string ItemKeyEncoderInterface = "Encoder Interface";
    private const string ItemKeyIncrementsPerRevolution = "Increments / revolution";
    private const string ItemKeyHiperfaceTypeId = "Hiperface Type ID";
    private const string ItemKeyAbsoluteRevolutions = "Absolute revolutions";
    private const string ItemKeySupplyVoltage = "Supply voltage";

    /// <summary>
    /// Backing field for ParameterManager. GetFeedbackParameterization reads it through the
    /// property getter, so the lazy injection is done first.
    /// </summary>
    private IIndexParameterManager parameterManager;

    /// <summary>
    /// Gets or sets the <see cref="IIndexParameterManager"/> instance.
    /// </summary>
    [Dependency]
    public IIndexParameterManager ParameterManager
    {
      get
      {
        // Injection is attempted only while the field is null; once it is set, the getter returns
        // it without further calls, and if injection leaves it null, null is returned.
        if (parameterManager == null)
        {
          SystemManager.InjectServices(this);
        }

        return parameterManager;
      }
      set { parameterManager = value; }
    }

    #region IEncoderCommissioning Members

    /// <inheritdoc />
    public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription)
    {
      return null;
    }

    /// <inheritdoc />
    public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData)
    {
      // Collects one entry per written parameter; the helper removes an existing key first, so a
      // second write to the same index replaces the first.
      var result = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

      // Without an encoder record or id the call returns the empty dictionary with an error
      // message; every later problem is only traced, and the outer message stays null.
      if ((encoderDescription.LxdEncoder == null) || String.IsNullOrEmpty(encoderDescription.LxdEncoder.EncoderId))
      {
        return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(result, "Incomplete or invalid encoder description data.");
      }

      var tracing = SystemManager.GetTracing(this);
      // Reading the property here triggers the lazy injection once; the local is then passed to
      // every helper call.
      var parameterManager = ParameterManager;
      string encoderInterface = null;
      var encoderInterfaceDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);

      if (encoderInterfaceDataItem == null)
      {
        tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
      }
      else
      {
        if (!String.IsNullOrEmpty(encoderInterfaceDataItem.Value))
        {
          // Normalized so case and surrounding spaces don't matter, e.g. " sincos " matches
          // SINCOS; any other non-empty value writes nothing at 0x2c80 and is not traced.
          encoderInterface = encoderInterfaceDataItem.Value.ToUpperInvariant().Trim();

          if (encoderInterface.Equals(UppercasedEncoderInterfaceSinCos))
          {
            AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 0x2c80, 0x00, "1", result);
          }
          else if (encoderInterface.Equals(UppercasedEncoderInterfaceHiperface))
          {
            AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 0x2c80, 0x00, "2", result);
          }
        }
        else
        {
          tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
        }
      }

      // Type ID and absolute revolutions are written only for HIPERFACE; encoderInterface stays
      // null when the item was missing or empty, so both are skipped then.
      if (!String.IsNullOrEmpty(encoderInterface) && encoderInterface.Equals(UppercasedEncoderInterfaceHiperface))
      {
        var hiperfaceTypeIdDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyHiperfaceTypeId);

        if (hiperfaceTypeIdDataItem == null)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyHiperfaceTypeId, encoderDescription.EncoderId);
        }
        else
        {
          // An empty or "-" value skips the entry without tracing; the raw string is passed on, so
          // a hex form such as "2Ah" becomes "0x2A" in the helper when the parameter is not a
          // string.
          if (!String.IsNullOrEmpty(hiperfaceTypeIdDataItem.Value) && !hiperfaceTypeIdDataItem.Value.Trim().Equals("-"))
          {
            AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 0x2c81, 0x02, hiperfaceTypeIdDataItem.Value, result);
          }
        }

        var absoluteRevolutionsDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyAbsoluteRevolutions);

        if (absoluteRevolutionsDataItem == null)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
        }
        else
        {
          if (!String.IsNullOrEmpty(absoluteRevolutionsDataItem.Value))
          {
            ushort absoluteRevolutions;
            // Parsed as ushort with the LXD number format, so negative values or values above
            // 65535 fail and are traced; zero parses but is not written.
            if (!ushort.TryParse(absoluteRevolutionsDataItem.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out absoluteRevolutions))
            {
              tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
            }
            else
            {
              if (0 < absoluteRevolutions)
              {
                AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 0x2c81, 0x03, absoluteRevolutions.ToString(CultureInfo.InvariantCulture), result);
              }
            }
          }
          else
          {
            tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
          }
        }
      }

      var incrementsPerRevolutionDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);

      if (incrementsPerRevolutionDataItem == null)
      {
        tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
      }
      else
      {
        if (!String.IsNullOrEmpty(incrementsPerRevolutionDataItem.Value))
        {
          uint incrementsPerRevolution;
          // Same pattern with uint: "2048" is written as "2048" at offset plus 0x2c82, sub 1,
          // while "0" is dropped silently and "-1" is traced as a conversion error.
          if (!uint.TryParse(incrementsPerRevolutionDataItem.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out incrementsPerRevolution))
          {
            tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
          }
          else
          {
            if (0u < incrementsPerRevolution)
            {
              AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 0x2c82, 0x01, incrementsPerRevolution.ToString(CultureInfo.InvariantCulture), result);
            }
          }
        }
        else
        {
          tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
        }
      }

      var supplyVoltageDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeySupplyVoltage);

      if (supplyVoltageDataItem == null)
      {
        tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
      }
      else
      {
        if (!String.IsNullOrEmpty(supplyVoltageDataItem.Value))
        {
          double supplyVoltage;
          // Parsed with the LXD provider and re-formatted with the invariant culture, so the
          // helper always sees "." as the separator; unlike the counts, zero is written, and an
          // integer-typed parameter gets the fraction cut off.
          if (!double.TryParse(supplyVoltageDataItem.Value, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out supplyVoltage))
          {
            tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
          }
          else
          {
            AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 0x2c82, 0x02, supplyVoltage.ToString(CultureInfo.InvariantCulture), result);
          }
        }
        else
        {
          tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
        }
      }

      // Parameter-level failures live in the individual entries, so callers must inspect each
      // value rather than only this outer result.
      return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(result, null);
    }

    /// <inheritdoc />
    public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription)
    {
      // Offsets above 65535 are rejected with an exception before any lookup.
      if (parameterOffset > ushort.MaxValue)
      {
        throw new ArgumentOutOfRangeException("parameterOffset");
      }

      // With a description the time is derived from the encoder resolution; with null, the fixed
      // time 1.0 is returned after the parameter's default is checked. Failures on both paths
      // return -1 with no parameter value.
      if (encoderDescription != null)
      {
        if (encoderDescription.LxdEncoder == null)
        {
          return new Result<double, IParameterValue>(-1d, null, "Invalid encoder description");
        }

        var incrementsPerRevolutionDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);

        if ((incrementsPerRevolutionDataItem == null) || String.IsNullOrEmpty(incrementsPerRevolutionDataItem.Value))
        {
          return new Result<double, IParameterValue>(-1d, null, "Missing data item in encoder description");
        }

        uint incrementsPerRevolution;
        // Zero parses successfully and leads to Log10(0), negative infinity, which falls into the
        // 1.4 branch below.
        if (!uint.TryParse(incrementsPerRevolutionDataItem.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out incrementsPerRevolution))
        {
          return new Result<double, IParameterValue>(-1d, null, "Parsing data item from encoder description failed");
        }

        var actualSpeedFilterTimeParameter = ParameterManager.GetIndexParameter(device, 0x2904 + parameterOffset, 0x00);

        if (actualSpeedFilterTimeParameter == null)
        {
          return new Result<double, IParameterValue>(-1d, null, "Parameter not found");
        }

        // Log2 of the increments plus 10, compared with 15: 16 increments give 14 and 1.4, 1024
        // give 20 and 0.6, and only a value of exactly 15 selects 1.0.
        var actualSpeedFilterTimeValue = Math.Log10(incrementsPerRevolution) / Math.Log10(2d) + 10;
        double actualSpeedFilterTime;

        if (actualSpeedFilterTimeValue < 15)
        {
          actualSpeedFilterTime = 1.4;
        }
        else if (actualSpeedFilterTimeValue > 15)
        {
          actualSpeedFilterTime = 0.6;
        }
        else
        {
          actualSpeedFilterTime = 1d;
        }

        // The parameter manager's validation decides whether the value is attached; an invalid
        // value still returns the computed time, with no parameter value and the validation
        // message.
        var parameterValue = ParameterManager.CreateParameterValue(actualSpeedFilterTimeParameter, actualSpeedFilterTime, null);

        if (!parameterValue.IsValid)
        {
          return new Result<double, IParameterValue>(actualSpeedFilterTime, null, parameterValue.ValidationMessage);
        }

        return new Result<double, IParameterValue>(actualSpeedFilterTime, parameterValue, null);
      }

      var defaultActualSpeedFilterTimeParameter = ParameterManager.GetIndexParameter(device, 0x2904 + parameterOffset, 0x00);

      if (defaultActualSpeedFilterTimeParameter == null)
      {
        return new Result<double, IParameterValue>(-1d, null, "Parameter not found");
      }

      // The default is only checked for presence and validity; the returned time is the fixed 1.0,
      // not the default itself.
      if (defaultActualSpeedFilterTimeParameter.DefaultValue == null)
      {
        return new Result<double, IParameterValue>(-1d, null, "Missing default value");
      }

      if (!defaultActualSpeedFilterTimeParameter.DefaultValue.IsValid)
      {
        return new Result<double, IParameterValue>(-1d, null, "Invalid default value");
      }

      var pv = parameterManager.CreateParameterValue(defaultActualSpeedFilterTimeParameter, 1d, null);

      return new Result<double, IParameterValue>(1d, pv, null);
    }

    /// <inheritdoc />
    public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions)
    {
      // Keeps, in input order, descriptions whose interface value, trimmed and uppercased, is
      // HIPERFACE or SINCOS; those without an encoder record, item or value are dropped, and the
      // input collection is not changed.
      var result = new List<IEncoderDescription>();

      foreach (var encoderDescription in encoderDescriptions)
      {
        if (encoderDescription.LxdEncoder != null)
        {
          var encoderInterface = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);

          if ((encoderInterface != null) && (encoderInterface.Value != null))
          {
            if (encoderInterface.Value.ToUpperInvariant().Trim().Equals(UppercasedEncoderInterfaceHiperface) || encoderInterface.Value.ToUpperInvariant().Trim().Equals(UppercasedEncoderInterfaceSinCos))
            {
              result.Add(encoderDescription);
            }
          }
        }
      }

      return new ReadOnlyCollection<IEncoderDescription>(result);
    }

    #endregion

    /// <summary>
    /// Resolves the parameter at parameterOffset + index / subIndex, normalizes valueString for its
    /// type, parses it and adds exactly one entry for that id, holding the string, any parsed
    /// value, and a message that is null only on success.
    /// </summary>
    private static void AddObjectValueStringToResultList(IDevice device, int parameterOffset, IParameterManager parameterManager, int index, int subIndex, string valueString, IDictionary<ParameterId, IResult<object, IParameterValue>> result)
    {
      var indexId = new IndexId(parameterOffset + index, subIndex);

      // Removing first lets Add succeed when the same id is written twice; the last write wins.
      if (result.ContainsKey(indexId))
      {
        result.Remove(indexId);
      }

      var parameter = parameterManager.GetParameter(device, indexId);

      if (parameter == null)
      {
        result.Add(indexId, new Result<string, IParameterValue>(valueString, null, "Parameter not found"));

        return;
      }

      // Hex with an "h" suffix is rewritten for non-string parameters: "0x1Fh" loses the "h" to
      // become "0x1F", and "1Fh" becomes "0x1F"; "10h" likewise becomes "0x10".
      if (parameter.ValueDataType != typeof(string))
      {
        var hexRegEx1 = new Regex(@"^0(x|X)([0-9A-Fa-f])+h$");
        var hexRegEx2 = new Regex(@"^([0-9A-Fa-f])+h$");

        if (hexRegEx1.IsMatch(valueString))
        {
          valueString = valueString.Substring(0, valueString.Length - 1);
        }
        else if (hexRegEx2.IsMatch(valueString))
        {
          valueString = "0x" + valueString.Substring(0, valueString.Length - 1);
        }
      }

      // The first "." or, if there is none, the first "," marks the fraction; for the eight
      // integer types it is cut off, not rounded, so "12.7" becomes "12", while a separator at
      // position 0, as in ".5", is left alone.
      var dotPos = valueString.IndexOf(".", StringComparison.Ordinal);

      if (0 > dotPos)
      {
        dotPos = valueString.IndexOf(",", StringComparison.Ordinal);
      }

      if (0 < dotPos)
      {
        if ((parameter.ValueDataType == typeof(byte)) ||
            (parameter.ValueDataType == typeof(ushort)) ||
            (parameter.ValueDataType == typeof(uint)) ||
            (parameter.ValueDataType == typeof(ulong)) ||
            (parameter.ValueDataType == typeof(sbyte)) ||
            (parameter.ValueDataType == typeof(short)) ||
            (parameter.ValueDataType == typeof(int)) ||
            (parameter.ValueDataType == typeof(long)))
        {
          valueString = valueString.Substring(0, dotPos);
        }
      }

      // Uses the LXD number format, the same provider used when parsing the description items.
      var parsedValue = parameterManager.Parse(parameter, valueString, DorsaVo.LXD.NUMERICFORMATPROVIDER);

      // A null value counts as a failed parse even if Successful is set; the parser's own message
      // replaces the generic one when it has one.
      if ((parsedValue.Value == null) || !parsedValue.Successful)
      {
        var errorMessage = "Parsing value failed";

        if (!String.IsNullOrEmpty(parsedValue.Message))
        {
          errorMessage = parsedValue.Message;
        }

        result.Add(indexId, new Result<string, IParameterValue>(valueString, null, errorMessage));

        return;
      }

      // A non-null validation message fails the entry even when IsValid is true; the parsed value
      // is still attached to the entry.
      if (!parsedValue.Value.IsValid || parsedValue.Value.ValidationMessage != null)
      {
        var validationMessage = "Invalid value";

        if (!String.IsNullOrEmpty(parsedValue.Value.ValidationMessage))
        {
          validationMessage = parsedValue.Value.ValidationMessage;
        }

        result.Add(indexId, new Result<string, IParameterValue>(valueString, parsedValue.Value, validationMessage));

        return;
      }

      result.Add(indexId, new Result<string, IParameterValue>(valueString, parsedValue.Value, null));
    }
  }
}
