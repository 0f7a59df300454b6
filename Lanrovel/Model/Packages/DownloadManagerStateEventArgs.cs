using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The new state of the package download.
    /// </summary>
    public class DownloadManagerStateEventArgs : EventArgs
    {
        public DownloadManagerStateEventArgs(DownloadState state)
        {
            this.State = state;
        }

        public DownloadState State { get; }
    }
}
