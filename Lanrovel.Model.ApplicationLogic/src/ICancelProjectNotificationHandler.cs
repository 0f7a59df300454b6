namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Extends the <see cref="IProjectNotificationHandler"/>.
    /// </summary>
    public interface ICancelProjectNotificationHandler : IProjectNotificationHandler
    {
        /// <summary>
        /// Determines whether the process should be cancelled.
        /// </summary>
        bool CancellationPending { get; }

        /// <summary>
        /// Provides a means of signalling the process has been cancelled.
        /// </summary>
        void NotifyCancelled();
    }
}
// End of File
