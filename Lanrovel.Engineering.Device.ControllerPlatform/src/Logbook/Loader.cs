using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.GciManager;
using Unity;


namespace Lanrovel.Engineering.Device.ControllerPlatform.Logbook
{
	/// <summary>
	/// Loads the logbook from device.
	/// </summary>
	public class Loader : BackgroundWorker
	{
		#region Fields

		/// <summary>
		/// To get the GciManager.
		/// </summary>
		private IGciManager gciManager;

		/// <summary>
		/// I900 file address to export the log entries.
		/// </summary>
		public const string FileAddressLogExport = "/tmp/LogBook/Export/LogDataExport.bin";

		private readonly IDevice device;

		/// <summary>
		/// One command object serves export and delete, so its Abort flag and ErrorObject reflect
		/// the most recent command.
		/// </summary>
		private readonly I2022Command i2022Command = new I2022Command();

		private readonly CultureInfo currentCulture;

		private readonly CultureInfo currentUiCulture;
		private readonly ITracing tracing;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Loader" /> class.
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="currentCulture">The culture used by the worker thread.</param>
		/// <param name="currentUiCulture">The UI culture used by the worker thread.</param>
		public Loader(IDevice device, CultureInfo currentCulture, CultureInfo currentUiCulture)
		{
			this.tracing = SystemManager.GetTracing(this);
			
			this.device = device;
			this.currentCulture = currentCulture;
			this.currentUiCulture = currentUiCulture;

			// Cancellation is polled only between steps, so a running export or upload finishes
			// before the abort is seen.
			this.WorkerSupportsCancellation = true;
			this.DoWork += this.LogReader_DoWork;
		}

		/// <summary>
		/// Gets the logbook read from the device.
		/// </summary>
		public LogbookReader.Logbook Logbook { get; private set; }

		/// <summary>
		/// Gets the gci manager.
		/// </summary>
		/// <value>
		/// The gci manager.
		/// </value>
		[Dependency]
		public IGciManager GciManager
		{
			get
			{
				if (this.gciManager == null)
				{
					SystemManager.InjectServices(this);
				}

				return this.gciManager;
			}

			set { this.gciManager = value; }
		}

		/// <summary>
		/// Occurs when the loader has changed its state.
		/// </summary>
		public event EventHandler<StateChangedEventArgs> StateChanged;

		/// <summary>
		/// Loads the logbook.
		/// </summary>
		public void LoadLogbook()
		{
			// Runs the load synchronously on the caller's thread and then raises
			// RunWorkerCompleted by hand, so handlers behave as with the background run.
			DoWorkEventArgs eventArgs = new DoWorkEventArgs(null);
			this.LoadLogbook(eventArgs);
			this.OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(eventArgs.Result, null, eventArgs.Cancel));
		}

		/// <summary>
		/// Reads logbook log file.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private void LogReader_DoWork(object sender, DoWorkEventArgs e)
		{
			// The worker thread does not inherit the caller's culture, so it is set here before
			// any localized text is read.
			Thread.CurrentThread.CurrentCulture = this.currentCulture;
			Thread.CurrentThread.CurrentUICulture = this.currentUiCulture;
			this.LoadLogbook(e);
		}

		/// <summary>
		/// Loads the logbook.
		/// </summary>
		/// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
		private void LoadLogbook(DoWorkEventArgs e)
		{
			this.OnStateChanged(LoaderState.Initializing, string.Empty);

			try
			{
				// Result starts as false so every early return and caught exception reports
				// failure.
				e.Result = false;
				this.Logbook = null;

				if (this.CancellationPending)
				{
					e.Cancel = true;
					OnStateChanged(LoaderState.Aborted, Properties.Resources.LoadLogbookAborted);
					return;
				}

				// upload the log file (log files will be exported to a temp file)
				byte[] buffer = this.UploadLogFile();
				// UploadLogFile has already raised Failed when it returns null.
				if (buffer == null)
				{
					return;
				}

				if (this.CancellationPending)
				{
					e.Cancel = true;
					OnStateChanged(LoaderState.Aborted, Properties.Resources.LoadLogbookAborted);
					return;
				}

				// read the uploaded log file
				e.Result = this.ReadLogFile(buffer);

				if (this.CancellationPending)
				{
					e.Cancel = true;
					OnStateChanged(LoaderState.Aborted, Properties.Resources.LoadLogbookAborted);
				}
			}
			catch (Exception exception)
			{
				this.OnStateChanged(LoaderState.Failed, Properties.Resources.ReadLogBookFailed);
				this.tracing.Exception(exception);
			}
		}

		/// <summary>
		/// Transfers the log file from device to host.
		/// </summary>
		/// <returns>
		/// The binary content of the log file; null, when an error occurred.
		/// </returns>
		public virtual byte[] UploadLogFile()
		{
			try
			{
				// export the device log
				this.OnStateChanged(LoaderState.Reading, Properties.Resources.ExportLogBook);
				if (!this.i2022Command.Execute(this.device, I2022Command.ExportLogFileCommand))
				{
					this.OnStateChanged(LoaderState.Failed, Properties.Resources.ExportLogBookFailed);
					return null;
				}

				// upload the file
				this.OnStateChanged(LoaderState.Reading, Properties.Resources.UploadLogBook);

				IGciConnection gciConnection = this.GciManager.GetGciConnection(this.device);

				// The format call with no arguments leaves the path unchanged; the path must
				// therefore contain no braces.
				string fileAddress = string.Format(CultureInfo.InvariantCulture, FileAddressLogExport, new object[] { }); // no host address parameter

				IGetFileSizeResult fileSizeResult = this.GciManager.GetFileSize(gciConnection, fileAddress);
				if (fileSizeResult == null)
				{
					this.OnStateChanged(LoaderState.Failed, Properties.Resources.UploadLogBookFailed);
					return null;
				}

				// The buffer is sized from the reported file size, so ReadFile must deliver
				// exactly that many bytes; the memory stream cannot grow.
				byte[] buffer = new byte[fileSizeResult.FileSize];

				BinaryWriter binaryWriter = new BinaryWriter(new MemoryStream(buffer));
				bool success = this.GciManager.ReadFile(gciConnection, fileAddress, binaryWriter);
				// Closing the writer also closes the memory stream; the buffer array stays
				// readable.
				binaryWriter.Close();

				// handle error
				if (!success)
				{
					this.OnStateChanged(LoaderState.Failed, Properties.Resources.UploadLogBookFailed);
					return null;
				}

				// delete log file on device
                if (!this.i2022Command.Execute(this.device, I2022Command.DeleteLogFileCommand))
				{
					this.tracing.Warn("Deleting logbook transfer file failed.");
				}

				return buffer;
			}
			catch (Exception exception)
			{
				this.tracing.Exception("Upload i900 logbook failed!", exception);
				this.OnStateChanged(LoaderState.Failed, Properties.Resources.ReadLogBookFailed);
				return null;
			}
		}

		/// <summary>
		/// Reads the log file.
		/// </summary>
		/// <param name="buffer">The log entries as a byte array.</param>
		/// <returns>True, if successful; otherwise false.</returns>
		public bool ReadLogFile(byte[] buffer)
		{
			this.OnStateChanged(LoaderState.Reading, Properties.Resources.AnalyzingLogBook);

			MemoryStream stream = new MemoryStream(buffer);

			Reader reader = new Reader(CultureSettings.RegionalSettings);
			Result result = reader.ReadLogFile(stream);
			stream.Close();

			if (!result.Success)
			{
				if (!string.IsNullOrEmpty(result.PopupMessage))
				{
					// A popup message is reported first with ShowDialog set, followed by the plain
					// Failed message, so listeners get two Failed events.
					this.OnStateChanged(LoaderState.Failed, result.PopupMessage.ReplaceProductNames(), true);
				}

				this.OnStateChanged(LoaderState.Failed, result.Message);
				return false;
			}

			// Logbook is only set on success and is reset to null at the start of each load.
			this.Logbook = reader.Logbook;

			this.OnStateChanged(LoaderState.Finished, Properties.Resources.ReadLogBookSucceeded);
			return true;
		}

		/// <summary>
		/// Raises the StateChanged event.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="state">The state of the reader.</param>
		/// <param name="showDialog">Whether the message should be shown in a dialog.</param>
		private void OnStateChanged(LoaderState state, string message, bool showDialog = false)
		{
			StateChangedEventArgs eventArgs = new StateChangedEventArgs(state, message, showDialog);
			// The event is raised on the thread doing the load, which is the worker thread in a
			// background run.
			this.StateChanged?.Invoke(this, eventArgs);
		}
	}
}
