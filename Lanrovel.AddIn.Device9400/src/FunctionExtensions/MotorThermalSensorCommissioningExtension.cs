/*
 * Adapts motor thermal sensor commissioning to a device family whose sensor characteristic is set
 * through code parameter 1190/0, with user-defined interpolation points in codes 1191 and 1192 at
 * subcodes 1 and 2. GetThermalSensorScenarioData describes the device to the sensor scenario under
 * the single qualifier "Standard". ReviseThermalSensorParameterization takes a proposed parameter
 * set and rebuilds it so the characteristic and interpolation-point codes follow the chosen
 * ThermalSensorSettings. The support checks ask the code parameter manager whether 1190/0 exists,
 * or whether a sensor's characteristic ID is among that parameter's allowed values. The static
 * table maps each characteristic to its device value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    public class MotorThermalSensorCommissioningExtension : IMotorThermalSensorCommissioningExtension
    {
        /// <summary>
        /// Code and subcode of the parameter holding the characteristic ID: revision writes it, the
        /// support checks look it up, and its allowed-value list says which IDs a device instance
        /// accepts.
        /// </summary>
        private const int SensorCharacteristicParameterCode = 1190;

        private const int SensorCharacteristicParameterSubCode = 0;

        /// <summary>
        /// Device value for each characteristic; values 3 and 4 have no entry, and any
        /// characteristic not listed maps to -1 in GetCharacteristicId. Each characteristic appears
        /// once, so a search by characteristic finds at most one key.
        /// </summary>
        private static readonly Dictionary<int, ThermalSensorSettings.ThermalSensorCharacteristic>
            CharacteristicsSupportedByDeviceFamily =
                new Dictionary<int, ThermalSensorSettings.ThermalSensorCharacteristic>
                {
                    {
                        0, ThermalSensorSettings.ThermalSensorCharacteristic.Pt1000
                    },
                    {
                        1, ThermalSensorSettings.ThermalSensorCharacteristic.Ptc125
                    },
                    {
                        2, ThermalSensorSettings.ThermalSensorCharacteristic.Pttc165
                    },
                    {
                        5, ThermalSensorSettings.ThermalSensorCharacteristic.Ntc227
                    },
                    {
                        6, ThermalSensorSettings.ThermalSensorCharacteristic.Kty84
                    }
                };

        /// <summary>
        /// Static instance returned as is by SpecificCharacteristicForPt1000, so every caller gets
        /// the same object.
        /// </summary>
        private static readonly ThermalSensorSettings.ApproximatedLinearCharacteristic
            PredefinedSpecificCharacteristicForPt1000 =
                new ThermalSensorSettings.ApproximatedLinearCharacteristic(
                    0,
                    1000,
                    200,
                    1790);

        /// <summary>
        /// Static instance returned as is by SpecificCharacteristicForPt1000And2Ptc.
        /// </summary>
        private static readonly ThermalSensorSettings.ApproximatedLinearCharacteristic
            PredefinedSpecificCharacteristicForPt1000And2Ptc =
                new ThermalSensorSettings.ApproximatedLinearCharacteristic(
                    0,
                    1143,
                    200,
                    1865);

        /// <summary>
        /// The only qualifier used here; it keys both the scenario's characteristic list and every
        /// GetSensorCharacteristic lookup in the revision.
        /// </summary>
        public const string SensorCharacteristicQualifier = "Standard";

        public object Context { get; set; }

        /// <summary>
        /// Returns null when the device or its display name is missing; otherwise builds scenario
        /// data with the one qualifier and points its characteristic index text at the 1190 code
        /// parameter.
        /// </summary>
        public ThermalSensorScenarioData GetThermalSensorScenarioData(IDevice device, int parameterOffset,
            MotorThermalSensorDescriptionData thermalSensorDescriptionData)
        {
            if (device == null || device.DisplayName == null)
                return null;
            // DisplayName stays the product name whenever the description service, the description
            // or its identity is unavailable.
            var productName = device.DisplayName;
            var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            if (lxdDescriptionManager != null)
            {
                var lxd = lxdDescriptionManager.GetLxd(device);
                // With an identity the name becomes the localized product name, a space, "V" and
                // the revision, e.g. a name N with revision 3 gives "N V3".
                if (lxd != null && lxd.Identity != null)
                    productName = lxd.Identity.ProductNameElement.GetLocalizedCDATA(CultureInfo.CurrentUICulture) +
                                  " V" +
                                  lxd.Identity.ProductRevision;
            }

            var data = new ThermalSensorScenarioData(MotorClassification.NotClassified, thermalSensorDescriptionData,
                new List<string>
                {
                    SensorCharacteristicQualifier
                }, productName, true);
            // The text is "C" followed by the code, giving "C1190".
            data.SetIndexIdTextForSensorCharacteristicParameter(SensorCharacteristicQualifier, $"C{SensorCharacteristicParameterCode.ToString()}");
            return data;
        }

        /// <summary>
        /// Returns the input itself when any argument is null; otherwise it builds and returns a
        /// new dictionary and leaves the input untouched.
        /// </summary>
        public IDictionary<ParameterId, IResult<object, IParameterValue>> ReviseThermalSensorParameterization(
            IDevice device,
            int parameterOffset,
            ThermalSensorSettings thermalSensorSettings,
            IDictionary<ParameterId, IResult<object, IParameterValue>> inputParameterValues)
        {
            if (device == null || thermalSensorSettings == null || inputParameterValues == null)
                return inputParameterValues;

            var resultOfReviseThermalSensorParameterization =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // Incoming values for the four interpolation-point parameters are held back rather
            // than copied, so they can be restored at the end only if no new point value gets
            // written.
            IResult<object, IParameterValue> userDefinedTemp1ResultValue = null;
            IResult<object, IParameterValue> userDefinedTemp2ResultValue = null;
            IResult<object, IParameterValue> userDefinedR1ResultValue = null;
            IResult<object, IParameterValue> userDefinedR2ResultValue = null;

            // Entries with a null result, result object or parameter, or whose parameter is not a
            // code parameter, are not carried over; an incoming 1190 value is dropped too and
            // comes back only when a characteristic is defined.
            foreach (var parameterValue in inputParameterValues)
                if (parameterValue.Value != null && parameterValue.Value.ResultObject != null &&
                    parameterValue.Value.ResultObject.Parameter != null)
                {
                    var codeParameter =
                        parameterValue.Value.ResultObject.Parameter as ICodeParameter;

                    // Codes 1191 and 1192 with subcodes other than 1 and 2 are dropped. If the
                    // input has two entries for the same held code and subcode, the later one in
                    // enumeration order is kept.
                    if (codeParameter != null && codeParameter.Code != SensorCharacteristicParameterCode)
                        if (codeParameter.Code == 1191 && codeParameter.SubCode == 1)
                            userDefinedTemp1ResultValue = parameterValue.Value;
                        else if (codeParameter.Code == 1191 && codeParameter.SubCode == 2)
                            userDefinedTemp2ResultValue = parameterValue.Value;
                        else if (codeParameter.Code == 1192 && codeParameter.SubCode == 1)
                            userDefinedR1ResultValue = parameterValue.Value;
                        else if (codeParameter.Code == 1192 && codeParameter.SubCode == 2)
                            userDefinedR2ResultValue = parameterValue.Value;
                        else if (codeParameter.Code != SensorCharacteristicParameterCode &&
                                 codeParameter.Code != 1191 && codeParameter.Code != 1192)
                            resultOfReviseThermalSensorParameterization.Add(parameterValue.Key, parameterValue.Value);
                }

            // Becomes true once any point temperature or resistance is written, which stops the
            // held input values from being restored.
            var specificSensorParameterRevisionHasBeenAdded = false;

            // With NotDefined nothing is added for 1190, 1191 or 1192, so the result holds only
            // the other code parameters.
            if (thermalSensorSettings.GetSensorCharacteristic(SensorCharacteristicQualifier) !=
                ThermalSensorSettings.ThermalSensorCharacteristic.NotDefined)
            {
                var codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
                // A characteristic missing from the table yields -1, which is passed on like any
                // other ID; it is only added if the parameter's parser accepts it.
                var characteristicId =
                    GetCharacteristicId(thermalSensorSettings.GetSensorCharacteristic(SensorCharacteristicQualifier));

                AddCodeParameterValue(device, SensorCharacteristicParameterCode, SensorCharacteristicParameterSubCode,
                    characteristicId, resultOfReviseThermalSensorParameterization,
                    codeParameterManager);

                if (thermalSensorSettings.SpecificCharacteristic != null)
                {
                    var userDefinedInterpolationPoint1 =
                        thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1;
                    var userDefinedInterpolationPoint2 =
                        thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2;

                    // A negative temperature or resistance skips just that value, so the four
                    // values are written independently; e.g. point 1 with temperature 20 and
                    // resistance -1 writes only 1191/1. The flag is set even if the add itself was
                    // rejected.
                    if (userDefinedInterpolationPoint1 != null &&
                        userDefinedInterpolationPoint1.Temperature >= 0)
                    {
                        AddCodeParameterValue(device, 1191, 1,
                            thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1.Temperature,
                            resultOfReviseThermalSensorParameterization,
                            codeParameterManager);

                        specificSensorParameterRevisionHasBeenAdded = true;
                    }

                    if (userDefinedInterpolationPoint2 != null &&
                        userDefinedInterpolationPoint2.Temperature >= 0)
                    {
                        AddCodeParameterValue(device, 1191, 2,
                            thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2
                                .Temperature,
                            resultOfReviseThermalSensorParameterization,
                            codeParameterManager);

                        specificSensorParameterRevisionHasBeenAdded = true;
                    }

                    if (userDefinedInterpolationPoint1 != null &&
                        userDefinedInterpolationPoint1.Resistance >= 0)
                    {
                        AddCodeParameterValue(device, 1192, 1,
                            thermalSensorSettings.SpecificCharacteristic.InterpolationPoint1
                                .Resistance,
                            resultOfReviseThermalSensorParameterization,
                            codeParameterManager);

                        specificSensorParameterRevisionHasBeenAdded = true;
                    }

                    if (userDefinedInterpolationPoint2 != null &&
                        userDefinedInterpolationPoint2.Resistance >= 0)
                    {
                        AddCodeParameterValue(device, 1192, 2,
                            thermalSensorSettings.SpecificCharacteristic.InterpolationPoint2
                                .Resistance,
                            resultOfReviseThermalSensorParameterization,
                            codeParameterManager);

                        specificSensorParameterRevisionHasBeenAdded = true;
                    }
                }

                // Held values come back only when no point value was written and the motor is
                // classified or the chosen sensor is the description's default. On this path no
                // 1191 or 1192 entry has been added, so these adds do not meet a key already
                // written by the revision.
                if (specificSensorParameterRevisionHasBeenAdded == false &&
                    (thermalSensorSettings.ThermalSensorScenarioData.MotorClassification ==
                     MotorClassification.Classified
                     || UserWantsToParameterizeDefaultSensor(thermalSensorSettings)))
                {
                    if (userDefinedTemp1ResultValue != null)
                        resultOfReviseThermalSensorParameterization.Add(
                            userDefinedTemp1ResultValue.ResultObject.Parameter.Id,
                            userDefinedTemp1ResultValue);
                    if (userDefinedTemp2ResultValue != null)
                        resultOfReviseThermalSensorParameterization.Add(
                            userDefinedTemp2ResultValue.ResultObject.Parameter.Id,
                            userDefinedTemp2ResultValue);
                    if (userDefinedR1ResultValue != null)
                        resultOfReviseThermalSensorParameterization.Add(
                            userDefinedR1ResultValue.ResultObject.Parameter.Id,
                            userDefinedR1ResultValue);
                    if (userDefinedR2ResultValue != null)
                        resultOfReviseThermalSensorParameterization.Add(
                            userDefinedR2ResultValue.ResultObject.Parameter.Id,
                            userDefinedR2ResultValue);
                }
            }

            return resultOfReviseThermalSensorParameterization;
        }

        /// <summary>
        /// True when the text for the scenario's selected sensor equals the sensor given in the
        /// description data.
        /// </summary>
        private static bool UserWantsToParameterizeDefaultSensor(ThermalSensorSettings thermalSensorSettings)
        {
            var text =
                ThermalSensorScenarioData.GetThermalSensorText(
                    thermalSensorSettings.ThermalSensorScenarioData.ThermalSensor);
            var defaultThermalSensor =
                thermalSensorSettings.ThermalSensorScenarioData.ThermalSensorDescriptionData.ThermalSensor;

            return text.Equals(defaultThermalSensor);
        }

        /// <summary>
        /// Looks up code/subcode on the device, parses the value's text and adds a Result keyed by
        /// the parameter Id. Nothing is added when the manager, device or parameter is missing,
        /// when the value is not one of the eight built-in integer types, or when parsing fails or
        /// gives an invalid value; exceptions, such as Dictionary.Add throwing on a duplicate key,
        /// are swallowed.
        /// </summary>
        private static void AddCodeParameterValue(IDevice device, int code, int subCode, object valueCandidate,
            Dictionary<ParameterId, IResult<object, IParameterValue>> listOfCodeParameterValues,
            ICodeParameterManager codeParameterManager)
        {
            if (codeParameterManager == null || device == null)
                return;
            var codeParameterRev810 =
                codeParameterManager.GetCodeParameter(device, code, subCode);
            if (codeParameterRev810 == null)
                return;
            try
            {
                if (valueCandidate is short || valueCandidate is int ||
                    valueCandidate is long || valueCandidate is sbyte ||
                    valueCandidate is ushort || valueCandidate is uint ||
                    valueCandidate is ulong || valueCandidate is byte)
                {
                    // The value goes through its text form so the manager's parser decides whether
                    // the parameter accepts it.
                    var parameterParseResult =
                        codeParameterManager.Parse(codeParameterRev810, valueCandidate.ToString(),
                            CultureInfo.InvariantCulture);
                    if (parameterParseResult == null || !parameterParseResult.Successful ||
                        !parameterParseResult.Value.IsValid)
                        return;

                    // The stored Result keeps the original text next to the parsed parameter
                    // value.
                    listOfCodeParameterValues.Add(codeParameterRev810.Id,
                        new Result<string, IParameterValue>(valueCandidate.ToString(),
                            parameterParseResult.Value, null));
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Support means only that the device exposes code 1190/0; its allowed values are not
        /// checked here.
        /// </summary>
        public bool DeviceSupportsThermalSensorParameterization(IDevice device)
        {
            if (device == null)
                return false;

            var codeParameterManager =
                SystemManager.GetService<ICodeParameterManager>();

            if (codeParameterManager == null)
                return false;

            var codeParameter =
                codeParameterManager.GetCodeParameter(device, SensorCharacteristicParameterCode,
                    SensorCharacteristicParameterSubCode);

            return codeParameter != null;
        }

        public ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000
        {
            get { return PredefinedSpecificCharacteristicForPt1000; }
        }

        public ThermalSensorSettings.ApproximatedLinearCharacteristic SpecificCharacteristicForPt1000And2Ptc
        {
            get { return PredefinedSpecificCharacteristicForPt1000And2Ptc; }
        }

        /// <summary>
        /// Linear search of the table, e.g. Ntc227 gives 5, while NotDefined or any unlisted
        /// characteristic gives -1.
        /// </summary>
        private static int GetCharacteristicId(
            ThermalSensorSettings.ThermalSensorCharacteristic sensorCharacteristic)
        {
            foreach (var characteristic in CharacteristicsSupportedByDeviceFamily)
                if (characteristic.Value.Equals(sensorCharacteristic))
                    return characteristic.Key;

            return -1;
        }

        /// <summary>
        /// Returns the device values from the allowed-value list of 1190/0, or an empty list when
        /// the device, manager, parameter or allowed-value option is missing.
        /// </summary>
        private static List<int> GetCharacteristicIdsSupportedByDeviceInstance(IDevice device)
        {
            var characteristicIdsSupportedByDeviceInstance = new List<int>();

            if (device == null)
                return characteristicIdsSupportedByDeviceInstance;

            var codeParameterManager =
                SystemManager.GetService<ICodeParameterManager>();

            if (codeParameterManager == null)
                return characteristicIdsSupportedByDeviceInstance;

            var codeParameter =
                codeParameterManager.GetCodeParameter(device, SensorCharacteristicParameterCode,
                    SensorCharacteristicParameterSubCode);

            if (codeParameter == null)
                return characteristicIdsSupportedByDeviceInstance;

            var allowedValueList = codeParameter.Option as IAllowedValueList;

            if (allowedValueList == null)
                return characteristicIdsSupportedByDeviceInstance;

            // A conversion failure ends the loop but keeps the IDs gathered up to that point.
            try
            {
                foreach (var allowedValue in allowedValueList.AllowedValues.Keys)
                {
                    var id = Convert.ToInt32(allowedValue.DeviceValue);
                    characteristicIdsSupportedByDeviceInstance.Add(id);
                }
            }
            catch
            {
                // ignored
            }

            return characteristicIdsSupportedByDeviceInstance;
        }

        /// <summary>
        /// Maps the text to a characteristic, that to an ID, and tests the ID against the device's
        /// allowed values; e.g. a text whose characteristic is Kty84 gives ID 6, supported only if
        /// the device lists 6.
        /// </summary>
        public bool DeviceSupportsThermalSensor(IDevice device, string thermalSensor)
        {
            if (device == null || string.IsNullOrEmpty(thermalSensor))
                return false;

            var characteristicIdsSupportedByDeviceInstance =
                GetCharacteristicIdsSupportedByDeviceInstance(device);

            var characteristicId =
                GetCharacteristicId(ThermalSensorSettings.GetSensorCharacteristicFromText(thermalSensor));

            return characteristicIdsSupportedByDeviceInstance.Contains(characteristicId);
        }
    }
}
