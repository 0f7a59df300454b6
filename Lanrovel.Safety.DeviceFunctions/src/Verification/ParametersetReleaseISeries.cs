using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.DeviceFunctions.Verification
{
    /// <summary>
    /// Releases the device parameterset.
    /// </summary>
    [Export(typeof(IParametersetReleaseStrategy))]
    public class ParametersetReleaseISeries : IParametersetReleaseStrategy
    {
        #region Members

        /// <summary>
        /// Gets or sets the DeviceCommunication handler.
        /// </summary>
        /// <value>
        /// The device reader.
        /// </value>
        [Import]
        internal IDeviceCommunication DeviceCommunication { get; set; }

        #endregion

        #region IParametersetReleaseStrategy Implementation

        /// <summary>
        /// gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return nameof(ParametersetReleaseISeries);
            }
        }

        /// <summary>
        /// Starts the parameterset release.
        /// </summary>
        /// <param name="engineeringDevice">The engineering device as instance object.</param>
        /// <returns></returns>
        public OperationResult StartReleaseParameterset(object engineeringDevice, Action cancelCallback)
        {
            var deviceFunctions = new DeviceTransferImpl.DeviceCommandISeries(DeviceCommunication);
            var result = deviceFunctions.WriteVerificationCommand(engineeringDevice, 13);
            if (!result.Success)
            {
                return new OperationResult(false, result.Messages);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Cancels the parameterset release.
        /// </summary>
        /// <param name="engineeringDevice">The engineering device as instance object.</param>
        /// <returns></returns>
        public OperationResult CancelReleaseParameterset(object engineeringDevice)
        {
            var writeResult = DeviceCommunication.WriteParameter(engineeringDevice, 8464, 13, 3, typeof(byte));
            if (!writeResult.Success)
            {
                return new OperationResult(false, writeResult.ErrorMessage);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Releases the parameterset of a specific upDevice. This method can be called only if <see cref="StartReleaseParameterset"/> was called before.
        /// </summary>
        /// <param name="engineeringDevice">The releasable engineering device as instance object.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="parametersetChecksum">The parameterset CRC.</param>
        /// <returns></returns>
        public OperationResult ReleaseParameterset(object engineeringDevice, string serialNumber, Checksum parametersetChecksum)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException("engineeringDevice");
            }

            if (serialNumber == null)
            {
                throw new ArgumentNullException("serialNumber");
            }

            OperationResult opeartionResult = new OperationResult(true);

            // Index 13 of 8464 holds the release state; the code may be written only while it is
            // 2, after StartReleaseParameterset.
            var checkSyncResult = DeviceCommunication.ReadParameter(engineeringDevice, 8464, 13);
            if (!checkSyncResult.Success)
            {
                opeartionResult = new OperationResult(false, checkSyncResult.ErrorMessage);
            }
            else if (Convert.ToUInt16(checkSyncResult.Data, CultureInfo.InvariantCulture) != 2)
            {
                opeartionResult = new OperationResult(false, Resource.ReleaseParametersetNotStarted);
            }
            else
            {
                // The checksum passed here must be the one the device compares against, or the
                // device rejects the release.
                var releaseCode = CalculateReleaseCode(serialNumber, parametersetChecksum);

                var writeResult = DeviceCommunication.WriteParameter(engineeringDevice, 8465, 2, releaseCode, typeof(System.UInt32));
                if (!writeResult.Success)
                {
                    opeartionResult = new OperationResult(false, writeResult.ErrorMessage);
                }
                else
                {
                    var deviceFunctions = new DeviceTransferImpl.DeviceCommandISeries(DeviceCommunication);
                    // Waits for command 13 to finish; on failure the device status at 8465.1
                    // explains the rejection.
                    var result = deviceFunctions.WaitForCommand(engineeringDevice, 13);
                    if (!result.Success)
                    {
                        var operationStatus = DeviceCommunication.ReadParameter(engineeringDevice, 8465, 1);
                        if (!operationStatus.Success)
                        {
                            opeartionResult = new OperationResult(false, operationStatus.ErrorMessage);
                        }
                        else
                        {
                            uint readResult = Convert.ToUInt32(operationStatus.Data, CultureInfo.CurrentCulture);
                            opeartionResult = new OperationResult(false, GetErrorMessage(readResult));
                        }
                    }
                }
            }

            return opeartionResult;
        }

        /// <summary>
        /// Gets the parameterset release parameters.
        /// </summary>
        /// <param name="engineeringDevice">The engineering device instance.</param>
        /// <returns>Returns the verification parameter (validation info) of specific device.</returns>
        public IVerificationParameters GetParametersetReleaseParameters(object engineeringDevice)
        {
            string engineeringSerialNumber = null;
            var serialNumberResult = this.DeviceCommunication.ReadParameter(engineeringDevice, 8192, (ushort)CommunicationDeviceCommand.SERIAL_NUMBER);
            if (serialNumberResult.Success && serialNumberResult.Data != null)
            {
                engineeringSerialNumber = serialNumberResult.Data as string;
            }

            Checksum engineeringParametersetChecksum = null;
            var engineeringParametersetChecksumResult = this.DeviceCommunication.ReadParameter(engineeringDevice, 8468, (ushort)EngineeringInformationIndices.PARAMETERSET_CHECKSUM);
            if (engineeringParametersetChecksumResult.Success && engineeringParametersetChecksumResult.Data != null)
            {
                // Assumes the device returns the checksum boxed as uint; any other boxed type
                // throws here.
                engineeringParametersetChecksum = new Checksum((uint)engineeringParametersetChecksumResult.Data);
            }

            return new VerificationParameters(engineeringSerialNumber, engineeringParametersetChecksum);
        }

        #endregion

        /// <summary>
        /// Calculates the release code for the i-series device.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="parametersetChecksum">The parameterset checksum.</param>
        /// <returns></returns>
        private static uint CalculateReleaseCode(string serialNumber, Checksum parametersetChecksum)
        {
            // Safety address is ALWAYS 5 digits: 5 char
            // serial number is 16 characters: 0-9|A-Z
            // To avoid overflows, serial number only takes up to 22 chars.

            string finalSerialNumber = serialNumber.Length > 22 ? serialNumber.Substring(0, 22) : serialNumber;

            // The serial number is split to a 2 byte (windows char) numbers.
            // If serial number length is odd (example 5 chars) the remaining part will be added with zeros (0x0000).
            int[] nSerialNumberHex = new int[11];
            for (int i = 0; i < finalSerialNumber.Length; i++)
            {
                if (finalSerialNumber[i] >= 48 && finalSerialNumber[i] <= 57)
                {
                    nSerialNumberHex[i >> 1] += (ushort)(finalSerialNumber[i] - 48) << ((i & 1) << 3);
                }
                else if (finalSerialNumber[i] >= 65 && finalSerialNumber[i] <= 90)
                {
                    nSerialNumberHex[i >> 1] += (ushort)(finalSerialNumber[i] - 65) << ((i & 1) << 3);
                }
                else if (finalSerialNumber[i] >= 97 && finalSerialNumber[i] <= 122)
                {
                    nSerialNumberHex[i >> 1] += (ushort)(finalSerialNumber[i] - 97) << ((i & 1) << 3);
                }
            }

            // The pre-calculated checksum is added with serial number check bytes.
            uint releaseCode = Convert.ToUInt32(parametersetChecksum.Value);

            // The numbers from the serial number are added to releaseCode in each alternate addition.
            for (uint j = 0; j < 11; j++)
            {
                releaseCode += (uint)(nSerialNumberHex[j] << (int)((j & 1) * 16));
            }

            return releaseCode;
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <param name="readResult">The error result from device.</param>
        /// <returns></returns>
        private static string GetErrorMessage(uint readResult)
        {
            switch (readResult)
            {
                // Release errors are reported as 13001/13002 but reuse the texts named after
                // 12001/12002.
                case 13001:
                    return Resource.ReleaseParametersetFailed12001;
                case 13002:
                    return Resource.ReleaseParametersetFailed12002;
                default:
                    return Resource.UnknownError;
            }
        }
    }
}
