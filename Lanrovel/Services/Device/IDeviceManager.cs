/*
 * Project devices are created from descriptions, deleted singly or in groups, and listed, with
 * events for additions, removals and name changes. Naming is handled per device.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Creates, lists and deletes the project's devices and keeps their names.
    /// </summary>
    [Service]
    public interface IDeviceManager
    {
        IDevice CreateDevice(IDeviceDescription description);

        void DeleteDevice(IDevice device);

        void DeleteDevices(IEnumerable<IDevice> devices);

        ReadOnlyCollection<IDevice> Devices { get; }

        event EventHandler<DeviceEventArgs> DeviceAdded;

        event EventHandler<DevicesEventArgs> DevicesRemoved;

        event EventHandler<DeviceEventArgs> DeviceDisplayNameChanged;

        /// <summary>
        /// Reports success as a bool; SupportsDeviceName allows a check first, and
        /// GetDeviceNameParameter gives the IParameter behind the name.
        /// </summary>
        bool SetDeviceName(IDevice device, string deviceName);

        string GetDeviceName(IDevice device);

        bool SupportsDeviceName(IDevice device);

        IParameter GetDeviceNameParameter(IDevice device);

        void RefreshDeviceName(IDevice device);
    }
}
