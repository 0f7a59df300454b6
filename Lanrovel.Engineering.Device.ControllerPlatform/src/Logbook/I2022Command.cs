using System;
using System.Threading;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Unity;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Logbook
{
	/// <summary>
	/// Responsible for sending commands via I2022, for example ClearLogEntriesCommand.
	/// </summary>
	public class I2022Command
	{
		/// <summary>
		/// Parameter number for command parameter.
		/// </summary>
		public const int CommandParameterNumber = 8226;

		/// <summary>
		/// I2022 command value for exporting device log to file.
		/// </summary>
		public const ushort ExportLogFileCommand = 36;

		/// <summary>
		/// I2022 command value for clearing device log entries.
		/// </summary>
		public const ushort ClearLogEntriesCommand = 15;

		/// <summary>
		/// I2022 command value to delete all log files from device.
		/// </summary>
		public const ushort DeleteLogFileCommand = 37;
		
		/// <summary>
		/// To be able to read and write via a communication channel.
		/// </summary>
		private ICommunication communication;

		/// <summary>
		/// To be able to get the connection for the device.
		/// </summary>
		private IConnectionManager connectionManager;

		/// <summary>
		/// To be able to save the progress.
		/// </summary>
		private int progress;

		/// <summary>
		/// Gets the communication.
		/// </summary>
		/// <value>
		/// The communication.
		/// </value>
		[Dependency]
		public ICommunication Communication
		{
			get
			{
				if (this.communication == null)
				{
					SystemManager.InjectServices(this);
				}

				return this.communication;
			}

			set { this.communication = value; }
		}

		/// <summary>
		/// Gets the connection manager.
		/// </summary>
		/// <value>
		/// The connection manager.
		/// </value>
		[Dependency]
		public IConnectionManager ConnectionManager
		{
			get
			{
				if (this.connectionManager == null)
				{
					SystemManager.InjectServices(this);
				}

				return this.connectionManager;
			}

			set { this.connectionManager = value; }
		}
		
		/// <summary>
		/// Adds the progress changed.
		/// </summary>
		public event EventHandler ProgressChanged;

		/// <summary>
		/// Gets or sets a value indicating whether the command should be aborted.
		/// </summary>
		/// <value>
		///   <c>true</c> if the command should be aborted; otherwise, <c>false</c>.
		/// </value>
		public bool Abort { get; set; }

		/// <summary>
		/// Gets the progress.
		/// </summary>
		public int Progress
		{
			get
			{
				return this.progress;
			}

			private set
			{
				this.progress = value;
				this.ProgressChanged?.Invoke(this, new EventArgs());
			}
		}

		/// <summary>
		/// Gets or sets the error object.
		/// </summary>
		/// <value>
		/// The error object.
		/// </value>
		public object ErrorObject { get; set; }

		/// <summary>
		/// Executes the specified I2022 command.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="command">The command.</param>
		/// <returns>True, if successfully; otherwise false.</returns>
		public bool Execute(IDevice device, ushort command)
		{
			IConnection connection = this.ConnectionManager.GetConnection(device);
			if (connection == null)
			{
				this.ErrorObject = Properties.Resources.NoConnection;
                return false;
			}

			// The command value is written into parameter 8226 as a DINT item; the same item is
			// then polled for the device's answer.
			IItemDefinition singleItem = this.Communication.CreateItemDefinitionByIndex(connection, CommandParameterNumber, command, ItemDataType.DINT).ResultObject;

			IResult<IItemDefinition, bool> writeResult = this.Communication.Write(connection.Channel, singleItem, 1);
			if (writeResult.HasError)
			{
				this.ErrorObject = writeResult.ErrorObject;
				return false;
			}

			// Polling gives the device at most 15 seconds; the loop checks abort, then reads,
			// roughly every 100 milliseconds.
			DateTime timeout = DateTime.Now.AddSeconds(15);
			// Abort is cleared at the start of every run, so an abort set before the call has no
			// effect.
			this.Abort = false;
			while (timeout > DateTime.Now)
			{
				Thread.Sleep(100);

				if (this.Abort)
				{
					this.ErrorObject = "Abort";
					return false;
				}

				IResult<IItemDefinition, object> readResult = this.Communication.Read(connection.Channel, singleItem);
				if (readResult.HasError)
				{
					this.ErrorObject = readResult.ErrorObject;
					return false;
				}

				// The read value is treated as a status byte: 0 means done, 1 and 2 mean still
				// busy, anything above 2 is a failure.
				byte ret = (byte)readResult.ResultObject;
				if (ret == 0)
				{
					// Setting Progress raises ProgressChanged, so listeners see 100 only on
					// success.
					this.Progress = 100;
					this.ErrorObject = null;
					return true;
				}

				if (ret > 2)
				{
					this.ErrorObject = "Failure";
					return false;
				}
			}

			this.ErrorObject = "Timeout";
			return false;
		}

		/// <summary>
		/// Executes the specified I2022 command with progress information.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="command">The command.</param>
		/// <returns>True, if successfully; otherwise false.</returns>
		public bool ExecuteWithProgress(IDevice device, ushort command)
		{
			IConnection connection = this.ConnectionManager.GetConnection(device);
			if (connection == null)
			{
                this.ErrorObject = Properties.Resources.NoConnection;
                return false;
			}

			IItemDefinition singleItem = this.Communication.CreateItemDefinitionByIndex(connection, CommandParameterNumber, command, ItemDataType.DINT).ResultObject;

			IResult<IItemDefinition, bool> writeResult = this.Communication.Write(connection.Channel, singleItem, 1);
			if (writeResult.HasError)
			{
				this.ErrorObject = writeResult.ErrorObject;
				return false;
			}

			// This variant allows 30 seconds, twice the time of Execute, for commands that report
			// progress.
			DateTime timeout = DateTime.Now.AddSeconds(30);
			this.Abort = false;
			while (timeout > DateTime.Now)
			{
				Thread.Sleep(100);

				if (this.Abort)
				{
					this.ErrorObject = "Abort";
					return false;
				}

				IResult<IItemDefinition, object> readResult = this.Communication.Read(connection.Channel, singleItem);
				if (readResult.HasError)
				{
					this.ErrorObject = readResult.ErrorObject;
					return false;
				}

				byte ret = (byte)readResult.ResultObject;

				if (ret == 0)
				{
					this.Progress = 100;
					this.ErrorObject = null;
					return true;
				}

				// Status 2 is reported as progress 2 so listeners see the command has started; 20
				// to 100 are progress percentages.
				if (ret == 2)
				{
					this.Progress = ret;
				}
				else if (ret >= 20 && ret <= 100)
				{
					this.Progress = ret;
				}
				else if ((ret > 2 && ret < 20) || ret > 100)
				{
					this.ErrorObject = "Error " + ret;
					return false;
				}
			}

            this.ErrorObject = "Timeout";
			return false;
		}
    }
}
