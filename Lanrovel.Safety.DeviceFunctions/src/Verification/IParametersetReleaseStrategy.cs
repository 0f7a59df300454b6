/*
 * Declares a named strategy that starts, cancels and performs release of a device's parameter set,
 * and reports its verification parameters, with devices passed as object.
 */
using System;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.DeviceFunctions.Verification
{
    public interface IParametersetReleaseStrategy
    {
        string Name { get; }
        OperationResult StartReleaseParameterset(object engineeringDevice, Action cancelCallback);
        OperationResult CancelReleaseParameterset(object engineeringDevice);
        /// <summary>
        /// Release is tied to the device serial number and the parameter set's checksum.
        /// </summary>
        OperationResult ReleaseParameterset(object engineeringDevice, string serialNumber, Checksum parametersetChecksum);
        IVerificationParameters GetParametersetReleaseParameters(object engineeringDevice);
    }
}
