/*
 * Manages a device password by reading and writing parameters through ParameterCommunication, so
 * Device must be set before any member is used. Each command follows one pattern: write the
 * password (505/3) or master pin (505/1), then write 1 to a code 2 subcode (32 check, 31 activate,
 * 33 deactivate, 28 master pin). Next, poll that subcode every 400 ms for up to 15 reads while it
 * shows 1, 20, 40, 60 or 80. Finally read 3/0. Protection state always comes from bits 0 to 2 of
 * 507/1 through GetIsProtected. Password support is taken from the presence of code 505 in the
 * device's LXD description.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Password;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.Password;
using Lanrovel.SystemFacade.Parameter;
using Unity;
using System.Threading;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Password strategy with code 505 functionality
    /// </summary>
    [StrategyComponent]
    public class PasswordProtectionStrategy : IPasswordStrategy, IDeviceStrategy
    {
        #region Fields

        /// <summary>
        /// The injected lxd description manager.
        /// </summary>
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// Number of times the command "disable protection" is to be read.
        /// </summary>
        const int NumberOfReadAttemptsC2 = 15;

        /// <summary>
        /// Number of milliseconds to wait for the device to prepare and achieve the result in case of a password command .
        /// </summary>
        const int WaitForDeviceToHandlePassword = 400;
        #endregion

        #region properties

        /// <summary>
        /// Injected service for accessing parameters
        /// </summary>
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        /// Injected service for accessing lxd.
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                // The getter asks SystemManager to inject services into this instance when the
                // backing field is empty and then returns the field, which stays null if that call
                // leaves it unset.
                if (lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return lxdDescriptionManager;
            }
            set
            {
                lxdDescriptionManager = value;
            }
        }

        ///<inheritdoc cref="Lanrovel.Strategies.Device.IDeviceStrategy"/>
        public IDevice Device { get; set; }
        #endregion

        #region IPasswordStrategy implementation

        ///<inheritdoc cref="IPasswordStrategy.HasPasswordFunctionality"/>
        public bool HasPasswordFunctionality
        {
            get
            {
                // Nothing is cached, so every read of this property looks the device description
                // up again.
                return GetHasPasswordFunctionality(Device, LxdDescriptionManager);
            }
        }

        /// <inheritdoc cref="IPasswordStrategy.HasMasterPinFunctionality"/>
        public bool HasMasterPinFunctionality { get { return true; } }

        ///<inheritdoc cref="IPasswordStrategy.IsProtected"/>
        public bool IsProtected
        {
            get
            {
                // Every access is a live read of 507/1, so the value can change between two reads
                // and a communication error reads as not protected.
                return GetIsProtected(Device, ParameterCommunication);
            }
        }

        ///<inheritdoc cref="IPasswordStrategy.CheckPassword"/>
        public bool CheckPassword(string password)
        {
            // write the password to check into 505/3
            if (ParameterCommunication.WriteString(Device, new CodeId(505, 3), password).HasError)
            {
                // A failed write ends the check before any command is issued, so the device never
                // starts evaluating a partial request.
                return false;
            }

            // set code 2/32 to 1 for the download
            if (ParameterCommunication.WriteByte(Device, new CodeId(2, 32), 1).HasError)
            {
                return false;
            }
            // The loop waits 400 ms before every read, so at most 15 reads take about 6 seconds. A
            // read error ends it at once with false.
            int i = 0;
            byte resultCode2_32;
            do
            {
                Thread.Sleep(WaitForDeviceToHandlePassword);
                var readResult = ParameterCommunication.ReadByte(Device, new CodeId(2, 32));
                if (readResult.HasError)
                {
                    return false;
                }
                resultCode2_32 = readResult.ResultObject;
                i++;
            } while (i < NumberOfReadAttemptsC2 && (resultCode2_32 == 1 || resultCode2_32 == 20 || resultCode2_32 == 40 || resultCode2_32 == 60 || resultCode2_32 == 80));

            // The counter equals 15 once all reads were used, whatever the last value was, and the
            // check then fails without reading 3/0.
            if (i == NumberOfReadAttemptsC2)
            {
                return false;
            }

            // read error code 3/0
            var errorCode = ParameterCommunication.ReadByte(Device, new CodeId(3, 0));
            if (errorCode.HasError)
            {
                return false;
            }

            // Only 0 or 14 in 3/0 count as a passed check. Any other code gives false without
            // further detail.
            return errorCode.ResultObject == 14 || errorCode.ResultObject == 0;
        }

        ///<inheritdoc cref="IPasswordStrategy.ActivateProtection"/>
        public IProtectionStateResult ActivateProtection(string password)
        {
            // If 507/1 already shows a password, nothing is written and Locked is returned with no
            // error object. Otherwise the state is Unlocked until the device confirms the lock.
            ProtectionState protectionState = ProtectionState.Locked;
            if (!GetIsProtected(Device, ParameterCommunication))
            {
                protectionState = ProtectionState.Unlocked;
                var writeResult = ParameterCommunication.WriteString(Device, new CodeId(505, 3), password);
                if (writeResult.HasError)
                {
                    // Each early return keeps the current state (Unlocked) and carries the failed
                    // call's error object, so the caller can tell the step that failed.
                    return new ProtectionStateResult(protectionState, writeResult.ErrorObject);
                }

                var writeResult1 = ParameterCommunication.WriteByte(Device, new CodeId(2, 31), (byte)1);
                if (writeResult1.HasError)
                {
                    return new ProtectionStateResult(protectionState, writeResult1.ErrorObject);
                }
                int i = 0;
                byte resultCode2_31;
                do
                {
                    Thread.Sleep(WaitForDeviceToHandlePassword);
                    var readResult = ParameterCommunication.ReadByte(Device, new CodeId(2, 31));
                    if (readResult.HasError)
                    {
                        return new ProtectionStateResult(protectionState, readResult.ErrorObject);
                    }
                    resultCode2_31 = readResult.ResultObject;
                    i++;
                } while (i < NumberOfReadAttemptsC2 && (resultCode2_31 == 1 || resultCode2_31 == 20 || resultCode2_31 == 40 || resultCode2_31 == 60 || resultCode2_31 == 80));

                if (i == NumberOfReadAttemptsC2)
                {
                    // After 15 reads the last polled byte of 2/31 is returned as the error object
                    // instead of a communication error.
                    return new ProtectionStateResult(protectionState, resultCode2_31);
                }

                // read error code 3/0
                var errorCode = ParameterCommunication.ReadByte(Device, new CodeId(3, 0));
                if (errorCode.HasError)
                {
                    return new ProtectionStateResult(protectionState, errorCode.ErrorObject);
                }
                if (errorCode.ResultObject == 0)
                {
                    // With 3/0 at 0, 507/1 is read once more, and only a set bit turns the result
                    // into Locked. If no bit is set, Unlocked is returned with no error object.
                    if (GetIsProtected(Device, ParameterCommunication))
                    {
                        protectionState = ProtectionState.Locked;
                    }
                }
                else
                {
                    // A non-zero 3/0 is handed back as the error object while the state stays
                    // Unlocked.
                    return new ProtectionStateResult(protectionState, errorCode.ResultObject);
                }
            }
            return new ProtectionStateResult(protectionState, null);
        }

        ///<inheritdoc cref="IPasswordStrategy.DeactivateProtectionTemporarily"/>
        public IProtectionStateResult DeactivateProtectionTemporarily(string password)
        {
            // An unprotected device is reported Unlocked without any write. Otherwise the result
            // is Locked unless CheckPassword succeeds and 507/1 then shows no active password.
            ProtectionState protectionState = ProtectionState.Unlocked;
            if (GetIsProtected(Device, ParameterCommunication))
            {
                protectionState = ProtectionState.Locked;

                // password check the user could have been entered the wrong password
                if (CheckPassword(password))
                {
                    // A passed check alone is not enough: 507/1 is read again so the returned
                    // state reflects the device, not the command outcome.
                    if (!GetIsProtected(Device, ParameterCommunication))
                    {
                        protectionState = ProtectionState.Unlocked;
                    }
                }
            }
            // ReSharper disable once RedundantArgumentDefaultValue
            return new ProtectionStateResult(protectionState, null);
        }

        ///<inheritdoc cref="IPasswordStrategy.DeactivateProtection"/>
        public IProtectionStateResult DeactivateProtection(string password)
        {
            // Mirrors ActivateProtection with command 2/33 and the opposite direction. It starts
            // Locked once protection is detected and becomes Unlocked only when 3/0 is 0 and 507/1
            // has no bit left set.
            ProtectionState protectionState = ProtectionState.Unlocked;
            if (GetIsProtected(Device, ParameterCommunication))
            {
                protectionState = ProtectionState.Locked;
                var writeResult = ParameterCommunication.WriteString(Device, new CodeId(505, 3), password);
                if (writeResult.HasError)
                {
                    return new ProtectionStateResult(protectionState, writeResult.ErrorObject);
                }

                var writeResult1 = ParameterCommunication.WriteByte(Device, new CodeId(2, 33), (byte)1);
                if (writeResult1.HasError)
                {
                    return new ProtectionStateResult(protectionState, writeResult1.ErrorObject);
                }
                int i = 0;
                byte resultCode2_33;
                do
                {
                    Thread.Sleep(WaitForDeviceToHandlePassword);
                    var readResult = ParameterCommunication.ReadByte(Device, new CodeId(2, 33));
                    if (readResult.HasError)
                    {
                        return new ProtectionStateResult(protectionState, readResult.ErrorObject);
                    }
                    resultCode2_33 = readResult.ResultObject;
                    i++;
                } while (i < NumberOfReadAttemptsC2 && (resultCode2_33 == 1 || resultCode2_33 == 20 || resultCode2_33 == 40 || resultCode2_33 == 60 || resultCode2_33 == 80));

                if (i == NumberOfReadAttemptsC2)
                {
                    // Timeout after 15 reads of 2/33 returns the last byte read as the error
                    // object, with the state still Locked.
                    return new ProtectionStateResult(protectionState, resultCode2_33);
                }

                // read error code 3/0
                var errorCode = ParameterCommunication.ReadByte(Device, new CodeId(3, 0));
                if (errorCode.HasError)
                {
                    return new ProtectionStateResult(protectionState, errorCode.ErrorObject);
                }
                if (errorCode.ResultObject == 0)
                {
                    if (!GetIsProtected(Device, ParameterCommunication))
                    {
                        protectionState = ProtectionState.Unlocked;
                    }
                }
                else
                {
                    // A non-zero 3/0 is returned as the error object and the state stays Locked.
                    return new ProtectionStateResult(protectionState, errorCode.ResultObject);
                }
            }
            // ReSharper disable once RedundantArgumentDefaultValue
            return new ProtectionStateResult(protectionState, null);
        }

        /// <inheritdoc cref="IPasswordStrategy.SetMasterPin"/>
        public IProtectionStateResult SetMasterPin()
        {
            // Mixed is the result when the serial number is too short to yield a pin, and no
            // parameter is written in that case.
            var protectionState = new ProtectionStateResult(ProtectionState.Mixed, null);
            
            // The last six characters of the device serial number (C204/005) are the master pin.
            var serialNumberResult = ParameterCommunication.ReadString(Device, new CodeId(204, 5));
            if (serialNumberResult.HasError)
            {
                return new ProtectionStateResult(ProtectionState.Mixed, serialNumberResult.ErrorObject);
            }
            
            var masterPin = string.Empty;
            // The serial number must be longer than six characters. For example "AB12345678"
            // (length 10) gives Substring(4) = "345678", while a serial of exactly six characters
            // keeps Mixed.
            var serialNumberString = serialNumberResult.ResultObject.ToString();
            if (serialNumberString.Length > 6)
            {
                masterPin = serialNumberString.Substring(serialNumberString.Length - 6);
                var writeResult = ParameterCommunication.WriteString(Device, new CodeId(505, 1), masterPin);
                if (writeResult.HasError)
                {
                    return new ProtectionStateResult(ProtectionState.Mixed, writeResult.ErrorObject);
                }

                // Unlike ActivateMasterPin, no polling of 2/28, no 3/0 read and no 507/1 check
                // follow. Success of the two writes alone yields Unlocked.
                var writeResult1 = ParameterCommunication.WriteByte(Device, new CodeId(2, 28), (byte)1);
                if (writeResult1.HasError)
                {
                    return new ProtectionStateResult(ProtectionState.Mixed, writeResult1.ErrorObject);
                }
                protectionState = new ProtectionStateResult(ProtectionState.Unlocked, null);
            }

            return protectionState;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Gets if the controller has password protection.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="parameterCommunication">The parameter communication service.</param>
        /// <returns>True - if the controller is password protected</returns>
        private static bool GetIsProtected(IDevice device, IParameterCommunication parameterCommunication)
        {
            // A failed read of 507/1 is treated as unprotected rather than reported.
            var result = false;

            // get if the active password has something set -> has a password
            var readHmi2 = parameterCommunication.ReadUShort(device, new CodeId(507, 1));
            if (readHmi2.HasError)
            {
                return false;
            }
            // Any of the three lowest bits means protected. For example 0x05 gives true, while
            // 0x08 or 0x00 gives false.
            var value = readHmi2.ResultObject;
            // mask active passwords
            if ((value & 0x01 /* 1.bit*/) > 0 || (value & 0x02 /* 2.bit*/) > 0 || (value & 0x04 /* 3.bit*/) > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns whether the device has password functionality.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="lxdDescriptionManager">The lxd desricption manager.</param>
        /// <returns>
        /// true if password functionality is available
        /// </returns>
        private static bool GetHasPasswordFunctionality(IDevice device, ILxdDescriptionManager lxdDescriptionManager)
        {
            // Only the existence of code 505 in the LXD code list is checked. The device itself is
            // not contacted.
            bool result = false;

            // present if the code definition exists, 505 indicates the code for the password
            if (lxdDescriptionManager.GetLxd(device).CodeList.GetCode(505) != null)
            {
                result = true;
            }
            return result;
        }
        #endregion

        /// <inheritdoc cref="BaseDeviceStrategy.ActivateMasterPin"/>
        public IProtectionStateResult ActivateMasterPin(IDevice device, string password)
        {
            // All reads and writes go to the Device property. The pin is written to 505/1 and
            // confirmed through command 2/28 with the same polling as the other commands.
            var protectionState = ProtectionState.Unlocked;

            var writeResult = ParameterCommunication.WriteString(Device, new CodeId(505, 1), password);
            if (writeResult.HasError)
            {
                return new ProtectionStateResult(protectionState, writeResult.ErrorObject);
            }

            var writeResult1 = ParameterCommunication.WriteByte(Device, new CodeId(2, 28), (byte)1);
            if (writeResult1.HasError)
            {
                return new ProtectionStateResult(protectionState, writeResult1.ErrorObject);
            }
            
            int i = 0;
            byte resultCode2_28;
            do
            {
                Thread.Sleep(WaitForDeviceToHandlePassword);
                var readResult = ParameterCommunication.ReadByte(Device, new CodeId(2, 28));
                if (readResult.HasError)
                {
                    return new ProtectionStateResult(protectionState, readResult.ErrorObject);
                }
                resultCode2_28 = readResult.ResultObject;
                i++;
            } while (i < NumberOfReadAttemptsC2 && (resultCode2_28 == 1 || resultCode2_28 == 20 || resultCode2_28 == 40 || resultCode2_28 == 60 || resultCode2_28 == 80));

            if (i == NumberOfReadAttemptsC2)
            {
                // When all 15 reads of 2/28 are used, the last byte read becomes the error object
                // and the state remains Unlocked.
                return new ProtectionStateResult(protectionState, resultCode2_28);
            }

            // read error code 3/0
            var errorCode = ParameterCommunication.ReadByte(Device, new CodeId(3, 0));
            if (errorCode.HasError)
            {
                return new ProtectionStateResult(protectionState, errorCode.ErrorObject);
            }

            // The state starts Unlocked and is set to Locked when 507/1 still shows protection
            // after the command.
            if (errorCode.ResultObject == 0)
            {
                if (GetIsProtected(Device, ParameterCommunication))
                {
                    protectionState = ProtectionState.Locked;
                }
            }
            else
            {
                // A non-zero 3/0 is returned as the error object with Unlocked, so callers must
                // check the error object and not only the state.
                return new ProtectionStateResult(protectionState, errorCode.ResultObject);
            }

            return new ProtectionStateResult(protectionState, null);
        }
    }
}
