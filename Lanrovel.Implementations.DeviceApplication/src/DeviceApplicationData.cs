#region ***   Imported namespaces   ***

using Lanrovel.Engineering;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Implementations.DeviceApplication.Properties;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Safety;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemManagement.Utilities;
using Unity;
using System;
using System.Collections.Generic;
using Lanrovel.Implementations.DeviceApplication.DeviceStrategies;

#endregion ***   Imported namespaces   ***

namespace Lanrovel.Implementations.DeviceApplication
{
    /// <summary>
    /// Implementation for DeviceApplicationData service
    /// </summary>
    [Component]
    internal class DeviceApplicationData : IDeviceApplicationData, IComponent
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DeviceApplicationData()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Service implementation for DeviceApplicationBuilder
        /// </summary>
        [Dependency] public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

        /// <summary>
        /// Service implementation for ParameterManager
        /// </summary>
        [Dependency] public IParameterManager ParameterManager { get; set; }

        #region IDeviceApplicationData

        /// <summary>
        /// Get the application description from the 'ApplicationDescription' file of the device application preview
        /// </summary>
        /// <param name="deviceApplicationPreview">the device application preview which contains the 'ApplicationDescription' file</param>
        /// <param name="device">the device containing application parameter definitions</param>
        /// <returns> The application description or null when no valid application description can be found within the device application. </returns>
        public IApplicationDescription GetApplicationDescription(IDeviceApplicationPreview deviceApplicationPreview, IDevice device)
        {
            tracing.EnterService(deviceApplicationPreview, device);

            IApplicationDescription description = null;
            LdaDeviceStrategyBase ldaDeviceStrategy = LdaDeviceStrategyFactory.GetStrategy(device);
            // Without a strategy for this device the result is null, as documented above.
            if(ldaDeviceStrategy != null)
            {
                // A preview that is not a DeviceApplicationPreview arrives as null at the
                // strategy.
                description = ldaDeviceStrategy.GetApplicationDescription(deviceApplicationPreview as DeviceApplicationPreview);
            }

            tracing.LeaveService(description);
            return description;
        }

        /// <summary>
        /// Gets the program description from the 'ApplicationDescription' file of the device application preview
        /// </summary>
        /// <param name="deviceApplicationPreview">the device application preview which contains the 'ApplicationDescription' file</param>
        /// <param name="device">the device containing application parameter definitions</param>
        /// <returns>string containing the program description</returns>
        public string GetApplicationInformation(IDeviceApplicationPreview deviceApplicationPreview, IDevice device)
        {
            tracing.EnterService(deviceApplicationPreview, device);
            LdaDeviceStrategyBase ldaDeviceStrategy = LdaDeviceStrategyFactory.GetStrategy(device);
            string information = string.Empty;
            // Without a strategy an empty string is returned rather than null.
            if (ldaDeviceStrategy != null)
            {
                information = ldaDeviceStrategy.GetApplicationInformation(deviceApplicationPreview as DeviceApplicationPreview);
            }
            tracing.LeaveService(information);
            return information;
        }

        /// <summary>
        /// Get the parameter values of the given device application
        /// </summary>
        /// <param name="deviceApplication">the given device application of the actual device for the values to be read from</param>
        /// <param name="device">the actual device where the device application shall be loaded on</param>
        /// <returns>a list of parameter values</returns>
        public IEnumerable<IParameterValue> GetParameterValues(IDeviceApplication deviceApplication, IDevice device)
        {
            tracing.EnterService(deviceApplication, device);

            if (deviceApplication == null)
            {
                throw new ArgumentNullException("deviceApplication");
            }

            IEnumerable<IParameterValue> parameterValues = GetFilteredParameterValues(deviceApplication, ParameterManager.GetParameters(device));

            tracing.LeaveService(parameterValues);
            return parameterValues;
        }

        /// <summary>
        /// Returns a list of parameter values which contains just the parameter values with that parameters 
        /// that are already present in the passed list of parameters
        /// </summary>
        /// <param name="deviceApplication">the given device application of the actual device for the values to be read from</param>
        /// <param name="parameters">list of parameters to filter the device applications parameter values</param>
        /// <returns>Gets the filtered parameter values</returns>
        public IEnumerable<IParameterValue> GetFilteredParameterValues(IDeviceApplication deviceApplication, IEnumerable<IParameter> parameters)
        {
            tracing.EnterService(deviceApplication, parameters);

            if (deviceApplication == null)
            {
                throw new ArgumentNullException("deviceApplication");
            }


            List<IParameterValue> parameterValues = new List<IParameterValue>();

            // 1. create a parameter dictionary using the id as key
            var parameterDictionary = new Dictionary<string, IParameter>();
            foreach (var parameter in parameters)
            {
                int type;
                int instance;
                // Ids that are neither code nor index ids are skipped, so their values cannot be
                // matched later.
                CodeId parameterCodeId = parameter.Id as CodeId;
                IndexId parameterIndexId = parameter.Id as IndexId;
                if (parameterCodeId != null)
                {
                    type = parameterCodeId.Code;
                    instance = parameterCodeId.SubCode;
                }
                else if (parameterIndexId != null)
                {
                    type = parameterIndexId.Index;
                    instance = parameterIndexId.SubIndex;
                }
                else
                {
                    continue;
                }

                // Code and index ids share one key format, so a device mixing both with equal
                // numbers would collide.
                string parameterId = ParameterValue.CreateId(type, instance);
                // Add throws if two parameters produce the same id, so the passed list must hold
                // each parameter once.
                parameterDictionary.Add(parameterId, parameter);
            }

            // 2. get all parameter values
            IEnumerable<ParameterValue> innerParameterValues = DeviceApplicationBuilder.ParametersetBuilder.GetParameterValues(deviceApplication.Parameterset);

            // 3. use the given parameter values subset
            foreach (ParameterValue innerParameterValue in innerParameterValues)
            {
                // Values in the package with no matching parameter on the device are dropped,
                // which filters a package from another device type down to what this device knows.
                if (parameterDictionary.ContainsKey(innerParameterValue.Id))
                {
                    // if its a value from the device, add it using the device value
                    if (innerParameterValue.Target == ParameterValueTarget.Device)
                    {
                        // A device-targeted value is passed as the device value with no cached
                        // value; a cache-targeted value is passed the other way round. Values with
                        // any other target are dropped.
                        parameterValues.Add(ParameterManager.CreateParameterValue(parameterDictionary[innerParameterValue.Id], innerParameterValue.Value, null));
                    }
                    // if its a value from the cache, add it using using the cached value
                    if (innerParameterValue.Target == ParameterValueTarget.Cache)
                    {
                        parameterValues.Add(ParameterManager.CreateParameterValue(parameterDictionary[innerParameterValue.Id], null, innerParameterValue.Value));
                    }
                }
            }

            tracing.LeaveService(parameterValues);
            return parameterValues;
        }

        /// <summary>
        /// Set the parameter values contained in the passed list of 
        /// parameter values to the passed device application object.
        /// </summary>
        /// <param name="deviceApplication">the given device application of the actual device for the values to be read from</param>
        /// <param name="parameterValues">the list of parameter value objects for the device application</param>
        public void SetParameterValues(IDeviceApplication deviceApplication, IEnumerable<IParameterValue> parameterValues)
        {
            tracing.EnterService(deviceApplication, parameterValues);

            if (deviceApplication == null)
            {
                throw new ArgumentNullException("deviceApplication");
            }

            // A null list leaves the parameterset untouched; an empty list still calls the
            // builder, which may fill up defaults.
            if (parameterValues != null)
            {
                IEnumerable<ParameterValue> convertedParameterValues = ConvertParameterValues(parameterValues);
                DeviceApplicationBuilder.ParametersetBuilder.SetAndFillUpParameterValues(deviceApplication.Parameterset, convertedParameterValues);
            }
            tracing.LeaveService();
        }

        /// <summary>
        /// Set the parameter values contained in the passed safety data
        /// to the passed device application object.
        /// </summary>
        /// <param name="deviceApplicationFile">The device application file</param>
        /// <param name="safetyData">The safety data</param>
        public void SetSafetyParameterValues(IDeviceApplication deviceApplicationFile, ISafetyData safetyData)
        {
            tracing.EnterService(deviceApplicationFile, safetyData);

            if (deviceApplicationFile == null)
            {
                throw new ArgumentNullException("deviceApplicationFile");
            }

            // No safety data means no safety file is added; note this path returns without the
            // leave trace.
            if (safetyData == null)
            {
                return;
            }

            IFileInformation safetyParameterSet = DeviceApplicationBuilder.AddFile(deviceApplicationFile, safetyData.ParameterSet, FileType.ParameterSet, deviceApplicationFile.SafetyParameterSetFileName);
            // Same eight-digit invariant hex checksum format as in the buildup, so both writers
            // produce matching supplements.
            DeviceApplicationBuilder.SetSupplement(safetyParameterSet, "SafetyParameterCrc", safetyData.ParameterSetCrc.ToString("X8", CultureSettings.InvariantSettings));

            tracing.LeaveService();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Converts the passed parameter values into the list of the device application's 
        /// parameter value type which can only contains parameters containing Codes and 
        /// parameters containing indices.
        /// </summary>
        /// <param name="parameterValues">the parameter values of the given device application as list</param>
        /// <returns>list of converted parameter values</returns>
        private IEnumerable<ParameterValue> ConvertParameterValues(IEnumerable<IParameterValue> parameterValues)
        {
            List<ParameterValue> parameterValueList = new List<ParameterValue>();

            if (parameterValues == null)
            {
                return parameterValueList;
            }

            foreach (IParameterValue parameterValue in parameterValues)
            {
                // Mirrors the conversion in the buildup: only verified values, and code- and
                // index-addressed parameters each produce an entry.
                if (parameterValue.IsVerified)
                {
                    ICodeParameter codeParameter = parameterValue.Parameter as ICodeParameter;
                    if (codeParameter != null)
                    {
                        parameterValueList.Add(new ParameterValue(codeParameter.Code, codeParameter.SubCode, parameterValue.Value, codeParameter.ValueDataType));
                    }

                    IIndexParameter indexParameter = parameterValue.Parameter as IIndexParameter;
                    if (indexParameter != null)
                    {
                        parameterValueList.Add(new ParameterValue(indexParameter.Index, indexParameter.SubIndex, parameterValue.Value, indexParameter.ValueDataType));
                    }
                }
            }

            return parameterValueList;
        }
        #endregion

        #region IService

        /// <summary>
        /// Startup and initialize the DeviceAppliationData component
        /// </summary>
        public void StartUp()
        {
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }
        }

        #endregion

        #region private members

        /// <summary>
        /// Saved reference to the tracing
        /// </summary>
        private readonly ITracing tracing;

        #endregion


        #region IDeviceApplicationData Members


        /// <summary>
        /// Get the parameter values of the given device application
        /// </summary>
        /// <param name="deviceApplication">the given device application of the actual device for the values to be read from</param>
        /// <param name="device">the actual device where the device application will be loaded to</param>
        /// <returns>a list of parameter values</returns>
        public IEnumerable<IParameterValue> GetParameterValuesAsDownloadPreview(IDeviceApplication deviceApplication, IDevice device)
        {
            tracing.EnterService(deviceApplication, device);

            if (deviceApplication == null)
            {
                throw new ArgumentNullException("deviceApplication");
            }

            IEnumerable<IParameterValue> parameterValues = null;
            // A device-specific strategy may read values straight from the binary parameterset
            // file; its result takes precedence.
            var strategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationParameterValues>(device);
            // Falls für diese Geräteart eine Funktionsstrategie zum Ermitteln der Parameter aus Parametersets vorhanden ist
            if (strategy != null)
            {
                // Prüfen ob das BinärParametersetExistiert
                if (strategy.BinaryParameterSetFileExists(deviceApplication))
                {
                    // Parameter direkt aus dem Binary-Paramtersatz holen.
                    parameterValues = strategy.GetParameterValuesFromBinaryParameterSetFile(deviceApplication);
                }
            }

            // Falls keine Parameter aus dem binären Parametersatz ermittelt wurden,
            // werden die gefilterten Parameterwerte der Geräteapplikation verwendet.
            if (parameterValues == null)
            {
                parameterValues = GetFilteredParameterValues(deviceApplication, ParameterManager.GetParameters(device));
            }

            tracing.LeaveService(parameterValues);
            return parameterValues;
        }

        /// <summary>
        /// Classifies the passed parameter values depending on whether or not they contain
        /// communication parameters or motor parameters
        /// </summary>
        /// <param name="device">device downloaded to (or to be downloaded to)</param>
        /// <param name="parameterValues">Parameter values to be checked</param>
        /// <param name="valuesForCommunicationParametersContained">true, if values for at least one communication parameter is downloaded</param>
        /// <param name="valuesForMotorParametersContained">true, if values for at least one motor parameter is downloaded</param>
        public void ClassifyParameterValues(IDevice device,
                                            IEnumerable<IParameterValue> parameterValues,
                                            out bool valuesForCommunicationParametersContained,
                                            out bool valuesForMotorParametersContained)
        {
            tracing.EnterService(device, parameterValues);

            valuesForCommunicationParametersContained = false;
            valuesForMotorParametersContained = false;

            // A group that the device does not define can never be matched by parameter
            // attributes, so the loop checks only defined groups.
            bool communicationParametersDefined = ParameterManager.CommunicationParametersAreDefined(device);
            bool contentCommunicationParameter = false;
            bool motorParametersDefined = ParameterManager.MotorParametersAreDefined(device);
            bool contentMotorParameter = false;

            // Prüfen ob Nobivalues für Kommunikations- oder Motorparameter vorhanden sind.
            if (communicationParametersDefined || motorParametersDefined)
            {
                foreach (IParameterValue parameterValue in parameterValues)
                {
                    if (!contentCommunicationParameter)
                    {
                        if (communicationParametersDefined)
                        {
                            if (parameterValue.Parameter.Attributes.IsCommunicationParameter())
                            {
                                contentCommunicationParameter = true;
                            }
                        }
                    }
                    if (!contentMotorParameter)
                    {
                        if (motorParametersDefined)
                        {
                            if (parameterValue.Parameter.Attributes.IsMotorParameter())
                            {
                                contentMotorParameter = true;
                            }
                        }
                    }
                    // The scan stops early once both groups are found, since neither flag can
                    // change afterwards.
                    if (contentCommunicationParameter && contentMotorParameter)
                    {
                        break;
                    }
                }
            }

            // Prüfen ob Parameter undefinierter Gruppen von den Strategien als zugehörig zu Kommunikations- oder Motorparametern interpretiert werden
            bool mapUndefinedCommunicationParameters = false;
            bool mapUndefinedMotorParameters = false;

            // The strategy can declare that downloads affect communication or motor settings even
            // when the device defines no such group.
            var strategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationParameterValues>(device);
            if (strategy != null)
            {
                mapUndefinedCommunicationParameters = strategy.DownloadDataAffectsCommunicationEvenIfParameterGroupIsUndefined;
                mapUndefinedMotorParameters = strategy.DownloadDataAffectsMotorEvenIfParameterGroupIsUndefined;
            }

            if (contentCommunicationParameter)
            {
                valuesForCommunicationParametersContained = true;
            }
            else if (!communicationParametersDefined && mapUndefinedCommunicationParameters)
            {
                valuesForCommunicationParametersContained = true;
            }

            if (contentMotorParameter)
            {
                valuesForMotorParametersContained = true;
            }
            else if (!motorParametersDefined && mapUndefinedMotorParameters)
            {
                valuesForMotorParametersContained = true;
            }

            tracing.LeaveService(valuesForCommunicationParametersContained, valuesForMotorParametersContained);
        }

        /// <summary>
        /// Removes communication parameters and motor parameters from the passed list of parameter values
        /// </summary>
        /// <param name="device">Device</param>
        /// <param name="parameterValues">Parameter values</param>
        /// <param name="excludeCommunicationParameters">true, if communication parameters shall be excluded from returned values</param>
        /// <param name="excludeMotorParameters">true, if motor parameters shall be excluded from returned values</param>
        /// <returns>Filtered list of parameter values</returns>
        public IEnumerable<IParameterValue> ClassifyParameterValues(IDevice device, 
                                                                    IEnumerable<IParameterValue> parameterValues,
                                                                    bool excludeCommunicationParameters,
                                                                    bool excludeMotorParameters)
        {
            tracing.EnterService(device, parameterValues);

            // With nothing to exclude, the input is returned as is, not copied.
            if (!excludeCommunicationParameters && !excludeMotorParameters)
            {
                tracing.LeaveService(parameterValues);
                return parameterValues;
            }

            // Prüfen ob Nobivalues für Kommunikations- oder Motorparameter vorhanden sind.
            bool communicationParametersDefined = ParameterManager.CommunicationParametersAreDefined(device);
            bool motorParametersDefined = ParameterManager.MotorParametersAreDefined(device);

            // With neither group defined nothing can be recognised, so the input is returned
            // unfiltered even when exclusion was requested.
            if ((!communicationParametersDefined) && (!motorParametersDefined))
            {
                tracing.LeaveService(parameterValues);
                return parameterValues;
            }

            List<IParameterValue> remainingParameterValues = new List<IParameterValue>();
            foreach (IParameterValue parameterValue in parameterValues)
            {
                bool addValue = true;

                // Prüfen ob die Werte an Kommunikationsparametern ausgeschlossen werden soll.
                if (excludeCommunicationParameters & communicationParametersDefined && parameterValue.Parameter.Attributes.IsCommunicationParameter())
                {
                    addValue = false;
                }
                // Prüfen ob die Werte an Motorparametern ausgeschlossen werden soll.
                if (excludeMotorParameters & motorParametersDefined && parameterValue.Parameter.Attributes.IsMotorParameter())
                {
                    addValue = false;
                }

                if (addValue)
                {
                    remainingParameterValues.Add(parameterValue);
                }
            }

            tracing.LeaveService(remainingParameterValues);
            return remainingParameterValues;
        }

        #endregion
    }
}
