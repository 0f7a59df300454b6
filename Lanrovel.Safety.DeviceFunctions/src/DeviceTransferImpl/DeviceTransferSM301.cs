/*
 * Drives parameter-set and download-password transfers to a safety device through the imported
 * device-communication service, and is exported to MEF as an IDeviceTransfer. A download computes
 * the stream's checksum with the parameter-set manager, writes the file, and sends numbered
 * commands through WriteCommand. It then polls status register 0x3A9B every 200 ms for up to 60
 * seconds and compares the device checksum with the computed one; an upload runs the same
 * comparison against the memory-module checksum. Passwords are kept on the device as the MD5 hash
 * of their UTF-16 bytes. Many device failures arrive as OnlineCommunicationException rather than a
 * failed result, so callers must handle both.
 */
namespace Lanrovel.Safety.DeviceFunctions.DeviceTransferImpl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using NLog;
    using Lanrovel.Safety.Adapters;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    [Export(typeof(IDeviceTransfer))]
    internal class DeviceTransferSM301 : IDeviceTransfer
    {
        /// <summary>
        /// Filled in by MEF composition, so it is null until the part is composed; every transfer
        /// method uses it without a null check.
        /// </summary>
        [Import]
        private IDeviceCommunication deviceCommunication;

        /// <summary>
        /// Also injected; its ValidateStreamData computes the checksum of a stream for both
        /// download and upload.
        /// </summary>
        [Import]
        private IParametersetManager parametersetManager;

        private static readonly Logger Logger = LogManager.GetLogger("DeviceFunctions");
        /// <summary>
        /// Device-side path of the parameter-set file; download, upload, reset and the CRC-failure
        /// cleanup all target this same file.
        /// </summary>
        private const string ParametersetFile = "Device:\\NVM\\safety\\SafePar.ssf";
        /// <summary>
        /// Device-side path of the password file, which holds the 16-byte MD5 hash of the download
        /// password rather than its text.
        /// </summary>
        private const string PwdFilePath = "Device:\\NVM\\safety\\SafePWD.pwd";
        /// <summary>
        /// Used only as the starting capacity of the read-back buffer in ResetParameterset; the
        /// memory stream still grows if the device returns more.
        /// </summary>
        private const int MaxParametersetLength = 4096;
        /// <summary>
        /// Register read by ReadChecksum; the sub-address constants below select which module's
        /// checksum it returns.
        /// </summary>
        private const int ChecksumAddress = 0x3AA3;
        private const int ChecksumSafeyModuleSubAddress = 1;
        private const int ChecksumMemoryModuleSubAddress = 2;
        /// <summary>
        /// Starting capacity of the password upload buffer in GetDownloadPassword; the real length
        /// comes from the bytes actually written.
        /// </summary>
        private const int PasswordLength = 128;

        /// <summary>
        /// Download parameterset into device
        /// </summary>
        /// <param name="stream">Memory stream</param>
        /// <returns>Tuple consists of boolean indicates whether download is successful and a string depicts error message when download fails.</returns>
        public OperationResult<Checksum> DownloadParameterset(Stream stream)
        {
            // Returned as is when checksum validation fails: not successful, no checksum and no
            // message.
            var returnResult = new OperationResult<Checksum>(false, null);
            if (stream == null)
            {
                Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferSM301:Download Parameterset memStream is null");
                // A null stream fails with InvalidInput before any device traffic.
                return new OperationResult<Checksum>(false, null, Resource.InvalidInput);
            }

            try
            {
                // The reader is never disposed, because disposing a BinaryReader would also close
                // the caller's stream.
                var binaryReader = new BinaryReader(stream);

                // Checksum for the file which is going to be downloaded
                var checkSumResult = parametersetManager.ValidateStreamData(stream);
                // The checksum must be computed before the download, because it is the reference
                // value for the device checksum read after the assume step. If the manager rejects
                // the data or returns null, nothing is sent to the device.
                if (checkSumResult == null || !checkSumResult.Success)
                {
                    return returnResult;
                }

                var checkSum = checkSumResult.ResultObject;
                // ValidateStreamData may have moved the stream position. The rewind that follows
                // makes the file write start at byte 0, and the length passed to the write is the
                // full stream length, not the bytes remaining.
                Logger?.Debug(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Download Parameterset file checksum:{checkSum}");

                // Reading the file which is to be downloaded
                binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

                // Downloading parameterset file
                var downloadResult = this.deviceCommunication.DownloadFile(ParametersetFile, binaryReader, (int)stream.Length);

                // The assume command, the state check and the checksum read run only after a
                // successful file write. Each of them may throw, and the catch below decides
                // between returning a failed result and rethrowing.
                if (downloadResult.Success)
                {
                    AssumeParameterSet(); // Send Assume parameterset command
                    CheckParametersetState(); // Check parameter state and throw exception
                    var crcResult = ReadChecksum(ChecksumSource.SafetyModule); // read checksum from safety module
                    if (crcResult.Success)
                    {
                        var deviceCRC = crcResult.ResultObject;

                        // Compares, through Checksum.Equals, the value read from sub-address 1
                        // with the locally computed one. On a match the device read result itself
                        // is returned, so ResultObject carries the device's checksum.
                        var isCrcMatch = deviceCRC.Equals(checkSum);
                        returnResult = isCrcMatch ? crcResult : new OperationResult<Checksum>(false, null, Resource.CRC_ERROR);
                        if (!isCrcMatch)
                        {
                            Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Download Parameterset CRC failed: deviceCRC{deviceCRC}");
                            // Writes an empty file, then commands 9 and 5. If the empty-file write
                            // fails four times it throws WriteEmptyFileFailed, and the catch below
                            // turns that into a failed result that replaces CRC_ERROR.
                            FinalizeCrcCheck(); // Exception if cannot complete
                        }
                    }
                    else
                    {
                        // A failed checksum read falls back to CRC_ERROR only when the read
                        // carries no message of its own.
                        returnResult = new OperationResult<Checksum>(false, null, string.IsNullOrEmpty(crcResult.Message) ? Resource.CRC_ERROR : crcResult.Message);
                    }
                }
                else
                {
                    // When the file write fails, the communication layer's message is passed
                    // through unchanged.
                    returnResult = new OperationResult<Checksum>(false, null, downloadResult.ErrorMessage);
                }
            }
            catch (OnlineCommunicationException ex)
            {
                // Handle SafePar.ssf file error. This is a specific safety command failure that occurs when a backup of a the incorrect safety type.
                Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Download Parameterset file failed: exception{ex}");
                // ParametersetError is raised by CheckParametersetState when register 0x3AA2 does
                // not read 1. The written file is then deleted and the exception rethrown to the
                // caller.
                if (ex.ExceptionType == OnlineExceptionType.ParametersetError)
                {
                    Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferSM301:Download Parameterset file failed: exception:OnlineExceptionType.ParametersetError");
                    FinalizeDownloadOnParametersetError();
                    throw;
                }
                else
                {
                    // Every other communication exception, such as a timeout, CommandFailed from
                    // AssumeParameterSet or WriteEmptyFileFailed, becomes a failed result with
                    // ExtendedMessage and the exception kept as InnerException.
                    returnResult = new OperationResult<Checksum>(false, null, ex.ExtendedMessage) { InnerException = ex };
                    return returnResult;
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Uploads parameterset from device
        /// </summary>
        /// <param name="stream">output file to write uploaded parameterset</param>
        /// <returns>Tupe consists of boolean indicates whether upload is successful and a string that depicts error message when upload failure</returns>
        public OperationResult UploadParameterset(Stream stream)
        {
            // A null stream is rejected before contacting the device.
            if (stream == null)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            // The writer is left undisposed as well, so the caller keeps ownership of the stream.
            var binaryWriter = new BinaryWriter(stream);
            var result = this.deviceCommunication.UploadFile(ParametersetFile, binaryWriter);
            // Verification runs only after a non-null, successful transfer that actually produced
            // bytes; every other case goes to the else branch, which picks the message.
            if (result != null && result.Success && stream.Length != 0)
            {
                // Read checksum for which the parameter set is to be uploaded from memory module
                var deviceCrcResult = ReadChecksum(ChecksumSource.MemoryModule);
                // The memory-module checksum at sub-address 2 is the reference here; it is read
                // before the uploaded bytes are hashed.
                if (deviceCrcResult.Success)
                {
                    var deviceCRC = deviceCrcResult.ResultObject;

                    // Checksum of the same file for which the parameter set is to be uploaded
                    var checkSumResult = parametersetManager.ValidateStreamData(stream);
                    // A stream the manager rejects is reported as FileCorrupt rather than as a CRC
                    // error.
                    if (checkSumResult == null || !checkSumResult.Success)
                    {
                        return new OperationResult(false, Resource.FileCorrupt);
                    }

                    var calculatedChecksum = checkSumResult.ResultObject;
                    Logger?.Debug(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Upload Parameterset calculatedChecksum{calculatedChecksum}");

                    // Compare the checksum values
                    if (deviceCRC.Equals(calculatedChecksum))
                    {
                        // Only a matching checksum makes the upload succeed.
                        return new OperationResult(true);
                    }

                    Logger?.Debug(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Upload Parameterset CRC failed{calculatedChecksum}");
                }

                // Reached both on a checksum mismatch and when the memory-module checksum cannot
                // be read, so both cases report CRC_ERROR.
                return new OperationResult(false, Resource.CRC_ERROR);
            }
            else
            {
                // For example, a null transfer result gives OperationFailed, a successful transfer
                // that wrote 0 bytes gives FileEmpty, and a failed transfer gives its own
                // ErrorMessage.
                var resultMessage = Resource.OperationFailed;
                if (result != null)
                {
                    resultMessage = result.ErrorMessage;
                    if (result.Success && stream.Length == 0)
                    {
                        resultMessage = Resource.FileEmpty;
                    }
                }

                return new OperationResult(false, resultMessage);
            }
        }

        /// <summary>
        /// Enables parameterset on device
        /// </summary>
        /// <returns>Operation result, always successful for this device</returns>
        public OperationResult EnableParameterset()
        {
            // No device interaction takes place; success is reported unconditionally.
            return new OperationResult(true);
        }

        /// <summary>
        /// Verifies password for download
        /// </summary>
        /// <param name="password">Password for download</param>
        /// <param name="verifyDefaultPassword">if true only default password will be checked.</param>
        /// <returns>Tupe consists of boolean indicates whether password verification is successful and a string that depicts error message when parsing failure</returns>
        public OperationResult VerifyDownloadPassword(string password, bool verifyDefaultPassword)
        {
            // Null or empty passwords fail before any hashing or device access.
            if (string.IsNullOrEmpty(password))
            {
                return new OperationResult(false, Resource.InvalidPassword);
            }

            try
            {
                if (verifyDefaultPassword)
                {
                    Logger?.Debug(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Verify Download Password Verifying default password");
                    // Ordinal comparison, so any difference in case or culture makes the password
                    // invalid. In this mode the device password file is not read.
                    var isValid = password.Equals(DefaultPassword, StringComparison.Ordinal);
                    return new OperationResult(isValid, isValid ? string.Empty : Resource.InvalidPassword);
                }

                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                {
                    // Hashing the UTF-16LE bytes with MD5 gives 16 bytes. SetDownloadPassword and
                    // ResetParameterset use the same encoding and hash, so all three must change
                    // together or stored hashes stop matching.
                    byte[] stringBytes = Encoding.Unicode.GetBytes(password);
                    byte[] PasswordMD5Hash = md5.ComputeHash(stringBytes);

                    // Downloading password is stored in device as bit sequence
                    // So read bit sequence from device verify with MD5Checksum of the Password string
                    var passwordInDevice = GetDownloadPassword();
                    // An empty password file counts as an unset password. Only the default is then
                    // accepted, and its hash is written to the device so that later checks compare
                    // hashes; any other password falls through to the final InvalidPassword
                    // return.
                    if (passwordInDevice != null && passwordInDevice.Length == 0)
                    {
                        Logger?.Debug(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Verify Download Password password read from device");
                        if (password.Equals(DefaultPassword, StringComparison.Ordinal))
                        {
                            // The outcome of writing the default hash becomes the verification
                            // result, so a failed write makes verification fail.
                            return SetDownloadPassword(DefaultPassword);
                        }
                    }
                    else if (passwordInDevice != null && PasswordMD5Hash.Length == passwordInDevice.Length)
                    {
                        Logger?.Debug(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Verify Download Password password read from device is empty, validating default password and setting it in device");

                        // Compares the computed hash with the stored bytes one by one. A stored
                        // file of any length other than 0 or 16 is never compared.
                        var isValid = PasswordMD5Hash.SequenceEqual<byte>(passwordInDevice);
                        return new OperationResult(isValid, isValid ? string.Empty : Resource.InvalidPassword);
                    }
                    else
                    {
                        // Reached when the password file could not be read (null) or has an
                        // unexpected length; both are reported as UPLOAD_PWD_FAILED.
                        return new OperationResult(false, Resource.UPLOAD_PWD_FAILED);
                    }
                }
            }
            catch (OnlineCommunicationException ex)
            {
                Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Verify Download Password failed. Exception{ex}");
                // The exception's plain Message is reported here, while DownloadParameterset
                // reports ExtendedMessage.
                return new OperationResult(false, ex.Message) { InnerException = ex };
            }

            // Reached only from the empty-file case when the password is not the default.
            return new OperationResult(false, Resource.InvalidPassword);
        }

        /// <summary>
        /// Sets new password for download
        /// </summary>
        /// <param name="password">Password for download</param>
        /// <returns>Boolean tupe consists of boolean indicates whether password is set successfully and a string that depicts error message when failure</returns>
        public OperationResult SetDownloadPassword(string password)
        {
            // Null or empty passwords and a failed file write both end at DownloadPasswordFailed
            // below.
            if (!string.IsNullOrEmpty(password))
            {
                try
                {
                    using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    {
                        byte[] stringBytes = Encoding.Unicode.GetBytes(password);
                        byte[] PasswordMD5Hash = md5.ComputeHash(stringBytes);

                        CommunicationResult downloadPasswordResult;
                        // The stream wraps the 16-byte hash, so exactly that many bytes are
                        // written to the password file.
                        using (MemoryStream memStream = new MemoryStream(PasswordMD5Hash))
                        {
                            var passwordReader = new BinaryReader(memStream);
                            downloadPasswordResult = this.deviceCommunication.DownloadFile(PwdFilePath, passwordReader, PasswordMD5Hash.Length);
                        }

                        if (downloadPasswordResult.Success)
                        {
                            return new OperationResult(true);
                        }
                    }
                }
                catch (OnlineCommunicationException ex)
                {
                    Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Set Download Password failed. Exception{ex}");
                    // Communication exceptions keep their message and are attached as
                    // InnerException.
                    return new OperationResult(false, ex.Message) { InnerException = ex };
                }
            }

            return new OperationResult(false, Resource.DownloadPasswordFailed);
        }

        /// <summary>
        /// Indicates whether this safety device handles parameterset persistence.
        /// </summary>
        /// <remarks>
        /// For this device, Parameterset is persisted whenever parameter is downloaded.
        /// </remarks>
        public bool IsParametersetPersistent => true;

        /// <summary>
        /// Indicates whether this safety device supports safety address validation.
        /// </summary>
        /// <remarks>
        /// For SM301 safety address validation is not supported.
        /// </remarks>
        public bool HasSafetyAddressValidation => false;

        /// <summary>
        /// Writes command
        /// </summary>
        /// <param name="val">Object value</param>
        /// <returns>Operation result</returns>
        private OperationResult WriteCommand(Object val)
        {
            // Null command values are rejected before anything is written.
            if (val == null)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            // First of up to three writes: the value 0xDE379C42 is written to 0x3AA4 before every
            // command byte.
            var returnVal = this.deviceCommunication.WriteParameter(0x3AA4, 0, 0xDE379C42, typeof(UInt32));
            if (!returnVal.Success)
            {
                return new OperationResult(false, returnVal.ErrorMessage);
            }

            // The command value is written as a byte to 0x3A9A; callers in this class pass 1, 2,
            // 4, 5, 7, 8 and 9.
            returnVal = this.deviceCommunication.WriteParameter(0x3A9A, 0, val, typeof(Byte));
            if (!returnVal.Success)
            {
                return new OperationResult(false, returnVal.ErrorMessage);
            }

            // Equals compares boxed values, so only a boxed int 5 matches, and every caller here
            // passes an int literal. For every command other than 5, 0x3AA4 is written back to 0
            // afterwards; for 5 that third write is skipped.
            Object obj = 5;
            if (!val.Equals(obj))
            {
                returnVal = this.deviceCommunication.WriteParameter(0x3AA4, 0, 0, typeof(UInt32));
                if (!returnVal.Success)
                {
                    return new OperationResult(false, returnVal.ErrorMessage);
                }
            }

            // Success means only that the writes were accepted. Callers that need the command
            // outcome read it from 0x3A9B themselves.
            return new OperationResult(true);
        }

        /// <summary>
        /// Validates the Safety Option Module Id parameter of the NVM file with respect to the safety device.
        /// </summary>
        /// <param name="parametersetModuleId">Safety Option Module ID read from the parameter file</param>
        /// <returns>Object containing result of the validation and information whether the validation was performed.</returns>
        public OperationResult<ushort> ValidateSafetyOptionModuleId(ushort parametersetModuleId)
        {
            // Every path that cannot or need not compare returns success with 0, including any
            // exception caught below. Only a definite mismatch of module IDs yields a failure.
            try
            {
                var result = deviceCommunication.ReadParameter(0x3E1C, 0);
                if (result == null || !result.Success)
                {
                    // If 0x3E1C cannot be read, the check is skipped.
                    return new OperationResult<ushort>(true, 0);
                }

                // The trimmed string form is compared with a literal in the version check below.
                var numeric7SegmentId = result.Data.ToString().Trim();
                result = deviceCommunication.ReadParameter(0x3E1E, 0);
                if (!result.Success)
                {
                    // This exception is caught by the catch-all below and ends as success with 0.
                    throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, 0x3E1E, 0);
                }

                // Splitting on 'V' and '.' puts the version numbers in elements 1 and 2. For
                // example, "V1.18" splits into "", "1" and "18", giving main version 1 and
                // sub-version 18. A string that lacks these parts throws, and the catch turns that
                // into success.
                var str = Convert.ToString(result.Data, CultureInfo.InvariantCulture).Split('V', '.');
                var memorymoduleId_FirmwareVersion_MainVersion = Convert.ToUInt16(str[1], 10);
                var memorymoduleId_FirmwareVersion_SubVersion = Convert.ToUInt16(str[2], 10);

                // No securityMemoryModuleId check for SecurityModule with 7-segments -> Older versions have unreadable securityMemoryModuleId
                if (numeric7SegmentId == "E94AFAE" && (memorymoduleId_FirmwareVersion_MainVersion < 1 ||
                                                           (memorymoduleId_FirmwareVersion_MainVersion == 1 && memorymoduleId_FirmwareVersion_SubVersion < 19)))
                {
                    // With the example version 1.18 and the matching literal, the main version
                    // equals 1 and 18 < 19, so this skip is taken; version 1.19 or 2.0 goes on to
                    // the module-ID read.
                    return new OperationResult<ushort>(true, 0);
                }

                result = deviceCommunication.ReadParameter(0x3AA9, 0);
                if (!result.Success)
                {
                    return new OperationResult<ushort>(true, 0);
                }

                // A value outside the ushort range throws on conversion and is caught as success.
                var deviceModuleId = Convert.ToUInt16(result.Data, CultureInfo.InvariantCulture);

                // If either device or parameter set is formatted return true, otherwise verify module IDs
                if (deviceModuleId == 0x0000 || deviceModuleId == 0xFFFF)
                {
                    // A device value of 0x0000 or 0xFFFF skips the comparison, and the
                    // parameter-set ID is not inspected in that case.
                    return new OperationResult<ushort>(true, 0);
                }

                // A mismatch still returns the device ID, so the caller can report it together
                // with ModuleIdMismatch.
                return deviceModuleId == parametersetModuleId
                    ? new OperationResult<ushort>(true, deviceModuleId)
                    : new OperationResult<ushort>(false, deviceModuleId, Resource.ModuleIdMismatch);
            }
            catch
            {
                // Any exception, from reading, parsing or conversion, is swallowed and treated as
                // a skipped check.
                return new OperationResult<ushort>(true, 0);
            }
        }

        /// <summary>
        /// Validates the safety address of the device, by reading both the master- and slave address.
        /// </summary>
        /// <returns>Object containing result of the validation and information whether the validation was performed.</returns>
        public OperationResult<SafetyAddressPair> ValidateSafetyAddress()
        {
            // Consistent with HasSafetyAddressValidation returning false; this method throws
            // instead of returning a result.
            throw new NotSupportedException(Resource.SafetyAddressValidationNotSupported);
        }

        /// <summary>
        /// Read errors from the redirected Error-file, which is transferred from the device.
        /// </summary>
        /// <param name="stream">Stream on the Error-file that was transferred from the device.</param>
        /// <returns>OperationResult with the list of read errors. If reading of the error file is not supported, error is returned with an empty list.</returns>
        public OperationResult<IEnumerable<SafetyError>> ReadErrorFile(Stream stream)
        {
            // The stream is not read. Returning an empty list with the failure lets callers
            // enumerate the result without a null check.
            return new OperationResult<IEnumerable<SafetyError>>(
                false,
                new List<SafetyError>(),
                Resource.ReadErrorFileNotSupported);
        }

        /// <summary>
        /// Gets default password
        /// </summary>
        public string DefaultPassword => "Lanrovel SM301";

        /// <summary>
        /// Gets the provider name
        /// </summary>
        public string Name => this.GetType().Name;

        /// <summary>
        /// Verifies 'Parameter Set version' on the SM 301
        /// </summary>
        /// <param name="parameterSet">Instance of ParameterSet</param>
        /// <returns>Result containing a boolean value.</returns>
        public OperationResult<bool> VerifyParameterSetVersion(System.Collections.ObjectModel.ReadOnlyCollection<IParameterValue> parameterSet)
        {
            // Every parameter set is accepted; the collection is not inspected, so a null argument
            // also succeeds.
            return new OperationResult<bool>(true, true);
        }

        /// <summary>
        /// Replaces device parameter set with file from the drive
        /// </summary>
        /// <param name="confirmDownload">whether perform download confirmation or not</param>
        /// <param name="retryRequestRejected">Whether the request was rejected because device is not in STO, and we need to put it in STO and retry.</param>
        /// <returns>Tupe consists of boolean indicates whether completion is successful and a string that depicts error message when failure</returns>
        public OperationResult FinalizeDownload(bool confirmDownload, bool retryRequestRejected)
        {
            // Confirmation takes precedence, so when both flags are true only the confirmation
            // runs.
            if (confirmDownload)
            {
                // Sends command 8, polls for its completion, then sends command 5. Any failure
                // surfaces as an exception, not as a failed result.
                DownloadConfirmation();
            }
            else if (retryRequestRejected)
            {
                // Download parameter request failed, device is in a different state from expected. Setting device state to STO and retry.
                var returnVal = this.deviceCommunication.WriteParameter(0x3AA4, 0, 0xDE379C42, typeof(UInt32));
                // These two writes match what WriteCommand(5) sends, but here a failed write
                // throws instead of returning a failed result, and the status register is not
                // polled afterwards.
                if (!returnVal.Success)
                {
                    Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Finalize Download failed. WriteParameter(15012, 0, 0xDE379C42) failed");
                    throw new OnlineCommunicationException(OnlineExceptionType.WriteFailed, 0x3AA4, 0, 0xDE379C42);
                }

                returnVal = this.deviceCommunication.WriteParameter(0x3A9A, 0, 0x00000005, typeof(byte));
                if (!returnVal.Success)
                {
                    Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Finalize Download failed. WriteParameter(15002, 0, 5) failed");
                    throw new OnlineCommunicationException(OnlineExceptionType.WriteFailed, 0x3A9A, 0, 0x00000005u);
                }
            }

            // With both flags false nothing is sent; every normal return reports success.
            return new OperationResult(true);
        }

        /// <summary>
        /// Check whether Safety Module is in Service State or not
        /// </summary>
        /// <param name="isDoubleAxis">True if the device supports double-axis safety functionality, otherwise False.</param>
        /// <returns>True if device is in service state, otherwise false.</returns>
        public bool VerifyDeviceServiceState(bool isDoubleAxis)
        {
            // Unsupported; the method throws rather than returning false.
            throw new NotSupportedException(Resource.DeviceServiceStateVerificationNotSupported);
        }

        /// <summary>
        /// SM301 state to Service State
        /// </summary>
        /// <returns>Returns operation result for this task</returns>
        public OperationResult SetDeviceIntoServiceState()
        {
            // Puts controller in service state
            var returnResult = this.WriteCommand(4);
            // A failed write of command 4 is returned as is, before any polling.
            if (!returnResult.Success)
            {
                return returnResult;
            }

            // Wall-clock deadline; with a 200 ms pause per read, this allows roughly 300 reads
            // before the timeout.
            var timeoutLimit = DateTime.Now.AddSeconds(60);
            var operationTimedOut = false;

            // The loop keeps polling while 0x3A9B reads this value; any other value ends the
            // polling and is evaluated below.
            const ushort processCompleted = 0x0403;
            ushort result;
            do
            {
                var readResult = this.deviceCommunication.ReadParameter(0x3A9B, 0);
                if (!readResult.Success)
                {
                    Logger?.Trace(CultureInfo.InvariantCulture, $"DeviceTransferSM301:Set Device Into Service State failed. ReadParameter(15003, 0) failed");
                    throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, 0x3A9B, 0);
                }

                // Only 16-bit integer data is accepted; data of any other type raises
                // CommandFailed.
                if (!(readResult.Data is UInt16 || readResult.Data is Int16))
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed);
                }

                result = Convert.ToUInt16(readResult.Data, CultureInfo.InvariantCulture);

                if (result != processCompleted)
                {
                    break;
                }

                // The deadline is checked only after a read that still shows 0x0403, and the loop
                // sleeps once more before it exits.
                if (timeoutLimit < DateTime.Now)
                {
                    operationTimedOut = true;
                }

                Thread.Sleep(200);
            }
            while (!operationTimedOut);

            if (operationTimedOut)
            {
                throw new OnlineCommunicationException(OnlineExceptionType.Timeout, Resource.TIMEOUT);
            }

            var errorMessage = string.Empty;
            var status = true;

            // Verifying the status of the set device state command #DeviceState
            if (result != 0x0401)
            {
                // 0x0401 succeeds, 0x0405 returns a failed result with an empty message instead of
                // throwing, and every other code throws CommandFailed with a mapped message.
                if (result == 0x0405)
                {
                    status = false;
                }
                else
                {
                    switch (result)
                    {
                        case 0x0400:
                            errorMessage = Resource.NO_COMMAND;
                            break;
                        case 0x0402:
                            errorMessage = Resource.INVALID_HASH;
                            break;
                        case 0x0404:
                            errorMessage = Resource.UNKNOWN_COMMAND;
                            break;
                        default:
                            errorMessage = Resource.UNKNOWN_RESULT;
                            break;
                    }

                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, 0x3A9B, 0, errorMessage);
                }
            }

            // For example, a final read of 0x0405 gives a failed result with an empty message,
            // while 0x0402 throws with INVALID_HASH.
            return new OperationResult(status, errorMessage);
        }

        /// <summary>
        /// Switch device to STO state
        /// </summary>
        /// <param name="isStoState">True if backed up server is in STO state</param>
        /// <returns>Returns operation result for this operation</returns>
        public OperationResult SetDeviceState(bool isStoState)
        {
            // Stays 0 in the STO branch, which does not poll.
            var result = 0x0000;
            bool operationTimedOut;

            // Command 1 is only written; unlike the branch for command 2, its completion is not
            // read back from 0x3A9B.
            if (isStoState)
            {
                // Puts controller in STO state
                var returnResult = this.WriteCommand(1);
                if (!returnResult.Success)
                {
                    return returnResult;
                }
            }
            else
            {
                // Puts controller in Control state
                var returnResult = this.WriteCommand(2);
                if (!returnResult.Success)
                {
                    return returnResult;
                }

                // The same 60-second limit and 200 ms polling as the other commands, waiting while
                // the register reads 0x0203.
                var timeoutLimit = DateTime.Now.AddSeconds(60);
                operationTimedOut = false;
                const ushort processCompleted = 0x0203;
                do
                {
                    var readResult = this.deviceCommunication.ReadParameter(0x3A9B, 0);
                    // Only 16-bit integer data is accepted; any other type raises CommandFailed.
                    if (!(readResult.Data is UInt16 || readResult.Data is Int16))
                    {
                       throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed);
                    }

                    result = Convert.ToUInt16(readResult.Data, CultureInfo.InvariantCulture);

                    if (result != processCompleted)
                    {
                        break;
                    }

                    if (timeoutLimit < DateTime.Now)
                    {
                        operationTimedOut = true;
                    }

                    Thread.Sleep(200);
                }
                while (!operationTimedOut);

                if (operationTimedOut)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.Timeout, Resource.TIMEOUT);
                }

                // Unlike the service-state command, every code other than 0x0201, including
                // 0x0205, throws.
                if (result != 0x0201)
                {
                    var errorMessage = string.Empty;
                    switch (result)
                    {
                        case 0x0200:
                            errorMessage = Resource.NO_COMMAND;
                            break;
                        case 0x0202:
                            errorMessage = Resource.INVALID_HASH;
                            break;
                        case 0x0204:
                            errorMessage = Resource.UNKNOWN_COMMAND;
                            break;
                        case 0x0205:
                            errorMessage = Resource.CommandError;
                            break;
                        default:
                            errorMessage = Resource.UNKNOWN_RESULT;
                            break;
                    }

                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, 0x3A9B, 0, errorMessage);
                }
            }

            // Both branches reach this line only on success.
            return new OperationResult(true);
        }

        /// <summary>
        /// Resets the parameterset and the download password to their defaults
        /// </summary>
        /// <returns>Returns operation result for this operation</returns>
        public OperationResult ResetParameterset()
        {
            // Convert password string to md5 string.
            byte[] stringBytes = Encoding.Unicode.GetBytes(this.DefaultPassword);
            byte[] PasswordMD5Hash;

            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                // Hash of the built-in default password, in the same UTF-16 and MD5 form that
                // VerifyDownloadPassword compares against.
                PasswordMD5Hash = md5.ComputeHash(stringBytes);
            }

            using (MemoryStream passwordMemoryStream = new MemoryStream(PasswordMD5Hash))
            {
                var passwordReader = new BinaryReader(passwordMemoryStream);

                // Set SM301 to service state
                var result = WriteCommand(4);
                // Command 4 is written without polling for its completion before the file writes
                // begin.
                if (!result.Success)
                {
                    return result;
                }

                // Reset password to default password
                var resultDownload = this.deviceCommunication.DownloadFile(PwdFilePath, passwordReader, (int)passwordReader.BaseStream.Length);
                // Any failed file step of the reset throws BootstrapFailed instead of returning a
                // result.
                if (!resultDownload.Success)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.BootstrapFailed);
                }
            }

            // Download empty file
            using (MemoryStream parametersetMemoryStream = new MemoryStream(new byte[0]))
            {
                var parameterReader = new BinaryReader(parametersetMemoryStream);

                // Writes a zero-length file in place of the parameter set.
                var resultDelete = this.deviceCommunication.DownloadFile(ParametersetFile, parameterReader, (int)parameterReader.BaseStream.Length);
                if (!resultDelete.Success)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.BootstrapFailed);
                }
            }

            // Verify that file length is zero and then assume bootsrap parameterset
            using (MemoryStream memStream = new MemoryStream(MaxParametersetLength))
            {
                var binaryWriter = new BinaryWriter(memStream);

                var verificationResult = this.deviceCommunication.UploadFile(ParametersetFile, binaryWriter);
                // The file is read back and must be empty; MaxParametersetLength is only the
                // buffer's starting capacity.
                if (!verificationResult.Success || binaryWriter.BaseStream.Length != 0)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.BootstrapFailed);
                }
            }

            // Command 5 is written last, and the result of that write becomes the reset result.
            return WriteCommand(5);
        }

        #region RestoreWizardExtensions

        /// <summary>
        /// Checksum decoding is not supported for SM301
        /// </summary>
        /// <param name="checksum">The compute value to decode</param>
        /// <returns>Never returns; always throws <see cref="NotSupportedException"/></returns>
        public Checksum DecodeChecksum(Checksum checksum)
        {
            // Always throws; no checksum is decoded.
            throw new NotSupportedException(Resource.ChecksumDecodingNotSupported);
        }
        #endregion

        /// <summary>
        /// Reads the download password from the device
        /// </summary>
        /// <returns>Download password bytes from device otherwise null</returns>
        private byte[] GetDownloadPassword()
        {
            byte[] passwordFromDevice;

            // The buffer starts at 128 bytes but grows with the upload.
            using (MemoryStream downloadPasswordStream = new MemoryStream(PasswordLength))
            {
                var binaryWriter = new BinaryWriter(downloadPasswordStream);
                var downloadPasswordResult = this.deviceCommunication.UploadFile(PwdFilePath, binaryWriter);

                if (!downloadPasswordResult.Success)
                {
                    // Null means the read failed, while an empty array means the file holds no
                    // bytes; VerifyDownloadPassword treats these two cases differently.
                    return null;
                }

                // After the upload, Position equals the number of bytes written, so the array has
                // exactly that length; the stream is rewound and the bytes copied out. For
                // example, a 16-byte hash file gives Position 16 and a 16-byte array.
                passwordFromDevice = new byte[binaryWriter.BaseStream.Position];
                binaryWriter.BaseStream.Seek(0, SeekOrigin.Begin);
                binaryWriter.BaseStream.Read(passwordFromDevice, 0, passwordFromDevice.Length);
            }

            return passwordFromDevice;
        }

        /// <summary>
        /// Assume parameterset file from SafePar.ssf
        /// This will cause setting the parameters to device
        /// </summary>
        private void AssumeParameterSet()
        {
            // Send Assume parameter set command
            WriteCommand(7);

            // Polls 0x3A9B while it reads 0x0703, with the same 60-second limit and 200 ms pause
            // as the other commands.
            var timeoutLimit = DateTime.Now.AddSeconds(60);
            const ushort processCompleted = 0x0703;

            bool operationTimedOut = false;

            ushort result;
            do
            {
                var readResult = this.deviceCommunication.ReadParameter(0x3A9B, 0);
                if (!readResult.Success)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, 0x3A9B, 0);
                }

                // This poll does no type check on the data; any value convertible to ushort is
                // accepted.
                result = Convert.ToUInt16(readResult.Data, CultureInfo.InvariantCulture);

                if (result != processCompleted)
                {
                    break;
                }

                if (timeoutLimit < DateTime.Now)
                {
                    operationTimedOut = true;
                }

                Thread.Sleep(200);
            }
            while (!operationTimedOut);

            if (operationTimedOut)
            {
                // A timeout propagates to DownloadParameterset, which turns it into a failed
                // result.
                throw new OnlineCommunicationException(OnlineExceptionType.Timeout, Resource.TIMEOUT);
            }

            // Command State : Verify the command status
            if (result != 0x0701)
            {
                var errorMessage = string.Empty;
                switch (result)
                {
                    case 0x0700:
                        errorMessage = Resource.NO_COMMAND;
                        break;
                    case 0x0702:
                        errorMessage = Resource.INVALID_HASH;
                        break;
                    case 0x0704:
                        errorMessage = Resource.UNKNOWN_COMMAND;
                        break;
                    case 0x0705:
                        errorMessage = Resource.CommandError;
                        break;
                    default:
                        errorMessage = Resource.UNKNOWN_RESULT;
                        break;
                }

                // For 0x0705 the method returns normally, so the download goes on to the
                // parameter-set state check. Other codes throw CommandFailed, which
                // DownloadParameterset turns into a failed result.
                if (result == 0x0705)
                {
                    // Ignore Parameter set error
                    // If the server is backed up, server might have different parameter set
                    // This error will be resolved after the new parameter set is applied.
                }
                else
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, 0x3A9B, 0, errorMessage);
                }
            }
        }

        /// <summary>
        /// Download confirmation
        /// </summary>
        private void DownloadConfirmation()
        {
            // Command 8 starts the confirmation; its completion is polled in the same way as the
            // other commands.
            WriteCommand(8);

            var timeoutLimit = DateTime.Now.AddSeconds(60);
            const ushort processCompleted = 0x0803;

            bool operationTimedOut = false;

            ushort result;
            do
            {
                var readResult = this.deviceCommunication.ReadParameter(0x3A9B, 0);
                if (!readResult.Success)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, 0x3A9B, 0);
                }

                result = Convert.ToUInt16(readResult.Data, CultureInfo.InvariantCulture);

                if (result != processCompleted)
                {
                    break;
                }

                if (timeoutLimit < DateTime.Now)
                {
                    operationTimedOut = true;
                }

                Thread.Sleep(200);
            }
            while (!operationTimedOut);

            if (operationTimedOut)
            {
                throw new OnlineCommunicationException(OnlineExceptionType.Timeout, Resource.TIMEOUT);
            }

            // Verify state
            if (result != 0x0801)
            {
                // Any code other than 0x0801 throws CommandFailed with the mapped message, and
                // command 5 is then not written.
                var errorMessage = string.Empty;
                switch (result)
                {
                    case 0x0800:
                        errorMessage = Resource.NO_COMMAND;
                        break;
                    case 0x0802:
                        errorMessage = Resource.INVALID_HASH;
                        break;
                    case 0x0804:
                        errorMessage = Resource.UNKNOWN_COMMAND;
                        break;
                    case 0x0805:
                        errorMessage = Resource.CommandError;
                        break;
                    default:
                        errorMessage = Resource.UNKNOWN_RESULT;
                        break;
                }

                throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, 0x3A9B, 0, errorMessage);
            }

            // Resume according to instruction manual. Unknown why.
            WriteCommand(5);
        }

        /// <summary>
        /// Checks current parameterset state.
        /// Throws exception when state is not success.
        /// </summary>
        private void CheckParametersetState()
        {
            // Determine state of current parameter set
            var getStateResult = this.deviceCommunication.ReadParameter(0x3AA2, 0);
            if (!getStateResult.Success)
            {
                // A read failure throws ReadFailed, which DownloadParameterset reports as a failed
                // result without deleting the file.
                throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, 0x3AA2, 0);
            }

            // Only state 1 passes; values 0 and 2 through 8 map to specific messages, and any
            // other value maps to UNKNOWN_PARAMETERSET_ERROR.
            var state = Convert.ToByte(getStateResult.Data, CultureInfo.InvariantCulture);

            if (state != 0x01)
            {
                var errorMessage = string.Empty;
                switch (state)
                {
                    case 0x00:
                        errorMessage = Resource.NO_PARAMETERSET;
                        break;
                    case 0x02:
                        errorMessage = Resource.READ_ERROR_MEMORY_MODULE;
                        break;
                    case 0x03:
                        errorMessage = Resource.PARAMETERSET_DIFFERENT;
                        break;
                    case 0x04:
                        errorMessage = Resource.PARAMETERSET_CRC_ERROR;
                        break;
                    case 0x05:
                        errorMessage = Resource.PARAMETERSET_VERSION_ERROR;
                        break;
                    case 0x06:
                        errorMessage = Resource.PARAMETERSET_FORMAT_ERROR;
                        break;
                    case 0x07:
                        errorMessage = Resource.PARAMETERSET_PLAUSIBILITY_ERROR;
                        break;
                    case 0x08:
                        errorMessage = Resource.PARAMETERSET_ASSIGNMENT_ERROR;
                        break;
                    default:
                        errorMessage = Resource.UNKNOWN_PARAMETERSET_ERROR;
                        break;
                }

                // This exception type is what makes DownloadParameterset delete the written file
                // and rethrow.
                throw new OnlineCommunicationException(OnlineExceptionType.ParametersetError, 0x3AA2, 0, errorMessage);
            }
        }

        /// <summary>
        /// When CRC check fails, we still need to do following steps to accomplies things.
        /// Write empty file to device / finalize command / resume command
        /// </summary>
        private void FinalizeCrcCheck()
        {
            // The same zero-length stream is reused for every attempt, so no rewind is needed
            // between retries.
            using (MemoryStream memStream = new MemoryStream(new byte[0]))
            {
                var reader = new BinaryReader(memStream);

                // Write an empty file. For some reason, device need this step.
                int maxRetryCount = 0;
                do
                {
                    var result = this.deviceCommunication.DownloadFile(ParametersetFile, reader, (int)reader.BaseStream.Length);

                    // When finish with success, do clean-up action.
                    if (result.Success)
                    {
                        break;
                    }

                    // After each failure the counter reads 1, 2, 3 and then 4; the loop stops at
                    // 4, so at most four writes are attempted.
                    maxRetryCount++;
                }
                while (maxRetryCount <= 3);

                // When retry count exceeds max-try, throw exception.
                if (maxRetryCount > 3)
                {
                    // Reached only after four failures, because a success breaks out with the
                    // counter at 3 or less.
                    throw new OnlineCommunicationException(OnlineExceptionType.WriteEmptyFileFailed);
                }
            }

            // Finalize command
            WriteCommand(9);

            // Resume according to instruction manual. Unknown why.
            WriteCommand(5);
        }

        /// <summary>
        /// Called after CheckParametersetState throws ParametersetError and removes the
        /// parameter-set file; the delete's result is not inspected, and the caller then rethrows
        /// the original exception.
        /// </summary>
        private void FinalizeDownloadOnParametersetError()
        {
            this.deviceCommunication.DeleteFile(ParametersetFile);
        }

        /// <summary>
        /// Compute Checksum for SM301
        /// </summary>
        /// <param name="checksumSource">The checksum from which CRC has to be retrieved</param>
        /// <returns>Tuple consists of boolean indicates whether computing is successful and a unsigned integer number indicates crc value.</returns>
        private OperationResult<Checksum> ReadChecksum(ChecksumSource checksumSource)
        {
            // SafetyModule maps to sub-address 1; any other value, here MemoryModule, maps to 2.
            var subAddress = checksumSource == ChecksumSource.SafetyModule
                ? ChecksumSafeyModuleSubAddress
                : ChecksumMemoryModuleSubAddress;

            var result = deviceCommunication.ReadParameter(ChecksumAddress, subAddress);
            if (result.Success)
            {
                // The register value is converted to UInt32 and wrapped in a Checksum, so it can
                // be compared with the locally computed checksum.
                var deviceCRC = new Checksum(Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture));
                Logger?.Trace("DeviceTransferSM301:Read Checksum  deviceCRC" + deviceCRC);

                return new OperationResult<Checksum>(true, deviceCRC);
            }

            // A failed read keeps the communication layer's message; DownloadParameterset
            // substitutes CRC_ERROR when that message is empty.
            return new OperationResult<Checksum>(false, null, result.ErrorMessage);
        }

        /// <summary>
        /// Source from which the checksum is read
        /// </summary>
        private enum ChecksumSource
        {
            /// <summary>
            /// Safety module
            /// </summary>
            SafetyModule = 0,

            /// <summary>
            /// Memory module
            /// </summary>
            MemoryModule = 1,
        }
    }
}
