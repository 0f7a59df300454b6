/*
 * Drives a device through parameter set transfers and the operations around them. These include
 * passwords, module id and service-state checks, the final transfer confirmation, safety address
 * confirmation, parameter set release, optical tracking and reading the error file. Most calls
 * return an OperationResult, and some of these carry a typed value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IDeviceFunctions
    {
        /// <summary>
        /// Transfer to the device takes a read-only collection and returns a Checksum. Transfer
        /// from the device instead fills an IList that the caller supplies.
        /// </summary>
        OperationResult<Checksum> TransferParametersetToDevice(ReadOnlyCollection<IParameterValue> parameterset);

        OperationResult TransferParametersetFromDevice(IList<IParameterValue> parameterset);

        OperationResult<bool> VerifyParameterSetVersion(ReadOnlyCollection<IParameterValue> parameterSet);

        OperationResult SetDownloadPassword(string password);

        /// <summary>
        /// The flag chooses whether the check is made against a default password.
        /// </summary>
        OperationResult VerifyDownloadPassword(string password, bool verifyDefaultPassword);

        /// <summary>
        /// Check whether a download password is required.
        /// </summary>
        bool IsDownloadPasswordRequired { get; }

        bool HasSafetyAddressValidation { get; }

        /// <summary>
        /// Takes the module id from the parameter set and returns a ushort.
        /// </summary>
        OperationResult<ushort> ValidateModuleId(ushort parametersetModuleId);

        OperationResult FinalizeTransferToDevice(bool confirmDownload, bool retryRequestRejected);

        /// <summary>
        /// The flag tells the check whether the device is double axis.
        /// </summary>
        OperationResult VerifyDeviceServiceState(bool isDoubleAxis);

        OperationResult SetDeviceIntoServiceState();
        
        OperationResult SetDeviceState(bool state);

        /// <summary>
        /// Reset the parameter set on the device to the default values
        /// </summary>
        OperationResult ResetParameterset();

        OperationResult StopBackgroundCommunication();

        OperationResult RestartBackgroundCommunication();

        OperationResult ActivateOpticalTracking(object engineeringDevice);

        OperationResult DeactivateOpticalTracking(object engineeringDevice);

        bool IsAddressConfirmationSupported(object engineeringDevice);

        /// <summary>
        /// Starting the confirmation takes a cancel callback. ConfirmSafetyAddress takes the same
        /// IVerificationParameters type that GetAddressVerificationParameters returns.
        /// </summary>
        OperationResult StartSafetyAddressConfirmation(object engineeringDevice, System.Action cancelCallback);
        OperationResult CancelSafetyAddressConfirmation(object engineeringDevice);

        OperationResult ConfirmSafetyAddress(object engineeringDevice, IVerificationParameters parameters);

        /// <summary>
        /// Unlike the calls around it, this check takes no device argument and returns a
        /// SafetyAddressPair.
        /// </summary>
        OperationResult<SafetyAddressPair> VerifySafetyAddressISeries();

        IVerificationParameters GetAddressVerificationParameters(object engineeringDevice);

        bool IsParametersetReleaseSupported(object engineeringDevice);

        /// <summary>
        /// Release follows the same pattern as address confirmation, with start, cancel, perform
        /// and a parameters getter for the device.
        /// </summary>
        OperationResult StartReleaseParameterset(object engineeringDevice, System.Action cancelCallback);

        OperationResult CancelReleaseParameterset(object engineeringDevice);

        OperationResult ReleaseParameterset(object engineeringDevice, IVerificationParameters parameters);

        IVerificationParameters GetParametersetReleaseParameters(object engineeringDevice);

        /// <summary>
        /// Errors come back as a sequence of SafetyError values.
        /// </summary>
        OperationResult<IEnumerable<SafetyError>> ReadErrorFile();
               
        Checksum DecodeChecksum(Checksum checksum);
    }
}
