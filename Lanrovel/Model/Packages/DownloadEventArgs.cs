/*
 * Carries the progress of one package download as read-only values set in the constructor. The
 * short constructor serves the reports made while bytes arrive; the long one adds the downloaded
 * file and any error.
 */
using System;
using System.IO;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The progress of one download: address, package, percent, bytes, and at the end the file and the error, if any.
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Passes null for the file and the error, so both stay null in these reports.
        /// </summary>
        public DownloadEventArgs(string address, string packageName, int progressPercentage, long bytesReceived)
            : this(address, packageName, progressPercentage, bytesReceived, null, null)
        {
        }

        /// <summary>
        /// Stores each argument as given, with no range or null check; ProgressPercentage is
        /// exactly what the caller passes.
        /// </summary>
        public DownloadEventArgs(string address, string packageName, int progressPercentage, long bytesReceived, FileInfo downloadedFile, Exception error)
        {
            this.ServerAddress = address;
            this.PackageName = packageName;
            this.ProgressPercentage = progressPercentage;
            this.BytesReceived = bytesReceived;
            this.DownloadedFile = downloadedFile;
            this.Error = error;
        }

        public string ServerAddress { get; }

        public string PackageName { get; }

        public int ProgressPercentage { get; }

        public long BytesReceived { get; }

        public FileInfo DownloadedFile { get; }

        public Exception Error { get; }
    }
}
