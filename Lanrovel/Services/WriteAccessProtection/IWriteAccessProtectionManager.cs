/*
 * Declares the service for a device's PIN write protection: it reports and checks the protection
 * state, sets it, logs on and off, removes it, and raises an event on change.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.WriteAccessProtection;

namespace Lanrovel.Services.WriteAccessProtection
{
    /// <summary>
    /// The write access (PIN) protection of devices.
    /// </summary>
    [Service]
    public interface IWriteAccessProtectionManager
    {
        bool HasWriteAccessProtectionState(IDevice device);

        WriteProtectionState GetWriteAccessProtectionState(IDevice device);

        bool IsWriteProtected(IDevice device);

        /// <summary>
        /// Takes two 16-bit PINs, where LogOn takes one.
        /// </summary>
        void SetWriteAccessProtection(IDevice device, short pin1, short pin2);

        void LogOn(IDevice device, short pin);

        void LogOff(IDevice device);

        void RemoveProtection(IDevice device);

        event EventHandler<DeviceEventArgs> WriteAccessProtectionStateChanged;
    }
}
