using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.DeviceFunctions.Verification
{
    /// <summary>
    /// Confirm address implementation for i-series device.
    /// </summary>
    [Export(typeof(IAddressConfirmationStrategy))]
    public class AddressConfirmationISeries : IAddressConfirmationStrategy
    {
        #region Members

        /// <summary>
        /// Gets or sets the DeviceCommunication handler.
        /// </summary>
        /// <value>
        /// The device communication.
        /// </value>
        [Import]
        internal IDeviceCommunication DeviceCommunication { get; set; }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        /// <value>
        /// The parameter manager.
        /// </value>
        [Import]
        internal ISafetyParameterManager ParameterManager { get; set; }
        #endregion

        #region IAddressConfirmationStrategy Implementation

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
                return nameof(AddressConfirmationISeries);
            }
        }

        /// <summary>
        /// Starts the safety address confirmation.
        /// </summary>
        /// <param name="engineeringDevice">The DeviceCommunication device as instance object.</param>
        /// <param name="cancelCallback">The cancel callback.</param>
        /// <returns></returns>
        public OperationResult StartSafetyAddressConfirmation(object engineeringDevice, Action cancelCallback)
        {
            var deviceFunctions = new DeviceTransferImpl.DeviceCommandISeries(DeviceCommunication);
            var result = deviceFunctions.WriteVerificationCommand(engineeringDevice, 12);
            if (!result.Success)
            {
               return new OperationResult(false, result.Messages);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Cancels the safety address confirmation.
        /// </summary>
        /// <param name="engineeringDevice">The DeviceCommunication device as instance object.</param>
        /// <returns></returns>
        public OperationResult CancelSafetyAddressConfirmation(object engineeringDevice)
        {
            var writeResult = DeviceCommunication.WriteParameter(engineeringDevice, 8464, 12, 3, typeof(byte));
            if (!writeResult.Success)
            {
                return new OperationResult(false, writeResult.ErrorMessage);
            }

            return new OperationResult(true);
        }

        /// <summary>
        /// Confirms the safety address of a specific device. This method can be called only if <see cref="StartSafetyAddressConfirmation"/> was called before.
        /// </summary>
        /// <param name="engineeringDevice">The engineering upDevice as instance object.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="safetyAddress">The safety address.</param>
        /// <returns></returns>
        public OperationResult ConfirmSafetyAddress(object engineeringDevice, string serialNumber, ushort safetyAddress)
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

            // Index 12 of 8464 holds the confirmation state; only state 2 lets the code be
            // written, so calling this before StartSafetyAddressConfirmation reports "not
            // started".
            var checkSyncResult = DeviceCommunication.ReadParameter(engineeringDevice, 8464, 12);
            if (!checkSyncResult.Success)
            {
                opeartionResult = new OperationResult(false, checkSyncResult.ErrorMessage);
            }
            else if (Convert.ToUInt16(checkSyncResult.Data, CultureInfo.InvariantCulture) != 2)
            {
                opeartionResult = new OperationResult(false, Resource.SafetyAddressConfirmationNotStarted);
            }
            else
            {
                // The device expects this code in place of the raw address, so it must be computed
                // exactly as the device computes it from the same serial number and address.
                var confirmationCode = CalculateConfirmationCode(serialNumber, safetyAddress);
                var writeResult = DeviceCommunication.WriteParameter(engineeringDevice, 8465, 2, confirmationCode, typeof(System.UInt32));
                if (!writeResult.Success)
                {
                    opeartionResult = new OperationResult(false, writeResult.ErrorMessage);
                }
                else
                {
                    var deviceFunctions = new DeviceTransferImpl.DeviceCommandISeries(DeviceCommunication);
                    // Waits for the device to finish command 12; on failure the device's own
                    // status code is read so the user sees why it rejected the address.
                    var result = deviceFunctions.WaitForCommand(engineeringDevice, 12);
                    if (!result.Success)
                    {
                        var operationStatus = DeviceCommunication.ReadParameter(engineeringDevice, 8465, 1);
                        if (!operationStatus.Success)
                        {
                            opeartionResult = new OperationResult(false, operationStatus.ErrorMessage);
                        }
                        else
                        {
                            // Status codes 12001 and 12002 map to specific messages; any other
                            // value gives the generic unknown-error text.
                            uint readResult = Convert.ToUInt32(operationStatus.Data, CultureInfo.CurrentCulture);
                            opeartionResult = new OperationResult(false, GetErrorMessage(readResult));
                        }
                    }
                }
            }

            return opeartionResult;
        }

        /// <summary>
        /// Gets the safety address confirmation parameters.
        /// </summary>
        /// <param name="engineeringDevice">The engineering device instance.</param>
        /// <returns>Returns the verification parameter (validation info) of specific device.</returns>
        public IVerificationParameters GetAddressConfirmationParameters(object engineeringDevice)
        {
            string engineeringSerialNumber = null;
            var serialNumberResult = this.DeviceCommunication.ReadParameter(engineeringDevice, 8192, (ushort)CommunicationDeviceCommand.SERIAL_NUMBER);
            if (serialNumberResult.Success)
            {
                engineeringSerialNumber = serialNumberResult.Data as string;
            }

            ushort? engineeringSafetyAddress = default(ushort?);
            // Devices that lack this parameter may throw on read or conversion; the address is
            // then left null instead of aborting the whole read.
            try
            {
                var safetyAddressResult = this.DeviceCommunication.ReadParameter(engineeringDevice, 63872, (ushort)EngineeringInformationIndices.SAFETY_ADDRESS);
                if (safetyAddressResult.Success)
                {
                    engineeringSafetyAddress = Convert.ToUInt16(safetyAddressResult.Data, CultureInfo.InvariantCulture);
                }
            }
            catch  // NOSONAR - pattern to ignore unsupported parameters
            {
                engineeringSafetyAddress = default(ushort?);
            }

            ushort? projectSafetyAddress = this.GetProjectSafetyAddress();

            // Any of the three values may be null when a read failed, so callers must compare them
            // as nullable.
            return new VerificationParameters(engineeringSerialNumber, engineeringSafetyAddress, projectSafetyAddress);
        }

        #endregion

        /// <summary>
        /// Calculates the confirmation code for the i-series device.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="safetyAddress">The safety address.</param>
        /// <returns></returns>
        internal static uint CalculateConfirmationCode(string serialNumber, ushort safetyAddress)
        {
            // Safety address is now 5 digits.
            // serial number is 16 characters: 0-9|A-Z
            // To avoid overflows, serial number only takes up to 22 chars.

            string finalSerialNumber = serialNumber.Length > 22 ? serialNumber.Substring(0, 22) : serialNumber;

            // The serial number is split to a 2 byte (windows char) numbers.
            // If serial number length is odd (example 5 chars) the remaining part will be added with zeros (0x0000).
            int[] nSerialNumberHex = new int[11];
            for (int i = 0; i < finalSerialNumber.Length; i++)
            {
                // Digits map to 0..9 and letters to 0..25 in either case, so "A" and "0"
                // contribute the same value and other characters contribute nothing.
                if (finalSerialNumber[i] >= 48 && finalSerialNumber[i] <= 57)
                {
                    // Even positions fill the low byte and odd positions the high byte of slot
                    // i/2; e.g. "12" gives 1 + (2 << 8) = 0x0201.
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

            // High 16 bit of calculated confirmationCode == low 16 bit of confirmationCode
            uint confirmationCode = (uint)(safetyAddress + ((uint)safetyAddress << 16));

            // The numbers from the serial number are added to confirmationCode offsetted by 16 bits in each alternate addition.
            for (uint j = 0; j < 11; j++)
            {
                // Even slots are added to the low half and odd slots to the high half; sums may
                // wrap past 32 bits, which the device must reproduce identically.
                confirmationCode += (uint)(nSerialNumberHex[j] << (int)((j & 1) * 16));
            }

            return confirmationCode;
        }

        //// Private methods /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <param name="readResult">The error result from device.</param>
        /// <returns></returns>
        private static string GetErrorMessage(uint readResult)
        {
            switch (readResult)
            {
                case 12001:
                   return Resource.AddressVerificationFailed12001;
                case 12002:
                    return Resource.AddressVerificationFailed12002;
                default:
                    return Resource.UnknownError;
            }
        }

        /// <summary>
        /// Gets the project SA.
        /// </summary>
        /// <returns></returns>
        private ushort? GetProjectSafetyAddress()
        {
            IParameterValue projectParameterValue = null;
            foreach (var mappedParameter in this.ParameterManager.ParameterValues)
            {
                // Matches the project parameter by its id string, built from 63872 in hex and the
                // index, ignoring case; if several match, the last one wins.
                if (mappedParameter.Parameter.Id.Equals(string.Format("I0X{0:X}.{1}", 63872, (int)ProjectInformationIndices.SAFETY_ADDRESS), StringComparison.OrdinalIgnoreCase))
                {
                    projectParameterValue = mappedParameter;
                }
            }

            if (projectParameterValue != null)
            {
                try
                {
                    // A missing or non-numeric project value yields null so that reading the
                    // parameters still succeeds.
                    return Convert.ToUInt16(projectParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch // NOSONAR - in case of safety address is missing do not break the operation
                {
                    return default(ushort?);
                }
            }

            return default(ushort?);
        }
    }
}
