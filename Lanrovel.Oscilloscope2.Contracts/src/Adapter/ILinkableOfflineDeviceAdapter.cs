using System;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// Device adapter that can be linked to an offline device holding an application.
    /// </summary>
    public interface ILinkableOfflineDeviceAdapter : IDeviceAdapter
    {
        // Verwaltung von Device-Anwendungen. Bezug zum OFFLINE - Device Anwendungstransfer -------------
        Boolean HasLinkedOfflineDevice { get; }
        /// <summary>
        /// Check HasLinkedOfflineDevice before calling; returns the raw application file of the
        /// linked offline device.
        /// </summary>
        Byte[] GetApplicationFileFromLinkedOfflineDevice();
    }
}
