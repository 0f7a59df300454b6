/*
 * Implements muting for one device family by reading and writing numbered device parameters
 * through IDeviceCommunication and reporting progress through Prism events. PrepareMuting writes a
 * request and polls it every five seconds. StartMuting stops that polling, derives a confirmation
 * code from the device serial number and safety address, and writes the code. It then polls muting
 * state and remaining time every three seconds, publishing MutingAliveEvent until muting ends.
 * Both monitors share one timer, so only one runs at a time. The muting password is stored as a
 * 32-bit prefix of its SHA-256 hash, either in the parameter set or on the device.
 */
namespace Lanrovel.Safety.MutingInputStates.Strategy
{
    using Lanrovel.Safety.Adapters;
    using Lanrovel.Safety.Events;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;
    using Microsoft.Practices.Prism.Events;
    using Strategies;
    using System;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Timers;

    [Export(typeof(IMutingStrategy))]
    internal class MutingStrategyISeries : IMutingStrategy, IDisposable
    {
        /// <summary>
        /// Shared by prepare monitoring and muting monitoring. System.Timers.Timer raises Elapsed
        /// on a thread-pool thread, so events are published off the caller's thread, and it keeps
        /// firing until stopped.
        /// </summary>
        private Timer pollingTimer = new Timer();

        /// <summary>
        /// Each poll tries a read or write up to this many times before it ends the muting monitor
        /// as failed.
        /// </summary>
        private const int RetryCount = 3;

        /// <summary>
        /// Index and sub-index of the stored password hash. GetRemainingTime also reads this index,
        /// with sub-index 2.
        /// </summary>
        private const int MutingPasswordParameterIndex = 8507;
        private const int MutingPasswordParameterSubIndex = 1;

        private bool isDisposed = false;

        [Import]
        internal IEventAggregator EventAggregator;
        [Import]
        internal IDeviceCommunication DeviceCommunication { get; set; }

        [Import]
        internal ICommonSettings CommonSettings { get; set; }

        [Import]
        internal IDeviceStrategyManager DeviceStrategyManager { get; set; }

        [Import]
        internal ISafetyParameterManager SafetyParameterManager{ get; set; }

        [Import]
        public IParameterCoder ParameterCoder { get; set; }

        /// <summary>
        /// Equals the class name "MutingStrategyISeries", which MutingManager compares exactly with
        /// the option description's Implementation text.
        /// </summary>
        public string Name => this.GetType().Name;
        
        /// <summary>
        /// Prepares the muting.
        /// </summary>
        /// <returns>information whether operation was successful.</returns>
        public OperationResult PrepareMuting()
        {
            // Writes 1 to parameter 8464.15. Monitoring starts only if the device accepted the
            // write.
            CommunicationResult result = this.DeviceCommunication.WriteParameter(8464, 15, 1, typeof(int));
            if (result.Success)
            {
                this.StartMonitoringPrepareMutingCommand();
            }
            return new OperationResult(result.Success);
        }

        private void StartMonitoringPrepareMutingCommand()
        {
            // The handler is attached only while the timer is stopped, so it is never attached
            // twice. If the muting monitor is running, this call does nothing.
            if (!this.pollingTimer.Enabled)
            {
                this.pollingTimer.Interval = 5000;
                this.pollingTimer.Elapsed += this.MonitorPrepareMutingCommand;
                this.pollingTimer.Start();
            }
        }

        private void MonitorPrepareMutingCommand(object sender, ElapsedEventArgs e)
        {
            // The request counts as alive while the value reads 1 or 2. Any other value, or a
            // failed read, ends polling and publishes PrepareMutingCommandAbortedEvent.
            CommunicationResult result = this.DeviceCommunication.ReadParameter(8464, 15);
            if (result.Success)
            {
                byte data = Convert.ToByte(result.Data, CultureInfo.InvariantCulture);
                if (data != 1 && data != 2)
                {
                    this.OnPrepareMutingCommandAborted();
                }
            }
            else
            {
                this.OnPrepareMutingCommandAborted();
            }
        }

        private void OnPrepareMutingCommandAborted()
        {
            // Stops the timer and detaches the handler before publishing, so no further ticks
            // start. Publish is skipped if GetEvent returns null.
            this.pollingTimer.Stop();
            this.pollingTimer.Elapsed -= this.MonitorPrepareMutingCommand;
            this.EventAggregator.GetEvent<PrepareMutingCommandAbortedEvent>()?.Publish(EventArgs.Empty);
        }

        private void StopMonitoringPrepareMutingCommand()
        {
            this.pollingTimer.Stop();
            this.pollingTimer.Elapsed -= this.MonitorPrepareMutingCommand;
        }

        /// <summary>
        /// Stops the prepare muting command.
        /// </summary>
        /// <returns>information whether operation was successful.</returns>
        public OperationResult StopPrepareMutingCommand()
        {
            // Writes 0 to the parameter that PrepareMuting set to 1. The prepare monitor is not
            // stopped here, so its next tick reads 0 and publishes the aborted event.
            CommunicationResult result = this.DeviceCommunication.WriteParameter(8464, 15, 0, typeof(int));
            return new OperationResult(result.Success);
        }

        /// <summary>
        /// Starts the  muting.
        /// </summary>
        /// <returns>information whether operation was successful.</returns>
        public OperationResult StartMuting()
        {
            // Must come first: the muting monitor attaches only while the shared timer is stopped,
            // so a prepare monitor that was still running would block it.
            this.StopMonitoringPrepareMutingCommand();
            OperationResult<uint> confirmationCode = this.GetConfirmationCode();
            if (!confirmationCode.Success)
            {
                return new OperationResult(confirmationCode.Success);
            }
            const ushort startMutingParameterSubIndex = 2;
            // The code goes to parameter 8465.2 as a uint. Polling starts only after the device
            // accepts it; on failure nothing is monitored.
            CommunicationResult result = this.DeviceCommunication.WriteParameter(8465, startMutingParameterSubIndex, confirmationCode.ResultObject, typeof(uint));
            if (!result.Success)
            {
                return new OperationResult(result.Success);
            }
            this.StartMonitoringMutingProcess();
            return new OperationResult(result.Success);
        }

        private OperationResult<uint> GetConfirmationCode()
        {
            // Identification is read from the engineering device held in CommonSettings, not from
            // an argument. A failed read returns failure with code 0, and nothing is written.
            OperationResult<IIdentificationParameters> idParameters = this.GetIdentificationParameters(this.CommonSettings.DeviceInformation.EngineeringDevice);
            if (!idParameters.Success)
            {
                return new OperationResult<uint>(idParameters.Success, 0);
            }
            string serialNumber = idParameters.ResultObject.SerialNumber;
            ushort safetyAddress = idParameters.ResultObject.SafetyAddress;

            uint confirmationCode = CalculateConfirmationCode(serialNumber, safetyAddress);
            return new OperationResult<uint>(idParameters.Success, confirmationCode);
        }

        /// <summary>
        /// Packs up to 22 serial characters, two per uint slot, as each character's offset from
        /// '0', 'A' or 'a'. Even positions go into the low byte and odd positions 8 bits up. Other
        /// characters add nothing but still use up their position, and a NUL character ends the
        /// scan.
        /// </summary>
        private static uint CalculateConfirmationCode(string serialNumber, ushort safetyAddress)
        {
            const int maxSerialNumberLength = 22; //22 characters
            string trimmedSerialNumber = serialNumber.Length > maxSerialNumberLength ? serialNumber.Substring(0, maxSerialNumberLength) : serialNumber;
            uint[] serialStrAsciiCodes = new uint[11];

            for (int i = 0; i < trimmedSerialNumber.Length; i++)
            {
                if (trimmedSerialNumber[i] == 0)
                {
                    break;
                }

                if (trimmedSerialNumber[i] >= '0' && trimmedSerialNumber[i] <= '9')
                {
                    // Example: serial "A1" gives slot 0 = ('A' - 'A') + (('1' - '0') << 8) = 0 +
                    // 256 = 256.
                    serialStrAsciiCodes[i / 2] += (ushort)((trimmedSerialNumber[i] - (ushort)'0') << ((i & 1) << 3));
                }
                else if (trimmedSerialNumber[i] >= 'A' && trimmedSerialNumber[i] <= 'Z')
                {
                    serialStrAsciiCodes[i / 2] += (ushort)((trimmedSerialNumber[i] - (ushort)'A') << ((i & 1) << 3));
                }
                else if (trimmedSerialNumber[i] >= 'a' && trimmedSerialNumber[i] <= 'z')
                {
                    serialStrAsciiCodes[i / 2] += (ushort)((trimmedSerialNumber[i] - (ushort)'a') << ((i & 1) << 3));
                }
            }

            const uint startMutingPasswordMetaPW = 983055;
            // The safety address is added into both the low and the high 16 bits. With address 1
            // the start value is 983055 + 1 + 65536 = 1048592.
            uint confirmationCode = startMutingPasswordMetaPW + safetyAddress + ((uint)safetyAddress << 16);

            // Even slots are added as they are and odd slots shifted 16 bits up. For "A1" with
            // address 1, the result is 1048592 + 256 = 1048848.
            for (int i = 0; i < 11; i++)
            {
                confirmationCode += (uint)(serialStrAsciiCodes[i] << ((i & 1) * 16));
            }

            return confirmationCode;
        }

        private void StartMonitoringMutingProcess()
        {
            // Same guard as the prepare monitor: this does nothing while the timer is already
            // running.
            if (!this.pollingTimer.Enabled)
            {
                this.pollingTimer.Interval = 3000;
                this.pollingTimer.Elapsed += this.MonitorMutingProcess;
                this.pollingTimer.Start();
            }
        }

        /// <summary>
        /// Each tick reads the state, then the remaining time, each up to RetryCount times. If a
        /// read still fails, monitoring ends with NotInitialized and a failed result.
        /// </summary>
        private void MonitorMutingProcess(object sender, ElapsedEventArgs e)
        {
            OperationResult<MutingState> mutingStateResult = new OperationResult<MutingState>(false, MutingState.NotInitialized);
            for (int i = 1; i <= RetryCount; i++)
            {
                mutingStateResult = this.GetMutingState();
                if (mutingStateResult.Success)
                {
                    break;
                }
            }
            MutingState mutingState;
            if (mutingStateResult.Success)
            {
                mutingState = mutingStateResult.ResultObject;
            }
            else
            {
                this.OnMutingProcessConcluded(mutingStateResult.Success, MutingState.NotInitialized, TimeSpan.Zero);
                return;
            }

            OperationResult<TimeSpan> remainingTimeResult = new OperationResult<TimeSpan>(false, TimeSpan.Zero);
            for (int i = 1; i <= RetryCount; i++)
            {
                remainingTimeResult = this.GetRemainingTime();
                if (remainingTimeResult.Success)
                {
                    break;
                }
            }

            TimeSpan remainingTime;
            if (remainingTimeResult.Success)
            {
                remainingTime = remainingTimeResult.ResultObject;
            }
            else
            {
                this.OnMutingProcessConcluded(remainingTimeResult.Success, MutingState.NotInitialized, TimeSpan.Zero);
                return;
            }

            // Monitoring ends only when the device reports NotMuted with no time left. Any other
            // combination, such as Muted with 0 s, is published as in progress.
            if (mutingState == MutingState.NotMuted && remainingTime == TimeSpan.Zero)
            {
                this.OnMutingProcessConcluded(true, mutingState, remainingTime);
            }
            else
            {
                this.OnMutingInProgress(true, mutingState, remainingTime);
                // Every in-progress tick writes the seconds just read back to parameter 8465.2. If
                // all retries fail, monitoring ends as failed.
                this.WriteRemainingTime(remainingTime);
            }
        }

        private void OnMutingProcessConcluded(bool success, MutingState mutingState, TimeSpan remainingTime)
        {
            // Used for every way the muting monitor ends, success or failure, so the timer is
            // stopped and the final state is published from one place.
            this.pollingTimer.Stop();
            this.pollingTimer.Elapsed -= this.MonitorMutingProcess;
            this.RaiseMutingAliveEvent(success, mutingState, remainingTime);
        }

        private void RaiseMutingAliveEvent(bool success, MutingState mutingState, TimeSpan remainingTime)
        {
            MutingAliveEvent aliveEvent = this.EventAggregator.GetEvent<MutingAliveEvent>();
            MutingAliveEventArgs eventArgs = new MutingAliveEventArgs(new OperationResult(success), mutingState, remainingTime);
            aliveEvent?.Publish(eventArgs);
        }

        private void OnMutingInProgress(bool success, MutingState mutingState, TimeSpan remainingTime)
        {
            this.RaiseMutingAliveEvent(success, mutingState, remainingTime);
        }

        private void WriteRemainingTime(TimeSpan remainingTime)
        {
            const ushort mutingRemainingTimeParameterSubIndex = 2;
            CommunicationResult result = new CommunicationResult(false, null, null);
            for (int i = 1; i <= RetryCount; i++)
            {
                // The cast drops the fraction, so 12.9 s is written as 12.
                result = this.DeviceCommunication.WriteParameter(8465, mutingRemainingTimeParameterSubIndex, (uint)remainingTime.TotalSeconds, typeof(uint));
                if (result.Success)
                {
                    return;
                }
            }
            this.OnMutingProcessConcluded(result.Success, MutingState.NotInitialized, TimeSpan.Zero);
        }


        private void StopMonitoringMutingProcess()
        {
            this.pollingTimer.Stop();
            this.pollingTimer.Elapsed -= this.MonitorMutingProcess;
        }

        /// <summary>
        /// Stops the muting.
        /// </summary>
        /// <returns>information whether operation was successful.</returns>
        public OperationResult StopMuting()
        {
            // Stops polling before the write, so no new ticks start even if the write fails.
            this.StopMonitoringMutingProcess();
            // Writes 0 to parameter 8464.15, the same write StopPrepareMutingCommand makes.
            CommunicationResult result = this.DeviceCommunication.WriteParameter(8464, 15, 0, typeof(int));
            return new OperationResult(result.Success);
        }

        /// <summary>
        /// Gets the muting password hash.
        /// </summary>
        /// <param name="isStoredOnDevice">Determines if parameter value is read from device or parameter set</param>
        /// <returns>information whether parameter write operation was successfull or not; the hash value of the muting password.</returns>
        public OperationResult<uint> GetMutingPasswordHash(bool isStoredOnDevice)
        {
            // When disconnected, both sources return failure with hash 0, including the parameter
            // set, which needs no device read.
            if (this.DeviceCommunication.ConnectionState == ConnectionState.Disconnected)
            {
                return new OperationResult<uint>(false, 0);
            }
            return isStoredOnDevice ? this.GetMutingPasswordHashFromDevice() : this.GetMutingPasswordHashFromParameterSet();
        }

        private OperationResult<uint> GetMutingPasswordHashFromDevice()
        {
            CommunicationResult result = this.DeviceCommunication.ReadParameter(MutingPasswordParameterIndex, MutingPasswordParameterSubIndex);
            // A missing value counts as failure, and the device's error message is passed on.
            if (!result.Success || result.Data == null)
            {
                return new OperationResult<uint>(false, 0, result.ErrorMessage);
            }
            return new OperationResult<uint>(true, Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture));
        }

        private OperationResult<uint> GetMutingPasswordHashFromParameterSet()
        {
            ISafetyParameter parameter = this.GetSafetyParameter(MutingPasswordParameterIndex, MutingPasswordParameterSubIndex);
            if (parameter == null)
            {
                return new OperationResult<uint>(false, 0);
            }

            uint hashValue = (uint)this.SafetyParameterManager.GetParameterValue(parameter).Value;
            return new OperationResult<uint>(true, hashValue);
        }

        private ISafetyParameter GetSafetyParameter(int index, int subIndex)
        {
            ISafetyParameter parameter = null;
            // Linear search through all parameter values. For 8507.1 the Id compared is
            // "I0X213B.1", ignoring case. Returns null when nothing matches.
            foreach (IParameterValue parameterValue in this.SafetyParameterManager.ParameterValues)
            {
                if (parameterValue.Parameter.Id.Equals(string.Format("I0X{0:X}.{1}", index, subIndex), StringComparison.OrdinalIgnoreCase))
                {
                    parameter = parameterValue.Parameter;
                    break;
                }
            }
            return parameter;
        }

        /// <summary>
        /// Sets the muting password
        /// </summary>
        /// <param name="password">muting password</param>
        /// <returns>information whether parameter write operation was successfull or not.</returns>
        public OperationResult SetMutingPassword(string password)
        {
            // The connection is checked before the password, so a null password while disconnected
            // returns failure instead of throwing.
            if (this.DeviceCommunication.ConnectionState == ConnectionState.Disconnected)
            {
                return new OperationResult(false);
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(nameof(password));
            }

            ISafetyParameter parameter = this.GetSafetyParameter(MutingPasswordParameterIndex, MutingPasswordParameterSubIndex);
            if (parameter == null)
            {
                return new OperationResult(false);
            }
            uint convertedValue = GetHashValue(password);
            // ParameterCoder encodes the hash before it is stored. If encoding fails,
            // SetParameterValue is not called and failure is returned.
            OperationResult<IParameterValue> result = this.ParameterCoder.EncryptValue(parameter, convertedValue);
            if (!result.Success)
            {
                return new OperationResult(false);
            }
            this.SafetyParameterManager.SetParameterValue(result.ResultObject);
            return new OperationResult(true);
        }

        /// <summary>
        /// Takes the first four bytes of the SHA-256 digest of the UTF-8 password and reads them in
        /// the platform's byte order, so only 32 bits of the hash are compared.
        /// </summary>
        private static uint GetHashValue(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(nameof(password));
            }
            using (SHA256 hashAlgorithm = SHA256.Create())
            {
                return BitConverter.ToUInt32(hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(password)), 0);
            }
        }

        /// <summary>
        /// Verifies the muting password.
        /// </summary>
        /// <param name="password">muting password</param>
        /// <param name="isStoredOnDevice">Determines if the password is stored on device. If not stored on device the password is stored in the parameter set.</param>
        /// <returns>information whether the muting password is correct or not.</returns>
        public OperationResult VerifyMutingPassword(string password, bool isStoredOnDevice)
        {
            if (this.DeviceCommunication.ConnectionState == ConnectionState.Disconnected)
            {
                // The result carries an empty string. Only Success tells the caller anything, and
                // it is false both when not connected and when the password is wrong.
                return new OperationResult<string>(false, string.Empty);
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(nameof(password));
            }
            uint hashValue = GetHashValue(password);
            // Hashes once, then compares against either the device's stored value or the parameter
            // set's value.
            return isStoredOnDevice ? this.VerifyMutingPasswordWithDevice(hashValue): this.VerifyMutingPasswordWithParameterSet(hashValue);
        }

        private OperationResult VerifyMutingPasswordWithDevice(uint hashValue)
        {
            CommunicationResult result = this.DeviceCommunication.ReadParameter(MutingPasswordParameterIndex, MutingPasswordParameterSubIndex);
            if (!result.Success || result.Data == null)
            {
                return new OperationResult<string>(false, string.Empty);
            }
            uint readHash = Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture);
            // A mismatch and a failed read both return Success false.
            return new OperationResult<string>(hashValue.Equals(readHash), string.Empty);
        }

        private OperationResult VerifyMutingPasswordWithParameterSet(uint hashValue)
        {
            OperationResult<uint> paramSetHashValue = this.GetMutingPasswordHashFromParameterSet();
            // Compares against the 32-bit value held in the parameter set.
            if (hashValue != paramSetHashValue.ResultObject)
            {
                return new OperationResult<string>(false, string.Empty);
            }
            return new OperationResult<string>(true, string.Empty);
        }

        /// <summary>
        /// Reads the current muting state.
        /// </summary>
        /// <returns>Information if operation was successful; the muting state.</returns>
        public OperationResult<MutingState> GetMutingState()
        {
            // Reads parameter 10352.1 over the current connection. ReadMutingState reads the same
            // parameter from a given device.
            return GetMutingState(this.DeviceCommunication.ReadParameter(10352, 1));
        }

        /// <summary>
        /// Reads the muting state.
        /// </summary>
        /// <param name="engineeringDevice">The device information.</param>
        /// <returns>
        /// Information if operation was successful; the muting state.
        /// </returns>
        public OperationResult<MutingState> ReadMutingState(object engineeringDevice)
        {
            return GetMutingState(this.DeviceCommunication.ReadParameter(engineeringDevice, 10352, 1));
        }

        private static OperationResult<MutingState> GetMutingState(CommunicationResult result)
        {
            MutingState mutingState = MutingState.NotMuted;
            if (result.Success)
            {
                // Only bit 16 matters: 0x10000 gives Muted and 0xFFFF gives NotMuted. A failed
                // read returns Success false with NotMuted.
                mutingState = ((Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture) >> 16) & 1) == 1 ? MutingState.Muted : MutingState.NotMuted;
            }
            return new OperationResult<MutingState>(result.Success, mutingState);
        }

        /// <summary>
        /// Gets the remaining muting time.
        /// </summary>
        /// <returns>information whether operation was successful; the remaining muting time in seconds.</returns>
        public OperationResult<TimeSpan> GetRemainingTime()
        {
            TimeSpan remainingTime = new TimeSpan();
            const ushort mutingRemainingTimeParameterSubIndex = 2;
            // Reads sub-index 2 of MutingPasswordParameterIndex and treats the value as whole
            // seconds. A failed read gives Success false and zero.
            CommunicationResult result =
                this.DeviceCommunication.ReadParameter(MutingPasswordParameterIndex, mutingRemainingTimeParameterSubIndex);
            if (result.Success)
            {
                remainingTime = TimeSpan.FromSeconds(Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture));
            }
            return new OperationResult<TimeSpan>(result.Success, remainingTime);
        }

        /// <summary>
        /// Reads the serial number and safety address of the connected device.
        /// </summary>
        /// <param name="engineeringDevice">The device information.</param>
        /// <returns>Information whether the operation was successful, identification parameters(serial number, safety address).</returns>
        public OperationResult<IIdentificationParameters> GetIdentificationParameters(object engineeringDevice)
        {
            string serialNumber = null;
            const int serialNumberParameterIndex = 8192;
            const int serialNumberParameterSubIndex = 2;
            // Both reads are always attempted. The result succeeds only if both do, and a failed
            // read leaves its field null or 0 in the returned object.
            CommunicationResult result = this.DeviceCommunication.ReadParameter(engineeringDevice, serialNumberParameterIndex, serialNumberParameterSubIndex);
            if (result.Success)
            {
                serialNumber = (string)result.Data;
            }
            ushort safetyAddress = 0;
            const int safetyAddressParameterIndex = 63872;
            const int safetyAddressParameterSubIndex = 2;
            CommunicationResult result2 = this.DeviceCommunication.ReadParameter(engineeringDevice, safetyAddressParameterIndex, safetyAddressParameterSubIndex);
            if (result2.Success)
            {
                safetyAddress = Convert.ToUInt16(result2.Data, CultureInfo.InvariantCulture);
            }
            bool success = result.Success && result2.Success;
            IdentificationParameters idParameters = new IdentificationParameters(serialNumber, safetyAddress);
            return new OperationResult<IIdentificationParameters>(success, idParameters);
        }

        /// <summary>
        /// Closes the resource.
        /// </summary>
        public void Close()
        {
            // Detaches both handlers because either may be attached, then releases the timer.
            // Removing a handler that is not attached does nothing.
            this.pollingTimer.Elapsed -= this.MonitorPrepareMutingCommand;
            this.pollingTimer.Elapsed -= this.MonitorMutingProcess;
            this.pollingTimer.Close();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed timer is released, and the flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            if (disposing)
            {
                this.pollingTimer.Dispose();
            }

            this.isDisposed = true;
        }
    }
}
