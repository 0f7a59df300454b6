using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.ServiceDataUpload
{
	/// <summary>
	/// <p> Represents a logbook reader .</p>
	/// 
	/// <p> The reader is used to read the logbook from a device</p>
	/// </summary>
	public interface ILogbookReader
	{
        /// <summary>
        /// Gets value whether a strategy is assigned to the logbook reader or not.
        /// </summary>
        bool HasStrategy { get; }

		/// <summary>
		/// Read the logbook
		/// </summary>
		/// <returns>logbook object</returns>
		/// <exception cref="System.Exception">communication error</exception>
		ILogbook Read();

		/// <summary>
		/// Runs in background thread and reads the logbook and 
		/// saves the values in the current Logbook object.
		/// </summary>
		/// <exception cref="System.Exception">communication error</exception>
		void ReadAsync();

		/// <summary>
		/// Abort the Reading
		/// </summary>
		void Abort();

		/// <summary>
		/// Starts the Monitoring - uses the given Transmission rate
		/// </summary>
		void StartMonitor();

		/// <summary>
		/// stops the monitoring
		/// </summary>
		void StopMonitor();

		/// <summary>
		/// Monitoring period.
		/// </summary>
		int MonitorPeriod { get; set; }

		/// <summary>
		/// read-only device object
		/// </summary>
		IDevice Device { get; }

		/// <summary>
		/// List of columns of the logbook.
		/// </summary>
		ReadOnlyCollection<LogbookColumn> LogbookColumns { get; }

		/// <summary>
		///  Adds an observer for notifications about the progress of the asynchronous
		/// </summary>
		/// <param name="client">the observer to add</param>
		void Subscribe(ILogbookReaderObserver client);

		/// <summary>
		/// remove an observer from the list of observers
		/// </summary>
		/// <param name="client">an observer to remove</param>
		void Unsubscribe(ILogbookReaderObserver client);

		/// <summary>
		/// Searches the strategy.
		/// </summary>
		/// <param name="strategyName">Name of the strategy.</param>
		void SearchStrategy(string strategyName);

        /// <summary>
        /// Gets a flag indicating whether the logbook can be deleted or not.
        /// </summary>
        bool CanDeleteLogbook { get; }

        /// <summary>
        /// Deletes the logbook of the device.
        /// </summary>
        /// <returns>The result of this operation</returns>
        IResult<bool> DeleteLogbook();
	}
}
