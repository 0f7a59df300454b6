#region --- using directives ---

using System;
using System.IO;

using Lanrovel.Safety.Adapters;

#endregion

namespace Lanrovel.Implementations.SafetyEditorController
{
    /// <summary>
    /// The device the safety editor is opened for, as the controller reads it from the device's
    /// and its safety module's descriptions.
    /// </summary>
    public class SafetyDeviceInformation : ISafetyDeviceInformation
    {
        public SafetyDeviceInformation(object engineeringDevice, string encodedType, Version version, string deviceType, string deviceName, FileInfo descriptionFile)
        {
            this.EngineeringDevice = engineeringDevice;
            this.EncodedType = encodedType;
            this.Version = version;
            this.DeviceType = deviceType;
            this.DeviceName = deviceName;
            this.DescriptionFile = descriptionFile;
        }

        public string EncodedType { get; }

        public Version Version { get; }

        public object EngineeringDevice { get; }

        public string DeviceType { get; }

        public string DeviceName { get; }

        public FileInfo DescriptionFile { get; }
    }
}
