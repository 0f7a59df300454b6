/*
 * Routes motor commissioning requests for a device to the IMotorCommissioning strategy that the
 * device strategy manager supplies, and builds preset motor and plant parameter values from a
 * motor description's data partition. Each strategy-backed method looks up the manager and the
 * strategy on every call and passes its arguments through unchanged. The calculating methods also
 * rewrite the strategy's object contexts to strings through Convert. When no manager or no
 * strategy is found, the caller receives a result with a null result object and the error object
 * "Not initialized". The preset path resolves the partition name from the device's LXD inverter
 * entry, loads the motor description, parses each code setting of its MotorData and PlantData
 * categories, and can let a device function strategy revise each parsed value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;
using LanrovelDocumentPackage;
using DorsaVo;

namespace Lanrovel.Implementations.Motor
{
    /// <summary>
    /// Implementation of <see cref="IMotorCommissioningWithCalculationService"/>.
    /// </summary>
    [Component]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class MotorCommissioningService : IMotorCommissioningWithCalculationService, IMotorCommissioningWithPresetValuesService
    {
        /// <summary>
        /// Tracing channel obtained once per instance in the constructor and used by every method
        /// to trace entry and exit.
        /// </summary>
        private readonly ITracing tracing;

        #region Construction
        public MotorCommissioningService()
        {
            tracing = SystemManager.GetTracing(this);
        }
        #endregion

        #region IMotorCommissioningWithCalculationService Members

        /// <summary>
        /// Returns the strategy's input parameter dictionary for common motor parameterization
        /// unchanged; the parameter offset is passed on and not interpreted here.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersCommonMotorParameterization(IDevice device, int parameterOffset)
        {
            tracing.EnterService(device, parameterOffset);

            // Default kept when the strategy manager or the device's strategy is missing, so that
            // case yields a result whose error object is the text Not initialized and whose result
            // object is null, instead of a null reference.
            IResult<IDictionary<ParameterId, IParameter>> returnValue = new Result<IDictionary<ParameterId, IParameter>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                // The strategy is resolved per device and per call, so different devices can be
                // served by different IMotorCommissioning implementations.
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    returnValue = motorCommissioning.GetInputParametersCommonMotorParameterization(device, parameterOffset);
                }
            }

            // There is one exit path, so LeaveService sees whatever result was produced, including
            // the Not initialized default.
            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Runs the strategy's common motor parameterization and converts its per-parameter
        /// contexts from object to string; the overall error object of the strategy result is
        /// carried over unchanged.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> GetCommonMotorParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IList<IParameterValue> inputParameterValueList)
        {
            tracing.EnterService(device, parameterOffset, motorDescription, inputParameterValueList);

            IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    // Per-entry error objects of the strategy result are not carried over, because
                    // Convert sets each entry's error to null; an entry whose context is the
                    // double 1.5 comes back with context "1.5" as produced by ToString, and with
                    // the same result object.
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> calculationResult = motorCommissioning.GetCommonMotorParameterization(device, parameterOffset, motorDescription, inputParameterValueList);
                    // A null ResultObject is passed on as null by Convert; otherwise every entry
                    // of the dictionary must carry a non-null ContextObject.
                    returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(Convert(calculationResult.ResultObject), calculationResult.ErrorObject);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Returns the strategy's input parameters for controller settings initialization under the
        /// given initialization flags, passed through unchanged.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726")]
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersControllerSettingsInitialization(IDevice device, int parameterOffset, InitializationFlags initializationFlags)
        {
            tracing.EnterService(device, parameterOffset, initializationFlags);
            IResult<IDictionary<ParameterId, IParameter>> returnValue = new Result<IDictionary<ParameterId, IParameter>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    returnValue = motorCommissioning.GetInputParametersControllerSettingsInitialization(device, parameterOffset, initializationFlags);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Initializes controller settings through the strategy; in this method the input value
        /// list comes before the motor description in the argument order, unlike in
        /// GetCommonMotorParameterization.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726")]
        public IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> InitializeControllerSettings(IDevice device, int parameterOffset, InitializationFlags initializationFlags, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            tracing.EnterService(device, parameterOffset, initializationFlags, inputParameterValueList, motorDescription);
            IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> resultControllerSettingInitialization = motorCommissioning.InitializeControllerSettings(device, parameterOffset, initializationFlags, inputParameterValueList, motorDescription);
                    // Same conversion as in GetCommonMotorParameterization: string contexts,
                    // result objects kept, per-entry errors cleared, overall error object taken
                    // from the strategy result.
                    returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(Convert(resultControllerSettingInitialization.ResultObject), resultControllerSettingInitialization.ErrorObject);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Passes the request for motor parameter estimation inputs to the strategy and returns its
        /// dictionary unchanged.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMotorParameterEstimation(IDevice device, int parameterOffset)
        {
            tracing.EnterService(device, parameterOffset);
            IResult<IDictionary<ParameterId, IParameter>> returnValue = new Result<IDictionary<ParameterId, IParameter>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    returnValue = motorCommissioning.GetInputParametersMotorParameterEstimation(device, parameterOffset);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Estimates motor parameters through the strategy and returns them with string contexts,
        /// using the same Convert step as the other calculating methods.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> EstimateMotorParameters(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            tracing.EnterService(device, parameterOffset, inputParameterValueList, motorDescription);
            IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    // Holds the estimation result; its result object may be null, in which case
                    // Convert also yields null.
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> resultControllerSettingInitialization = motorCommissioning.EstimateMotorParameters(device, parameterOffset, inputParameterValueList, motorDescription);
                    returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(Convert(resultControllerSettingInitialization.ResultObject), resultControllerSettingInitialization.ErrorObject);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Passes the request for monitoring settings inputs to the strategy and returns its
        /// dictionary unchanged.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMonitoringSettingsInitialization(IDevice device, int parameterOffset)
        {
            tracing.EnterService(device, parameterOffset);
            IResult<IDictionary<ParameterId, IParameter>> returnValue = new Result<IDictionary<ParameterId, IParameter>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    returnValue = motorCommissioning.GetInputParametersMonitoringSettingsInitialization(device, parameterOffset);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Initializes monitoring settings through the strategy and converts the per-parameter
        /// contexts to strings like the other calculating methods.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> InitializeMonitoringSettings(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            tracing.EnterService(device, parameterOffset, inputParameterValueList, motorDescription);
            IResult<IDictionary<ParameterId, IResult<string, IParameterValue>>> returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(null, "Not initialized");

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (deviceStrategyManager != null)
            {
                IMotorCommissioning motorCommissioning = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                if (motorCommissioning != null)
                {
                    IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> resultControllerSettingInitialization = motorCommissioning.InitializeMonitoringSettings(device, parameterOffset, inputParameterValueList, motorDescription);
                    returnValue = new Result<IDictionary<ParameterId, IResult<string, IParameterValue>>>(Convert(resultControllerSettingInitialization.ResultObject), resultControllerSettingInitialization.ErrorObject);
                }
            }

            tracing.LeaveService(returnValue);
            return returnValue;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Public wrapper around GetMotorDataPartitionNameIntern that adds tracing; returns null
        /// when the device's LXD names no partition.
        /// </summary>
        public string GetMotorDataPartitionName(IDevice device)
        {
            this.tracing.EnterMethod(device);
            string partitionName = GetMotorDataPartitionNameIntern(device);
            this.tracing.LeaveService(partitionName);
            return partitionName;
        }

        /// <summary>
        /// Fills motorParameterValues from the MotorData category and plantParameterValues from the
        /// PlantData category of the partition named by the device's LXD. Returns false when any of
        /// these is missing: the partition name, the description manager, the motor description,
        /// its LXD motor or parameter value set, a partition with categories, or the code parameter
        /// manager. Otherwise returns true, even if neither category exists and both dictionaries
        /// stay empty.
        /// </summary>
        public bool GetPresetValuesUsingMotorDataPartition(IDevice device, IMotorDescriptionIndexEntry motorDescriptionIndexEntry, out IDictionary<ParameterId, IResult<string, IParameterValue>> motorParameterValues, out IDictionary<ParameterId, IResult<string, IParameterValue>> plantParameterValues)
        {
            this.tracing.EnterService(device, motorDescriptionIndexEntry);

            // Both out dictionaries are assigned before the first early return, so a false result
            // still leaves the caller with empty dictionaries rather than null.
            motorParameterValues = new Dictionary<ParameterId, IResult<string, IParameterValue>>();
            plantParameterValues = new Dictionary<ParameterId, IResult<string, IParameterValue>>();

            // check partition name of motor description

            string motorDataPartitionName = GetMotorDataPartitionNameIntern(device);
            // A null or empty name means the device's LXD has no inverter partition entry, so no
            // lookup in the description is attempted.
            if (string.IsNullOrEmpty(motorDataPartitionName))
            {
                this.tracing.LeaveService(false);
                return false;
            }

            // get motor description

            IMotorDescriptionManager motorDescriptionManager = SystemManager.GetService<IMotorDescriptionManager>();
            if (motorDescriptionManager == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }

            // The index entry is resolved to a full description through the manager; an entry that
            // yields no description ends the method with false.
            IMotorDescription motorDescription = motorDescriptionManager.GetMotorDescription(motorDescriptionIndexEntry);
            if (motorDescription == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }

            // get partition from motor description

            if (motorDescription.LxdMotor == null || motorDescription.LxdMotor.ParameterValueSet == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }

            LXDPVSPartition motorDataPartition = motorDescription.LxdMotor.ParameterValueSet.GetPartition(motorDataPartitionName);
            // A partition that exists but holds no categories is treated like a missing one.
            if ((motorDataPartition == null) || (motorDataPartition.Categories.Count == 0))
            {
                this.tracing.LeaveService(false);
                return false;
            }

            // plausibility checks

            ICodeParameterManager codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
            if (codeParameterManager == null)
            {
                this.tracing.LeaveService(false);
                return false;
            }

            // handle motor parameters

            IMotorCommissioningWithPresetValuesExtension motorCommissioningExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorCommissioningWithPresetValuesExtension>(device);

            // The extension is looked up once per call and may be null. When it is present, it
            // revises every successfully parsed value of both categories, and the validity of the
            // revised value decides the entry's error.
            LXDPVSCategory motorDataCategory = motorDataPartition.GetCategory("MotorData");
            if (motorDataCategory != null)
            {
                // Each code setting becomes one entry whose context is the raw setting text.
                // Dictionary.Add throws ArgumentException if two settings map to the same
                // parameter id, which ends the method with an exception rather than false.
                foreach (LXDCodeSetting codeSetting in motorDataCategory.CodeSettings)
                {
                    // fetch code
                    ICodeParameter codeParameter = codeParameterManager.GetCodeParameter(device, codeSetting.Number, codeSetting.SubCode);
                    // Unknown code: the key is a CodeId built from number and subcode, the result
                    // is null and the error has reason ParameterNotFound; for example, a setting
                    // with number 5, subcode 1 and text 12.5 yields key CodeId(5, 1), context 12.5
                    // and no value.
                    if (codeParameter == null)
                    {
                        // create unknown parameter

                        ParameterValueCreationError parameterValueCreationError = new ParameterValueCreationError(ParameterValueCreationFailedReason.ParameterNotFound, "Parameter not found");
                        motorParameterValues.Add(new CodeId(codeSetting.Number, codeSetting.SubCode),
                                                 new Result<string, IParameterValue>(codeSetting.Value, null, parameterValueCreationError));
                    }
                    else
                    {
                        // try to parse value

                        IParseResult parseResult = codeParameterManager.Parse(codeParameter, codeSetting.Value, LXD.NUMERICFORMATPROVIDER);
                        // On success the entry keeps the value in every case; its error is null
                        // for a valid value and the value's ValidationMessage for an invalid one.
                        if (parseResult.Successful)
                        {
                            if (motorCommissioningExtension != null)
                            {
                                IParameterValue revisedValue = motorCommissioningExtension.ReviseParameterPresetValue(parseResult.Value, device, motorDescription);
                                if (revisedValue.IsValid)
                                {
                                    motorParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, revisedValue, null));
                                }
                                else
                                {
                                    motorParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, revisedValue, revisedValue.ValidationMessage));
                                }
                            }
                            else
                            {
                                if (parseResult.Value.IsValid)
                                {
                                    motorParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, parseResult.Value, null));
                                }
                                else
                                {
                                    motorParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, parseResult.Value, parseResult.Value.ValidationMessage));
                                }
                            }
                        }
                        else
                        {
                            // On failed parsing the key and the stored value are taken from
                            // parseResult.Value, and the error carries reason ParsingFailed.
                            ParameterValueCreationError parameterValueCreationError = new ParameterValueCreationError(ParameterValueCreationFailedReason.ParsingFailed, "Parsing failed");
                            motorParameterValues.Add(parseResult.Value.Parameter.Id,
                                                     new Result<string, IParameterValue>(codeSetting.Value, parseResult.Value, parameterValueCreationError));
                        }
                    }
                }
            }

            // handle plant parameters

            LXDPVSCategory plantDataCategory = motorDataPartition.GetCategory("PlantData");
            // Plant data goes through the same steps as motor data but fills plantParameterValues;
            // a change to one loop must be repeated in the other to keep both dictionaries
            // consistent.
            if (plantDataCategory != null)
            {
                foreach (LXDCodeSetting codeSetting in plantDataCategory.CodeSettings)
                {
                    // fetch code
                    ICodeParameter codeParameter = codeParameterManager.GetCodeParameter(device, codeSetting.Number, codeSetting.SubCode);
                    if (codeParameter == null)
                    {
                        // create unknown parameter

                        ParameterValueCreationError parameterValueCreationError = new ParameterValueCreationError(ParameterValueCreationFailedReason.ParameterNotFound, "Parameter not found");
                        plantParameterValues.Add(new CodeId(codeSetting.Number, codeSetting.SubCode),
                                                 new Result<string, IParameterValue>(codeSetting.Value, null, parameterValueCreationError));
                    }
                    else
                    {
                        // try to parse value

                        IParseResult parseResult = codeParameterManager.Parse(codeParameter, codeSetting.Value, LXD.NUMERICFORMATPROVIDER);
                        if (parseResult.Successful)
                        {
                            if (motorCommissioningExtension != null)
                            {
                                IParameterValue revisedValue = motorCommissioningExtension.ReviseParameterPresetValue(parseResult.Value, device, motorDescription);
                                if (revisedValue.IsValid)
                                {
                                    plantParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, revisedValue, null));
                                }
                                else
                                {
                                    plantParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, revisedValue, revisedValue.ValidationMessage));
                                }
                            }
                            else
                            {
                                if (parseResult.Value.IsValid)
                                {
                                    plantParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, parseResult.Value, null));
                                }
                                else
                                {
                                    plantParameterValues.Add(parseResult.Value.Parameter.Id,
                                                             new Result<string, IParameterValue>(codeSetting.Value, parseResult.Value, parseResult.Value.ValidationMessage));
                                }
                            }
                        }
                        else
                        {
                            ParameterValueCreationError parameterValueCreationError = new ParameterValueCreationError(ParameterValueCreationFailedReason.ParsingFailed, "Parsing failed");
                            plantParameterValues.Add(parseResult.Value.Parameter.Id,
                                                     new Result<string, IParameterValue>(codeSetting.Value, parseResult.Value, parameterValueCreationError));
                        }
                    }
                }
            }

            this.tracing.LeaveService(true);
            return true;
        }

        /// <summary>
        /// Reads the motor data partition name from the inverter section of the device's LXD
        /// description. Returns null when the LXD service, the LXD or the inverter section is
        /// missing, and also when the name is empty, so callers only need one null-or-empty check.
        /// </summary>
        private static string GetMotorDataPartitionNameIntern(IDevice device)
        {
            ILxdDescriptionManager lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            if (lxdDescriptionManager == null)
            {
                return null;
            }

            LXDDevice lxd = lxdDescriptionManager.GetLxd(device);
            if (lxd == null)
            {
                return null;
            }

            if (lxd.Inverter != null)
            {
                if (!string.IsNullOrEmpty(lxd.Inverter.LanrovelMotorDataPartition))
                {
                    return lxd.Inverter.LanrovelMotorDataPartition;
                }
            }

            return null;
        }

        /// <summary>
        /// Turns each object context into a string with ToString, keeps each result object and
        /// clears each per-entry error. A null input yields null, so the wrapping Result then holds
        /// a null result object next to the strategy's error object.
        /// </summary>
        private static IDictionary<ParameterId, IResult<string, IParameterValue>> Convert(IEnumerable<KeyValuePair<ParameterId, IResult<object, IParameterValue>>> input)
        {
            if (input == null)
            {
                return null;
            }

            Dictionary<ParameterId, IResult<string, IParameterValue>> returnValue = new Dictionary<ParameterId, IResult<string, IParameterValue>>();
            foreach (KeyValuePair<ParameterId, IResult<object, IParameterValue>> keyValuePair in input)
            {
                // Every entry must carry a non-null result wrapper as well as a non-null context,
                // because both are dereferenced here.
                returnValue.Add(keyValuePair.Key, new Result<string, IParameterValue>(keyValuePair.Value.ContextObject.ToString(), keyValuePair.Value.ResultObject, null));
            }

            return returnValue;
        }

        #endregion
    }
}
