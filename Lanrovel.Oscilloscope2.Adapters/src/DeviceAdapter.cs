/*
 * Adapts one device object from the device model to the oscilloscope's device-adapter contract. It
 * reads and writes parameters, builds signal source collections and their menus, transfers files
 * and reports identity and connection data. Almost every operation looks up a service from
 * SystemManager on each call and passes it the device held in ContextObject. The instance holds a
 * queue of pending parameter writes and a subscription to connection-state changes. The
 * constructor creates that subscription and Cleanup removes it, so a caller should call Cleanup
 * once it is done with the adapter. A second device linked to this one supplies application data
 * through a temporary saved file.
 */
namespace Lanrovel.Oscilloscope2.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    using Model.Communication;
    using Model.Device;
    using Model.DeviceApplication;
    using Model.GciManager;
    using Model.Parameter;
    using Model.ParameterMenu;
    using Model.ProjectManager;

    using Contracts;
    using Contracts.Adapter;
    using Contracts.Exceptions;
    using CommunicationException = Lanrovel.Oscilloscope2.Contracts.Exceptions.CommunicationException;
    using Contracts.Model.Data;
    using Contracts.Model.Device;
    using Contracts.Model.Oscillogram;
    using Contracts.View;

    using Engineering;

    using Gui.FunctionExtensions;

    using FunctionStrategies.Device;

    using ElviLia;
    using Services.Action;
    using Services.ApplicationLogic;
    using Services.ConnectionManager;
    using Services.DeviceApplication;
    using Services.Device;
    using Services.GciManager;
    using Services.Parameter;
    using Services.ParameterMenu;
    using Services.WriteAccessProtection;

    /// <summary>
    /// Everything here acts on ContextObject, which must be an IDevice or null, because the private
    /// Device property casts it directly.
    /// </summary>
    internal sealed class DeviceAdapter : ILinkableOfflineDeviceAdapter
    {
        #region Fields

        /// <summary>
        /// Static, so the lazily fetched description manager is shared by every adapter instance
        /// once any of them first reads DescriptionManager.
        /// </summary>
        private static IDescriptionManager descriptionManager;

        /// <summary>
        /// Supplies number creation, number sets, the model factory and frame services. Cleanup
        /// sets it to null.
        /// </summary>
        private IToolBase _toolBase;

        private IConnectionManager _connectionManager;

        /// <summary>
        /// Backing field for the lazily created GciManager property. It stays null until the first
        /// file operation.
        /// </summary>
        private IGciManager _myGciManager;

        /// <summary>
        /// Queue of parameter values collected while IsParameterBlockWritingActive is true.
        /// CommitWritingParameterValues sends it in one Write call and Cleanup drops it without
        /// sending.
        /// </summary>
        private readonly List<IParameterValue> _parameterValues = new List<IParameterValue>();

        /// <summary>
        /// Fetched once when the instance is created. It may be null, which is why
        /// GetSignalSourceCollection calls it with a null-conditional.
        /// </summary>
        private readonly IParameterMenu parameterMenu = SystemManager.GetService<IParameterMenu>();

        #endregion

        #region Properties and Events

        /// <summary>
        /// Gets the device adapter context object. The context object is a device object (Device).
        /// </summary>
        public object ContextObject { get; private set; }

        /// <summary>
        /// Device description manager service.
        /// </summary>
        public IDescriptionManager DescriptionManager => descriptionManager 
            ?? (descriptionManager = SystemManager.GetService<IDescriptionManager>());

        /// <summary>
        /// Connection state
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                // With no device, for example after Cleanup has set ContextObject to null, Offline
                // is returned before the connection manager, which may also be null by then, is
                // used.
                if (Device == null)
                {
                    return ConnectionState.Offline;
                }

                // Maps the connection manager's own enum onto the contract's enum of the same
                // names, one value at a time.
                switch (_connectionManager.GetConnectionState(Device))
                {
                    case Model.ConnectionManager.ConnectionState.Online:
                        return ConnectionState.Online;
                    case Model.ConnectionManager.ConnectionState.Offline:
                        return ConnectionState.Offline;
                    case Model.ConnectionManager.ConnectionState.Unknown:
                        return ConnectionState.Unknown;
                }

                // Any model value outside the three mapped cases falls back to Unknown.
                return ConnectionState.Unknown;
            }
        }


        /// <summary>
        /// Device connection changed event.
        /// </summary>
        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Set to true if writing of parameter values should be done in activated block mode.
        /// </summary>
        public bool IsParameterBlockWritingActive { get; set; }

        #endregion

        #region Initialization

        /// <summary>
        /// The device object becomes ContextObject as is. Block writing starts off, so writes go
        /// straight to the device until a caller enables it.
        /// </summary>
        public DeviceAdapter(IToolBase toolBase, object deviceObject)
        {
            _toolBase = toolBase;
            IsParameterBlockWritingActive = false;

            ContextObject = deviceObject;

            _connectionManager = SystemManager.GetService<IConnectionManager>();
            // The handler filters events by device, so the adapter only forwards changes for its
            // own device. Cleanup removes this subscription again.
            _connectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
        }

        /// <summary>
        /// Cleans up the adapter.
        /// </summary>
        public void Cleanup()
        {
            // Unsubscribes before the connection manager reference is set to null, because the
            // manager is needed for the unsubscribe.
            _connectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            _parameterValues.Clear();

            _toolBase = null;
            _connectionManager = null;
            ContextObject = null;
        }

        #endregion

        /// <summary>
        /// Returns the firmware version of the device.
        /// </summary>
        /// <returns>Firmware version.</returns>
        public Version FirmwareVersion()
        {
            return GetVersion(Device);
        }

        #region Write Parameter Values

        /// <summary>
        /// Sends the parameter blocked value writing command to device if block mode is activated (IsParameterBlockWritingActive).
        /// </summary>
        public void CommitWritingParameterValues()
        {
            // An empty queue returns at once, so the parameter manager is not looked up or called.
            if (_parameterValues.Count == 0)
            {
                return;
            }

            try
            {
                var parameterManager = SystemManager.GetService<IParameterManager>();
                if (parameterManager == null)
                {
                    throw new CommunicationException("Parameter manager is not available.");
                }

                // All queued values go to the parameter manager in one call.
                parameterManager.Write(_parameterValues);

                // The queue is cleared only after Write returns. If Write throws, the values stay
                // queued and a later commit sends them again.
                _parameterValues.Clear();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Write a parameter value.
        /// All change callbacks are called only for succesful writed values.
        /// General communication or connection problems are reported with CommunicationException.
        /// </summary>
        /// <param name="parameterAddress">Root address of parameter.</param>
        /// <param name="value">Parameter value.</param>
        /// <exception cref="CommunicationException">Thrown if communication problem exists.</exception>
        /// <exception cref="ParameterCommunicationException">Thrown if parameter specific communication problem exists.</exception>
        public void WriteParameterValue(IAddress parameterAddress, INumber value)
        {
            // A null address or a null value is ignored without error, unlike the read methods,
            // which throw on a null address.
            if (parameterAddress == null)
            {
                return;
            }

            if (value == null)
            {
                return;
            }

            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                throw new CommunicationException("Parameter manager is not available.");
            }

            // Index addresses become an IndexId and code addresses a CodeId. Any other address
            // kind gives null and is reported as an unknown address type.
            ParameterId parameterId = GetParameterId(parameterAddress);
            if (parameterId == null)
            {
                throw new ParameterCommunicationException("Unknown parameter address type.", parameterAddress);
            }
            // A parameter manager is used to resolve the parameter for this device. The read
            // methods instead use the code or index parameter managers.
            IParameter deviceParameter = parameterManager.GetParameter(Device, parameterId);
            if (deviceParameter == null)
            {
                throw new ParameterCommunicationException(string.Format("Device parameter {0} unknown.", parameterAddress.AsText()), parameterAddress);
            }

            // The engineering value is passed and the raw value is left null.
            // WriteParameterRawValue does the reverse.
            IParameterValue parameterValue = parameterManager.CreateParameterValue(deviceParameter, value.Value, null);
            if (parameterValue == null)
            {
                throw new ParameterCommunicationException(string.Format("Parameter {0} value can not be created with given number value of type {1}.", parameterAddress.AsText(), value.NumberSet), parameterAddress);
            }

            
            // In block mode the value is only queued, so device errors appear later from
            // CommitWritingParameterValues and not here.
            if (IsParameterBlockWritingActive)
            {
                _parameterValues.Add(parameterValue);
            }
            else
            {
                // A direct write reports its failure through the result's HasError flag, which is
                // turned into a ParameterCommunicationException that carries the address.
                IParameterResult parameterResult = parameterManager.Write(parameterValue);
                if (parameterResult.HasError)
                {
                    throw new ParameterCommunicationException(string.Format("Parameter {0} write error: {1}", parameterAddress.AsText(), parameterResult.Error), parameterAddress);
                }
            }
        }

        /// <summary>
        /// Write a parameter raw device value.
        /// All change callbacks are called only for succesful writed values.
        /// General communication or connection problems are reported with CommunicationException.
        /// </summary>
        /// <param name="parameterAddress">Root address of parameter.</param>
        /// <param name="rawValue">Parameter raw device value.</param>
        /// <exception cref="CommunicationException">Thrown if communication problem exists.</exception>
        /// <exception cref="ParameterCommunicationException">Thrown if parameter specific communication problem exists.</exception>
        public void WriteParameterRawValue(IAddress parameterAddress, INumber rawValue)
        {
            // Same flow as WriteParameterValue. The only difference is that the number goes into
            // the raw device value slot when the parameter value is created.
            if (parameterAddress == null)
            {
                return;
            }

            if (rawValue == null)
            {
                return;
            }

            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                throw new CommunicationException("Parameter manager is not available.");
            }

            ParameterId parameterId = GetParameterId(parameterAddress);
            if (parameterId == null)
            {
                throw new ParameterCommunicationException("Unknown parameter address type.", parameterAddress);
            }
            IParameter deviceParameter = parameterManager.GetParameter(Device, parameterId);
            if (deviceParameter == null)
            {
                throw new ParameterCommunicationException(string.Format("Device parameter {0} unknown.", parameterAddress.AsText()), parameterAddress);
            }

            // The engineering value is null here and the raw device value is set from rawValue.
            IParameterValue parameterValue = parameterManager.CreateParameterValue(deviceParameter, null, rawValue.Value);
            if (parameterValue == null)
            {
                throw new ParameterCommunicationException(string.Format("Parameter {0} raw value can not be created with given number value of type {1}.", parameterAddress.AsText(), rawValue.NumberSet), parameterAddress);
            }

            // Queued raw values share one list with engineering values and are committed together
            // in the order they were added.
            if (IsParameterBlockWritingActive)
            {
                _parameterValues.Add(parameterValue);
            }
            else
            {
                IParameterResult parameterResult = parameterManager.Write(parameterValue);
                if (parameterResult.HasError)
                {
                    throw new ParameterCommunicationException(string.Format("Parameter {0} write error: {1}", parameterAddress.AsText(), parameterResult.Error), parameterAddress);
                }
            }
        }
        #endregion

        #region Read Parameters

        /// <summary>
        /// Returns the parameter value.
        /// General communication or connection problems are reported with CommunicationException.
        /// </summary>
        /// <param name="parameterAddress">Root address of parameter.</param>
        /// <returns>Parameter number value.</returns>
        /// <exception cref="CommunicationException">Thrown if communication problem exists.</exception>
        /// <exception cref="ParameterCommunicationException">Thrown if parameter specific communication problem exists.</exception>
        public INumber ReadParameterValue(IAddress parameterAddress)
        {
            // This check sits outside the try block, so the ArgumentNullException reaches the
            // caller as is and is not wrapped.
            if (parameterAddress == null)
            {
                throw new ArgumentNullException("parameterAddress", "Parameter address is not defined.");
            }

            try
            {
                if (Device == null)
                {
                    throw new CommunicationException("Device is not defined.");
                }

                IParameter parameter = null;
                // A code address is tried before an index address. Any other address kind leaves
                // parameter null.
                var codeParameterAddress = parameterAddress as ICodeAddress;
                if (codeParameterAddress != null)
                {
                    parameter = SystemManager.GetService<ICodeParameterManager>().GetCodeParameter(Device, codeParameterAddress.Code, codeParameterAddress.SubCode);
                }
                else
                {
                    var indexParameterAddress = parameterAddress as IIndexAddress;
                    if (indexParameterAddress != null)
                    {
                        parameter = SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(Device, indexParameterAddress.Index, indexParameterAddress.SubIndex);
                    }
                }

                if (parameter == null)
                {
                    throw new ParameterCommunicationException("Address type is not supported.", parameterAddress);
                }

                // A null result or any non-null Error is treated as failure. No partial value is
                // returned.
                IParameterResult result = SystemManager.GetService<IParameterManager>().Read(parameter);
                if (result == null || result.Error != null)
                {
                    throw new ParameterCommunicationException("Parameter access or communication error.", parameterAddress);
                }

                // Returns the engineering value. ReadParameterRawValue returns the DeviceValue of
                // the same result instead.
                return _toolBase.CreateNumber(result.ParameterValue.Value);
            }
            catch (Exception e)
            {
                // Exceptions that are not CommunicationException, or derived from it, are wrapped
                // with the original as the inner exception. CommunicationException instances are
                // rethrown unchanged.
                if (!(e is CommunicationException))
                {
                    throw new CommunicationException("Reading parameter failed", e);
                }
                
                throw;
            }
        }

        /// <summary>
        /// Returns the device parameter raw value.
        /// General communication or connection problems are reported with CommunicationException.
        /// </summary>
        /// <param name="parameterAddress">Root address of parameter.</param>
        /// <returns>Parameter number value.</returns>
        /// <exception cref="CommunicationException">Thrown if communication problem exists.</exception>
        /// <exception cref="ParameterCommunicationException">Thrown if parameter specific communication problem exists.</exception>
        public INumber ReadParameterRawValue(IAddress parameterAddress)
        {
            if (parameterAddress == null)
            {
                throw new ArgumentNullException("parameterAddress", "Parameter address is not defined.");
            }

            try
            {
                if (Device == null)
                {
                    throw new CommunicationException("Device is not defined.");
                }

                IParameter parameter = null;
                var codeParameterAddress = parameterAddress as ICodeAddress;
                if (codeParameterAddress != null)
                {
                    parameter = SystemManager.GetService<ICodeParameterManager>().GetCodeParameter(Device, codeParameterAddress.Code, codeParameterAddress.SubCode);
                }
                else
                {
                    var indexParameterAddress = parameterAddress as IIndexAddress;
                    if (indexParameterAddress != null)
                    {
                        parameter = SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(Device, indexParameterAddress.Index, indexParameterAddress.SubIndex);
                    }
                }

                if (parameter == null)
                {
                    throw new ParameterCommunicationException("Address type is not supported.", parameterAddress);
                }

                IParameterResult result = SystemManager.GetService<IParameterManager>().Read(parameter);
                if (result == null || result.Error != null)
                {
                    throw new ParameterCommunicationException("Parameter access or communication error.", parameterAddress);
                }

                // Same lookup and error handling as ReadParameterValue, but the number is built
                // from the raw device value.
                return _toolBase.CreateNumber(result.ParameterValue.DeviceValue);
            }
            catch (Exception e)
            {
                if (!(e is CommunicationException))
                {
                    throw new CommunicationException("Reading parameter failed", e);
                }

                throw;
            }
        }


        /// <summary>
        /// Checks if device has a certain parameter.
        /// </summary>
        /// <param name="parameterAddress">Address of device parameter.</param>
        /// <returns></returns>
        public bool HasParameter(IAddress parameterAddress)
        {
            try
            {
                // Existence is tested by doing a real read, so an offline device or a
                // communication error also makes the answer false.
                if (ReadParameterValue(parameterAddress) == null)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Every exception, including ArgumentNullException for a null address, is turned
                // into false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets a value of a description property.
        /// </summary>
        /// <param name="propertyName">Name of the property, that shall be read from the description file.</param>
        /// <returns>Number with read property value. null in case of error or in case of non existing properties.</returns>
        public INumber GetDescriptionPropertyValue(string propertyName)
        {
            try
            {
                // Only two property names are recognised. Any other name falls through and returns
                // null.
                if (propertyName == "i950.MaximumOfRecordingValuesCount")
                {
                    // The value comes from the upper limit of the parameter's linear-value option.
                    // If the parameter is missing or its option is not linear, nothing is returned
                    // here and the method ends with null.
                    var parameter = SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(Device, 0x2606, 0);
                    var linearValue = parameter?.Option as ILinearValue;
                    if (linearValue != null)
                    {
                        return _toolBase.CreateNumber(linearValue.HighLimit.Value);
                    }
                }
                else if (propertyName == "i550.DefaultOfBufferMaxPosition")
                {
                    var parameter = SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(Device, 0x2618, 0x1d);
                    // If the parameter or its default value is missing, the fixed fallback 0x3200
                    // is used. For this property the result is therefore never null unless an
                    // exception is thrown.
                    return _toolBase.CreateNumber(parameter?.DefaultValue?.Value ?? 0x3200);
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Returns the signal source collection for a device oscillogram.
        /// </summary>
        /// <param name="name">name of the signal source collection.</param>
        /// <returns>Signal source collection or null, if it does not exist.</returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name)
        {
            // Filled by one of the two branches below. An unknown name, or an exception in the
            // outer block, still gives a collection, possibly empty, with the name as passed.
            var signalSources = new List<ISignalSource>();
            try
            {
                // "DeviceParameters" takes only the parameters that the device description lists
                // in the "Oscilloscope.RecordableObjects" group. "AllDeviceParameters" takes every
                // parameter the index parameter manager knows for the device.
                if (name == "DeviceParameters")
                {
                    var deviceDescriptionManager = SystemManager.GetService<IDescriptionManager>();
                    var parameterDescriptionMediator = SystemManager.GetService<IParameterDescriptionMediator>();
                    var deviceDescription = deviceDescriptionManager.GetDescription(Device);
                    // Group members that are not IndexId are skipped in the loop, because signal
                    // sources here are addressed only by index and subindex.
                    var parameterIds = parameterDescriptionMediator.GetParameterGroupMemberIds(deviceDescription, "Oscilloscope.RecordableObjects");

                    foreach (var parameterId in parameterIds)
                    {
                        var indexId = parameterId as IndexId;
                        if (indexId == null)
                        {
                            continue;
                        }

                        // Each parameter has its own try block, so one parameter that fails is
                        // skipped without stopping the others.
                        try
                        {
                            var indexParameter = SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(Device, indexId.Index, indexId.SubIndex);
                            var parameterName = indexParameter.FullName;
                            var parameterUnit = indexParameter.Unit;
                            // Parameters whose data type has no number set mapping, such as
                            // strings, are left out entirely.
                            var parameterNumberSet = GetParameterNumberSet(indexParameter.ItemDataType);
                            if (parameterNumberSet == null)
                            {
                                continue;
                            }

                            var linearValue = indexParameter.Option as ILinearValue;
                            // Scaling is skipped when numerator equals denominator, since the
                            // factor would be 1. For example, a set minimum of -32768 with
                            // numerator 1, denominator 10 and one decimal digit gives -3276.8.
                            var minValue = (linearValue != null) && (linearValue.Numerator != linearValue.Denominator)
                                ? CalculateScaledValue(parameterNumberSet.MinValue.ToDouble(), linearValue)
                                : parameterNumberSet.MinValue.ToDouble();
                            var maxValue = (linearValue != null) && (linearValue.Numerator != linearValue.Denominator)
                                ? CalculateScaledValue(parameterNumberSet.MaxValue.ToDouble(), linearValue)
                                : parameterNumberSet.MaxValue.ToDouble();

                            // This index address identifies the parameter as a whole. For bit
                            // fields the variable is later reused for each bit's address.
                            var address = _toolBase.ModelFactory.CreateAddress<IIndexAddress>(indexId.Index, indexId.SubIndex);

                            // A bit-field option expands into one parent source plus one member
                            // source per bit, but only when the tool base enables bit-field
                            // parameters. Otherwise a single scalable source is made.
                            var bitField = indexParameter.Option as IBitField;

                            // Add all bit field information if desired for IO view.
                            if (_toolBase.IsBitFieldParameterActive && bitField != null)
                            {
                                // The parent source keeps the parameter's own number set, scaled
                                // range and unit.
                                var bitFieldSource = _toolBase.ModelFactory.CreateSignalSource<IBitFieldSignalSource>(parameterName, parameterNumberSet, address, _toolBase.CreateNumber(minValue), _toolBase.CreateNumber(maxValue), parameterUnit);

                                signalSources.Add(bitFieldSource);

                                // Add bit members
                                for (var bitIndex = 0; bitIndex < bitField.BitCount; bitIndex++)
                                {
                                    var bitText = bitField.GetBitText(bitIndex);
                                    // Each bit gets an index-bit address made of the same index
                                    // and subindex plus the bit position.
                                    address = _toolBase.ModelFactory.CreateAddress<IIndexBitAddress>(indexId.Index, indexId.SubIndex, bitIndex);
                                    // Every bit member uses the BOOL number set. If that set is
                                    // missing, the bit is skipped while the parent source stays.
                                    parameterNumberSet = GetParameterNumberSet(ItemDataType.TypeBool);
                                    if (parameterNumberSet == null)
                                    {
                                        continue;
                                    }

                                    if (string.IsNullOrEmpty(bitText))
                                    {
                                        // Bits without text get a generated label. For example,
                                        // bit 3 becomes "Bit 03".
                                        bitText = string.Format("Bit {0:D2}", bitIndex);
                                    }

                                    // The display name joins parameter name, two-digit bit index
                                    // and bit text, so bit 1 of "Status" with text "Ready" becomes
                                    // "Status.01: Ready".
                                    var bitSource = _toolBase.ModelFactory.CreateSignalSource<IBitFieldMemberSignalSource>(string.Format("{0}.{1:D2}: {2}", parameterName, bitIndex, bitText), parameterNumberSet, address, bitText);
                                    bitFieldSource.BitFieldMembers.Add(bitSource);
                                    // Each bit source is added both to its parent's member list
                                    // and to the flat collection.
                                    signalSources.Add(bitSource);
                                }
                            }
                            else
                            {
                                signalSources.Add(_toolBase.ModelFactory.CreateSignalSource<IScalableSignalSource>(parameterName, parameterNumberSet, address, _toolBase.CreateNumber(minValue), _toolBase.CreateNumber(maxValue), parameterUnit));
                            }
                        }
                        catch (Exception)
                        {
                            // In this case we are offline or the parameter does not exist in the device (within the declared description)
                        }
                    }
                }
                else if (name == "AllDeviceParameters")
                {
                    // A single outer try block covers this branch, so an exception here stops the
                    // loop and keeps only the sources added so far.
                    IParameterManager parameterManager = SystemManager.GetService<IIndexParameterManager>();
                    var parameters = parameterManager.GetParameters(Device);
                    foreach (var indexParameter in parameters)
                    {
                        var parameterName = indexParameter.FullName;
                        var parameterUnit = indexParameter.Unit;
                        // Parameters whose Id is not an IndexId are skipped.
                        var indexId = indexParameter.Id as IndexId;
                        if (indexId == null)
                        {
                            continue;
                        }

                        var parameterNumberSet = GetParameterNumberSet(indexParameter.ItemDataType);
                        if (parameterNumberSet == null)
                        {
                            continue;
                        }

                        var linearValue = indexParameter.Option as ILinearValue;
                        var minValue = (linearValue != null) && (linearValue.Numerator != linearValue.Denominator)
                            ? CalculateScaledValue(parameterNumberSet.MinValue.ToDouble(), linearValue)
                            : parameterNumberSet.MinValue.ToDouble();
                        var maxValue = (linearValue != null) && (linearValue.Numerator != linearValue.Denominator)
                            ? CalculateScaledValue(parameterNumberSet.MaxValue.ToDouble(), linearValue)
                            : parameterNumberSet.MaxValue.ToDouble();

                        var address = _toolBase.ModelFactory.CreateAddress<IIndexAddress>(indexId.Index, indexId.SubIndex);
                        var bitField = indexParameter.Option as IBitField;

                        // Add all bit field information if desired for IO view.
                        if (_toolBase.IsBitFieldParameterActive && bitField != null)
                        {
                            var bitFieldSource = _toolBase.ModelFactory.CreateSignalSource<IBitFieldSignalSource>(parameterName, parameterNumberSet, address, _toolBase.CreateNumber(minValue), _toolBase.CreateNumber(maxValue), parameterUnit);
                            signalSources.Add(bitFieldSource);

                            // Add bit members
                            for (var bitIndex = 0; bitIndex < bitField.BitCount; bitIndex++)
                            {
                                var bitText = bitField.GetBitText(bitIndex);
                                address = _toolBase.ModelFactory.CreateAddress<IIndexBitAddress>(indexId.Index, indexId.SubIndex ,bitIndex);
                                // Unlike the "DeviceParameters" branch, this one has no null check
                                // on the BOOL number set before the bit source is created.
                                parameterNumberSet = GetParameterNumberSet(ItemDataType.TypeBool);

                                if (string.IsNullOrEmpty(bitText))
                                {
                                    bitText = string.Format("Bit {0:D2}", bitIndex);
                                }

                                var bitSource = _toolBase.ModelFactory.CreateSignalSource<IBitFieldMemberSignalSource>(string.Format("{0}.{1:D2}: {2}", parameterName, bitIndex, bitText), parameterNumberSet, address, bitText);
                                bitFieldSource.BitFieldMembers.Add(bitSource);
                                signalSources.Add(bitSource);
                            }

                            // Skips the scalable-source call below, so a bit-field parameter is
                            // not added a second time.
                            continue;
                        }

                        signalSources.Add(_toolBase.ModelFactory.CreateSignalSource<IScalableSignalSource>(parameterName, parameterNumberSet, address, _toolBase.CreateNumber(minValue), _toolBase.CreateNumber(maxValue), parameterUnit));
                    }
                }
            }
            catch (Exception)
            {
            }

            // The collection is built from whatever was gathered, even if the list is empty.
            var signalSourceCollection = _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(name, signalSources);
            // The menu tree is filtered against the collection just built, so only addresses that
            // resolve in it appear. Without a parameter menu service or device menu, Menu is null.
            signalSourceCollection.Menu = ConvertMenu(parameterMenu?.GetParameterMenu(Device), signalSourceCollection);

            return signalSourceCollection;
        }

        #endregion

        /// <summary>
        /// Converts menus that got provided by Engineering.
        /// </summary>
        /// <param name="menu">The menu that shall be converted.</param>
        /// <param name="signalSources">All available signal sources that shall be compared against the ones in the menus.</param>
        /// <returns>A Converted menu containing only valid parameters.</returns>
        private ISignalSourceMenu ConvertMenu(IMenuDescription menu, ISignalSourceCollection signalSources)
        {
            // A null menu gives a null result. The top-level call therefore leaves Menu null when
            // there is no device menu.
            if (menu == null)
            {
                return null;
            }

            var returnMenu = new SignalSourceMenu(menu.Text);

            // The menu service resolves this menu's entries to device parameters. Only index and
            // code parameters get an address.
            var parameters = parameterMenu.GetParameters(this.Device, menu);

            foreach (var parameter in parameters)
            {
                IAddress address = null;
                if (parameter is IIndexParameter)
                {
                    var indexParameter = (IIndexParameter)parameter;
                    address = _toolBase.ModelFactory.CreateAddress<IIndexAddress>(indexParameter.Index, indexParameter.SubIndex);
                }
                else if (parameter is ICodeParameter)
                {
                    var indexParameter = (ICodeParameter)parameter;
                    address = _toolBase.ModelFactory.CreateAddress<ICodeAddress>(indexParameter.Code, indexParameter.SubCode);
                }

                // An address is kept only when the collection's indexer finds a source for it.
                // Menu entries for parameters that were filtered out, such as unsupported data
                // types, are dropped.
                if (address != null && signalSources[address] != null)
                { 
                    returnMenu.SignalSourceAddresses.Add(address);
                }
            }

            // Submenus are converted recursively with the same collection. A submenu that ends up
            // empty returns null and is not added.
            foreach (var subMenu in menu.SubMenus)
            {
                var subSignalSourceMenu = ConvertMenu(subMenu, signalSources);

                if (subSignalSourceMenu != null)
                {
                    returnMenu.SubMenus.Add(subSignalSourceMenu);
                }
            }

            // A menu is dropped only when it has neither valid parameters of its own nor any
            // non-empty submenus.
            if (returnMenu.SignalSourceAddresses.Count == 0 && returnMenu.SubMenus.Count == 0)
            { 
                return null;
            }

            return returnMenu;
        }

        #region Load Operation File Service

        /// <summary>
        /// Loads a description file from the device and returns it as XmlDocument.
        /// </summary>
        /// <param name="filenamePattern">File name pattern of the file that shall be loaded.</param>
        /// <returns>XmlDocument with the description file. Null in case of an error.</returns>
        public XmlDocument LoadDescriptionFile(string filenamePattern)
        {
            // Each call uses its own new GUID-named folder under the frame's temporary directory,
            // so parallel or repeated calls do not mix their exported files.
            var tempDir = Path.Combine(_toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().TemporaryDirectoryPath,
                Guid.NewGuid().ToString());

            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }

            try
            {
                var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
                
                // The wildcard pattern is turned into a regex-style pattern for the export. For
                // example, "*.xml" becomes "(?i).xml$", which matches names ending in ".xml"
                // regardless of case.
                var fileNameRegexPattern = filenamePattern.Replace("*", "(?i)") + "$";
                lxdDescriptionManager.ExportDataFilesFromRelatedLDP(Device, fileNameRegexPattern, tempDir);
                // The exported files are then matched again with the original wildcard pattern.
                // Only the first match is loaded.
                var files = Directory.GetFiles(tempDir, filenamePattern);

                if (files.Length < 1)
                {
                    // No matching file gives null. The finally block still removes the temporary
                    // folder.
                    return null;
                }

                var xmlDocument = new XmlDocument();
                xmlDocument.Load(files[0]);

                return xmlDocument;
            }
            catch (Exception)
            {
                // Export, file access and XML parse errors all give null instead of an exception.
                return null;
            }
            finally
            {
                // Runs after every return path and removes the folder recursively.
                Directory.Delete(tempDir, true);
            }
        }

        /// <summary>
        /// Checks if the file exists on the device.
        /// </summary>
        /// <param name="fileName">File name of file to check.</param>
        /// <returns>Returns true, if file exists.</returns>
        public bool FileExists(string fileName)
        {
            try
            {
                var connection = GciManager.GetGciConnection(Device);
                // A file of size 0 counts as absent, and any lookup error also gives false.
                return GciManager.GetFileSize(connection, fileName).FileSize != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the file size of a file on the device.
        /// </summary>
        /// <param name="fileName">File name of file to check.</param>
        /// <returns>Returns file size in bytes.</returns>
        public uint GetFileSize(string fileName)
        {
            try
            {
                var connection = GciManager.GetGciConnection(Device);
                // Errors are reported as size 0, so a caller cannot tell an error from an empty or
                // missing file.
                return GciManager.GetFileSize(connection, fileName).FileSize;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Uploads the file with specified name to the client.
        /// </summary>
        /// <param name="fileName">File to upload.</param>
        /// <exception cref="FileTransferException">Thrown if upload of the file failed.</exception>
        /// <returns>Returns file content  in bytes.</returns>
        public byte[] UploadFile(string fileName)
        {
            try
            {
                // The wait cursor is reset in the inner finally block whether the read succeeds,
                // fails or throws.
                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                try
                {
                    var connection = GciManager.GetGciConnection(Device);

                    using (var memoryStream = new MemoryStream())
                    using (var binaryWriter = new BinaryWriter(memoryStream))
                    {
                        // The device file is streamed into the memory buffer through the writer. A
                        // false result skips the return and ends with an empty array.
                        if (GciManager.ReadFile(connection, fileName, binaryWriter))
                        {
                            return memoryStream.ToArray();
                        }
                    }
                }
                finally
                {
                    _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Default;
                }
            }
            catch (Exception e)
            {
                // Every failure, including connection lookup, is rethrown as FileTransferException
                // with the file name and the original exception.
                throw new FileTransferException("Uploading file failed.", fileName, e);
            }

            // Reached only when ReadFile returned false without throwing.
            return new byte[0];
        }

        #endregion

        #region Device Identity Data

        /// <summary>
        /// Gets device identification data as known in the device adapter context.
        /// </summary>
        public IDeviceIdentificationData DeviceIdentificationData
        {
            get
            {
                string name = string.Empty;
                string deviceType = string.Empty;
                string deviceVersion = string.Empty;
                string deviceAddressPath = string.Empty;

                try
                {
                    // The four values are gathered in order, and each step's result is kept even
                    // if a later step throws.
                    deviceType = GetType(Device);
                    Version version = GetVersion(Device);
                    // GetVersion catches its own errors and usually returns a value. A null
                    // version is shown as "?".
                    deviceVersion = version != null ? version.ToString() : "?";
                    deviceAddressPath = GetAddressPath(Device);
                    name = GetDeviceName(Device);
                }
                catch
                {
                    // If the type is still empty, meaning GetType itself failed, no identification
                    // data is returned. Otherwise partial data is returned, with empty strings for
                    // the fields not reached.
                    if (string.IsNullOrEmpty(deviceType))
                    {
                        return null;
                    }
                }
                
                return new DeviceIdentificationDataImpl(name, deviceType, deviceVersion, deviceAddressPath);
            }
        }

        public string GetEncodedType()
        {
            // Uses a safe cast, so a non-device context yields an empty string instead of an
            // exception.
            var device = this.ContextObject as IDevice;
            if (device == null) return string.Empty;

            var description = SystemManager.GetService<IDescriptionManager>()?.GetDescription(device);
            var encodedType = description?.Identity?.EncodedType;
            // A missing manager, description, identity or encoded type all give an empty string,
            // never null.
            return !string.IsNullOrEmpty(encodedType) ? encodedType : string.Empty;
        }

        #endregion

        #region Symbol Information File Service

        /// <summary>
        /// Uploads the symbol information file attachment from an application data file.
        /// </summary>
        /// <param name="fileName">Path to symbol content file to load.</param>
        /// <returns>Symbol content file data or null if no file exists.</returns>
        public byte[] LoadSymbolFile(string fileName)
        {
            // A missing file gives null, not an empty array.
            var fileInformation = new FileInfo(fileName);

            if (!fileInformation.Exists)
            {
                return null;
            }

            // The file is opened as an LDA container. A failed open gives null.
            LDAResult<LDA> result = LDA.Open(fileInformation);

            if (!result.Success)
            {
                return null;
            }

            // The result object is cast to LDAPreview, and only the "APPINFO.ZIP" entry in the
            // file area is read. Its bytes are returned as is.
            Stream stream = ((LDAPreview)result.ResultObject).OpenFile("APPINFO.ZIP", FileArea.File);

            if (stream == null)
            {
                return null;
            }

            MemoryStream fileContent = new MemoryStream();
            // The whole entry is copied into memory so that it can be returned as a byte array.
            stream.CopyTo(fileContent);

            return fileContent.ToArray();
        }

        #endregion

        public bool IsReadOnly
        {
            get
            {
                // With no write-protection service the adapter counts as read-only.
                var writeAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();

                if (writeAccessProtectionManager == null)
                {
                    return true;
                }

                // A missing device also counts as read-only. Otherwise the write-protection
                // service decides for this device.
                return Device == null || writeAccessProtectionManager.IsWriteProtected(Device);
            }
        }


        #region Internals

        private string GetDeviceName(IDevice device)
        {
            // DisplayName is the starting value and the fallback whenever the device manager gives
            // null, whitespace or an exception.
            string name = device.DisplayName;
            try
            {
                // The device manager's name is used only when it is not null.
                name = SystemManager.GetService<IDeviceManager>().GetDeviceName(device) ?? name;

                if (string.IsNullOrWhiteSpace(name))
                {
                    name = device.DisplayName; // name must not be whitespace or null
                }
            }
            catch (Exception e)
            {
                // Errors are shown as a quiet error, and the display name set so far is still
                // returned.
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Error", e);
            }
            
            return name;
        }


        private static string GetType(IDevice device)
        {
            // Uses the product name from the device description. A missing description or product
            // name gives "?".
            string deviceCaption = SystemManager.GetService<IDescriptionManager>()
                .GetDescription(device)?.ProductName ?? "?";

            return deviceCaption;
        }

        private Version GetVersion(IDevice device)
        {
            Version result = new Version(0, 0, 0, 0);

            try
            {
                // The offline description's identity version is the first candidate. Later steps
                // may replace it.
                IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
                if (deviceDescription != null)
                {
                    result = deviceDescription.Identity.Version;
                }

                // A software version that the connection manager learned online takes priority
                // over the description.
                IIdentificationResult identificationResult = SystemManager
                    .GetService<IConnectionManager>()
                    .GetIdentificationResult(device);

                if (identificationResult != null && identificationResult.OnlineSoftwareVersion != null)
                {
                    result = identificationResult.OnlineSoftwareVersion;
                }
                else
                {
                    // Without an online version, the firmware version is read through the device's
                    // identification function strategy, reading from the device where possible. A
                    // missing strategy gives null and the version is left unchanged.
                    IResult<Version> firmwareVersionFromDevice = SystemManager.FunctionStrategyManager
                        .GetFunctionStrategy<IIdentificationObjectsFunctionExtension>(device)
                        ?.ReadFirmwareVersion(ParameterValueDataSource.DevicePreferred);

                    if (firmwareVersionFromDevice != null && !firmwareVersionFromDevice.HasError)
                    {
                        // The firmware version replaces the current result only if it is higher.
                        // For example, description 1.2 and device 1.3 give 1.3, while device 1.1
                        // keeps 1.2.
                        if (result == null || firmwareVersionFromDevice.ResultObject > result)
                        {
                            // The Versions can differ from the firmware version in the device. This is the case, when the fw version displayed during search is higher then the version displayed in the offlinedevice (Descriptionmanager.GetDescription())
                            result = firmwareVersionFromDevice.ResultObject;
                        }
                    }
                }

                // Any version-for-info-panel conversion works on a copy. If it throws, result
                // keeps the version found above.
                var versionForInfoPanel = result;
                try
                {
                    // For MotionControl devices (esp. p500, p700) we have to do a special handling here in general
                    IGetVersionForInfoPanelExtension versionForInfoPanelExtension =
                        SystemManager.FunctionStrategyManager.GetFunctionStrategy<IGetVersionForInfoPanelExtension>(device);

                    // The conversion needs a version, a matching function strategy for the device,
                    // a description and an encoded type. Otherwise the version is kept as is.
                    if (result != null && versionForInfoPanelExtension != null && deviceDescription != null)
                    {
                        if (deviceDescription.Identity?.EncodedType != null)
                        {
                            versionForInfoPanel =
                                new Version(
                                    versionForInfoPanelExtension.GetVersionForInfoPanel(
                                        deviceDescription.Identity.EncodedType, result));
                        }
                    }

                    // If the conversion ran, its output replaces result. If not, result is
                    // assigned the same version again.
                    result = versionForInfoPanel;
                }
                catch (Exception e)
                {
                    // Der ist nur Kosmentik (Version richtig darzustellen) daher nur Meldungsausgabe und nichts tun
                    _toolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter()?.ShowQuietError("Error during GetVersion() call.", e);
                }
            }
            catch (Exception e)
            {
                // An exception from the description or connection lookups is only shown quietly,
                // and the last version assigned before the exception is returned.
                _toolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter()?.ShowQuietError("Error during GetVersion() call.", e);
            }

            return result;
        }

        private static string GetAddressPath(IDevice device)
        {
            var connectionMgr = SystemManager.GetService<IConnectionManager>();
            IConnection connection = connectionMgr.GetConnection(device);
            // The display path comes from the device's current connection as formatted by the
            // connection manager.
            return connectionMgr.GetDisplayAddressPath(connection);
        }

        /// <summary>
        /// This is a direct cast: a ContextObject that is not an IDevice throws
        /// InvalidCastException, while null gives null.
        /// </summary>
        private IDevice Device => (IDevice)ContextObject;


        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Does nothing when there is no device, no sender or no subscriber to forward to.
            if (Device == null || sender == null || ConnectionStateChanged == null)
            {
                return;
            }

            // Events for other devices are ignored. Devices are compared by reference.
            if (Device != deviceEventArgs.Device)
            {
                return;
            }

            // The event's own data is not used for the new state. ConnectionState is read again
            // from the connection manager, so subscribers get the contract enum.
            ConnectionStateChanged(this, new ConnectionStateEventArgs(ConnectionState));
        }

        /// <summary>
        /// The GCI manager is looked up on first use and then cached per instance.
        /// </summary>
        private IGciManager GciManager => _myGciManager ?? (_myGciManager = SystemManager.GetService<IGciManager>());

        private static double CalculateScaledValue(double rawValue, ILinearValue linearValue)
        {
            // The value is multiplied by numerator over denominator, then rounded to
            // AfterCommaDigits places. For example, 32767 × 1 / 100 with two digits gives 327.67.
            return Math.Round(rawValue * linearValue.Numerator / linearValue.Denominator, linearValue.AfterCommaDigits);
        }

        /// <summary>
        /// Maps the device item data type to a number set by its IEC-style type name, for example
        /// Int16 to "INT" and Float64 to "DOUBLE".
        /// </summary>
        private INumberSet GetParameterNumberSet(ItemDataType type)
        {
            if (type == ItemDataType.TypeBool)
            {
                return _toolBase.GetNumberSet("BOOL");
            }

            if (type == ItemDataType.TypeUint8)
            {
                return _toolBase.GetNumberSet("USINT");
            }

            if (type == ItemDataType.TypeInt8)
            {
                return _toolBase.GetNumberSet("SINT");
            }

            if (type == ItemDataType.TypeInt32)
            {
                return _toolBase.GetNumberSet("DINT");
            }

            if (type == ItemDataType.TypeUint32)
            {
                return _toolBase.GetNumberSet("UDINT");
            }

            if (type == ItemDataType.TypeInt16)
            {
                return _toolBase.GetNumberSet("INT");
            }

            if (type == ItemDataType.TypeUint16)
            {
                return _toolBase.GetNumberSet("UINT");
            }

            if (type == ItemDataType.TypeInt64)
            {
                return _toolBase.GetNumberSet("LINT");
            }

            if (type == ItemDataType.TypeUint64)
            {
                return _toolBase.GetNumberSet("ULINT");
            }

            if (type == ItemDataType.TypeFloat32)
            {
                return _toolBase.GetNumberSet("FLOAT");
            }

            if (type == ItemDataType.TypeFloat64)
            {
                return _toolBase.GetNumberSet("DOUBLE");
            }

            // Unmapped types give null. Callers use that to skip the parameter or bit.
            return null;
        }

        private static ParameterId GetParameterId(IAddress parameterAdress)
        {
            // An index address is checked first, so an address that implements both interfaces
            // becomes an IndexId.
            var indexAddress = parameterAdress as IIndexAddress;
            if (indexAddress != null)
            {
                return new IndexId(indexAddress.Index, indexAddress.SubIndex);
            }

            var codeAddress = parameterAdress as ICodeAddress;
            // Addresses of any other kind give null. The write methods report that as an unknown
            // address type.
            if (codeAddress == null) return null;

            return new CodeId(codeAddress.Code, codeAddress.SubCode);
        }

        #endregion


        #region ILinkableOfflineDeviceAdapter


        /// <summary>
        /// True only when there is a linked device and the application logic service reports the
        /// two devices as compatible.
        /// </summary>
        public bool HasLinkedOfflineDevice => this.HasValidDeviceLink(this.Device);
        
        /// <summary>
        /// Check if there is a valid link to an offline device
        /// that can be exchanged
        /// </summary>
        /// <param name="device">device to be checked for</param>
        /// <returns>true if there is a linked device and they can be exchanged</returns>
        private bool HasValidDeviceLink(IDevice device)
        {
            if (device == null)
            {
                return false;
            }

            var deviceLinks = SystemManager.GetService<IDeviceLinks>();

            // A missing link service or missing linked device is passed on as null, which
            // IsDownloadCompatible turns into false.
            return IsDownloadCompatible(device, deviceLinks?.GetLinkedDevice(device));
        }

        /// <summary>
        /// Checks if the passed devices can exchange
        /// application data with each other
        /// </summary>
        /// <param name="device1">device1</param>
        /// <param name="device2">device2</param>
        /// <returns>true if the passed devices can exchange application data; otherwise false</returns>
        private static bool IsDownloadCompatible(IDevice device1, IDevice device2)
        {
            if (device1 == null || device2 == null)
            {
                return false;
            }

            try
            {
                // Any exception from the compatibility check is treated as not compatible.
                return SystemManager.GetService<IApplicationLogic>()
                    .AreDevicesCompatible(device1, device2);
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Get all application data from the linked offline device 
        /// (if one exists)
        /// </summary>
        /// <returns>the application data as byte[] array or an empty Arrayin case of an error</returns>
        public byte[] GetApplicationFileFromLinkedOfflineDevice()
        {
            // Unlike HasValidDeviceLink, this goes through the link service without a null check
            // and does not check compatibility.
            var device = SystemManager.GetService<IDeviceLinks>().GetLinkedDevice(this.Device);
            
            if (device == null)
            {
                return Array.Empty<byte>();
            }

            // The linked device's application is first saved to a temporary file. A null name
            // means the device has no application.
            var filename = this.GetApplicationDataFileNameFromDevice(device);

            if (filename == null)
            {
                return Array.Empty<byte>();
            }

            if (!File.Exists(filename))
            {
                return Array.Empty<byte>();
            }

            // The saved file is read through LoadSymbolFile, so only its "APPINFO.ZIP" entry is
            // returned. If the container or entry cannot be opened, the result is null, not an
            // empty array.
            return this.LoadSymbolFile(filename);
        }
        
        /// <summary>
        /// Create a backup of the application data from a device
        /// </summary>
        /// <param name="device">offline device with application</param>
        /// <returns>path to a temporary backup file or null in case of an error</returns>
        private string GetApplicationDataFileNameFromDevice(IDevice device)
        {
            var application = SystemManager.GetService<IDeviceApplicationManager>()
                .GetDeviceApplication(device);

            if (application == null)
            {
                return null;
            }

            // The GUID file name keeps each saved copy separate in the system temporary directory.
            var file = new FileInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName,
                Guid.NewGuid() + ".lda"));

            // Saving writes the application with fixed modification tool data and a default
            // Version. The file is not deleted after it is read.
            SystemManager.GetService<IDeviceApplicationBuilder>()
                .Save(application, file, new ModificationToolData(
                    "Oscilloscope application data access",
                    new Version()));

            return file.FullName;
        }
        #endregion

        /// <summary>
        /// Mutable menu node built by ConvertMenu. Addresses and submenus are filled after
        /// construction, and the expanded and selected flags start false.
        /// </summary>
        private class SignalSourceMenu : ISignalSourceMenu
        {
            internal SignalSourceMenu(string text)
            {
                Text = text;
                SignalSourceAddresses = new List<IAddress>();
                SubMenus = new List<ISignalSourceMenu>();
                IsExpanded = false;
                IsSelected = false;
            }

            public string Text { get; }
            
            public ICollection<IAddress> SignalSourceAddresses { get; }

            public ICollection<ISignalSourceMenu> SubMenus { get; }

            public bool IsExpanded { get; set; }

            public bool IsSelected { get; set; }
        }

        /// <summary>
        /// Immutable holder for the four identification strings built by DeviceIdentificationData.
        /// </summary>
        private class DeviceIdentificationDataImpl : IDeviceIdentificationData
        {
            public DeviceIdentificationDataImpl(string name, string type, string version, string addressPath)
            {
                Name = name;
                Type = type;
                Version = version;
                AddressPath = addressPath;
            }

            public string Type { get; private set; }

            public string Version { get; private set; }

            public string Name { get; private set; }

            public string AddressPath { get; private set; }
        }
    }
}
