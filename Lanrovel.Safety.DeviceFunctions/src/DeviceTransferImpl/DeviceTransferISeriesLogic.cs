/*
 * Manages the download password of a logic device and reports its parameter set as persistent and
 * address-checked. Only a hash is written to the device: SetDownloadPassword hashes the UTF-16
 * bytes of the password with MD5 and downloads the 16-byte result as SafePWD.pwd.
 * VerifyDownloadPassword uploads that file through GetDownloadPassword and compares it byte by
 * byte with the hash of the entered password. An empty password file is treated as an unset
 * device; when the entered password is the default one, the default hash is written into it.
 * ResetParameterset runs the base reset and then restores that default password.
 */
namespace Lanrovel.Safety.DeviceFunctions.DeviceTransferImpl
{
	using System;
	using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Lanrovel.Safety.Adapters;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    /// <summary>
    /// Contains methods to transfer data over iSeries logic device
    /// </summary>
    [Export(typeof(IDeviceTransfer))]
    internal class DeviceTransferISeriesLogic : DeviceTransferISeries
    {
        /// <summary>
        /// PWD file path relative to the device.
        /// </summary>
        private const string PwdFilePath = "SafePWD.pwd";

        /// <summary>
        /// Dimension of download password in device
        /// </summary>
        private const int PasswordLength = 128;

        /// <summary>
        /// Gets or sets the description manager instance over MEF
        /// </summary>
        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Verifies the download password. This will read password from the device and compares with the one provided by user.
        /// </summary>
        /// <param name="password">Password to be verified</param>
        /// <param name="verifyDefaultPassword">if true, only default password verification happens</param>
        /// <returns>operation result object with success status</returns>
        public override OperationResult VerifyDownloadPassword(string password, bool verifyDefaultPassword)
        {
            // Null or empty input fails before any hashing or device access.
            if (string.IsNullOrEmpty(password))
            {
                return new OperationResult(false, Resource.InvalidPassword);
            }

            try
            {
                // The default-only check is an ordinal, case-sensitive string comparison against
                // DefaultPassword and does not read the device.
                if (verifyDefaultPassword)
                {
                    this.Logger?.Debug("DeviceTransferISeriesLogic:Verify Download Password Verifying default password");
                    var status = password.Equals(this.DefaultPassword, StringComparison.Ordinal);
                    return new OperationResult(
                        status,
                        status ? string.Empty : Resource.InvalidPassword);
                }
                else
                {
                    // MD5 yields 16 bytes, so only a device file of exactly 16 bytes can match;
                    // the provider is disposed when the block ends, including on the early
                    // returns.
                    using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    {
                        // Generate the same hash from the password sent by user 
                        byte[] passwordAsBytes = Encoding.Unicode.GetBytes(password);
                        // Encoding.Unicode is UTF-16 little-endian, so a 4-character password
                        // becomes 8 bytes before hashing; SetDownloadPassword must use the same
                        // encoding and hash, or verification could never match.
                        byte[] hashBytes = md5.ComputeHash(passwordAsBytes);

                        // Gets password as bytes from the device
                        byte[] devicePassword = this.GetDownloadPassword();
                        // Null means the upload failed, and an empty array means the file exists
                        // but holds no bytes; only the empty case counts as a fresh device.
                        if (devicePassword != null && devicePassword.Length == 0)
                        {
                            // password is empty in the device, compares it with the default password
                            // and write it in device since this might be a new device 
                            this.Logger?.Debug("DeviceTransferISeriesLogic:Verify Download Password password read from device");
                            // A wrong password against an empty file leaves this branch without
                            // changing the device and ends at the InvalidPassword return after the
                            // try block.
                            if (password.Equals(this.DefaultPassword, StringComparison.Ordinal))
                            {
                                // The result of writing the default hash becomes the verification
                                // result, so a failed write reports failure even though the
                                // password matched.
                                return this.SetDownloadPassword(this.DefaultPassword);
                            }
                        }
                        else if (devicePassword != null && hashBytes.Length == devicePassword.Length)
                        {
                            this.Logger?.Debug("DeviceTransferISeriesLogic:Verify Download Password password read from device is empty, validating default password and setting it in device");

                            // Compares the bytes from hashing and bytes from device
                            var verified = Enumerable.SequenceEqual(hashBytes, devicePassword);
                            // SequenceEqual compares element by element, so a single differing
                            // byte rejects the password.
                            return new OperationResult(
                                verified,
                                verified ? string.Empty : Resource.InvalidPassword);
                        }
                        else
                        {
                            // Password file is missing on the device or has an unexpected length.
                            return new OperationResult(false, Resource.UPLOAD_PWD_FAILED);
                        }
                    }
                }
            }
            catch (OnlineCommunicationException e)
            {
                // Only OnlineCommunicationException is caught here; other exceptions reach the
                // caller.
                this.Logger?.Trace("DeviceTransferISeriesLogic:Verify Download Password failed. Exception" + e);
                // The exception is kept on the result, so callers get a failed status and can
                // still inspect the communication error.
                return new OperationResult(false, e.Message)
                {
                    InnerException = e
                };
            }

            // Reached only when the device file was empty and the entered password was not the
            // default.
            return new OperationResult(false, Resource.InvalidPassword);
        }

        /// <summary>
        /// Sets the download password.
        /// </summary>
        /// <param name="password">Password to be set</param>
        /// <returns>operation result object with success status</returns>
        public override OperationResult SetDownloadPassword(string password)
        {
            // Null or empty passwords skip the device and end with DownloadPasswordFailed.
            if (!string.IsNullOrEmpty(password))
            {
                try
                {
                    using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    {
                        // Hash the password here and send in the file
                        byte[] passwordAsBytes = Encoding.Unicode.GetBytes(password);
                        byte[] hashBytes = md5.ComputeHash(passwordAsBytes);

                        CommunicationResult result;

                        using (MemoryStream mStream = new MemoryStream(hashBytes))
                        {
                            BinaryReader reader = new BinaryReader(mStream);
                            // The reader over the hash supplies exactly hashBytes.Length bytes
                            // (16) to DownloadFile, which sends them as SafePWD.pwd.
                            result = this.DeviceCommunication.DownloadFile(PwdFilePath, reader, hashBytes.Length);
                        }

                        // An unsuccessful DownloadFile result is not turned into its own message;
                        // it falls through to the generic DownloadPasswordFailed result.
                        if (result.Success)
                        {
                            return new OperationResult(true);
                        }
                    }
                }
                catch (OnlineCommunicationException e)
                {
                    this.Logger?.Trace("DeviceTransferI950SOC:Set Download Password failed. Exception" + e);
                    return new OperationResult(false, e.Message)
                    {
                        InnerException = e
                    };
                }
            }

            return new OperationResult(false, Resource.DownloadPasswordFailed);
        }

        /// <summary>
        /// Gets a value indicating whether transferring the dataset to the drive causes it to be saved persistently.
        /// </summary>
        public override bool IsParametersetPersistent
        {
            get
            {
                // True: a transfer to a logic device is reported as stored persistently.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the download logic can use the safety address field to verify that it is transferring to the correct device
        /// </summary>
        public override bool HasSafetyAddressValidation
        {
            get
            {
                // True: downloads to this device type may check the safety address field against
                // the target.
                return true;
            }
        }

        /// <summary>
        /// Resets the parameterset and restores the default download password in the device
        /// </summary>
        /// <returns>Operation result with success state</returns>
        public override OperationResult ResetParameterset()
        {
            // The base reset must succeed first; if it fails, its result is returned as is and the
            // password stays unchanged.
            OperationResult operationResult = base.ResetParameterset();
            if (!operationResult.Success)
            {
                return operationResult;
            }

            // Reset the password back to factory default since we don't know what is the uracl from the device now and
            // transfering a offline config with download password enabled is not accepted by device since the uracl is now invalid
            return this.SetDownloadPassword(this.DefaultPassword);
        }

        /// <summary>
        /// Gets the default password of the driver
        /// </summary>
        public override string DefaultPassword
        {
            get
            {
                // ResetParameterset uses this value, and VerifyDownloadPassword uses it for both
                // the default-only check and the empty-file case.
                return "Lanrovel Safety";
            }
        }

        /// <summary>
        /// Gets the name of the driver
        /// </summary>
        public override string Name
        {
            get
            {
                // Returns the runtime type name, so a subclass would report its own name.
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Gets the download password.
        /// </summary>
        /// <returns>Password set in the device</returns>
        private byte[] GetDownloadPassword()
        {
            byte[] locPasswordAsBytes;

            // 128 is only the initial capacity; the stream grows for a longer file, and the
            // returned array is sized to what was actually written.
            using (MemoryStream mStream = new MemoryStream(DeviceTransferISeriesLogic.PasswordLength))
            {
                BinaryWriter writer = new BinaryWriter(mStream);

                // A failed upload returns null instead of throwing, and VerifyDownloadPassword
                // reports that as UPLOAD_PWD_FAILED.
                if (!this.DeviceCommunication.UploadFile(PwdFilePath, writer).Success)
                {
                    // No pwd file.
                    return null;
                }

                // The position after the upload equals the number of bytes written, for example 16
                // for a stored hash or 0 for an empty file.
                locPasswordAsBytes = new byte[writer.BaseStream.Position];
                // The stream must be rewound, because reading from the end position would return
                // no bytes.
                writer.BaseStream.Seek(0, SeekOrigin.Begin);
                writer.BaseStream.Read(locPasswordAsBytes, 0, locPasswordAsBytes.Length);
            }

            return locPasswordAsBytes;
        }
    }
}
