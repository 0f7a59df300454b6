/*
 * Runs a command on a safety device through IDeviceCommunication in three steps. WriteCommand sets
 * the sub-index named by the command number in object 8464 to 1, then writes a fixed uint into
 * sub-index 2 of object 8465. WaitForCommand then polls that same sub-index of 8464 every 200 ms
 * until it leaves the busy states 1 and 2 or 30 seconds pass. The final status becomes an
 * OperationResult, and status 3 also reads an error number from object 8465. All device access
 * goes through the private read and write helpers, which choose the overload without a device when
 * the engineering device is null.
 */
namespace Lanrovel.Safety.DeviceFunctions.DeviceTransferImpl
{
	using System;
	using System.Globalization;
	using Lanrovel.Safety.Adapters;
	using Lanrovel.Safety.Model;
	using Lanrovel.Safety.Services;

    /// <summary>
	/// Contains implementation for executing commands over communication device.
	/// </summary>
	internal class DeviceCommandISeries
	{
		/// <summary>
		/// Index of the SafetyControl command object
		/// </summary>
		private const int SafetyControlIndex = 8464;

		/// <summary>
		/// Index of the SafetyControl command word and error object
		/// </summary>
		private const int SafetyControlWordIndex = 8465;

		/// <summary>
		/// Timeout value for device to execute a command
		/// </summary>
		private int commandTimeout = 30;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceCommandISeries"/> class.
		/// </summary>
		/// <param name="deviceCommunication">Device communication instance</param>
		public DeviceCommandISeries(IDeviceCommunication deviceCommunication)
		{
			// Every read and write in this class goes through this instance, so the class keeps no
			// device state of its own apart from the timeout.
			this.DeviceCommunication = deviceCommunication;
		}

		/// <summary>
		/// Gets the device communication instance
		/// </summary>
		public IDeviceCommunication DeviceCommunication { get; }

		/// <summary>
		/// Writes the command in SafetyControl object of the specified device
		/// </summary>
		/// <param name="commandNumber">command number to be written</param>
		/// <returns>operation result object with success status</returns>
		public OperationResult WriteCommand(int commandNumber)
		{
			// Passing null sends all reads and writes to the IDeviceCommunication overloads that
			// take no engineering device.
			return this.WriteCommand(null, commandNumber);
		}

		/// <summary>
		/// Writes the command in SafetyControl object of the specified device
		/// </summary>
		/// <param name="engineeringDevice">engineering device to use</param>
		/// <param name="commandNumber">command number to be written</param>
		/// <returns>operation result object with success status</returns>
		public OperationResult WriteCommand(object engineeringDevice, int commandNumber)
		{
			// Write command index
			CommunicationResult result = this.WriteParameter(engineeringDevice, SafetyControlIndex, commandNumber, 1, typeof(byte));
			// A failed trigger write stops here, so the command word is never written and no
			// polling starts.
			if (!result.Success)
			{
				return new OperationResult(false, result.ErrorMessage);
			}

			// Write command word
			result = this.WriteParameter(engineeringDevice, SafetyControlWordIndex, 2, 3728186434, typeof(uint));
			// After a failed command-word write no polling happens, and the trigger written just
			// before is left as it is.
			if (!result.Success)
			{
				return new OperationResult(false, result.ErrorMessage);
			}

			// Two accepted writes do not mean the command ran; the result comes from the status
			// that WaitForCommand reads back, and that method can also throw
			// OnlineCommunicationException when a read fails.
			return this.WaitForCommand(engineeringDevice, commandNumber);
		}

		/// <summary>
		/// Writes the verification command in SafetyControl object of the specified device
		/// </summary>
		/// <param name="engineeringDevice">engineering device to use</param>
		/// <param name="commandNumber">verification command number to be written</param>
		/// <returns>operation result object with success status</returns>
		public OperationResult WriteVerificationCommand(object engineeringDevice, int commandNumber)
		{
			// Write command index
			CommunicationResult result = this.WriteParameter(engineeringDevice, SafetyControlIndex, commandNumber, 1, typeof(byte));
			if (!result.Success)
			{
				return new OperationResult(false, result.ErrorMessage);
			}

			// Unlike WriteCommand, only the trigger is written, with no command word and no status
			// polling, so success here only means the device accepted the write.
			return new OperationResult(true);
		}

		/// <summary>
		/// Waits for the device to execute the command
		/// </summary>
		/// <param name="engineeringDevice">engineering device to use</param>
		/// <param name="commandNumber">command number to be executed</param>
		/// <returns>operation result object with success status</returns>
		public OperationResult WaitForCommand(object engineeringDevice, int commandNumber)
		{
			// Starts as success and is replaced only on timeout or on a non-zero final status.
			OperationResult returnValue = new OperationResult(true);

			// Get a time based on timeout
			DateTime timeout = DateTime.Now.AddSeconds(this.commandTimeout);
			// The deadline is wall-clock time 30 seconds (commandTimeout) from now; with 200 ms
			// sleeps this allows about 150 polls, and fewer when reads are slow.
			bool isTimeOut = false;

			// Gets command execution status from device
			ushort commandExecutionStatus;
			// The status is checked before the deadline, so a final status that arrives after the
			// deadline is still reported as that status and not as a timeout.
			do
			{
				CommunicationResult result = this.ReadParameter(engineeringDevice, SafetyControlIndex, commandNumber);
				if (!result.Success)
				{
					// A failed read does not become an OperationResult; the exception leaves this
					// method, and through it WriteCommand.
					throw new OnlineCommunicationException(OnlineExceptionType.ReadFailed, SafetyControlIndex, commandNumber);
				}

				// For example, a device reply of 3 converts to status 3 and goes to the aborted
				// case below.
				commandExecutionStatus = Convert.ToUInt16(result.Data, CultureInfo.InvariantCulture);

				// Keep polling while the status is 1 or 2
				if (commandExecutionStatus != 1 && commandExecutionStatus != 2)
				{
					break;
				}

				// Check time
				if (timeout < DateTime.Now)
				{
					// The flag ends the loop only after one more 200 ms sleep, and no further read
					// is made.
					isTimeOut = true;
				}

				System.Threading.Thread.Sleep(200);
			}
			while (isTimeOut == false);

			if (isTimeOut)
			{
				// The timeout takes priority over the last status read, which was still 1 or 2.
				returnValue = new OperationResult(false, Resource.TIMEOUT);
			}
			else
			{
				switch (commandExecutionStatus)
				{
					// Command response success
					case 0:
						break;

					case 3:
						// A failing error read does not throw; it yields the generic unknown-error
						// text for the message.
						string error = this.ReadErrorFromDevice(engineeringDevice);

						// The aborted text gets commandNumber and the error text as its two
						// arguments, for example 5 and "Error number 12".
						string errorMessage = string.Format(CultureInfo.InvariantCulture, Resource.CommandAborted, commandNumber, error);
						returnValue = new OperationResult(false, errorMessage);
						break;

					case 4:
						returnValue = new OperationResult(false, string.Format(CultureInfo.CurrentCulture, Resource.CommandAccessNotSupported, commandNumber));
						break;

					default:
						// Statuses 1 and 2 can only leave the loop by timeout, so this branch
						// catches any other value, for example 7.
						returnValue = new OperationResult(false, string.Format(CultureInfo.CurrentCulture, Resource.UNKNOWN_RESULT_PARAMETER, commandNumber));
						break;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Writes data to communication device
		/// </summary>
		/// <param name="engineeringDevice">engineering device to use</param>
		/// <param name="index">index value</param>
		/// <param name="subIndex">sub index value</param>
		/// <param name="value">value to be written</param>
		/// <param name="dataType">data type of value</param>
		/// <returns>communication result instance</returns>
		private CommunicationResult WriteParameter(object engineeringDevice, int index, int subIndex, object value, Type dataType)
		{
			// Null picks the IDeviceCommunication overload without a device argument; any other
			// value is passed through unchanged.
			if (engineeringDevice == null)
			{
				return this.DeviceCommunication.WriteParameter(index, subIndex, value, dataType);
			}

			return this.DeviceCommunication.WriteParameter(engineeringDevice, index, subIndex, value, dataType);
		}

		/// <summary>
		/// Reads data from communication device
		/// </summary>
		/// <param name="engineeringDevice">engineering device to use</param>
		/// <param name="index">index value</param>
		/// <param name="subIndex">sub index value</param>
		/// <returns>communication result instance</returns>
		private CommunicationResult ReadParameter(object engineeringDevice, int index, int subIndex)
		{
			// Reads use the same null-based choice of overload as WriteParameter, so polling and
			// error reads address the same target as the writes.
			if (engineeringDevice == null)
			{
				return this.DeviceCommunication.ReadParameter(index, subIndex);
			}

			return this.DeviceCommunication.ReadParameter(engineeringDevice, index, subIndex);
		}

		/// <summary>
		/// Reads device during command error
		/// </summary>
		/// <param name="engineeringDevice">engineering device to use</param>
		/// <returns>Error string</returns>
		private string ReadErrorFromDevice(object engineeringDevice)
		{
			// Sub index 1 of the command word object holds the command error number
			CommunicationResult result = this.ReadParameter(engineeringDevice, SafetyControlWordIndex, 1);
			if (result.Success)
			{
				// Data is turned into text with ToString, so the number shows in its default
				// string form.
				string errorNumber = result.Data.ToString();

				return $"Error number {errorNumber}";
			}

			// This is returned instead of throwing, so a failed error read still lets
			// WaitForCommand report the abort.
			return Resource.UnknownError;
		}
	}
}
