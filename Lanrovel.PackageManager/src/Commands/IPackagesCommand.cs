namespace Lanrovel.PackageManager.Commands
{
    using Lanrovel.Model.Packages;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// An interface for installing packages.
    /// </summary>
    internal interface IPackagesCommand
    {
        /// <summary>
        /// Gets a human readable name for this command. This should be something like
        /// <c>"Installing Packages"</c>.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether this command can be canceled.
        /// </summary>
        bool CanBeCanceled { get; }

        /// <summary>
        /// This method handles the package installation.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> that indicates that
        /// the running process is to be cancelled.</param>
        /// <param name="progress">The progress reporting interface. Can be null.</param>
        /// <returns>Returns false if the command execution failed.</returns>
        Task<ExecuteResult> Execute(
            CancellationToken cancellationToken,
            IProgress<ProgressBase> progress);
    }
}
