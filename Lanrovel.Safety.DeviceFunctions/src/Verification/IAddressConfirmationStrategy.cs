/*
 * Declares a named strategy that starts, cancels and performs confirmation of a device's safety
 * address, and reports its verification parameters; devices are passed untyped as object.
 */
using System;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.DeviceFunctions.Verification
{
    public interface IAddressConfirmationStrategy
    {
        string Name { get; }
        OperationResult StartSafetyAddressConfirmation(object engineeringDevice, Action cancelCallback);
        OperationResult CancelSafetyAddressConfirmation(object engineeringDevice);
        /// <summary>
        /// Confirmation takes the device serial number together with a 16-bit safety address.
        /// </summary>
        OperationResult ConfirmSafetyAddress(object engineeringDevice, string serialNumber, UInt16 safetyAddress);
        IVerificationParameters GetAddressConfirmationParameters(object engineeringDevice);
    }
}
