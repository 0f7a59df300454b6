using System.IO;
using System;

namespace Lanrovel.Safety.Adapters
{
    /// <summary>
    /// The ISafetyDeviceInformation contains a set of device specific properties.
    /// </summary>
    public interface ISafetyDeviceInformation
    {
        #region properties 

        /// <summary>
        /// The encoded type descibed in the project file
        /// </summary>
        string EncodedType { get; }

        /// <summary>
        /// The version of the contained device
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// The engineering device of the contained device
        /// </summary>
        object EngineeringDevice { get; }

        /// <summary>
        /// The type of the device
        /// </summary>
        string DeviceType { get; }

        /// <summary>
        /// The name of the device product / family
        /// </summary>
        string DeviceName { get; }
        #endregion properties
        /// <summary>
        /// Sits outside the properties region, though it is read the same way as the properties
        /// above.
        /// </summary>
        FileInfo DescriptionFile { get; }
    }
}
