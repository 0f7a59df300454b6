/*
 * Declares what the datalogger needs from the host program about devices. That covers the current
 * device's identity and type, the parameter hierarchy as XML, lookup of variables by code and
 * sub-code, default channel variables, and notification of connection changes and deletions. It
 * holds no code of its own, so implementers supply all the behaviour.
 */
namespace Lanrovel.Datalogger.Contracts.Adapters
{
    using System;
    using System.Collections.ObjectModel;
    using System.Xml;
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// The host program's devices: their identity, parameters, variables and connection.
    /// </summary>
    public interface IControllerAdapter
    {
        DeviceDetails DeviceDetails { get; }

        IDeviceIdentity GetDeviceIdentity { get; }

        string GetDeviceProductType { get; }

        DeviceType GetDeviceType { get; }

        XmlDocument GetParametersHierarchy(IDeviceIdentity deviceIdentity);

        /// <summary>
        /// The two overloads differ in how the device is picked: this one uses an IDeviceIdentity
        /// and adds a matchHardwareTypeOnly flag, while the next one uses a display name, a system
        /// name and a reference identity placed before the code arguments.
        /// </summary>
        IVariable GetCodeIndexedVariable(int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable, IDeviceIdentity deviceIdentity, bool matchHardwareTypeOnly);

        IVariable GetCodeIndexedVariable(string deviceDisplayName, string deviceSystemName, IDeviceIdentity deviceReferenceId, int code, int subCode, bool isBitMeaning, int bitNumber, bool isCodeVariable);

        IParameter GetAssociatedParameter(IVariable variable);

        ReadOnlyCollection<XmlVariable> LoadChannelsFromVariableXml(ReadOnlyCollection<XmlVariable> xmlVariables, IDataSet dataSet, bool isOnline);

        void LoadDefaultVariables(IDataSet dataSet, short maxChannels);

        bool IsDeviceExists(IDeviceIdentity deviceReferenceId);

        bool IsDeviceConnected(IDeviceIdentity deviceReferenceId);

        DLConnectionState GetConnectionState(IDeviceIdentity deviceReferenceId);

        bool ShowInvisibleParameter(IChannel channel);

        void UpdateVariableProperty(int channelNumber, string propertyType, object propertyValue);

        void DeleteDefaultVariable(int channelNumber);

        void UpdateDefaultVariable(IChannel newChannel, int maxChannels);

        bool IsParameterExists(IVariable variable);

        bool IsParameterExistsCurrentContext(IVariable variable);

        bool GetDataloggerChannels(IDataSet dataSet);

        /// <summary>
        /// Handlers are passed together with the toRegister flag instead of through a C# event, so
        /// one method serves both values of the flag with the same handler.
        /// </summary>
        void DeviceConnectionChanged(EventHandler<DeviceEventArgs> callback, bool toRegister);

        void DeviceDeleted(EventHandler<DeviceDeletedEventArgs> callback, bool toRegister);
    }
}
