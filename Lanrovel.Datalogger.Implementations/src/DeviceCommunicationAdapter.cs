/*
 * Reads parameter values from a device and writes them into the caller's parameter objects,
 * returning a status for one call or for each parameter. The device is resolved from its identity
 * through the session. Each parameter is then looked up as a code parameter or as an index
 * parameter, depending on its IsCodeParameter flag. ReadParameter reads one value through the
 * matching parameter manager. ReadParameters sends all parameters through the communication
 * service in one batch: it creates item definitions, adds them to the connection's channel, reads
 * them, and removes them again. Both reads hold the same lock, so they never run at the same time
 * on one instance. The four service properties are resolved on first use and shared by both reads.
 */
namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Lanrovel.Datalogger.Contracts.Adapters;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Datalogger.Implementations.Properties;
    using Lanrovel.Datalogger.Implementations.Utilities;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Communication;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterFileManager;
    using Lanrovel.Services.ParameterMenu;
    using IParameter = Lanrovel.Datalogger.Contracts.Model.DomainModel.IParameter;

    /// <summary>
    /// Device Communication Adapter Component.
    /// </summary>
    internal class DeviceCommunicationAdapter : Adapter, IDeviceCommunicationAdapter
    {
        /// <summary>
        /// code parameter manager service .
        /// </summary>
        private ICodeParameterManager codeParameterManager;

        /// <summary>
        /// index parameter manager service.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// communication service.
        /// </summary>
        private ICommunication communication;

        /// <summary>
        /// Connection manager service.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// Parameter Read Lock.
        /// </summary>
        private object parameterReadLock = new object();

        /// <summary>
        /// Gets or sets Code Parameter Manager Service.
        /// </summary>
        public ICodeParameterManager CodeParameterManager
        {
            get
            {
                // The service is looked up only while the field is null. A value assigned through
                // the setter is returned as is, and assigning null makes the next read look the
                // service up again.
                if (this.codeParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                    this.codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
                }

                return this.codeParameterManager;
            }

            set
            {
                this.codeParameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets Index Parameter Manager Service.
        /// </summary>
        public IIndexParameterManager IndexParameterManager
        {
            get
            {
                // Uses the same lazy lookup as CodeParameterManager, so a manager set from outside
                // replaces the one from SystemManager.
                if (this.indexParameterManager == null)
                {
                    SystemManager.InjectServices(this);
                    this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
                }

                return this.indexParameterManager;
            }

            set
            {
                this.indexParameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets Communication Service.
        /// </summary>
        public ICommunication Communication
        {
            get
            {
                if (this.communication == null)
                {
                    SystemManager.InjectServices(this);
                    this.communication = SystemManager.GetService<ICommunication>();
                }

                return this.communication;
            }

            set
            {
                this.communication = value;
            }
        }

        /// <summary>
        /// Gets or sets Connection Manager Service.
        /// </summary>
        /// <value>
        /// The connection manager.
        /// </value>
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                    this.connectionManager = SystemManager.GetService<IConnectionManager>();
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }

        /// <summary>
        /// Read a single parameter.
        /// </summary>
        /// <param name="deviceDisplayName">Name of the device to use for device communication.</param>
        /// <param name="deviceId">Id of the device to use for device communication.</param>
        /// <param name="deviceReferenceId">The device reference id.</param>
        /// <param name="parameter">Parameter to be read.</param>
        /// <returns>
        /// contains list of retrieved parameter values for which no error occurred.
        /// </returns>
        public ErrorInfo ReadParameter(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, IParameter parameter)
        {
            // Shares parameterReadLock with ReadParameters, so a single read waits while a batch
            // read on this instance is in progress, and the other way round.
            lock (this.parameterReadLock)
            {
                ErrorInfo errorInfo = ErrorInfo.NoError;
                IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceReferenceId, false);
                // A device that cannot be resolved ends the read with code 12 before the parameter
                // is looked at.
                if (device == null)
                {
                    if (device == null)
                    {
                        errorInfo.ErrorCode = 12;
                        errorInfo.ErrorMessage = Strings.InvalidParameter;
                        return errorInfo;
                    }
                }

                // A null parameter is also reported as code 12. Every later failure uses code 14.
                if (parameter == null)
                {
                    errorInfo.ErrorCode = 12;
                    errorInfo.ErrorMessage = Strings.InvalidParameter;
                    return errorInfo;
                }

                try
                {
                    ICodeParameter codeParameter = null;
                    IIndexParameter indexParameter = null;
                    // IsCodeParameter selects both the lookup here and the manager that performs
                    // the read below. The input's Code and SubCode go to whichever lookup runs.
                    if (parameter.IsCodeParameter)
                    {
                        codeParameter = this.CodeParameterManager.GetCodeParameter(device, parameter.Code, parameter.SubCode);
                        // A parameter the device does not provide is reported as code 14, not 12.
                        if (codeParameter == null)
                        {
                            errorInfo.ErrorCode = 14;
                            errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                            return errorInfo;
                        }
                    }
                    else
                    {
                        indexParameter = this.IndexParameterManager.GetIndexParameter(device, parameter.Code, parameter.SubCode);
                        if (indexParameter == null)
                        {
                            errorInfo.ErrorCode = 14;
                            errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                            return errorInfo;
                        }
                    }

                    // The timestamp is taken before the device read starts, so the stored
                    // Timestamp marks when the read was requested, not when it finished.
                    DateTime recordTimestamp = DateTime.Now;
                    IParameterResult result = null;

                    if (parameter.IsCodeParameter)
                    {
                        result = this.CodeParameterManager.Read(codeParameter);
                    }
                    else
                    {
                        result = this.IndexParameterManager.Read(indexParameter);
                    }

                    if (result == null)
                    {
                        errorInfo.ErrorCode = 14;
                        errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                        return errorInfo;
                    }

                    // A device-side error is the only failure here that shows a modal box, owned
                    // by the host tool's parent form. Its text is the error message, a spaced
                    // colon, and then result.Error.ToString().
                    if (result.HasError)
                    {
                        errorInfo.ErrorCode = 14;
                        errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                        string messageBoxText = string.Format(CultureInfo.InvariantCulture, "{0} : {1}", errorInfo.ErrorMessage, result.Error.ToString());
                        System.Windows.Forms.MessageBox.Show(this.Session.GetAdapter<IHostToolAdapter>().ParentForm, messageBoxText, Strings.ReadError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return errorInfo;
                    }

                    // The value is copied only when the data source is not Online and both
                    // ParameterValue and its Value are present. Otherwise code 14 is returned and
                    // the parameter is left unchanged.
                    if (result.DataSource == ParameterValueDataSource.Online || result.ParameterValue == null || result.ParameterValue.Value == null)
                    {
                        errorInfo.ErrorCode = 14;
                        errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                        return errorInfo;
                    }

                    // Value and Timestamp are written straight into the caller's parameter object.
                    // Success is signalled by returning the ErrorInfo.NoError status unchanged.
                    parameter.Value = result.ParameterValue.Value;
                    parameter.Timestamp = recordTimestamp;
                }
                catch (Exception)
                {
                    // Any exception from the lookup, the read or the message box becomes code 14
                    // instead of propagating.
                    errorInfo.ErrorCode = 14;
                    errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                }

                return errorInfo;
            }
        }

        /// <summary>
        /// Read a parameter list.
        /// </summary>
        /// <param name="deviceDisplayName">Name of the device to use for device communication.</param>
        /// <param name="deviceId">Id of the device to use for device communication.</param>
        /// <param name="deviceReferenceId">The Device Reference Id corresponding to the device.</param>
        /// <param name="parameters">Collection of Parameters to be read.</param>
        /// <returns>
        /// contains list of retrieved parameter values for which no error occurred.
        /// </returns>
        public Dictionary<IParameter, ErrorInfo> ReadParameters(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, System.Collections.ObjectModel.ReadOnlyCollection<IParameter> parameters)
        {
            // These two collections map each created item definition back to its input parameter
            // and keep the definitions in creation order for AddItems. They are created outside
            // the lock but filled only inside it.
            Dictionary<IItemDefinition, IParameter> itemDefinitionDictionary = new Dictionary<IItemDefinition, IParameter>();
            List<IItemDefinition> itemDefinitions = new List<IItemDefinition>();
            lock (this.parameterReadLock)
            {
                // Holds one status per input parameter. This dictionary is returned on every path,
                // including after an exception.
                Dictionary<IParameter, ErrorInfo> readParameterStatus = new Dictionary<IParameter, ErrorInfo>();
                IDevice device = Utility.GetDeviceFromDeviceIdentity(this.Session, deviceReferenceId, false);
                if (parameters != null)
                {
                    // Seeding happens before any check and outside the try, so a parameter listed
                    // twice makes Dictionary.Add throw ArgumentException, and that exception
                    // reaches the caller.
                    foreach (IParameter param in parameters)
                    {
                        readParameterStatus.Add(param, ErrorInfo.NoError);
                    }
                }

                // With no device, every seeded entry gets code 12 and nothing is read.
                if (device == null)
                {
                    if (device == null)
                    {
                        foreach (ErrorInfo errorInfo in readParameterStatus.Values)
                        {
                            errorInfo.ErrorCode = 12;
                            errorInfo.ErrorMessage = Strings.InvalidParameter;
                        }

                        return readParameterStatus;
                    }
                }

                // A null collection leaves the status dictionary empty, so an empty dictionary is
                // returned.
                if (parameters == null)
                {
                    foreach (ErrorInfo errorInfo in readParameterStatus.Values)
                    {
                        errorInfo.ErrorCode = 12;
                        errorInfo.ErrorMessage = Strings.InvalidParameter;
                    }

                    return readParameterStatus;
                }

                try
                {
                    // One connection for the device supplies the item definitions and the channel
                    // used by AddItems, Read and RemoveItems.
                    IConnection connection = this.ConnectionManager.GetConnection(device);

                    Dictionary<IParameter, bool> isAnyValueRead = new Dictionary<IParameter, bool>();

                    foreach (IParameter parameter in parameters)
                    {
                        ICodeParameter codeParameter = null;
                        IIndexParameter indexParameter = null;

                        // The device's full name is recorded on the entry before the lookup, so
                        // entries that fail the lookup still carry it.
                        readParameterStatus[parameter].DeviceName = Utility.GetDeviceFullName(device);
                        if (parameter.IsCodeParameter)
                        {
                            // A parameter the device does not provide is marked 14 and skipped. It
                            // gets no item definition and no isAnyValueRead entry, so the final
                            // pass leaves it alone.
                            codeParameter = this.CodeParameterManager.GetCodeParameter(device, parameter.Code, parameter.SubCode);
                            if (codeParameter == null)
                            {
                                readParameterStatus[parameter].ErrorCode = 14;
                                readParameterStatus[parameter].ErrorMessage = Strings.ErrorInReadingParameter;
                                continue;
                            }

                            // The definition is built from the looked-up code parameter's Code,
                            // SubCode and ItemDataType, and it is registered with its input
                            // parameter in both collections.
                            IResult<IConnection, IItemDefinition> codeParamDefnResult = this.Communication.CreateItemDefinitionByCode(connection, codeParameter.Code, codeParameter.SubCode, codeParameter.ItemDataType);
                            itemDefinitionDictionary.Add(codeParamDefnResult.ResultObject, parameter);
                            itemDefinitions.Add(codeParamDefnResult.ResultObject);
                            isAnyValueRead[parameter] = false;
                        }
                        else
                        {
                            indexParameter = this.IndexParameterManager.GetIndexParameter(device, parameter.Code, parameter.SubCode);
                            if (indexParameter == null)
                            {
                                readParameterStatus[parameter].ErrorCode = 14;
                                readParameterStatus[parameter].ErrorMessage = Strings.ErrorInReadingParameter;
                                continue;
                            }

                            // Index parameters are addressed by the Index and SubIndex of the
                            // looked-up parameter, not by the input's Code and SubCode.
                            IResult<IConnection, IItemDefinition> indexParamDefnResult = this.Communication.CreateItemDefinitionByIndex(connection, indexParameter.Index, indexParameter.SubIndex, indexParameter.ItemDataType);
                            itemDefinitionDictionary.Add(indexParamDefnResult.ResultObject, parameter);
                            itemDefinitions.Add(indexParamDefnResult.ResultObject);
                            isAnyValueRead[parameter] = false;
                        }

                        // Only parameters that reach this line are queued for reading, and their
                        // entry is replaced with ErrorInfo.NoError.
                        readParameterStatus[parameter] = ErrorInfo.NoError;
                    }

                    IEnumerable<IItemDefinition> itemDefinitionCollection = itemDefinitions;
                    // All definitions are added to the channel in one call, and the resulting
                    // items are then read in one call.
                    ReadOnlyCollection<IResult<IItemDefinition, IItem>> itemDefinitionsResult = this.Communication.AddItems(connection.Channel, itemDefinitionCollection);

                    List<IItem> items = new List<IItem>();

                    foreach (IResult<IItemDefinition, IItem> result in itemDefinitionsResult)
                    {
                        items.Add(result.ResultObject);
                    }

                    IEnumerable<IItem> itemCollection = items;
                    ReadOnlyCollection<IResult<IItem, object>> readParameterResults = this.Communication.Read(connection.Channel, itemCollection);

                    List<IParameterValue> parameterValues = new List<IParameterValue>();
                    List<Lanrovel.Model.Parameter.IParameter> validParameters = new List<Lanrovel.Model.Parameter.IParameter>();
                    List<IParameter> validInputParameters = new List<IParameter>();
                    // Read results are matched to items by reference: each result's ContextObject
                    // is compared with every added item, and the matching item's definition leads
                    // back to the input through itemDefinitionDictionary. With 3 results and 3
                    // items this makes 9 comparisons.
                    if (readParameterResults != null)
                    {
                        foreach (IResult<IItem, object> parameterValueResult in readParameterResults)
                        {
                            foreach (IResult<IItemDefinition, IItem> itemDefinition in itemDefinitionsResult)
                            {
                                if (parameterValueResult.ContextObject == itemDefinition.ResultObject)
                                {
                                    IParameter deviceParameter = itemDefinitionDictionary[itemDefinition.ContextObject];
                                    if (deviceParameter.IsCodeParameter)
                                    {
                                        // The code parameter is looked up again to get its
                                        // ValueDataType. If the lookup now returns null, the value
                                        // is dropped and the input later falls to code 14.
                                        ICodeParameter innerCodeParameter = this.CodeParameterManager.GetCodeParameter(device, deviceParameter.Code, deviceParameter.SubCode);
                                        if (innerCodeParameter != null)
                                        {
                                            // Convert.ChangeType turns the raw device value into
                                            // the parameter's value type using invariant culture;
                                            // for example, an Int32 5 becomes a Double 5.0. A
                                            // value that cannot be converted throws, and the catch
                                            // below then sets code 14 on every entry.
                                            object value = Convert.ChangeType(parameterValueResult.ResultObject, innerCodeParameter.ValueDataType, CultureInfo.InvariantCulture);
                                            // The parameter value, its model parameter and the
                                            // input parameter are appended together, which keeps
                                            // the three lists aligned by position.
                                            IParameterValue parameterValue = this.codeParameterManager.CreateParameterValue(innerCodeParameter, null, value);
                                            parameterValues.Add(parameterValue);
                                            validParameters.Add(parameterValue.Parameter);
                                            validInputParameters.Add(deviceParameter);
                                        }
                                    }
                                    else
                                    {
                                        IIndexParameter innerIndexParameter = this.IndexParameterManager.GetIndexParameter(device, deviceParameter.Code, deviceParameter.SubCode);
                                        if (innerIndexParameter != null)
                                        {
                                            // Index parameters use the same conversion, and a
                                            // failed conversion likewise marks every entry 14.
                                            object value = Convert.ChangeType(parameterValueResult.ResultObject, innerIndexParameter.ValueDataType, CultureInfo.InvariantCulture);
                                            IParameterValue parameterValue = this.indexParameterManager.CreateParameterValue(innerIndexParameter, null, value);
                                            parameterValues.Add(parameterValue);
                                            validParameters.Add(parameterValue.Parameter);
                                            validInputParameters.Add(deviceParameter);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When Read returns null, every queued parameter gets code 13. Parameters
                        // skipped earlier keep code 14.
                        foreach (KeyValuePair<IItemDefinition, IParameter> kvpairs in itemDefinitionDictionary)
                        {
                            readParameterStatus[kvpairs.Value].ErrorCode = 13;
                            readParameterStatus[kvpairs.Value].ErrorMessage = Strings.ErrorInReadingParameter;
                        }
                    }

                    // The items are removed from the channel before any value reaches the inputs.
                    // The timestamp is taken after removal, so all parameters of one batch share
                    // the same timestamp.
                    this.Communication.RemoveItems(connection.Channel, itemCollection);
                    DateTime recordTimestamp = DateTime.Now;
                    if (readParameterResults != null)
                    {
                        // The index advances for every value, so each value is paired with the
                        // input at the same position.
                        int i = 0;
                        foreach (IParameterValue parameterValue in parameterValues)
                        {
                            // A value without a model parameter leaves its input's status
                            // unchanged.
                            if (parameterValue.Parameter != null)
                            {
                                // A null converted value marks the input with code 18 and leaves
                                // its Value and Timestamp unchanged.
                                if (parameterValue.Value == null)
                                {
                                    readParameterStatus[validInputParameters[i]].ErrorCode = 18;
                                    readParameterStatus[validInputParameters[i]].ErrorMessage = Strings.ErrorInReadingParameter;
                                    StringBuilder messageBoxText = new StringBuilder();
                                    messageBoxText.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}:{1} - {2}, {3}: {4}", Strings.Device, Utility.GetDeviceFullName(device), Convert.ToString(parameterValue.Parameter, CultureSettings.RegionalSettings), Strings.Error, string.Empty));
                                }
                                else
                                {
                                    // Only the first non-null value paired with an input is
                                    // stored. Any later value for the same input is ignored.
                                    if (!isAnyValueRead[validInputParameters[i]])
                                    {
                                        validInputParameters[i].Value = parameterValue.Value;
                                        validInputParameters[i].Timestamp = recordTimestamp;
                                        isAnyValueRead[validInputParameters[i]] = true;
                                    }
                                }
                            }

                            i++;
                        }

                        // Any queued parameter that got no value is marked 14. This pass runs only
                        // when the read returned results; otherwise the entries keep the status
                        // they already have.
                        foreach (IParameter param in isAnyValueRead.Keys)
                        {
                            if (!isAnyValueRead[param])
                            {
                                readParameterStatus[param].ErrorCode = 14;
                                readParameterStatus[param].ErrorMessage = Strings.ErrorInReadingParameter;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception inside the try overwrites every entry with code 14, including
                    // entries already marked otherwise. Values already written to inputs are not
                    // reverted.
                    foreach (ErrorInfo errorInfo in readParameterStatus.Values)
                    {
                        errorInfo.ErrorCode = 14;
                        errorInfo.ErrorMessage = Strings.ErrorInReadingParameter;
                    }
                }

                // The dictionary is keyed by the caller's own parameter objects, so a status is
                // looked up with the same instances that were passed in.
                return readParameterStatus;
            }
        }

        /// <summary>
        /// Sets the parameters offline. Has no effect for this host.
        /// </summary>
        /// <param name="deviceDisplayName">Name of the device to use for device communication.</param>
        /// <param name="deviceId">Id of the device to use for device communication.</param>
        /// <param name="deviceReferenceId">The Device Reference Id corresponding to the device.</param>
        /// <param name="parameters">Collection of Parameters to be read.</param>
        public void SetParametersOffline(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, System.Collections.ObjectModel.ReadOnlyCollection<IParameter> parameters)
        {
        }
    }
}
