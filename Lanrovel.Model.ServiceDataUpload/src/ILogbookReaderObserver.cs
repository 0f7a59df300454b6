using System.Drawing;

namespace Lanrovel.Model.ServiceDataUpload
{
	/// <summary>
    /// The State of the LogbookReader
	/// </summary>
	public enum LogbookReaderState
	{
		/// <summary>
        /// do nothing
		/// </summary>
        None,
		/// <summary>
        /// Initializing is running
		/// </summary>
        Initializing,
        /// <summary>
        /// Reading is running
        /// </summary>
        Reading,
        /// <summary>
        /// Reading is finished
        /// </summary>
        Finished,
		/// <summary>
		/// monitoring is running
		/// </summary>
		Monitoring,
        /// <summary>
        /// the Reading of the Logbook failed
        /// </summary>
        Failed,
        /// <summary>
        /// the DeviceUpload was aborted 
        /// </summary>
        Aborted,
        Started = Initializing,
        Running = Reading,
        // The other spellings the strategies use for the same states.
        Idle = None,
        Undefined = None,
        Initialize = Initializing,
        Start = Initializing,
        Connecting = Initializing,
        Working = Reading,
        Completed = Finished,
        Successful = Finished,
        ReadFailed = Failed,
        Error = Failed
	}

    /// <summary>
    /// Interface definition of logbook reader observer
    /// </summary>
    public interface ILogbookReaderObserver
    {
        /// <summary>
        /// Called when LogbookReader state changed.
        /// </summary>
        /// <param name="state">State.</param>
        /// <param name="text">Text.</param>
        /// <param name="stateImage">State image.</param>
        void OnStateChanged(LogbookReaderState state, string text, Image stateImage = null);

        /// <summary>
        /// Called when LogbookReader progress changed.
        /// </summary>
        /// <param name="maximum">Maximal value for progress.</param>
        /// <param name="progressValue">Actual value for progress</param>
        void OnProgressChanged(int maximum, int progressValue);

        /// <summary>
        /// Called when new LogbookItem becomes available.
        /// </summary>
        /// <param name="logbookItem">New  ILogbookItem.</param>
        void OnItemRead(ILogbookItem logbookItem);
    }
}
