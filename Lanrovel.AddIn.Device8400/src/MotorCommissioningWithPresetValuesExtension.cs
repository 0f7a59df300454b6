/*
 * Revises the preset value of the parameter with code 6 and subcode 0 during motor commissioning,
 * choosing a number from the motor's product info text and the device's encoded type. Any other
 * parameter, and any case where a needed service, description or value is missing, gets the preset
 * back unchanged. The chosen number is checked against the parameter's allowed values, replaced by
 * 6 if absent, and parsed by IParameterManager into the returned IParameterValue.
 */
#region Using directives

using System;

using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;


using Lanrovel.Services.Parameter;

using Lanrovel.Services.Motor;
using Lanrovel.Model.Motor;


#endregion

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{

    public class MotorCommissioningWithPresetValuesExtension : IMotorCommissioningWithPresetValuesExtension
    {
        public MotorCommissioningWithPresetValuesExtension()
        {
        }

        #region IMotorCommissioningWithPresetValuesExtension Members

        public object Context
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null only for a null preset; otherwise the result is either presetValue itself
        /// or the value produced by the parameter manager's parse.
        /// </summary>
        public Lanrovel.Model.Parameter.IParameterValue ReviseParameterPresetValue(IParameterValue presetValue, IDevice device, IMotorDescription motorDescription)
        {
            if (presetValue == null)
            {
                return null;
            }

            if (presetValue.Parameter == null)
            {
                return presetValue;
            }

            ICodeParameter cp = presetValue.Parameter as ICodeParameter;
            if (cp == null)
            {
                return presetValue;
            }

            // Only code 6 with subcode 0 is revised.
            if (6 != cp.Code || cp.SubCode != 0)
            {
                return presetValue;
            }

            int presetValueFunctionAI2;

            // A preset whose value does not convert to an int is returned as is; the converted
            // number is the starting value that the branches below may replace.
            try
            {
                presetValueFunctionAI2 = System.Convert.ToInt32(presetValue.Value);
            }
            catch
            {
                return presetValue;
            }

            // The allowed values are needed later to validate the chosen number.
            IAllowedValueList allowedValueList = presetValue.Parameter.Option as IAllowedValueList;
            if (allowedValueList == null)
            {
                return presetValue;
            }

            IParameterManager pm = SystemManager.GetService<IParameterManager>();
            if (pm == null)
                return presetValue;

            if (motorDescription == null)
            {
                return presetValue;
            }

            if (motorDescription.LxdMotor == null)
            {
                return presetValue;
            }

            if (motorDescription.LxdMotor.MotorIdentity == null)
            {
                return presetValue;
            }

            if (String.IsNullOrEmpty(motorDescription.LxdMotor.MotorIdentity.ProductInfoText))
            {
                return presetValue;
            }

            string proInfoTx = motorDescription.LxdMotor.MotorIdentity.ProductInfoText;

            if (device == null)
            {
                return presetValue;
            }

            Lanrovel.Services.Device.IDescriptionManager descriptionManager = Engineering.SystemManager.GetService<Lanrovel.Services.Device.IDescriptionManager>();

            if (descriptionManager == null)
            {
                return presetValue;
            }

            Lanrovel.Model.Device.IDeviceDescription deviceDesc = descriptionManager.GetDescription(device);
            if (deviceDesc == null)
            {
                return presetValue;
            }

            if (deviceDesc.Identity == null)
            {
                return presetValue;
            }

            if (String.IsNullOrEmpty(deviceDesc.Identity.EncodedType))
            {
                return presetValue;
            }

            string encodedType = deviceDesc.Identity.EncodedType;

            // The choice depends on the upper-cased second character of the product info text and
            // on fixed positions in the encoded type; a combination no branch matches keeps the
            // converted preset value. For example, outside 8400BL and Motec, 'S' as second
            // character with 'T' at index 6 gives 1, and for 8400BL or Motec, 'S' with 'D' and 'F'
            // at indexes 3 and 4 and a length over 7 gives 3.
            if (Utility.Is8400BL(encodedType) || Utility.Is8400Motec(encodedType))
            {
                if ('A' == proInfoTx.ToUpper()[1])
                {
                    if (7 < encodedType.Length && 'D' == encodedType[3] && 'F' == encodedType[4])
                    {
                        presetValueFunctionAI2 = 6;
                    }
                    else
                    {
                        presetValueFunctionAI2 = 6;
                    }
                }
                else if ('S' == proInfoTx.ToUpper()[1])
                {
                    if (7 < encodedType.Length && 'D' == encodedType[3] && 'F' == encodedType[4])
                    {
                        presetValueFunctionAI2 = 3;
                    }
                    else
                    {
                        presetValueFunctionAI2 = 6;
                    }
                }
            }
            else
            {
                // Index 6 is read only when the string is long enough; a character other than S, H
                // or T there leaves the value unchanged.
                if ('A' == proInfoTx.ToUpper()[1])
                {
                    if (6 < encodedType.Length && 'S' == encodedType[6])
                    {
                        presetValueFunctionAI2 = 6;
                    }
                    else if (6 < encodedType.Length && 'H' == encodedType[6])
                    {
                        presetValueFunctionAI2 = 2;
                    }
                    else if (6 < encodedType.Length && 'T' == encodedType[6])
                    {
                        presetValueFunctionAI2 = 2;
                    }
                }
                else if ('S' == proInfoTx.ToUpper()[1])
                {
                    if (6 < encodedType.Length && 'S' == encodedType[6])
                    {
                        presetValueFunctionAI2 = 3;
                    }
                    else if (6 < encodedType.Length && 'H' == encodedType[6])
                    {
                        presetValueFunctionAI2 = 3;
                    }
                    else if (6 < encodedType.Length && 'T' == encodedType[6])
                    {
                        presetValueFunctionAI2 = 1;
                    }
                }
            }

            // List entries whose key does not convert to an int are skipped, and the first equal
            // value ends the search.
            bool match = false;

            foreach (System.Collections.Generic.KeyValuePair<IParameterValue, string> pair in allowedValueList.AllowedValues)
            {
                int value;
                try
                {
                    value = System.Convert.ToInt32(pair.Key.Value);
                }
                catch (Exception)
                {
                    continue;
                }

                if (value.Equals(presetValueFunctionAI2))
                {
                    match = true;
                    break;
                }
            }

            // A number that is not an allowed value becomes 6, which is not checked against the
            // list again.
            if (!match)
            {
                presetValueFunctionAI2 = 6;
            }

            // Formatting and parsing both use CultureSettings.InvariantSettings, so the round trip
            // does not depend on the user's culture; a failed parse returns the original preset.
            IParseResult result = pm.Parse(presetValue.Parameter, presetValueFunctionAI2.ToString(CultureSettings.InvariantSettings), CultureSettings.InvariantSettings);

            if (!result.Successful)
            {
                return presetValue;
            }

            return result.Value;
        }

        #endregion
    }
}
