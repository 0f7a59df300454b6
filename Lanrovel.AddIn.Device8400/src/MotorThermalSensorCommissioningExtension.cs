/*
 * Adapts motor thermal sensor commissioning to devices whose sensor characteristic is held in code
 * parameter 1190, where subcode 1 is used for the resolver qualifier and subcode 2 for the
 * multi-encoder qualifier. The two interpolation points of a specific characteristic go to code
 * 1191 for temperatures and code 1192 for resistances. GetThermalSensorScenarioData describes the
 * scenario to the caller. ReviseThermalSensorParameterization rewrites an incoming parameter table
 * so these codes come from the chosen settings, and the support checks query the device's own code
 * parameters. Enum values become device values through a static lookup table, and every parameter
 * lookup goes through the ICodeParameterManager service.
 */
using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    /// <summary>
    /// Holds no state of its own apart from Context; the lookup table and predefined
    /// characteristics are static, so all instances share them.
    /// </summary>
    public class MotorThermalSensorCommissioningExtension : IMotorThermalSensorCommissioningExtension
    {
        public object Context { get; set; }

        #region parameters
        /// <summary>
        /// Maps device values of parameter 1190 to sensor characteristics; GetCharacteristicId
        /// searches it by value, so a characteristic with no entry, such as Undefined, gets no
        /// device value. Key 3 has no entry.
        /// </summary>
        private static readonly Dictionary<int, ThermalSensorSettings.ThermalSensorCharacteristic> CharacteristicsSupportedByDeviceFamily = new Dictionary<int, ThermalSensorSettings.ThermalSensorCharacteristic>
        {
            {0, ThermalSensorSettings.ThermalSensorCharacteristic.NoSensor},
            {1, ThermalSensorSettings.ThermalSensorCharacteristic.NTC4k7},
            {2, ThermalSensorSettings.ThermalSensorCharacteristic.ThyristorSensorWith160C},
            {4, ThermalSensorSettings.ThermalSensorCharacteristic.PTC155C},
            {5, ThermalSensorSettings.ThermalSensorCharacteristic.ThyristorSensor110C},
            {6, ThermalSensorSettings.ThermalSensorCharacteristic.Pt1000},
        };

        /// <summary>
        /// Fixed two-point characteristic exposed through SpecificCharacteristicForPt1000; as a
        /// static field, the same instance is returned to every caller.
        /// </summary>
        private static readonly ThermalSensorSettings.ApproximatedLinearCharacteristic PredefinedSpecificCharacteristicForPt1000 =
            new ThermalSensorSettings.ApproximatedLinearCharacteristic(interpolationPoint1Resistance: 0, interpolationPoint1Temperature: 1000, interpolationPoint2Resistance: 200, interpolationPoint2Temperature: 1790);

        /// <summary>
        /// Fixed two-point characteristic exposed through SpecificCharacteristicForPt1000And2Ptc,
        /// shared in the same way as the one above.
        /// </summary>
        private static readonly ThermalSensorSettings.ApproximatedLinearCharacteristic PredefinedSpecificCharacteristicForPt1000And2Ptc =
            new ThermalSensorSettings.ApproximatedLinearCharacteristic(interpolationPoint1Resistance: 0, interpolationPoint1Temperature: 1143, interpolationPoint2Resistance: 200, interpolationPoint2Temperature: 1865);

        /// <summary>
        /// Code and subcode probed by DeviceSupportsThermalSensorParameterization; the revision
        /// code writes subcodes 1 and 2 of this same code.
        /// </summary>
        private const int SensorCharacteristicParameterCode = 1190;
        private const int SensorCharacteristicParameterSubCode = 1;
        #endregion

        #region IMotorThermalSensorCommissioningExtension
        /// <summary>
        /// Names the two sensor characteristic slots; the resolver slot maps to subcode 1 and the
        /// multi-encoder slot to subcode 2 of code 1190, both in the scenario index texts and in
        /// ReviseThermalSensorParameterization.
        /// </summary>
        public const string SensorCharacteristicResolverQualifier = "Resolver";
        public const string SensorCharacteristicMultipleEncoderQualifier = "MultiEncoder";

        /// <summary>
        /// Returns null for a missing device or display name; otherwise it builds an
        /// asynchronous-motor scenario that lists both qualifiers, is labelled with the device
        /// type, and points each qualifier at its subcode of code 1190.
        /// </summary>
        public ThermalSensorScenarioData GetThermalSensorScenarioData(IDevice device, int parameterOffset, MotorThermalSensorDescriptionData thermalSensorDescriptionData)
        {
            if ((null == device) || (null == device.DisplayName))
            {
                return null;
            }

            // The display name is the fallback label and is replaced only when the service exists
            // and returns a description with an identity.
            string deviceType = device.DisplayName;
            ILxdDescriptionManager lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            if (null != lxdDescriptionManager)
            {
                DorsaVo.LXDDevice lxdDevice = lxdDescriptionManager.GetLxd(device);
                if ((null != lxdDevice) && (null != lxdDevice.Identity))
                {
                    // The label is the localized product name, then " V", then the product
                    // revision, read in the current UI culture.
                    deviceType = lxdDevice.Identity.ProductNameElement.GetLocalizedCDATA(CultureInfo.CurrentUICulture) + " V" + lxdDevice.Identity.ProductRevision;
                }
            }

            var scenarioData =
                new ThermalSensorScenarioData(MotorClassification.Asynchronous, thermalSensorDescriptionData
                    , new List<string> { MotorThermalSensorCommissioningExtension.SensorCharacteristicResolverQualifier, MotorThermalSensorCommissioningExtension.SensorCharacteristicMultipleEncoderQualifier },
                    deviceType, true);

            // These texts must stay in step with the subcodes written for each qualifier in
            // ReviseThermalSensorParameterization.
            scenarioData.SetIndexIdTextForSensorCharacteristicParameter(SensorCharacteristicResolverQualifier, "C1190/1");
            scenarioData.SetIndexIdTextForSensorCharacteristicParameter(SensorCharacteristicMultipleEncoderQualifier, "C1190/2");

            return scenarioData;
        }

        /// <summary>
        /// Returns the input unchanged if any argument is null; otherwise returns a new table.
        /// Entries without a code parameter or with code 1190 are dropped, entries for 1191 and
        /// 1192 with subcode 1 or 2 are held aside, and every other code is copied. The settings
        /// then decide what is written for 1190, 1191 and 1192.
        /// </summary>
        public IDictionary<ParameterId, IResult<object, IParameterValue>> ReviseThermalSensorParameterization(IDevice device, int parameterOffset, ThermalSensorSettings thermalSensorSettings, IDictionary<ParameterId, IResult<object, IParameterValue>> inputParameterValues)
        {
            if ((device == null) || (thermalSensorSettings == null) || (inputParameterValues == null))
            {
                return inputParameterValues;
            }

            var returnValues = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // These hold the input values for the two interpolation points, so they can be
            // restored when the settings write none of their own.
            IResult<object, IParameterValue> firstTemperatureInputParameterValue = null;
            IResult<object, IParameterValue> secondTemperatureInputParameterValue = null;
            IResult<object, IParameterValue> firstResistanceInputParameterValue = null;
            IResult<object, IParameterValue> secondResistanceInputParameterValue = null;

            // Remove all parameter settings from the table that will be configured in the following code.
            foreach (var inputParamValue in inputParameterValues)
            {
                // Entries with a null result, result object or parameter are skipped and never
                // reach the output.
                if (null != inputParamValue.Value && null != inputParamValue.Value.ResultObject && null != inputParamValue.Value.ResultObject.Parameter)
                {
                    var codeParameter = inputParamValue.Value.ResultObject.Parameter as ICodeParameter;
                    if (codeParameter != null && (codeParameter.Code != SensorCharacteristicParameterCode)) // apply all parameters except for the listed ones
                    {
                        if (codeParameter.Code == 1191 && codeParameter.SubCode == 1)
                        {
                            firstTemperatureInputParameterValue = inputParamValue.Value;
                        }
                        else if (codeParameter.Code == 1191 && codeParameter.SubCode == 2)
                        {
                            secondTemperatureInputParameterValue = inputParamValue.Value;
                        }
                        else if (codeParameter.Code == 1192 && codeParameter.SubCode == 1)
                        {
                            firstResistanceInputParameterValue = inputParamValue.Value;
                        }
                        else if (codeParameter.Code == 1192 && codeParameter.SubCode == 2)
                        {
                            secondResistanceInputParameterValue = inputParamValue.Value;
                        }
                        else if ((codeParameter.Code != SensorCharacteristicParameterCode) && (codeParameter.Code != 1191) && (codeParameter.Code != 1192))
                        {
                            returnValues.Add(inputParamValue.Key, inputParamValue.Value);
                        }
                    }
                }
            }

            // construct the sensor characteristic parameters for the devices with sensor characteristic parameter
            ThermalSensorSettings.ThermalSensorCharacteristic resolverSensorCharacteristic = thermalSensorSettings.GetSensorCharacteristic(MotorThermalSensorCommissioningExtension.SensorCharacteristicResolverQualifier);
            ThermalSensorSettings.ThermalSensorCharacteristic multipleEncoderSensorCharacteristic = thermalSensorSettings.GetSensorCharacteristic(MotorThermalSensorCommissioningExtension.SensorCharacteristicMultipleEncoderQualifier);
            // Set once any interpolation value is attempted; below, it decides whether the
            // held-aside input values are restored.
            bool specificSensorCharacteristicParameterForMultiEncoder = false;

            // When neither qualifier has a characteristic, nothing more is added, so the
            // held-aside 1191 and 1192 inputs are not restored either.
            if (resolverSensorCharacteristic != ThermalSensorSettings.ThermalSensorCharacteristic.Undefined ||
                multipleEncoderSensorCharacteristic != ThermalSensorSettings.ThermalSensorCharacteristic.Undefined)
            {
                // If this is null, every AddCodeParameterValue call below adds nothing.
                ICodeParameterManager codeParameterManager = SystemManager.GetService<ICodeParameterManager>();

                // add resolver sensor characteristic
                if (thermalSensorSettings.GetSensorCharacteristic(MotorThermalSensorCommissioningExtension.SensorCharacteristicResolverQualifier) != ThermalSensorSettings.ThermalSensorCharacteristic.Undefined)
                {
                    // A characteristic missing from the lookup table yields -1, which is still
                    // passed on to be parsed against the parameter.
                    int characteristicId = GetCharacteristicId(thermalSensorSettings.GetSensorCharacteristic(MotorThermalSensorCommissioningExtension.SensorCharacteristicResolverQualifier));
                    AddCodeParameterValue(device, SensorCharacteristicParameterCode, 1, characteristicId, returnValues, codeParameterManager);
                }

                // add multiple encoder sensor characteristic
                if (thermalSensorSettings.GetSensorCharacteristic(MotorThermalSensorCommissioningExtension.SensorCharacteristicMultipleEncoderQualifier) != ThermalSensorSettings.ThermalSensorCharacteristic.Undefined)
                {
                    int characteristicId = GetCharacteristicId(thermalSensorSettings.GetSensorCharacteristic(MotorThermalSensorCommissioningExtension.SensorCharacteristicMultipleEncoderQualifier));
                    AddCodeParameterValue(device, SensorCharacteristicParameterCode, 2, characteristicId, returnValues, codeParameterManager);
                }

                // add up to four specific sensor characteristic parameters
                if (thermalSensorSettings.SpecificCharacteristic != null)
                {
                    var firstInterpolationPoint = thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1;
                    var secondInterpolationPoint = thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2;

                    // Each of the four values is written separately and only when it is not
                    // negative. For example, point 1 with temperature -1 and resistance 100 writes
                    // only 1192/1. The flag is set even if AddCodeParameterValue ends up adding
                    // nothing.
                    if (firstInterpolationPoint != null && 0 <= firstInterpolationPoint.Temperature)
                    {
                        AddCodeParameterValue(device, 1191, 1, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1.Temperature, returnValues, codeParameterManager);
                        specificSensorCharacteristicParameterForMultiEncoder = true;
                    }

                    if (secondInterpolationPoint != null && 0 <= secondInterpolationPoint.Temperature)
                    {
                        AddCodeParameterValue(device, 1191, 2, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2.Temperature, returnValues, codeParameterManager);
                        specificSensorCharacteristicParameterForMultiEncoder = true;
                    }

                    if (firstInterpolationPoint != null && 0 <= firstInterpolationPoint.Resistance)
                    {
                        AddCodeParameterValue(device, 1192, 1, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1.Resistance, returnValues, codeParameterManager);
                        specificSensorCharacteristicParameterForMultiEncoder = true;
                    }

                    if (secondInterpolationPoint != null && 0 <= secondInterpolationPoint.Resistance)
                    {
                        AddCodeParameterValue(device, 1192, 2, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2.Resistance, returnValues, codeParameterManager);
                        specificSensorCharacteristicParameterForMultiEncoder = true;
                    }
                }

                // keep the specific sensor characteristic parameters of the input values
                if (!specificSensorCharacteristicParameterForMultiEncoder)
                {
                    // Held-aside input values are restored only for a synchronous motor, or when
                    // the chosen sensor matches the described default sensor; otherwise the output
                    // has no 1191 or 1192 entries.
                    if (thermalSensorSettings.ThermalSensorScenarioData.MotorClassification == MotorClassification.Synchronous
                        || UserWantsToParameterizeDefaultSensor(thermalSensorSettings))
                    {
                        if (firstTemperatureInputParameterValue != null)
                        {
                            // The key is taken from the parameter's own Id rather than the
                            // original dictionary key.
                            returnValues.Add(firstTemperatureInputParameterValue.ResultObject.Parameter.Id, firstTemperatureInputParameterValue);
                        }

                        if (secondTemperatureInputParameterValue != null)
                        {
                            returnValues.Add(secondTemperatureInputParameterValue.ResultObject.Parameter.Id, secondTemperatureInputParameterValue);
                        }

                        if (firstResistanceInputParameterValue != null)
                        {
                            returnValues.Add(firstResistanceInputParameterValue.ResultObject.Parameter.Id, firstResistanceInputParameterValue);
                        }

                        if (secondResistanceInputParameterValue != null)
                        {
                            returnValues.Add(secondResistanceInputParameterValue.ResultObject.Parameter.Id, secondResistanceInputParameterValue);
                        }
                    }
                }
            }

            return returnValues;
        }

        /// <summary>
        /// Compares the text of the scenario's selected sensor with the description data's sensor
        /// text using string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        private static bool UserWantsToParameterizeDefaultSensor(ThermalSensorSettings thermalSensorSettings)
        {
            string thermalSensor = ThermalSensorScenarioData.GetThermalSensorText(thermalSensorSettings.ThermalSensorScenarioData.ThermalSensor);
            string parametrizeDefaultsThermalSensor = thermalSensorSettings.ThermalSensorScenarioData.ThermalSensorDescriptionData.ThermalSensor;
            return thermalSensor.Equals(parametrizeDefaultsThermalSensor);
        }

        /// <summary>
        /// Adds a parameter to the value list for further processing.
        /// </summary>
        /// <param name="code">Code ID of the parameter.</param>
        /// <param name="subCode">Sub Code ID of the parameter.</param>
        /// <param name="valueCandidate">The value for this parameter.</param>
        /// <param name="listOfCodeParameterValues">The list of parameter value results.</param>
        /// <param name="codeParameterManager">The parameter manager.</param>
        private static void AddCodeParameterValue(IDevice device, int code, int subCode, object valueCandidate, Dictionary<ParameterId, IResult<object, IParameterValue>> listOfCodeParameterValues, ICodeParameterManager codeParameterManager)
        {
            // Without a manager or a device, or when the device lacks this parameter, the call
            // adds nothing and gives no signal.
            if (codeParameterManager == null || device == null)
            {
                return;
            }

            var codeParameter = codeParameterManager.GetCodeParameter(device, code, subCode);
            if (codeParameter == null)
            {
                return;
            }

            try
            {
                // Only boxed integral types are accepted; any other value type, such as a
                // floating-point number or a string, is skipped without adding anything.
                if (valueCandidate is short ||
                    valueCandidate is int ||
                    valueCandidate is long ||
                    valueCandidate is sbyte ||
                    valueCandidate is ushort ||
                    valueCandidate is uint ||
                    valueCandidate is ulong ||
                    valueCandidate is byte)
                {
                    // The number is formatted with ToString and parsed back with the invariant
                    // culture, so the parameter's own parsing and validity decide whether it is
                    // accepted. For example, -1 from an unmapped characteristic is added only if
                    // the parse result is successful and valid.
                    var parseResult = codeParameterManager.Parse(codeParameter, valueCandidate.ToString(), CultureInfo.InvariantCulture);
                    if (parseResult == null || !parseResult.Successful || !parseResult.Value.IsValid)
                    {
                        return;
                    }

                    // The stored result carries both the original text and the parsed parameter
                    // value. If the key is already present, Add throws and the catch below
                    // swallows it, leaving the earlier entry in place.
                    listOfCodeParameterValues.Add(codeParameter.Id, new Result<string, IParameterValue>(valueCandidate.ToString(), parseResult.Value));
                }
            }
            catch
            {
                // Any exception from parsing or adding leaves the table without this parameter,
                // and the caller is not told.
                ; // all exception handled as NOK
            }
        }

        /// <summary>
        /// Returns true only when the device has parameter 1190/1; a missing device or manager
        /// gives false.
        /// </summary>
        public bool DeviceSupportsThermalSensorParameterization(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            var codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
            if (codeParameterManager == null)
            {
                return false;
            }

            var sensorCharacteristicParameterSet1 = codeParameterManager.GetCodeParameter(device, SensorCharacteristicParameterCode, SensorCharacteristicParameterSubCode);
            return (sensorCharacteristicParameterSet1 != null);
        }

        /// <summary>
        /// Returns the shared static instance, so every caller receives the same object.
        /// </summary>
        public ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000
        {
            get
            {
                return MotorThermalSensorCommissioningExtension.PredefinedSpecificCharacteristicForPt1000;
            }
        }

        public ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000And2Ptc
        {
            get
            {
                return MotorThermalSensorCommissioningExtension.PredefinedSpecificCharacteristicForPt1000And2Ptc;
            }
        }

        /// <summary>
        /// Searches the lookup table linearly by value. For example, PTC155C gives 4, and a
        /// characteristic with no entry gives -1.
        /// </summary>
        private static int GetCharacteristicId(ThermalSensorSettings.ThermalSensorCharacteristic sensorCharacteristic)
        {
            foreach (var characteristic in MotorThermalSensorCommissioningExtension.CharacteristicsSupportedByDeviceFamily)
            {
                if (characteristic.Value.Equals(sensorCharacteristic))
                {
                    return characteristic.Key;
                }
            }

            return -1;
        }

        /// <summary>
        /// Collects the device values that parameter 1190/1 allows on this device instance; an
        /// empty list results if the device, manager, parameter or allowed-value list is missing.
        /// </summary>
        private static List<int> GetCharacteristicIdsSupportedByDeviceInstance(IDevice device)
        {
            var characteristicIdsSupportedByDeviceInstance = new List<int>();
            if (device == null)
                return characteristicIdsSupportedByDeviceInstance;

            var codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
            if (codeParameterManager == null)
            {
                return characteristicIdsSupportedByDeviceInstance;
            }

            var codeParameter = codeParameterManager.GetCodeParameter(device, SensorCharacteristicParameterCode, 1);
            if (codeParameter == null)
            {
                return characteristicIdsSupportedByDeviceInstance;
            }

            var allowedValueList = codeParameter.Option as IAllowedValueList;
            if (allowedValueList == null)
            {
                return characteristicIdsSupportedByDeviceInstance;
            }

            try
            {
                // A value that Convert.ToInt32 cannot convert ends the loop, but ids collected
                // before it are kept.
                foreach (var value in allowedValueList.AllowedValues.Keys)
                {
                    int deviceValue = Convert.ToInt32(value.DeviceValue);
                    characteristicIdsSupportedByDeviceInstance.Add(deviceValue);
                }
            }
            catch
            {
                ;  // handled as NOK
            }
            return characteristicIdsSupportedByDeviceInstance;
        }

        /// <summary>
        /// Converts the sensor text to a characteristic, then to its table id, and returns true
        /// only if the device's allowed list contains that id. A sensor must therefore be known
        /// both to the lookup table and to the device instance.
        /// </summary>
        public bool DeviceSupportsThermalSensor(IDevice device, string thermalSensor)
        {
            if (device == null || string.IsNullOrEmpty(thermalSensor))
            {
                return false;
            }

            var characteristicsOfDeviceInstance = GetCharacteristicIdsSupportedByDeviceInstance(device);
            int sensorCharacteristicId = GetCharacteristicId(ThermalSensorSettings.GetSensorCharacteristicFromText(thermalSensor));
            return characteristicsOfDeviceInstance.Contains(sensorCharacteristicId);
        }
        #endregion
    }
}
