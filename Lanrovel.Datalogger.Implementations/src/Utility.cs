namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System.Linq;
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Datalogger.Implementations.Adapters.DomainModel;
    using Lanrovel.Datalogger.Implementations.Adapters.HelperClasses;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Navigator;

    /// <summary>
    /// The adapters' links between the datalogger's device identities and the program's devices,
    /// and the limits of the datalogger's data types.
    /// </summary>
    public static class Utility
    {
        /// <summary>The elements selected in the program's navigator.</summary>
        public static ReadOnlyCollection<IProjectElement> SelectedDevices
        {
            get { return SystemManager.GetService<INavigator>().SelectedElements; }
        }

        /// <summary>The first device selected in the navigator, or null.</summary>
        public static IDevice SelectedDevice(ISession session)
        {
            return SystemManager.GetService<INavigator>().SelectedDevices.FirstOrDefault();
        }

        /// <summary>
        /// The project's device of this identity (of its hardware type alone if asked), or null.
        /// </summary>
        public static IDevice GetDeviceFromDeviceIdentity(ISession session, IDeviceIdentity deviceIdentity, bool matchHardwareTypeOnly)
        {
            if (deviceIdentity == null)
            {
                return null;
            }

            return SystemManager.GetService<IDeviceManager>().Devices.FirstOrDefault(device => matchHardwareTypeOnly
                ? GetDeviceIdentityFromDevice(device).HardwareType == deviceIdentity.HardwareType
                : GetDeviceIdentityFromDevice(device).Equals(deviceIdentity));
        }

        /// <summary>The identity of a device: its description's type and version, and its system name.</summary>
        public static IDeviceIdentity GetDeviceIdentityFromDevice(IDevice device)
        {
            IDescriptionIdentity identity = SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity;
            return new DeviceIdentity(identity.EncodedType, identity.Version.ToString()) { DeviceSystemName = device.SystemName };
        }

        /// <summary>The name the program shows for the device.</summary>
        public static string GetDeviceFullName(IDevice device)
        {
            return device.DisplayName;
        }

        public static string GetDeviceSystemName(IDevice device)
        {
            return device.SystemName;
        }

        public static string GetDataTypeAsString(DataType dataType)
        {
            return dataType.ToString();
        }

        /// <summary>The range of raw values of a data type.</summary>
        public static VariableLimits GetInternLimits(DataType dataType)
        {
            switch (dataType)
            {
                case DataType.Bool:
                case DataType.Bit:
                    return new VariableLimits(0, 1);
                case DataType.Byte:
                case DataType.USInt:
                    return new VariableLimits(byte.MinValue, byte.MaxValue);
                case DataType.SInt:
                    return new VariableLimits(sbyte.MinValue, sbyte.MaxValue);
                case DataType.Word:
                case DataType.UInt:
                    return new VariableLimits(ushort.MinValue, ushort.MaxValue);
                case DataType.Int:
                    return new VariableLimits(short.MinValue, short.MaxValue);
                case DataType.DWord:
                case DataType.UDInt:
                    return new VariableLimits(uint.MinValue, uint.MaxValue);
                case DataType.Dint:
                    return new VariableLimits(int.MinValue, int.MaxValue);
                case DataType.Real:
                    return new VariableLimits(float.MinValue, float.MaxValue);
                case DataType.Double:
                    return new VariableLimits(double.MinValue, double.MaxValue);
                default:
                    return new VariableLimits(0, 0);
            }
        }
    }
}
