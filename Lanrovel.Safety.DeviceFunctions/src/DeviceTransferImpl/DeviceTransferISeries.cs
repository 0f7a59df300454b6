namespace Lanrovel.Safety.DeviceFunctions.DeviceTransferImpl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using Lanrovel.Safety.Adapters;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;
    using NLog;

    /// <summary>
    /// Implements the base functionality for I-Series based devices
    /// </summary>
    public abstract class DeviceTransferISeries : IDeviceTransfer
    {
        private static Logger logger;

        private const int ActiveSafetyAddressIndex = 0xF980;

        private const int ActiveSafetyAddressSubIndex = 1;

        private const int SafetyAddressIndex = 0xF980;

        private const int SafetyAddressSubIndex = 2;

        private const string ParametersetFile = "parSafety.i7psf";

        private const string ErrorFilePath = "parErr.i7psf";
        #region IDeviceTransfer implementation


        public abstract bool IsParametersetPersistent
        {
            get;
        }

        public abstract bool HasSafetyAddressValidation
        {
            get;
        }

        /// <summary>
        /// Gets the device transfer profile name
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Gets or sets the SafetyParameterManager
        /// </summary>
        [Import]
        internal ISafetyParameterManager ParameterManager
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the CheckSumCalculation
        /// </summary>
        [Import]
        internal IChecksumCalculation ChecksumCalulation
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the ParametersetManager
        /// </summary>
        [Import]
        internal IParametersetManager ParametersetManager
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the DeviceCommunication
        /// </summary>
        [Import]
        internal IDeviceCommunication DeviceCommunication
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the DescriptionManager
        /// </summary>
        [Import]
        internal IDescriptionManager DescriptionManager
        {
            get; set;
        }

        /// <summary>
        /// Downloads parameterset to device.
        /// </summary>
        /// <param name="stream">Stream which represents the file from which to read the safety parameterset in to binary format.</param>
        /// <returns>OperationResult of type Checksum, where the wrapped checksum is the checksum calculated for the downloaded parameterset file.</returns>
        public virtual OperationResult<Checksum> DownloadParameterset(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            Checksum parametersetChecksumDevice = null;
            if (stream == null)
            {
                this.Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:Download Parameterset memStream is null");
                return new OperationResult<Checksum>(false, null, Resource.InvalidInput);
            }

            bool success = true;
            try
            {
                OperationResult downloadResult = this.DownloadParametersetFile(stream);
                if (!downloadResult.Success)
                {
                    success = false;
                    sb.AppendFormat(CultureInfo.CurrentCulture, "\n{0}", downloadResult.Message);
                    // A failed transfer sends a Reset so that no partly written set stays on the
                    // card. If the Reset itself fails it throws, and that exception is caught
                    // below.
                    this.DeleteParameterSet();
                }

                if (success)
                {
                    parametersetChecksumDevice = this.CalculateChecksum();
                    uint calculatedChecksum = Convert.ToUInt32(parametersetChecksumDevice.Value);
                    // The host-calculated checksum is written before the Check command, so the
                    // device can check the set against it.
                    this.DeviceCommunication.WriteParameter((int)ParameterIndex.ParameterSetChecksum, 2, calculatedChecksum, calculatedChecksum.GetType());

                    // The Check command throws on failure. That exception is caught below without
                    // setting success to false and without sending a reset. The method still
                    // returns a failure because the message buffer is not empty.
                    this.CheckParameterSet();

                    OperationResult<Checksum> result = this.CompareChecksums(parametersetChecksumDevice);
                    if (!result.Success)
                    {
                        success = false;
                        sb.AppendLine(result.Message);
                        this.DeleteParameterSet();
                    }
                }
            }
            catch (OnlineCommunicationException ex)
            {
                sb.AppendFormat(CultureInfo.CurrentCulture, "\n{0}", ex.Message);
                this.Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:Download Parameterset file failed: exception" + ex);
            }

            // A non-empty message buffer also counts as a failure. This covers exceptions caught
            // above, which never clear success.
            if (!success || sb.Length > 0)
            {
                return new OperationResult<Checksum>(false, null, sb.ToString());
            }

            return new OperationResult<Checksum>(true, parametersetChecksumDevice);
        }

        /// <summary>
        /// Uploads parameterset from the device.
        /// </summary>
        /// <param name="stream">Stream to write data to.</param>
        /// <returns>Operation result</returns>
        public OperationResult UploadParameterset(Stream stream)
        {
            if (stream == null)
            {
                return new OperationResult(false, Resource.InvalidInput);
            }

            // The writer is not disposed, so the caller's stream stays open after the upload.
            BinaryWriter writer = new BinaryWriter(stream);
            var communicationResult = this.DeviceCommunication.UploadFile(ParametersetFile, writer);
            if (communicationResult != null)
            {
                // Success also requires that the upload wrote at least one byte. An empty upload
                // gives a FileEmpty message instead of the communication error.
                if (communicationResult.Success && stream.Length != 0)
                {
                    return new OperationResult(true);
                }
            }

            string errorMessage = Resource.OperationFailed;
            if (communicationResult != null)
            {
                errorMessage = communicationResult.ErrorMessage;
                if (communicationResult.Success && stream.Length == 0)
                {
                    errorMessage = Resource.FileEmpty;
                }
            }

            return new OperationResult(false, errorMessage);
        }

        /// <summary>
        /// Enables parameterset on the device.
        /// </summary>
        /// <returns>Operation result</returns>
        public OperationResult EnableParameterset()
        {
            try
            {
                if (!this.WriteCommand(ParamCommand.Enable).Success)
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, (int)ParameterIndex.ParameterSetCommand, (int)ParamCommand.Enable);
                }
            }
            catch (OnlineCommunicationException ex)
            {
                return new OperationResult(false, ex.ExtendedMessage);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Verifies if a provided download-password is correct.
        /// </summary>
        /// <param name="password">The download-password to verify.</param>
        /// <param name="verifyDefaultPassword">Flag indicating whether the default password has changed</param>
        /// <returns>Operation result determining if the given password is correct.</returns>
        public virtual OperationResult VerifyDownloadPassword(string password, bool verifyDefaultPassword)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sets a new download-password for the device.
        /// </summary>
        /// <param name="password">The new download-password to set.</param>
        /// <returns>Operation result determining if setting the new password was successful.</returns>
        public virtual OperationResult SetDownloadPassword(string password)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Validates if a given parameterset module ID matches the installed option module ID.
        /// </summary>
        /// <param name="parametersetModuleId">Module-ID which is part of the parameterset.</param>
        /// <returns>Operation result with the installed module-ID</returns>
        public OperationResult<ushort> ValidateSafetyOptionModuleId(ushort parametersetModuleId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Validates if a given parameterset safety address matches the installed device address.
        /// </summary>
        /// <returns>Operation result with the installed and the parameterset safety address</returns>
        public OperationResult<SafetyAddressPair> ValidateSafetyAddress()
        {
            this.Logger?.Trace("ENTER DeviceTransferISeries.ValidateSafetyAddress");
            // The device value is read from subindex 1 (active address), and the parameterset
            // value from subindex 2 of the same index. ActiveSafetyAddressIndex is not used; it
            // equals SafetyAddressIndex.
            var deviceAddresResult = this.DeviceCommunication.ReadParameter(SafetyAddressIndex, ActiveSafetyAddressSubIndex);
            var parameterAddress = this.GetParameterValue(SafetyAddressIndex, SafetyAddressSubIndex);

            // Default result values if address information could not be read
            ushort deviceSafetyAddress = 0;
            ushort parametersetSafetyAddress = 0;

            if (deviceAddresResult.Success == false)
            {
                if (this.Logger != null)
                {
                    this.Logger.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:ValidateSafetyAddress. ReadParameter({0:X},{1}) failed", SafetyAddressIndex, ActiveSafetyAddressSubIndex);
                }

                throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, SafetyAddressIndex, ActiveSafetyAddressSubIndex);
            }

            // Even if the parameter is specified as ushort, some devices write short values
            // for the safety address (eInt16) and CoDeSys writes short as double bytes,
            // therefore both types are handled here.
            if (!(deviceAddresResult.Data is ushort || deviceAddresResult.Data is short))
            {
                throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed);
            }

            if (parameterAddress == null)
            {
                if (this.Logger != null)
                {
                    this.Logger.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:ValidateSafetyAddress. GetParameter({0:X},{1}) failed", SafetyAddressIndex, SafetyAddressSubIndex);
                }

                throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, SafetyAddressIndex, SafetyAddressSubIndex);
            }

            // Even if the parameter is specified as ushort, some devices write short values
            // for the safety address (eInt16) and CoDeSys writes short as double bytes,
            // therefore both types are handled here.
            if (!(parameterAddress.Value is ushort || parameterAddress.Value is short))
            {
                throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed);
            }

            // Success is always true at this point, because a failed read has already thrown.
            if (deviceAddresResult.Success == true)
            {
                // A negative short from the device would overflow here, because Convert.ToUInt16
                // throws OverflowException for values below zero.
                deviceSafetyAddress = Convert.ToUInt16(deviceAddresResult.Data, CultureInfo.InvariantCulture);
                parametersetSafetyAddress = Convert.ToUInt16(parameterAddress.Value, CultureInfo.InvariantCulture);

                if (deviceSafetyAddress == parametersetSafetyAddress)
                {
                    this.Logger?.Trace("LEAVE DeviceTransferISeries.ValidateSafetyAddress - result: true, deviceSafetyAddress: {0}, parametersetSafetyAddress: {1}", deviceSafetyAddress, parametersetSafetyAddress);
                    return new OperationResult<SafetyAddressPair>(true, new SafetyAddressPair(deviceSafetyAddress, parametersetSafetyAddress), string.Empty);
                }
            }

            this.Logger?.Trace("LEAVE DeviceTransferISeries.ValidateSafetyAddress - result: false, deviceSafetyAddress: {0}, parametersetSafetyAddress: {1}", deviceSafetyAddress, parametersetSafetyAddress);
            // A mismatch still returns both addresses, and an address that was not converted stays
            // 0.
            return new OperationResult<SafetyAddressPair>(false, new SafetyAddressPair(deviceSafetyAddress, parametersetSafetyAddress), Resource.SafetyAddressMismatch);
        }

        /// <summary>
        /// Completes the download. Nothing has to be done for these devices.
        /// </summary>
        /// <param name="confirmDownload">Flag if download of parset shall be confirmed</param>
        /// <param name="retryRequestRejected">Flag if download was rejected but shall be retried or not</param>
        /// <returns>Operation result</returns>
        public OperationResult FinalizeDownload(bool confirmDownload, bool retryRequestRejected)
        {
            return new OperationResult(true);
        }

        /// <summary>
        /// Verifies if the state of the safety card is set to service.
        /// </summary>
        /// <returns>Operation result determining if the state of the safety card is set to service or not.</returns>
        public bool VerifyDeviceServiceState(bool isDoubleAxis)
        {
            // A double-axis device is checked through the status of the second axis only.
            int index = isDoubleAxis ? (int)ParameterIndex.ManualSTOStatusMA2 : (int)ParameterIndex.ManualSTOStatusMA1;
            int subIndex = 1;
            var communicationResult = this.DeviceCommunication.ReadParameter(index, subIndex);
            if (communicationResult.Success == false)
            {
                if (this.Logger != null)
                {
                    this.Logger.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:Verify Device Service State failed. ReadParameter(" + index + "," + subIndex + ") failed");
                }

                throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, index, subIndex);
            }
            else
            {
                // The manual STO status must come back as a bool. Any other type counts as a
                // command failure, not a false state.
                if (!(communicationResult.Data is bool))
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed);
                }

                return (bool)communicationResult.Data;
            }
        }

        /// <summary>
        /// Sets the safety card into service state.
        /// </summary>
        /// <returns>Operation result determining if the state of the safety card is set to service or not.</returns>
        public OperationResult SetDeviceIntoServiceState()
        {
            var result = this.WriteCommand(ParamCommand.ServiceRequest);
            if (result.Success == false)
            {
                return new OperationResult(false, result.Message);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Sets the safety card into safe torque off state or safe torque off service state
        /// </summary>
        /// <param name="isSTOState">True if the device should be set into STO state, False if it should be set into STO service state</param>
        /// <returns>Operation result</returns>
        public OperationResult SetDeviceState(bool isSTOState)
        {
            if (isSTOState)
            {
                var result = this.WriteCommand(ParamCommand.STO);
                if (result.Success == false)
                {
                    return new OperationResult(false, result.Message);
                }
            }
            else
            {
                var result = this.WriteCommand(ParamCommand.STOService);
                if (result.Success == false)
                {
                    return new OperationResult(false, result.Message);
                }
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Sends the Reset Parameterset command to the safety card.
        /// </summary>
        /// <returns>Operation result determining if the command was delivered to the device or not.</returns>
        public virtual OperationResult ResetParameterset()
        {
            return this.WriteCommand(ParamCommand.Reset);
        }

        /// <summary>
        /// Reads errors from file on device.
        /// </summary>
        /// <param name="stream">Stream to write data to.</param>
        /// <returns>Operation result with list of errors.</returns>
        public OperationResult<IEnumerable<SafetyError>> ReadErrorFile(Stream stream)
        {
            if (stream == null)
            {
                this.Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:ReadErrorFile memStream is null");
                return new OperationResult<IEnumerable<SafetyError>>(false, null, Resource.InvalidInput);
            }

            var listSafetyError = new List<SafetyError>();
            BinaryWriter writer = new BinaryWriter(stream);
            BinaryReader reader = new BinaryReader(stream);
            OperationResult<IEnumerable<SafetyError>> retVal = new OperationResult<IEnumerable<SafetyError>>(false, new List<SafetyError>());

            try
            {
                // The description dictionary is built before the upload, so it is created again by
                // reflection on every call.
                Dictionary<uint, string> errorCodeDescriptionDictionary = GetErrorCodeDescriptionDictionary();
                var communicationResult = this.DeviceCommunication.UploadFile(ErrorFilePath, writer);
                if (communicationResult != null && communicationResult.Success && stream.Length != 0)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    List<byte> data = new List<byte>();
                    for (int i = 0; i < stream.Length; i++)
                    {
                        byte value = reader.ReadByte();

                        // Set pTableOfContentsCrc and pTablesCrc to 0
                        if (i == 32 || i == 33 || i == 34 || i == 35)
                        {
                            value = 0;
                        }

                        data.Add(value);
                    }

                    // The checksum is calculated over the whole file before the header is parsed.
                    // It is compared later with the header field at bytes 32 to 35.
                    uint calculatedChecksum = Convert.ToUInt32(this.ChecksumCalulation.CalculateChecksum(data.ToArray()).Value);

                    // The stream is rewound because the checksum pass above left it at the end.
                    stream.Seek(0, SeekOrigin.Begin);
                    uint identifier = reader.ReadUInt32();
                    if (identifier != 0x40)
                    {
                        throw new InvalidDataException(Resource.ReadErrorFileInvalidFileType);
                    }

                    uint versionNumber = reader.ReadUInt32();
                    if (versionNumber > 1)
                    {
                        throw new InvalidDataException(Resource.ReadErrorFileUnknownFileVersion);
                    }

                    // Four header words are skipped, then the table-of-contents offset is read at
                    // byte 24. The word after it is skipped, and the checksum is read at byte 32.
                    reader.ReadUInt32();

                    reader.ReadUInt32();

                    reader.ReadUInt32();

                    reader.ReadUInt32();

                    uint tableOfContentsIndex = reader.ReadUInt32();

                    reader.ReadUInt32();

                    uint readChecksum = reader.ReadUInt32();
                    if (readChecksum != calculatedChecksum)
                    {
                        throw new InvalidDataException(Resource.ReadErrorFileCRCMismatch);
                    }

                    // The table of contents is located by an absolute offset taken from the
                    // header.
                    stream.Seek(tableOfContentsIndex, SeekOrigin.Begin);
                    uint headerType = reader.ReadUInt32();
                    if (headerType != 2)
                    {
                        throw new InvalidDataException(Resource.ReadErrorFileInvalidHeaderType);
                    }

                    uint headerCount = reader.ReadUInt32();

                    uint tableSize = reader.ReadUInt32();
                    // The table's entries start at the absolute position given by the second
                    // table-of-contents word. The loop runs until that position plus tableSize, in
                    // bytes.
                    uint headerEndPosition = headerCount;
                    stream.Seek(headerEndPosition, SeekOrigin.Begin);

                    // Each entry is 8 bytes: a 32-bit error code, a 16-bit subindex, then a 16-bit
                    // index. A tableSize that is not a multiple of 8 reads past the table, and
                    // reading past the end of the stream throws, which the catch below turns into
                    // a failed result.
                    while (stream.Position < (headerEndPosition + tableSize))
                    {
                        uint errorCode = reader.ReadUInt32();
                        ushort subIndex = reader.ReadUInt16();
                        ushort index = reader.ReadUInt16();

                        // Error codes that are not in the resource dictionary are dropped without
                        // notice. The returned list holds only known codes.
                        AssociateErrorCodeWithDescription(errorCode, index, subIndex, listSafetyError, errorCodeDescriptionDictionary);
                    }

                    retVal = new OperationResult<IEnumerable<SafetyError>>(true, listSafetyError, string.Empty);
                }
                else
                {
                    // This branch is also reached when the upload succeeds but the file is empty.
                    // In that case the error message comes from a successful communication result.
                    retVal.AddMessage("\n" + communicationResult.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                retVal = new OperationResult<IEnumerable<SafetyError>>(false, new List<SafetyError>(), ex.Message);
            }
            finally
            {
                // The caller's stream is always closed here, on both success and failure.
                if (stream != null)
                {
                    stream.Close();
                }

                if (writer != null)
                {
                    writer.Close();
                }

                if (reader != null)
                {
                    reader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// This method decodes a checksum to allow for vendor specific checksums to be used
        /// </summary>
        /// <param name="checksum">The checksum to be decoded.</param>
        /// <returns>Decoded checksum</returns>
        public Checksum DecodeChecksum(Checksum checksum)
        {
            return this.ChecksumCalulation.DecodeChecksum(checksum);
        }

        /// <summary>
        /// Gets the default download-password. Not supported by these devices.
        /// </summary>
        public virtual string DefaultPassword
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Verifies if the given parameterset version is supported by the platform
        /// </summary>
        /// <param name="parameterSet">The parameterset.</param>
        ///  <returns>Operation result determining if the given parameterset is compatible with the firmware version
        ///  or an error occurred while checking the version</returns>
        public OperationResult<bool> VerifyParameterSetVersion(System.Collections.ObjectModel.ReadOnlyCollection<IParameterValue> parameterSet)
        {
            OperationResult<bool> retVal;

            // This value is read from the firmware-version parameter. It is returned as null when
            // the read fails or the text does not parse as a Version.
            Version deviceSupportedParametersetVersion = this.GetFirmwareVersionFromDevice();
            if (deviceSupportedParametersetVersion == null)
            {
                retVal = new OperationResult<bool>(false, false, Resource.ErrorReadFirmwareVersion);
            }
            else
            {
                Version parametersetFirmwareVersion = this.GetParameterSetVersion(parameterSet);
                if (parametersetFirmwareVersion == null)
                {
                    retVal = new OperationResult<bool>(false, false, Resource.ErrorParameterSetDoesNotContainVersion);
                }
                else
                {
                    // Success only means both versions could be read. The boolean result says
                    // whether the device version is at least the parameterset version. Example:
                    // device 1.4 accepts parameterset 1.3 but rejects 1.5.
                    retVal = new OperationResult<bool>(true, deviceSupportedParametersetVersion >= parametersetFirmwareVersion);
                }
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Gets the logger instance
        /// </summary>
        protected virtual Logger Logger
        {
            get
            {
                // One logger is shared by all instances, and it is created the first time it is
                // used.
                return logger ?? (logger = LogManager.GetLogger("DeviceTransferISeries"));
            }
        }

        /// <summary>
        /// Calculates the checksum
        /// </summary>
        /// <returns>The calculated checksum</returns>
        protected Checksum CalculateChecksum()
        {
            List<IParameterValue> parameterVals = new List<IParameterValue>();
            foreach (IParameterValue paramVal in this.ParameterManager.ParameterValues)
            {
                ISafetyParameter param = paramVal.Parameter;

                // remove double-byte value and vendor-specific data from parameter
                if (param.DataType != ParameterDataType.DoubleByte && param.DataType != ParameterDataType.VendorSpecific)
                {
                    parameterVals.Add(paramVal);
                }
            }

            return this.ChecksumCalulation.CalculateChecksum(parameterVals);
        }

        /// <summary>
        /// Downloads the parameter set file
        /// </summary>
        /// <param name="stream">Memory stream</param>
        /// <returns>Operation result</returns>
        protected OperationResult DownloadParametersetFile(Stream stream)
        {
            if (stream == null)
            {
                this.Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic:Download DownloadParametersetFile memStream is null");
                return new OperationResult(false, Resource.InvalidInput);
            }

            // set the memStream to 0 position
            BinaryReader reader = new BinaryReader(stream);
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            // The whole stream is sent from position 0, and its length is taken as the file size.
            CommunicationResult communicationResult = this.DeviceCommunication.DownloadFile(ParametersetFile, reader, (int)stream.Length);
            if (!communicationResult.Success)
            {
                return new OperationResult(false, communicationResult.ErrorMessage);
            }

            // It is required to read the error file after the parameterset download to ensure
            // that the parameterset has been downloaded successfully.
            OperationResult<IEnumerable<SafetyError>> operationResult;
            using (MemoryStream errorStream = new MemoryStream())
            {
                operationResult = this.ReadErrorFile(errorStream);
            }

            if (!operationResult.Success || operationResult.ResultObject.Any())
            {
                return new OperationResult(false, Resource.ParameterWriteError);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Sends a command to the safety card
        /// </summary>
        /// <param name="subIndex">The command to be written.</param>
        /// <returns>Operation result</returns>
        protected OperationResult WriteCommand(int subIndex)
        {
            DeviceCommandISeries deviceCommand = new DeviceCommandISeries(this.DeviceCommunication);
            return deviceCommand.WriteCommand(subIndex);
        }

        private static void AssociateErrorCodeWithDescription(uint errorCode, ushort index, ushort subIndex, List<SafetyError> errorList, Dictionary<uint, string> errorCodeDescriptionDictionary)
        {
            if (errorCodeDescriptionDictionary != null && errorCodeDescriptionDictionary.Count > 0)
            {
                if (errorCodeDescriptionDictionary.ContainsKey(errorCode))
                {
                    // Found error code!
                    string errorDescription;
                    errorCodeDescriptionDictionary.TryGetValue(errorCode, out errorDescription);

                    errorList.Add(new SafetyError(errorCode, index, subIndex, errorDescription));
                }
            }
        }

        /// <summary>
        /// Create a unified dictionary for the global error codes from the resource file
        /// </summary>
        /// <returns>Dictionary with error codes</returns>
        private static Dictionary<uint, string> GetErrorCodeDescriptionDictionary()
        {
            Dictionary<uint, string> errorCodeDescriptionDictionary = new Dictionary<uint, string>();
            PropertyInfo[] properties = typeof(Resource).GetProperties(BindingFlags.Public | BindingFlags.Static);
            foreach (PropertyInfo propertyInfo in properties)
            {
                // Resource names must look like "Err_0x" followed by hex digits. The prefix check
                // ignores case but the Replace does not, so a name such as "err_0x1A" will not
                // convert and throws. Two resources that give the same code make Add throw.
                if (propertyInfo.Name.StartsWith("Err_", StringComparison.OrdinalIgnoreCase))
                {
                    string description = Resource.ResourceManager.GetString(propertyInfo.Name);
                    errorCodeDescriptionDictionary.Add(Convert.ToUInt32(propertyInfo.Name.Replace("Err_0x", string.Empty), 16), description);
                }
            }

            return errorCodeDescriptionDictionary;
        }

        /// <summary>
        /// Delete parameter set on safety card
        /// </summary>
        private void DeleteParameterSet()
        {
            if (!this.WriteCommand(ParamCommand.Reset).Success)
            {
                throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, (int)ParameterIndex.ParameterSetCommand, (int)ParamCommand.Reset);
            }
        }

        /// <summary>
        /// Executes a check of the download parameter set against the parametertable on the device
        /// </summary>
        private void CheckParameterSet()
        {
            var result = this.WriteCommand(ParamCommand.Check);
            if (!result.Success)
            {
                throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed, (int)ParameterIndex.ParameterSetCommand, (int)ParamCommand.Check, result.Message);
            }
        }

        /// <summary>
        /// Compares the parameter checksums
        /// </summary>
        /// <param name="parametersetChecksum">Parameterset checksum to compare</param>
        /// <returns>Operation result determining if the checksums are identical or not</returns>
        private OperationResult<Checksum> CompareChecksums(Checksum parametersetChecksum)
        {
            var result = this.ReadChecksum((int)ParameterIndex.ParameterSetChecksumRead, 2);
            // The checksum is compared only when the read succeeded. A failed read reports
            // ChecksumMismatch, not the communication error.
            if (result.Success && parametersetChecksum.Equals(result.ResultObject))
            {
                return new OperationResult<Checksum>(true, parametersetChecksum);
            }
            else
            {
                return new OperationResult<Checksum>(false, null, Resource.ChecksumMismatch);
            }
        }

        /// <summary>
        /// Reads the CRC value from the given address
        /// </summary>
        /// <param name="checksumAddress">Address of the checksum value</param>
        /// <param name="checksumSubaddress">SubAddress of the checksum value</param>
        /// <returns>Operation result with the checksum value if available</returns>
        private OperationResult<Checksum> ReadChecksum(int checksumAddress, int checksumSubaddress)
        {
            var communicationResult = this.DeviceCommunication.ReadParameter(checksumAddress, checksumSubaddress);
            if (communicationResult.Success == true)
            {
                // Checksum data is returned as UInt32, may also be returned as Int32
                if (!(communicationResult.Data is uint || communicationResult.Data is Int32))
                {
                    throw new OnlineCommunicationException(OnlineExceptionType.CommandFailed);
                }

                Checksum readChecksum = new Checksum(Convert.ToUInt32(communicationResult.Data, CultureInfo.InvariantCulture));
                if (this.Logger != null)
                {
                    this.Logger.Trace("DeviceTransferISeriesLogic:Read Checksum " + readChecksum);
                }

                return new OperationResult<Checksum>(true, readChecksum);
            }
            else
            {
                return new OperationResult<Checksum>(false, null, communicationResult.ErrorMessage);
            }
        }

        /// <summary>
        /// Gets an IParameterValue for a specific index and subindex
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="subindex">The subindex</param>
        /// <returns>The wanted value or null if not found</returns>
        private IParameterValue GetParameterValue(int index, int subindex)
        {
            foreach (var v in this.ParameterManager.ParameterValues)
            {
                // The Id is built as "I0X" followed by the hex index, a dot and the subindex, for
                // example "I0XF980.2". The comparison ignores case, so it matches ids written as
                // "I0xF980.2".
                if (string.Equals(v.Parameter.Id, string.Format(CultureInfo.InvariantCulture, "I0X{0:X}.{1}", index, subindex), StringComparison.OrdinalIgnoreCase))
                {
                    return v;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the firmware version from the device
        /// </summary>
        /// <returns>Version of the firmware or null if not supported</returns>
        private Version GetFirmwareVersionFromDevice()
        {
            int index = (int)ParameterIndex.FirmwareVersion;
            int subIndex = 1;

            CommunicationResult result = this.DeviceCommunication.ReadParameter(index, subIndex);
            if (result == null || !result.Success)
            {
                this.Logger?.Trace(CultureInfo.InvariantCulture, "DeviceTransferISeriesLogic: Verify firmware version failed. ReadParameter(" + index + "," + subIndex + ") failed");
                return null;
            }

            // The raw data is turned into a string and parsed as text, so any returned type is
            // accepted as long as its string form looks like a dotted version.
            string devicesSupportedParameterSetVersion = result.Data.ToString();
            Version infoResult;
            if (!Version.TryParse(devicesSupportedParameterSetVersion, out infoResult))
            {
                this.Logger?.Trace(CultureInfo.InvariantCulture, string.Format("DeviceTransferISeriesLogic: Firmware version has invalid format: {0}", devicesSupportedParameterSetVersion));
                return null;
            }

            return infoResult;
        }

        /// <summary>
        /// Gets the version of the parameterset used to generate the parameterset
        /// </summary>
        /// <param name="parameterSet">The parameterset.</param>
        /// <returns>The parameterset version or null if the parameterset does not contain a version</returns>
        private Version GetParameterSetVersion(System.Collections.ObjectModel.ReadOnlyCollection<IParameterValue> parameterSet)
        {
            IParameterValue paramVers = null;

            foreach (var paramValue in parameterSet)
            {
                if (string.Equals(paramValue.Parameter.Id, "I0x2114.1", StringComparison.OrdinalIgnoreCase))
                {
                    paramVers = paramValue;
                    break;
                }
            }

            if (paramVers == null)
            {
                return null;
            }

            // The version is stored as a decimal integer whose last two digits are dropped and the
            // rest split into major and minor. Example: 10305 gives hundreds 103, major 1, minor
            // 3, so version 1.3.
            int parameterSetVersion = Convert.ToInt32(paramVers.Value);

            // The value 1003 is treated as 10003, which decodes to version 1.0 instead of 0.10.
            if (parameterSetVersion == 1003)
            {
                // in parameterset 1003 a leading zero is missing
                parameterSetVersion = 10003;
            }

            // Integer division discards the lowest two decimal digits, so 10399 and 10300 both
            // give 1.3.
            int hundreds = parameterSetVersion / 100;
            int major = hundreds / 100;
            int minor = hundreds - (major * 100);
            return new Version(major, minor);
        }
    }
}
