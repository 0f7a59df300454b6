#region Using directives

using System;
using System.Collections.Generic;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.SystemFacade.WriteAccessProtection;
using Lanrovel.Services.ProjectManager;
using System.Globalization;

#endregion



namespace Lanrovel.Implementations.WriteAccessProtection
{
    /// <summary>
    /// Manager of the "write access protection" service.
    /// </summary>
    [Component]
    public class WriteAccessProtectionManager : 
        IComponent, IWriteAccessProtectionManager, IWriteAccessProtectionNotification
    {
        #region Attributes

        #region Services

        /// <summary>
        /// Service "Communication".
        /// </summary>
        [Dependency]
        public ICommunication Communication { get; set; }

        /// <summary>
        /// Service "ConnectionManager".
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Service "ParameterManager".
        /// </summary>
        [Dependency]
        public IIndexParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Service "DeviceManager".
        /// </summary>
        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        #endregion

        /// <summary>
        /// Instance of the internal tracing.
        /// </summary>
        private ITracing tracing;

        #endregion

        /// <summary>
        /// Start-up operations.
        /// </summary>
        public void StartUp()
        {
            this.tracing = SystemManager.GetTracing(this);
            // Tracing is fetched before services are injected, so it is already set when injection
            // runs. Public methods must not be called before StartUp, because the tracing field
            // and the injected services are null until then.
            SystemManager.InjectServices(this);
        }

        #region IWriteAccessProtectionManager

        /// <summary>
        /// Determines whether the specified device has the status of write access protection.
        /// </summary>
        /// <param name="device">Device object, which shall be checked for supporting of write access protection</param>
        /// <returns>
        /// True, if device has the status of write access protection otherwise false.
        /// </returns>
        public bool HasWriteAccessProtectionState(IDevice device)
        {
            tracing.EnterService(device);
            // Are the parameters, which are required for write access protection, supported by device ?
            bool result =
                ParameterManager.GetIndexParameter(device, 8253, 0) != null &&
                ParameterManager.GetIndexParameter(device, 8254, 0) != null;
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Returns the state of write access protection of the specified device.
        /// </summary>
        /// <param name="device">Device object, whose state of write access protection shall be returned</param>
        /// <returns>
        /// State of write access protection of the specified device.
        /// </returns>
        public WriteProtectionState GetWriteAccessProtectionState(IDevice device)
        {
            tracing.EnterService(device);
            // Returns the last "notified" write access protection state!
            WriteProtectionState result = WriteProtectionStateData.GetInstance(device).ProtectionState;
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Occurs, when write access protection state of managed device has changed.
        /// </summary>
        public event EventHandler<DeviceEventArgs> WriteAccessProtectionStateChanged;

        /// <summary>
        /// Determines whether the specified device is write protected.
        /// </summary>
        /// <param name="device">Device object, which shall be checked for write protection</param>
        /// <returns>
        /// True, if device is write protected otherwise false.
        /// </returns>
        public bool IsWriteProtected(IDevice device)
        {
            tracing.EnterService(device);
            // Returns the last "notified" write access protection state!
            WriteProtectionState state = WriteProtectionStateData.GetInstance(device).ProtectionState;
            // Only these two states count as write protected. Every other state, including the
            // default before any notification, gives false.
            bool result =
                (state == WriteProtectionState.ChangeAndDownloadLocked) ||
                (state == WriteProtectionState.PinCodesDefinedAndDownloadLocked);
            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Sets both "pin codes" in order to activate the write access protection.
        /// </summary>
        /// <param name="device">Device object, whose write access protection using the specified pin codes shall be activated</param>
        /// <param name="pin1">Pin code 1</param>
        /// <param name="pin2">Pin code 2</param>
        public void SetWriteAccessProtection(IDevice device, short pin1, short pin2)
        {
            tracing.EnterService(device, pin1, pin2);
            List<IParameterValue> list = new List<IParameterValue>(5);

            // Write value "pin code 1"...
            IIndexParameter parameter = this.ParameterManager.GetIndexParameter(device, 8253, 0);
            // The parameter from GetIndexParameter is used without a null check. For a device
            // where HasWriteAccessProtectionState returns false, one or both parameters may be
            // null.
            list.Add(this.ParameterManager.CreateParameterValue(parameter, null, pin1));

            // Write value "pin code 2"...
            parameter = this.ParameterManager.GetIndexParameter(device, 8254, 0);
            list.Add(this.ParameterManager.CreateParameterValue(parameter, null, pin2));

            // Write values into device by using the parameter list...
            this.ParameterManager.Write(list);
            tracing.LeaveService();
        }

        /// <summary>
        /// Tries to log on to the specified device by using the specified pin code 1.
        /// </summary>
        /// <param name="device">Device object, which shall be accessed</param>
        /// <param name="pin">Pin code 1</param>
        public void LogOn(IDevice device, short pin)
        {
            tracing.EnterService(device, pin);
            if (this.ConnectionManager != null && this.Communication != null)
            {
                IConnection connection = this.ConnectionManager.GetConnection(device);
                if (connection != null)
                {
                    IResult<IConnection, IItemDefinition> result =
                        this.Communication.CreateItemDefinitionByIndex(connection, 8255, 0, ItemDataType.BinaryData);
                    // The pin is written straight through the device connection as binary data at
                    // index 8255, not through the parameter manager. With no connection service or
                    // no open connection, the method returns without writing and without
                    // signalling failure.
                    this.Communication.Write(connection.Channel, result.ResultObject, pin);
                }
            }
            tracing.LeaveService();
        }

        /// <summary>
        /// Tries to log off from the specified device.
        /// </summary>
        /// <param name="device">Device object, which shall be logged off</param>
        public void LogOff(IDevice device)
        {
            tracing.EnterService(device);
            // Write the log-on value (Type16) with value "0"...
            IIndexParameter parameter = this.ParameterManager.GetIndexParameter(device, 8255, 0);
            // Log-off writes 0 to the same index 8255 that LogOn writes the pin to, but here the
            // write goes through the parameter manager.
            IParameterValue value = this.ParameterManager.CreateParameterValue(parameter, null, (short)0);
            this.ParameterManager.Write(value);
            tracing.LeaveService();
        }

        /// <summary>
        /// Removes the write access protection from the specified device by removing both "pin codes" 
        /// at the same time.
        /// </summary>
        /// <param name="device">Device object, whose write access protection shall be removed</param>
        public void RemoveProtection(IDevice device)
        {
            List<IParameterValue> list = new List<IParameterValue>();

            // Write value "pin code 1"...
            IIndexParameter parameter = ParameterManager.GetIndexParameter(device, 8253, 0);
            // Convert.ChangeType turns the literal 0 into the parameter's own value type, so the
            // cleared value has the same type the parameter declares. A type with no conversion
            // from int makes ChangeType throw before anything is written.
            object value = Convert.ChangeType(0, parameter.ValueDataType, CultureInfo.InvariantCulture);
            IParameterValue paramValue = ParameterManager.CreateParameterValue(parameter, null, value);
            list.Add(paramValue);

            // Write value "pin code 2"...
            parameter = this.ParameterManager.GetIndexParameter(device, 8254, 0);
            value = Convert.ChangeType(0, parameter.ValueDataType, CultureInfo.InvariantCulture);
            paramValue = ParameterManager.CreateParameterValue(parameter, null, value);
            list.Add(paramValue);

            // Both pin codes are cleared in one list write, matching SetWriteAccessProtection. A
            // null parameter fails at ValueDataType before any value is written.
            this.ParameterManager.Write(list);
        }

        #endregion

        #region IWriteAccessProtectionNotification

        /// <summary>
        /// Notifies the manager, that the status of write access protection of the specified device has changed.
        /// </summary>
        /// <param name="device">Device object, whose status of write access protection has changed</param>
        /// <param name="newProtectionState">The new status of write access protection</param>
        public void NotifyWriteProtectionStateChanged(IDevice device, WriteProtectionState newProtectionState)
        {
            tracing.EnterService(device, newProtectionState);
            WriteProtectionStateData data = WriteProtectionStateData.GetInstance(device);
            if (data.ProtectionState != newProtectionState)
            {
                data.ProtectionState = newProtectionState;
                // The event fires only when the stored state really differs, so repeating a
                // notification with the same state raises nothing. The state is stored before the
                // handlers run, so a handler that calls GetWriteAccessProtectionState or
                // IsWriteProtected already sees the new value.
                if (this.WriteAccessProtectionStateChanged != null) this.WriteAccessProtectionStateChanged.Invoke(this, new DeviceEventArgs(device));
            }
            tracing.LeaveService();
        }

        #endregion
    }

    /// <summary>
    /// Per-device record of the last notified protection state, held by the project manager as a
    /// data element of the device.
    /// </summary>
    internal class WriteProtectionStateData : IDataElement
    {
        #region Attributes

        /// <summary>
        /// Current state of write protection of managed "project element", which can be read by property.
        /// </summary>
        public WriteProtectionState ProtectionState { get; set; }

        #endregion

        public static WriteProtectionStateData GetInstance(IDevice device)
        {
            // The instance comes from the project manager for each device, so every device keeps
            // its own protection state and all callers share it.
            IProjectManager projectManager = SystemManager.GetService<IProjectManager>();
            return projectManager.GetDataElement<WriteProtectionStateData>(device);
        }

        #region IDataElement

        /// <summary>
        /// Initializes the current data element.
        /// </summary>
        /// <param name="projectElement">Project element, which is managed by project manager</param>
        public void Initialize(IProjectElement projectElement)
        {
            // Nothing to do
        }

        #endregion
    }
}
