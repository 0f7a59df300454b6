using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Class to provide read and write API for LDA file format.
    /// </summary>
    internal class LdaFormat : IParameterFileReader, IParameterEvaluator
    {
        private readonly ITracing tracing;
        
        public LdaFormat()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Opens the specified LDA file and provides the preview object.
        /// </summary>
        /// <param name="file">File path needs to be validated outside this function.</param>
        /// <returns>A parameter set file info object.</returns>
        public IParameterFileInfo ReadParameterFileInfo(FileInfo file)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            if (!file.Exists)
                throw new FileNotFoundException("File " + file.Name + " does not exist.");

            // The preview is opened first so that an unreadable file is rejected with a trace
            // entry before the full device application is built.
            IDeviceApplicationManager appManager = SystemManager.GetService<IDeviceApplicationManager>();

            IDeviceApplicationPreview preview = appManager.OpenPreview(file);
            if (preview == null)
            {
                this.tracing.Error("Cannot open LDA file '" + file.FullName + "'.");
                return null;
            }

            ParameterFileInfoLda parameterFileInfo = new ParameterFileInfoLda()
            {
                ParameterSetFileFormat = ParameterSetFileFormat.LDA,
                File = file,
                PdbId = preview.PdbId,
                EncodedType = preview.EncodedType,
                Name = preview.Name,
                DeviceDescription = preview.DeviceDescription
            };

            // The file is opened a second time through the builder to get the full parameter set;
            // the preview alone carries only the header data copied above.
            IDeviceApplicationBuilder appBuilder = SystemManager.GetService<IDeviceApplicationBuilder>();
            IDeviceApplication app = appBuilder.Open(file);
            IList<ParameterValue> parameterValues = appBuilder.ParametersetBuilder.GetParameterValues(app.Parameterset).ToList();

            parameterFileInfo.DeviceApplication = app;
            parameterFileInfo.ParameterValues = parameterValues;

            // read axes device type.
            IParameterFileExtension pfExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(preview);
            // Files whose preview has no matching function strategy are treated as having no axes
            // device type.
            if (pfExtension != null)
            {
                parameterFileInfo.AxesDeviceType = pfExtension.DeviceType;
            }
            else
            {
                parameterFileInfo.AxesDeviceType = AxesDeviceType.None;
            }
            return parameterFileInfo;
        }
        
        /// <summary>
        /// Evaluates the parameter values of the provided parameter file info,
        /// creates and returns a parameter data set. 
        /// </summary>
        /// <param name="parameterFileInfo">Parameter file info object.</param>
        /// <param name="device">Device instance, to which the parameters is to be downloaded.</param>
        /// <param name="axis">Axis number taken by user.</param>
        /// <param name="downloadParametersOnly">Whether only userDownload parameters need to be downloaded.</param>
        /// <returns>Parameter file data object.</returns>
        public IParameterFileDataSet EvaluateParameters(IParameterFileInfo parameterFileInfo, IDevice device, int axis, bool downloadParametersOnly)
        {
            if (parameterFileInfo == null)
                throw new ArgumentNullException(nameof(parameterFileInfo));
            if (device == null)
                throw new ArgumentNullException(nameof(device));

            ParameterFileDataSet parameterData = new ParameterFileDataSet(parameterFileInfo, device);

            // Only LDA file info can be evaluated here; any other info type yields null rather
            // than an exception, after the data set has already been built.
            ParameterFileInfoLda ldaParameterInfo = parameterData.ParameterFileInfo as ParameterFileInfoLda;
            if (ldaParameterInfo == null)
            {
                return null;
            }

            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            Dictionary<ParameterId, object> parameterList = new Dictionary<ParameterId, object>();

            foreach(var p in ldaParameterInfo.ParameterValues)
            {
                ParameterId paramId;
                // The address type of the whole parameter set decides the key kind for every
                // value, so one file never mixes code and index keys at this stage.
                if(ldaParameterInfo.DeviceApplication.Parameterset.AddressType == AddressType.Code)
                {
                    paramId = new CodeId(p.Address, p.SubAddress);
                }
                else
                {
                    paramId = new IndexId(p.Address, p.SubAddress);
                }
                // Add throws on a repeated address and subaddress pair, so a file with a
                // duplicated parameter fails the whole evaluation.
                parameterList.Add(paramId, p);
            }

            IParameterFileExtension pfExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(parameterData.Device);

            if (pfExtension != null)
            {
                // The extension may replace the list with the values for the chosen axis; the
                // entries it returns need not be ParameterValue instances.
                parameterList = pfExtension.GetImportParameterList(axis, parameterList);
            }

            List<IParameterValue> parameterValues = new List<IParameterValue>();
            List<IParameterValue> validParameters = new List<IParameterValue>();
            List<IParameterValue> invalidParameters = new List<IParameterValue>();
            Dictionary<ParameterId, object> unKnownParameters = new Dictionary<ParameterId, object>();
            
            foreach (var param in parameterList)
            {
                ParameterId paramId = param.Key;
                ParameterValue parameterValue = param.Value as ParameterValue; // null, if param is not an instance of ParameterValue.

                // Entries that are not ParameterValue, or that carry no value, are dropped
                // silently and appear in none of the three result lists.
                if (parameterValue?.Value == null)
                {
                    continue;
                }
                // Parameter availability check
                IParameter parameter = parameterManager.GetParameter(parameterData.Device, paramId);
                
                // The parameter is not available. Hence Add this parameter to UnKnown Parameter List.
                if (parameter == null)
                {
                    // Parameters the target device does not know are kept with their raw value so
                    // they can still be reported as unknown.
                    unKnownParameters.Add(paramId, parameterValue.Value);
                    continue;
                }

                // It's not necessary to download all parameters. Hence check whether to filter other parameters.
                if (downloadParametersOnly && !(parameter.Attributes.IsDownloadable()))
                {
                    continue;
                }
                
                IParameterValue newParameterValue = null;

                // All checking, assume that it's a known parameter.
                if (this.CheckType(parameterValue.Value.ToString(), parameter.ValueDataType))
                {
                    // An Nvm target supplies the stored parameter value; any other target supplies
                    // the target value, and the other slot is left null.
                    if (parameterValue.Target == ParameterValueTarget.Nvm)
                    {
                        newParameterValue = parameterManager.CreateParameterValue(parameter, parameterValue: parameterValue.Value, targetValue: null);
                    }
                    else
                    {
                        newParameterValue = parameterManager.CreateParameterValue(parameter, parameterValue: null, targetValue: parameterValue.Value);
                    }
                }
                
                // A value that fails the type check, or that the manager cannot create, is counted
                // as unknown. Values it does create go into the full list and also into exactly
                // one of valid or invalid.
                if (newParameterValue == null)
                {
                    unKnownParameters.Add(paramId, parameterValue.Value);
                }
                else if (newParameterValue.IsValid == true)
                {
                    parameterValues.Add(newParameterValue);
                    validParameters.Add(newParameterValue);
                }
                else
                {
                    parameterValues.Add(newParameterValue);
                    invalidParameters.Add(newParameterValue);
                }
            }

            // All values of an LDA file form a single parameter set numbered 1.
            ParameterSet ps = new ParameterSet(1)
            {
                ParameterValues = new ReadOnlyCollection<IParameterValue>(parameterValues),
                ValidParameterValues = new ReadOnlyCollection<IParameterValue>(validParameters),
                InvalidParameterValues = new ReadOnlyCollection<IParameterValue>(invalidParameters),
                UnknownParameterValues = unKnownParameters
            };

            parameterData.Add(ps);
            return parameterData;
        }

        /// <summary>
        /// Method to check type compatibility.
        /// </summary>
        /// <param name="value">value to be checked.</param>
        /// <param name="type">type against which the value will be checked.</param>
        /// <returns>true if the provided value can be converted to the provide type type,
        /// otherwise false.</returns>
        private bool CheckType(string value, Type type)
        {
            try
            {
                Convert.ChangeType(value, type);
                return true;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
        }
    }
}
