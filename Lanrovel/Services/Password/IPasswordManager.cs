/*
 * Declares the service that reports whether a device supports a password or master PIN and whether
 * it is protected. It checks, sets and removes the password, sets the master PIN, and raises
 * ProtectionStateChanged.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Password;

namespace Lanrovel.Services.Password
{
    /// <summary>
    /// The password and master-PIN protection of devices.
    /// </summary>
    [Service]
    public interface IPasswordManager
    {
        bool HasPasswordFunctionality(IDevice device);

        bool HasMasterPinFunctionality(IDevice device);

        bool IsProtected(IDevice device);

        bool CheckPassword(IDevice device, string password);

        IProtectionStateResult SetPassword(IDevice device, string password);

        IProtectionStateResult RemovePassword(IDevice device, string password);

        /// <summary>
        /// Like RemovePassword it takes the current password, but the removal is marked as
        /// temporary.
        /// </summary>
        IProtectionStateResult RemovePasswordTemporary(IDevice device, string password);

        IProtectionStateResult SetMasterPin(IDevice device);

        event EventHandler<ProtectionStateEventArgs> ProtectionStateChanged;
    }
}
