/*
 * Looks up code parameters through the ICodeParameterManager service and moves values between them
 * and CodeValue text records. Defaults are gathered as invariant-culture strings into a
 * collection, and such a collection is later parsed back with the invariant culture into a
 * dictionary of parsed values keyed by parameter id. A separate check tests whether a parameter
 * offers a given integer among its allowed values. No state is held between calls.
 */
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;

namespace Lanrovel.Engineering.StrategyLibrary
{
    internal class EncoderCommissioning
    {
        /// <summary>
        /// The service is fetched from SystemManager on each call; callers treat a null result as a
        /// missing parameter.
        /// </summary>
        internal static ICodeParameter GetCodeParameter(IDevice device, int code, int subCode)
        {
            return SystemManager.GetService<ICodeParameterManager>().GetCodeParameter(device, code, subCode);
        }

        internal static void SetDefaultValue(IDevice device, int code, int subcode, ICollection<CodeValue> codeValueList)
        {
            // A null device adds nothing and skips the lookup.
            if (device == null)
            {
                return;
            }

            ICodeParameter parameter = GetCodeParameter(device, code, subcode);
            if (parameter != null)
            {
                codeValueList.Add(new CodeValue(
                                        parameter.Code,
                                        parameter.SubCode,
                                        System.Convert.ToString(parameter.DefaultValue.Value,
                                                                CultureInfo.InvariantCulture)));
            }
        }

        internal static IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
            ConvertCodeValueListToResult(IDevice device, IEnumerable<CodeValue> codeValueList)
        {
            Dictionary<ParameterId, IResult<object, IParameterValue>> codeParameterParameterValueDictionary =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            ICodeParameterManager parameterManager = SystemManager.GetService<ICodeParameterManager>();

            foreach (CodeValue codeValue in codeValueList)
            {
                ICodeParameter codeParameter = parameterManager.GetCodeParameter(device, codeValue.Code,
                                                                                 codeValue.SubCode);
                // Entries whose code and subcode find no parameter are skipped without any error.
                if (codeParameter != null)
                {
                    // An exception from Parse, or from Add when two entries share a parameter id,
                    // is caught, so only that entry is dropped and the first entry with that id
                    // stays.
                    try
                    {
                        IParseResult parsingResult = parameterManager.Parse(codeParameter, codeValue.Value,
                                                                            CultureInfo.InvariantCulture);
                        // Text that fails to parse, or parses to an invalid value, is left out of
                        // the dictionary.
                        if (parsingResult.Successful && parsingResult.Value.IsValid)
                        {
                            codeParameterParameterValueDictionary.Add(codeParameter.Id,
                                                                      new Result<object, IParameterValue>(
                                                                          codeValue.Value,
                                                                          parsingResult.Value));
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // The result carries no error even when every entry was dropped; an empty list gives
            // an empty dictionary.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(
                codeParameterParameterValueDictionary);
        }

        internal static bool HasCodeParameterWithAllowedValue(IDevice device, int code, int subCode, int allowedValue)
        {
            ICodeParameter codeParameter = GetCodeParameter(device, code, subCode);
            // A missing parameter, or an option that is not an allowed-value list, yields false.
            if (codeParameter == null)
            {
                return false;
            }

            IAllowedValueList allowedValueList = codeParameter.Option as IAllowedValueList;
            if (allowedValueList == null)
            {
                return false;
            }

            foreach (KeyValuePair<IParameterValue, string> allowedValuePair in allowedValueList.AllowedValues)
            {
                int number;
                // Keys are compared through their text, so a key printing as "3" matches
                // allowedValue 3, while a key such as "2.5" is skipped.
                if (!int.TryParse(allowedValuePair.Key.Value.ToString(), out number))
                {
                    continue;
                }

                if (number.Equals(allowedValue))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
