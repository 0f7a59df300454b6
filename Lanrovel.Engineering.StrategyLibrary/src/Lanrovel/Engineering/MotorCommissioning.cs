/*
 * Protected static helpers that turn text or raw device values into parameter values and record
 * each outcome in a dictionary that the caller passes in and keeps across calls. The two Add
 * methods look up the parameter at index plus offset through the parameter manager and replace any
 * earlier entry for that id. Each then stores one of three outcomes: an accepted value, a clamped
 * substitute when a linear option's limit is exceeded, or an error that keeps the input text. The
 * remaining helpers shift index lists by the offset and fill a lookup cache. They also drop ids
 * that earlier steps already produced and search value lists by id.
 */
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;
using Lanrovel.SystemFacade.Parameter;
using DorsaVo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;


namespace Lanrovel.Engineering
{
  namespace StrategyLibrary
  {
    #region MotorCommissioning

    public class MotorCommissioning
    {
      #region Fields
      #region Constants

      /// <summary>
      /// Tolerance for treating a factor as 1; for example, a factor of 1.0000005 skips scaling
      /// entirely.
      /// </summary>
      protected const double Epsilon = 1e-6;

      #endregion // Constants
      #endregion // Fields
      #region Methods
      #region Protected Methods

      /// <summary>
      /// Normalizes hex text, scales it by factor, drops the fraction for integral types, parses
      /// through the manager, and then adds exactly one entry for the id.
      /// </summary>
      protected static void AddValueStringToResultList(Lanrovel.Model.Device.IDevice device, int parameterOffset, Lanrovel.Services.Parameter.IParameterManager parameterManager, int index, int subIndex, string value, double factor, IDictionary<Lanrovel.Model.Parameter.ParameterId, IResult<object, Lanrovel.Model.Parameter.IParameterValue>> result)
      {
        // Key is offset-shifted: with parameterOffset 1000, index 5 and subIndex 2, the id is
        // (1005, 2).
        Lanrovel.Model.Parameter.IndexId parameterId = new Lanrovel.Model.Parameter.IndexId(parameterOffset + index, subIndex);
        // Removing the old entry first stops Add from throwing on a duplicate key, so a later call
        // for the same id replaces the earlier outcome.
        if (result.ContainsKey(parameterId))
        {
          result.Remove(parameterId);
        }
        Lanrovel.Model.Parameter.IParameter parameter = parameterManager.GetParameter(device, parameterId);
        if (parameter is null)
        {
          // A missing parameter becomes an error entry with the original text instead of an
          // exception.
          ParameterValueCreationError error = new ParameterValueCreationError(ParameterValueCreationFailedReason.NoParameter, "Parameter not found");
          result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(value, null, error));
          return;
        }

        // Hex rewriting is skipped for string parameters, so their text keeps any trailing h.
        if (parameter.ValueDataType != typeof(string))
        {
          // Both forms end in h: "0x1Fh" loses the h to become "0x1F", and "1Fh" gains a prefix to
          // become "0x1F". Note that "10h" is also read as hex 0x10.
          Regex tHex_0x4h = new Regex(@"^0(x|X)([0-9A-Fa-f])+h$");
          Regex tHex_4h = new Regex(@"^([0-9A-Fa-f])+h$");
          if (tHex_0x4h.IsMatch(value))
          {
            value = value.Substring(0, value.Length - 1);
          }
          else if (tHex_4h.IsMatch(value))
          {
            value = "0x" + value.Substring(0, value.Length - 1);
          }
        }


          // Hex text is converted as unsigned 64-bit; other text is converted as double with a
          // comma accepted as the decimal point. For example, "0x10" with factor 0.5 becomes "8",
          // and "2,5" with factor 10 becomes "25".
          if (Math.Abs((1 - factor)) > Epsilon)
        {
          string factorErrorMessage = null;
          try
          {
            double dValue = (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
              ? Convert.ToUInt64(value, 16)
              : Convert.ToDouble(value.Replace(',', '.'), CultureInfo.InvariantCulture)) * factor;
            value = dValue.ToString(CultureInfo.InvariantCulture);
          }
          catch (Exception e)
          {
            factorErrorMessage = e.Message;
          }
          // On a conversion failure, value still holds the unscaled text, which is stored together
          // with the exception message.
          if (!(factorErrorMessage is null))
          {
            result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(value, null, factorErrorMessage));
            return;
          }
        }
        // The first '.' is used if present, otherwise the first ','.
        int periodPos = value.IndexOf(".", StringComparison.Ordinal);
        if (0 > periodPos)
        {
          periodPos = value.IndexOf(",", StringComparison.Ordinal);
        }
        // The test excludes position 0, so ".5" is not cut. For integral types the fraction is
        // dropped, not rounded: "12.7" becomes "12".
        if (0 < periodPos)
        {
          if (parameter.ValueDataType == typeof(byte)
            || parameter.ValueDataType == typeof(ushort)
            || parameter.ValueDataType == typeof(uint)
            || parameter.ValueDataType == typeof(ulong)
            || parameter.ValueDataType == typeof(sbyte)
            || parameter.ValueDataType == typeof(short)
            || parameter.ValueDataType == typeof(int)
            || parameter.ValueDataType == typeof(long))
          {
            value = value.Substring(0, periodPos);
          }
        }
        Lanrovel.Model.Parameter.IParseResult parseResult = parameterManager.Parse(parameter, value
          , LXD.NUMERICFORMATPROVIDER
        );
        // A parse failure stores the text with no value, preferring the manager's message over the
        // generic one.
        if (parseResult.Value is null
          || !parseResult.Successful)
        {
          string errorMessage = "Parsing value failed";
          if (!string.IsNullOrEmpty(parseResult.Message))
          {
            errorMessage = parseResult.Message;
          }
          result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(value, null, errorMessage));
        }
        else if (!(parseResult.Value.IsValid)
              || !(parseResult.Value.ValidationMessage is null))
        {
          bool outOfLimit = false;
          Lanrovel.Model.Parameter.IParameterValue correctedValue = null;
          // Only linear options are checked, with values compared as doubles. Limits of 0 and 100
          // with a value of 150 pick HighLimit. A limit that is not valid is never used, so such a
          // value falls through to the error branch.
          Lanrovel.Model.Parameter.ILinearValue linearValue = parameter.Option as Lanrovel.Model.Parameter.ILinearValue;
          if (!(linearValue is null)
            && !(parseResult.Value.Value is null))
          {
            try
            {
              double cValue = Convert.ToDouble(parseResult.Value.Value);
              double highLimit = Convert.ToDouble(linearValue.HighLimit.Value);
              double lowLimit = Convert.ToDouble(linearValue.LowLimit.Value);
              if (cValue > highLimit
                && linearValue.HighLimit.IsValid)
              {
                correctedValue = linearValue.HighLimit;
                outOfLimit = true;
              }
              if (cValue < lowLimit
                && linearValue.LowLimit.IsValid)
              {
                correctedValue = linearValue.LowLimit;
                outOfLimit = true;
              }
            }
            catch (Exception)
            {
              // Conversion exceptions reach the caller rather than becoming an entry.
              throw;
            }
          }

          if (outOfLimit)
          {
            // The entry holds the parsed value, the limit to use instead, and no error.
            result.Add(parameterId, new Result<object, Lanrovel.Model.Parameter.IParameterValue>(parseResult.Value, correctedValue, null));
          }
          else
          {
            string errorMessage = "Invalid value";
            if (!string.IsNullOrEmpty(parseResult.Value.ValidationMessage))
            {
              errorMessage = parseResult.Value.ValidationMessage;
            }
            // The entry keeps the parsed value and uses the validation message, or "Invalid value"
            // when there is none.
            result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(value, parseResult.Value, errorMessage));
          }
        }
        else
        {
          // On success, a new value object is built from the parsed value's device representation
          // and stored with the normalized text.
          object deviceValue = parseResult.Value.DeviceValue;
          Lanrovel.Model.Parameter.IParameterValue pValue = parameterManager.CreateParameterValue(parseResult.Value.Parameter, null, deviceValue);
          result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(value, pValue, null));
        }
      }

      /// <summary>
      /// Counterpart for raw device values: there is no hex or factor handling, and the value is
      /// converted to the item data type and then wrapped by the manager.
      /// </summary>
      protected static void AddDeviceValueToResultList(Lanrovel.Model.Device.IDevice device, int parameterOffset, Lanrovel.Services.Parameter.IParameterManager parameterManager, int index, int subIndex, object deviceValue, IDictionary<Lanrovel.Model.Parameter.ParameterId, IResult<object, Lanrovel.Model.Parameter.IParameterValue>> result)
      {
        Lanrovel.Model.Parameter.IndexId parameterId = new Lanrovel.Model.Parameter.IndexId(index + parameterOffset, subIndex);
        if (result.ContainsKey(parameterId))
        {
          result.Remove(parameterId);
        }
        Lanrovel.Model.Parameter.IParameter parameter = parameterManager.GetParameter(device, parameterId);
        if (parameter is null)
        {
          ParameterValueCreationError error = new ParameterValueCreationError(ParameterValueCreationFailedReason.NoParameter, "Parameter not found");
          result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(deviceValue.ToString(), null, error));
          return;
        }

        object value;
        try
        {
          // For example, int 5 with a ushort item type becomes (ushort)5. An overflowing or
          // incompatible value lands in the catch.
          value = Convert.ChangeType(deviceValue, parameter.ItemDataType.GetDataType(), CultureInfo.InvariantCulture);
        }
        catch
        {
          result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(deviceValue.ToString(), null, "Changing value type failed."));
          return;
        }
        Lanrovel.Model.Parameter.IParameterValue pValue = parameterManager.CreateParameterValue(parameter, null, value);
        if (pValue is null)
        {
          result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(deviceValue.ToString(), null, "Creating value failed."));
          return;
        }

        // Only IsValid is checked here, whereas the text path also treats a non-null validation
        // message as invalid.
        if (!(pValue.IsValid))
        {
          bool outOfLimit = false;
          Lanrovel.Model.Parameter.IParameterValue correctedValue = null;
          Lanrovel.Model.Parameter.ILinearValue linearValue = parameter.Option as Lanrovel.Model.Parameter.ILinearValue;
          if (!(linearValue is null)
            && !(pValue.Value is null))
          {
            try
            {
              // The limit handling is the same as in the text path: high is checked first, low
              // second, and only valid limits are used.
              double cValue = Convert.ToDouble(pValue.Value);
              double highLimit = Convert.ToDouble(linearValue.HighLimit.Value);
              double lowLimit = Convert.ToDouble(linearValue.LowLimit.Value);
              if (cValue > highLimit
                && linearValue.HighLimit.IsValid)
              {
                correctedValue = linearValue.HighLimit;
                outOfLimit = true;
              }
              if (cValue < lowLimit
                && linearValue.LowLimit.IsValid)
              {
                correctedValue = linearValue.LowLimit;
                outOfLimit = true;
              }
            }
            catch (Exception)
            {
              throw;
            }
          }

          if (outOfLimit)
          {
            result.Add(parameterId, new Result<object, Lanrovel.Model.Parameter.IParameterValue>(pValue, correctedValue, null));
          }
          else
          {
            string errorMessage = "Invalid value";
            if (!string.IsNullOrEmpty(pValue.ValidationMessage))
            {
              errorMessage = pValue.ValidationMessage;
            }
            result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(deviceValue.ToString(), pValue, errorMessage));
          }
          // Returning here keeps the success entry below from also being added.
          return;
        }

        result.Add(parameterId, new Result<string, Lanrovel.Model.Parameter.IParameterValue>(deviceValue.ToString(), pValue, null));
      }

      /// <summary>
      /// With offset 0 the caller's own list is returned as is, duplicates included. Otherwise a
      /// new deduplicated list is built: offset 100 applied to [(1,0),(1,0),(2,1)] gives
      /// [(101,0),(102,1)].
      /// </summary>
      protected static IList<Lanrovel.Model.Parameter.IndexId> GetIndexIdListWithOffset(IList<Lanrovel.Model.Parameter.IndexId> inputParameterIdList, int parameterOffset)
      {
        if (parameterOffset == 0)
        {
          return inputParameterIdList;
        }
        List<Lanrovel.Model.Parameter.IndexId> parameterIdList = new List<Lanrovel.Model.Parameter.IndexId>();
        foreach (Lanrovel.Model.Parameter.IndexId index in inputParameterIdList)
        {
          Lanrovel.Model.Parameter.IndexId newIndex = new Lanrovel.Model.Parameter.IndexId(index.Index + parameterOffset, index.SubIndex);
          if (!parameterIdList.Contains(newIndex))
          {
            parameterIdList.Add(newIndex);
          }
        }
        return parameterIdList;
      }

      /// <summary>
      /// Fetches only ids not yet in the cache and stores null for missing parameters. It returns
      /// the count of nulls added in this call, so repeated calls do not recount earlier misses.
      /// </summary>
      protected static int GetParameterFromIndexIdList(Lanrovel.Model.Device.IDevice device, IParameterManager parameterManager, IEnumerable<Lanrovel.Model.Parameter.IndexId> indexIdList, IDictionary<Lanrovel.Model.Parameter.ParameterId, Lanrovel.Model.Parameter.IParameter> result)
      {
        int countparameterNull = 0;
        foreach (Lanrovel.Model.Parameter.IndexId index in indexIdList)
        {
          if (result.ContainsKey(index) == false)
          {
            Lanrovel.Model.Parameter.IParameter parameter = parameterManager.GetParameter(device, index);
            result.Add(index, parameter);
            if (parameter is null)
            {
              ++countparameterNull;
            }
          }
        }
        return countparameterNull;
      }

      /// <summary>
      /// Keeps the input order and any duplicates, dropping only ids found in
      /// outputsOfPreviousSteps.
      /// </summary>
      protected static IList<Lanrovel.Model.Parameter.IndexId> ReduceIndexIdListByUsingOutputsOfPreviousSteps(IEnumerable<Lanrovel.Model.Parameter.IndexId> indexIdList, ICollection<Lanrovel.Model.Parameter.IndexId> outputsOfPreviousSteps)
      {
        List<Lanrovel.Model.Parameter.IndexId> reducedIndexIdList = new List<Lanrovel.Model.Parameter.IndexId>();
        foreach (Lanrovel.Model.Parameter.IndexId index in indexIdList)
        {
          if (outputsOfPreviousSteps.Contains(index) == false)
          {
            reducedIndexIdList.Add(index);
          }
        }
        return reducedIndexIdList;
      }

      /// <summary>
      /// Linear search returning the first value whose parameter id equals indexId, or null when
      /// none matches.
      /// </summary>
      protected static Lanrovel.Model.Parameter.IParameterValue GetParameterValueWithIndexId(IEnumerable<Lanrovel.Model.Parameter.IParameterValue> parameterValueList, Lanrovel.Model.Parameter.IndexId indexId)
      {
        foreach (Lanrovel.Model.Parameter.IParameterValue parameterValue in parameterValueList)
        {
          if (parameterValue.Parameter.Id.Equals(indexId))
          {
            return parameterValue;
          }
        }
        return null;
      }

      /// <summary>
      /// Check if value is output of previous step or not
      /// </summary>
      protected static bool ParameterIsOutputOfPreviousStep(IList<Lanrovel.Model.Parameter.IndexId> outputIndexIdListOfPreviousSteps, Lanrovel.Model.Parameter.IndexId indexId) => outputIndexIdListOfPreviousSteps.Contains(indexId);
      #endregion // Protected Methods
      #endregion // Methods
    }

    #endregion // MotorCommissioning
  } // namespace StrategyLibrary
} // namespace Lanrovel.Engineering
