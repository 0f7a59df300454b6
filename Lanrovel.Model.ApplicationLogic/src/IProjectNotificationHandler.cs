namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Provides methods for reporting progress, errors, and state when the project needs to communicate with a UI.
    /// </summary>
    public interface IProjectNotificationHandler
    {
        /// <summary>
        /// Displays progress.
        /// </summary>
        /// <param name="current">
        /// The current value of the progress meter.
        /// </param>
        /// <param name="max">
        /// The maximum value of the progress meter.
        /// </param>
        /// <param name="message">
        /// An optional message.
        /// </param>
        void NotifyProgress(int current, int max, string message);

        /// <summary>
        /// Displays an error.
        /// </summary>
        /// <param name="message">
        /// The error message.
        /// </param>
        void NotifyError(string message);

        /// <summary>
        /// Displays a finished message.
        /// </summary>
        void NotifyFinished();
    }
}
// End of File
