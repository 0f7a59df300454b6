namespace Lanrovel.AddIn.I700MotorCommissioning.FunctionExtensions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Motor;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Motor;
    using Lanrovel.Services.Parameter;
    // IntDbFilter: No internationalization of texts required
#pragma warning disable P1300

    /// <summary>Provides the motor thermal sensor ui extension functionality</summary>
    public class MotorThermalSensorCommissioningExtension : IMotorThermalSensorCommissioningExtension
    {
        /// <summary>This dictionary maps between a characteristic Id and a predefined thermal sensor characteristic</summary>
        private static readonly Dictionary<int, ThermalSensorSettings.ThermalSensorCharacteristic> CharacteristicsSupportedByDeviceFamily = new Dictionary<int, ThermalSensorSettings.ThermalSensorCharacteristic>
            {
                { 0, ThermalSensorSettings.ThermalSensorCharacteristic.Pt1000 },
                { 1, ThermalSensorSettings.ThermalSensorCharacteristic.Pt2000 },
                { 2, ThermalSensorSettings.ThermalSensorCharacteristic.KTY84 },
                { 3, ThermalSensorSettings.ThermalSensorCharacteristic.Specific },
                { 5, ThermalSensorSettings.ThermalSensorCharacteristic.LinearInterpolation },
                { 6, ThermalSensorSettings.ThermalSensorCharacteristic.Pseudo2Ptc }
            };

        /// <summary>
        /// The first argument is ignored in the calculation. The second is the nominal resistance
        /// at 0 °C, the third belongs to 100 °C, and the last is the temperature coefficient used
        /// when the KTY84-specific characteristic is applied.
        /// </summary>
        private static readonly ThermalSensorSettings.ApproximatedLinearCharacteristic PredefinedSpecificCharacteristicForPt1000 = new ThermalSensorSettings.ApproximatedLinearCharacteristic(
            0,    // will be neglected for calculation
            1000, // for 0 °C; nominal resistance to be measured at 0°C
            200,  // for 100 °C
            1790);  // temperature coefficient of Pt1000 in case KTY84 specific is applied

        /// <summary>
        /// Same layout as the Pt1000 curve, with a higher nominal resistance and coefficient to
        /// account for the two PTCs in series. The 100 °C value is not used.
        /// </summary>
        private static readonly ThermalSensorSettings.ApproximatedLinearCharacteristic PredefinedSpecificCharacteristicForPt1000And2Ptc = new ThermalSensorSettings.ApproximatedLinearCharacteristic(
            0,    // will be neglected for calculation
            1143, // corresponds to (-5 + 1000 + 200 + 134,5 + 100*From Formula and OS431 parameter description) nominal resistance to be measured at 0°C
            200,  // for 100 °C that is not used really
            1865);  // temperature coefficient of Pt1000 in case KTY84 specific is applied

        // This index is defined in the device parameter list.
        private const int SensorCharacteristicParameterIndex = 11593;

        // This also needs to be kept in sync with definitions of the device parameter list.
        private const int SensorCharacteristicParameterSubIndex = 1;

        // This also needs to be kept in sync with definitions of the device parameter list. It's the same qualifier as used in the EasyStarter LXD description
        internal const string SensorCharacteristicQualifier = "Standard";

        /// <summary>Gets the context of the function strategy.</summary>
        public object Context { get; set; }

        // The method will create the thermal sensor scenario which is mapping the list of supported thermal sensors between the GUIs and device.         
        /// <summary>This method will create the thermal sensor scenario which is mapping the list of supported thermal sensors between the GUIs and device.</summary>
        /// <param name="device">The device instance that should be used to determine the relevant parameter data</param>
        /// <param name="parameterOffset">Parameter index offset in use</param>
        /// <param name="thermalSensorDescriptionData">Data for calculation of thermal sensors in use.</param>
        /// <returns>A viable motor thermal sensor scenario data</returns>
        public ThermalSensorScenarioData GetThermalSensorScenarioData(
              IDevice device, int parameterOffset, MotorThermalSensorDescriptionData thermalSensorDescriptionData)
        {
            // Without a display name there is nothing to present, so no scenario is produced.
            if (device == null || device.DisplayName == null)
            {
                return null;
            }
            string deviceName = device.DisplayName;
            ILxdDescriptionManager lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            if (lxdDescriptionManager != null)
            {
                DorsaVo.LXDDevice lxdDevice = lxdDescriptionManager.GetLxd(device);
                if (lxdDevice != null && lxdDevice.Identity != null)
                {
                    // Where an LXD identity exists, the plain display name is replaced by the
                    // localized product name plus its revision, for example "Name V3".
                    deviceName = lxdDevice.Identity.ProductNameElement.GetLocalizedCDATA(CultureInfo.CurrentUICulture)
                        + " V" + lxdDevice.Identity.ProductRevision;
                }
            }

            // KTY84 is in contrast to the Engineering specification the third one; but for IStarter the first one must be preselected
            var thermalSensorData = new ThermalSensorScenarioData(
                MotorClassification.AC,
                thermalSensorDescriptionData,
                new List<string> { SensorCharacteristicQualifier },
                deviceName,
                SpecificCharacteristicAvailable(device));

            // Add information for proper value parameter pre-allocation here, because this details are not available elsewhere
            thermalSensorData.SetIndexIdTextForSensorCharacteristicParameter(
                SensorCharacteristicQualifier,
                "0x" + (SensorCharacteristicParameterIndex + parameterOffset).ToString("X4", CultureInfo.InvariantCulture) + "/" + SensorCharacteristicParameterSubIndex);

            return thermalSensorData;
        }

        /// <summary>This method will alter the list of thermal sensor parameter based on current settings.</summary>
        /// <param name="device">Device to get the corresponding parameter from</param>
        /// <param name="parameterOffset">Offset to accumulate with parameter addresses</param>
        /// <param name="thermalSensorSettings">parameterization data of the preselected thermal sensor characteristics</param>
        /// <param name="inputParameterValues">List of current parameter values to alter corresponding thermal sensor parameter</param>
        public IDictionary<ParameterId, IResult<object, IParameterValue>> ReviseThermalSensorParameterization(
              IDevice device,
              int parameterOffset,
              ThermalSensorSettings thermalSensorSettings,
              IDictionary<ParameterId, IResult<object, IParameterValue>> inputParameterValues)
        {
            // Missing inputs or a missing parameter service return the caller's values untouched,
            // so this call never drops existing parameterization.
            if (device == null || thermalSensorSettings == null || inputParameterValues == null)
            {
                return inputParameterValues;
            }

            IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (parameterManager == null)
            {
                return inputParameterValues;
            }

            IResult<object, IParameterValue> sensorTypeSettingValue = null;

            IResult<object, IParameterValue> pointOneTemperatureSettingValue = null;
            IResult<object, IParameterValue> pointTwoTemperatureSettingValue = null;
            IResult<object, IParameterValue> pointOneResistanceSettingValue = null;
            IResult<object, IParameterValue> pointTwoResistanceSettingValue = null;

            // Revise Parameterization of specific thermal sensor characteristic
            var preselectedCharacteristic = thermalSensorSettings.GetSensorCharacteristic(SensorCharacteristicQualifier);
            if (preselectedCharacteristic != ThermalSensorSettings.ThermalSensorCharacteristic.None)
            {
                // An unmapped characteristic gives -1. It is passed on as a candidate, and the
                // device parse is expected to reject it, which leaves sensorTypeSettingValue null.
                var characteristicId = GetCharacteristicId((thermalSensorSettings.GetSensorCharacteristic(SensorCharacteristicQualifier)));
                sensorTypeSettingValue = this.GetRevisedValue(device, SensorCharacteristicParameterIndex + parameterOffset, SensorCharacteristicParameterSubIndex, characteristicId, parameterManager);

                if (thermalSensorSettings.SpecificCharacteristic != null)
                {
                    var pointOne = thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1;
                    var pointTwo = thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2;

                    // Negative temperature or resistance values skip the matching subindex, so
                    // that parameter keeps whatever value the input held. Subindices 6 and 7 hold
                    // the two temperatures, and 8 and 9 the two resistances.
                    if (pointOne != null && 0 <= pointOne.Temperature)
                    {
                        pointOneTemperatureSettingValue = this.GetRevisedValue(device, SensorCharacteristicParameterIndex + parameterOffset, 6, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1.Temperature, parameterManager);
                    }

                    if (pointTwo != null && 0 <= pointTwo.Temperature)
                    {
                        pointTwoTemperatureSettingValue = this.GetRevisedValue(device, SensorCharacteristicParameterIndex + parameterOffset, 7, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2.Temperature, parameterManager);
                    }

                    if (pointOne != null && 0 <= pointOne.Resistance)
                    {
                        pointOneResistanceSettingValue = this.GetRevisedValue(device, SensorCharacteristicParameterIndex + parameterOffset, 8, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1.Resistance, parameterManager);
                    }

                    if (pointTwo != null && 0 <= pointTwo.Resistance)
                    {
                        pointTwoResistanceSettingValue = this.GetRevisedValue(device, SensorCharacteristicParameterIndex + parameterOffset, 9, thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2.Resistance, parameterManager);
                    }

                    // No check against LXD definitions, since parameterization service will not consider parameter values sent from here, which don't link to an existing service parameter.
                }
            }

            // Integrate revised values and keep original parameterization
            bool settingsFound = false;
            var revisedParameterValues = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            foreach (var parameterValue in inputParameterValues)
            {
                if (parameterValue.Value != null && parameterValue.Value.ResultObject != null && parameterValue.Value.ResultObject.Parameter != null)
                {
                    // As an addition to the given description the parameter object creation must also evaluate the addin database
                    // since additional attributes are required for parameter value validation and combo box initialization since this
                    // is done indirectly only. It has been put to service parameter manager.
                    IIndexParameter index = parameterValue.Value.ResultObject.Parameter as IIndexParameter;
                    if (index != null)
                    {
                        // Every parameter outside the sensor subindices 1 and 6 to 9 is copied
                        // unchanged. Input entries for subindices 6 to 9 are always dropped and
                        // replaced only by revised values.
                        if (index.Index != SensorCharacteristicParameterIndex + parameterOffset || (index.SubIndex != 1 && index.SubIndex != 6 && index.SubIndex != 7 && index.SubIndex != 8 && index.SubIndex != 9))
                        {
                            revisedParameterValues.Add(parameterValue.Key, parameterValue.Value);
                        }
                        else if (index.Index == SensorCharacteristicParameterIndex + parameterOffset && index.SubIndex == 1)
                        {
                            settingsFound = true;
                            // Revised values are inserted where subindex 1 sits in the input, and
                            // settingsFound stops them being added a second time after the loop.
                            // This also holds when the type value could not be revised.
                            if (sensorTypeSettingValue != null)
                            {
                                revisedParameterValues.Add(index.Id, sensorTypeSettingValue);
                                settingsFound = true;
                            }

                            if (pointOneTemperatureSettingValue != null)
                            {
                                revisedParameterValues.Add(pointOneTemperatureSettingValue.ResultObject.Parameter.Id, pointOneTemperatureSettingValue);
                            }

                            if (pointTwoTemperatureSettingValue != null)
                            {
                                revisedParameterValues.Add(pointTwoTemperatureSettingValue.ResultObject.Parameter.Id, pointTwoTemperatureSettingValue);
                            }

                            if (pointOneResistanceSettingValue != null)
                            {
                                revisedParameterValues.Add(pointOneResistanceSettingValue.ResultObject.Parameter.Id, pointOneResistanceSettingValue);
                            }

                            if (pointTwoResistanceSettingValue != null)
                            {
                                revisedParameterValues.Add(pointTwoResistanceSettingValue.ResultObject.Parameter.Id, pointTwoResistanceSettingValue);
                            }
                        }
                    }
                }
            }

            // If the input had no sensor type entry, the revised values are appended at the end
            // instead, so they still reach the device.
            if (settingsFound == false)
            {
                // create missing parameter settings
                if (sensorTypeSettingValue != null)
                {
                    revisedParameterValues.Add(sensorTypeSettingValue.ResultObject.Parameter.Id, sensorTypeSettingValue);
                }

                if (pointOneTemperatureSettingValue != null)
                {
                    revisedParameterValues.Add(pointOneTemperatureSettingValue.ResultObject.Parameter.Id, pointOneTemperatureSettingValue);
                }

                if (pointTwoTemperatureSettingValue != null)
                {
                    revisedParameterValues.Add(pointTwoTemperatureSettingValue.ResultObject.Parameter.Id, pointTwoTemperatureSettingValue);
                }

                if (pointOneResistanceSettingValue != null)
                {
                    revisedParameterValues.Add(pointOneResistanceSettingValue.ResultObject.Parameter.Id, pointOneResistanceSettingValue);
                }

                if (pointTwoResistanceSettingValue != null)
                {
                    revisedParameterValues.Add(pointTwoResistanceSettingValue.ResultObject.Parameter.Id, pointTwoResistanceSettingValue);
                }
            }

            return revisedParameterValues;
        }

        /// <summary>
        /// Only integral candidates are parsed, and any other type returns null. The value is
        /// validated against the device parameter with the invariant culture. Exceptions are
        /// swallowed and give null, which the callers treat as "leave unchanged".
        /// </summary>
        private IResult<object, IParameterValue> GetRevisedValue(IDevice device, int index, int subIndex, object valueCandidate, IIndexParameterManager indexParameterManager)
        {
            if (device == null || valueCandidate == null || indexParameterManager == null)
            {
                return null;
            }

            IIndexParameter parameter = indexParameterManager.GetIndexParameter(device, index, subIndex);
            if (parameter == null)
            {
                return null;
            }

            IResult<object, IParameterValue> result = null;

            try
            {
                if (valueCandidate is short || valueCandidate is int || valueCandidate is long || valueCandidate is sbyte ||
                    valueCandidate is ushort || valueCandidate is uint || valueCandidate is ulong || valueCandidate is byte)
                {
                    IParseResult parseResult = indexParameterManager.Parse(parameter, valueCandidate.ToString(), CultureInfo.InvariantCulture);
                    if (parseResult == null || parseResult.Successful == false || parseResult.Value.IsValid == false)
                    {
                        return null;
                    }

                    result = new Result<string, IParameterValue>(valueCandidate.ToString(), parseResult.Value, null);
                }
            }
            catch
            {
            }

            return result;
        }

        private static bool SpecificCharacteristicAvailable(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            List<int> thermalSensorDeviceValues = GetCharacteristicIdsSupportedByDeviceInstance(device);
            if (thermalSensorDeviceValues == null || thermalSensorDeviceValues.Count == 0)
            {
                return false;
            }

            // Id 3 is the Specific characteristic in CharacteristicsSupportedByDeviceFamily, and
            // both must change together.
            return thermalSensorDeviceValues.Contains(3);
        }

        /// <summary>This method verify if the selected device supports Thermal sensor parameterization</summary>
        /// <param name="device">Device instance that need to check</param>
        /// <returns>True or false</returns>
        public bool DeviceSupportsThermalSensorParameterization(IDevice device)
        {
            // Not get confused: The parameters in the device cover more thermal sensor characteristics supported by the drive than the Commissioning wizards are prepared for
            if (device == null)
            {
                return false;
            }

            IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (parameterManager == null)
            {
                return false;
            }

            // This checks the index without adding a parameter offset, unlike the revise and
            // scenario methods.
            IIndexParameter parameter = parameterManager.GetIndexParameter(device, SensorCharacteristicParameterIndex, SensorCharacteristicParameterSubIndex);
            return parameter != null;
        }

        /// <summary>Gets the characteristic curve of PT1000.</summary>
        public ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000
        {
            get { return PredefinedSpecificCharacteristicForPt1000; }
        }

        /// <summary>Gets the characteristic curve of PT1000 plus 2x PTC.</summary>
        public ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000And2Ptc
        {
            get { return PredefinedSpecificCharacteristicForPt1000And2Ptc; }
        }

        /// <summary>
        /// Returns the first id mapped to the characteristic, or -1 when it is not in the family
        /// table. The device option lists never contain -1, so lookups with it report no support.
        /// </summary>
        private static int GetCharacteristicId(ThermalSensorSettings.ThermalSensorCharacteristic sensorCharacteristic)
        {
            foreach (var supportedCharacteristic in CharacteristicsSupportedByDeviceFamily)
            {
                if (supportedCharacteristic.Value.Equals(sensorCharacteristic))
                {
                    return supportedCharacteristic.Key;
                }
            }

            return -1;
        }

        private static List<int> GetCharacteristicIdsSupportedByDeviceInstance(IDevice device)
        {
            var result = new List<int>();
            if (device == null)
            {
                return result;
            }

            IIndexParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (parameterManager == null)
            {
                return result;
            }

            IIndexParameter parameter = parameterManager.GetIndexParameter(device, SensorCharacteristicParameterIndex, SensorCharacteristicParameterSubIndex);
            if (parameter == null)
            {
                return result;
            }

            IAllowedValueList optionList = parameter.Option as IAllowedValueList;
            if (optionList == null)
            {
                return result;
            }

            try
            {
                // A value that fails conversion ends the loop, and the ids gathered up to that
                // point are returned.
                foreach (var parameterValue in optionList.AllowedValues.Keys) // No OrderBy(o => o.AlgebraicValue) here, because the sorting order isn't really needed for matching, but time consuming.
                {
                    int value = Convert.ToInt32(parameterValue.DeviceValue);
                    result.Add(value);
                }
            }
            catch
            {
                // Intentionally ignored / Return no valid result
            }

            return result;
        }

        /// <summary>Determines whether the device supports thermal sensor.</summary>
        /// <param name="device">The device.</param>
        /// <param name="thermalSensor">Name of the thermal sensor. One of the strings as defined in EasyStarter and IStarter.</param>
        /// <returns>
        ///   <c>True</c> if device supports thermal sensor, else false.
        /// </returns>
        public bool DeviceSupportsThermalSensor(IDevice device, string thermalSensor)
        {
            if (device == null || string.IsNullOrEmpty(thermalSensor))
            {
                return false;
            }

            var thermalSensorDeviceValues = GetCharacteristicIdsSupportedByDeviceInstance(device);

            // Unknown sensor texts map to an id of -1, which is never in the device list, so the
            // method returns false for them.
            var value = GetCharacteristicId(ThermalSensorSettings.GetSensorCharacteristicFromText(thermalSensor));
            return thermalSensorDeviceValues.Contains(value);
        }
    }
}
