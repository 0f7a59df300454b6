/*
 * Downloads one file from a URI to a local path and blocks the caller until WebClient's
 * asynchronous transfer finishes. DoDownload raises DownloadStarting, starts DownloadFileAsync,
 * then waits on an AutoResetEvent that the completion handler sets. The WebClient progress and
 * completion callbacks are relayed to this class's own events as DownloadEventArgs. When a hash
 * was supplied and the transfer reported no error, the downloaded file is hashed and compared, and
 * a mismatch is recorded in Error as an IOException.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;
using Lanrovel.Model.Packages;
using System.IO;
using Lanrovel.Implementations.DownloadManagement.Properties;

namespace Lanrovel.Implementations.DownloadManagement
{
    class Download : IDisposable
    {
        private readonly Uri address;
        private readonly FileInfo downloadedFile;
        /// <summary>
        /// Defaults to empty so the two-argument constructor raises events with an empty package
        /// name rather than null.
        /// </summary>
        private readonly string packageName = string.Empty;
        /// <summary>
        /// Only reported in the completion event; it stays 0 when the short constructor is used.
        /// </summary>
        private readonly long downloadSize;
        private readonly IHashValue hash;
        private readonly ITracing tracing;
        /// <summary>
        /// Created anew on each DoDownload call and cleared in its finally block; the completion
        /// handler signals it only while it is non-null.
        /// </summary>
        private AutoResetEvent autoResetEvent;

        public Download(Uri address, FileInfo downloadedFile)
        {
            this.address = address;
            this.downloadedFile = downloadedFile;
            this.tracing = SystemManager.GetTracing(this);
        }

        public Download(Uri address, FileInfo downloadedFile, string packageName, long downloadSize, IHashValue hash)
            : this(address, downloadedFile)
        {
            this.packageName = packageName;
            this.downloadSize = downloadSize;
            this.hash = hash;
        }

        public Exception Error { get; private set; }

        public void DoDownload()
        {
            tracing.EnterMethod();

            autoResetEvent = new AutoResetEvent(false);

            WebClient client = new WebClient();
            client.DownloadProgressChanged += client_DownloadProgressChanged;
            client.DownloadFileCompleted += client_DownloadFileCompleted;

            if (DownloadStarting != null)
            {
                DownloadStarting(this, new DownloadEventArgs(address.ToString(), packageName, 0, 0));
            }

            try
            {
                tracing.Info("Starting download: {0}", address);
                client.DownloadFileAsync(address, downloadedFile != null ? downloadedFile.FullName : string.Empty); // throws a ArgumentNullException if null is passed
                tracing.Info("Download started");

                // Blocks the calling thread until client_DownloadFileCompleted sets the event; if
                // DownloadFileAsync throws, the wait is skipped but the finally block still
                // detaches both handlers.
                WaitHandle.WaitAll(new WaitHandle[] { autoResetEvent });
                autoResetEvent.Close();
            }
            finally
            {
                autoResetEvent = null;
                client.DownloadProgressChanged -= client_DownloadProgressChanged;
                client.DownloadFileCompleted -= client_DownloadFileCompleted;
                tracing.LeaveMethod();
            }
        }

        public event EventHandler<DownloadEventArgs> DownloadStarting;

        public event EventHandler<DownloadEventArgs> DownloadProgressChanged;

        public event EventHandler<DownloadEventArgs> DownloadCompleted;

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from causing a null invocation.
            var handler = DownloadProgressChanged;
            if (handler != null && e != null)
            {
                handler(this, new DownloadEventArgs(address.ToString(), packageName, e.ProgressPercentage, e.BytesReceived));
            }
        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e != null)
            {
                Error = e.Error;

                // The hash is only computed when one was supplied and the transfer itself reported
                // no error, so a transfer error is never replaced by the hash error.
                if (hash != null && e.Error == null && !SystemManager.GetService<IHashValues>().CalculateHash(this.downloadedFile).Equals(this.hash))
                {
                    Error = new IOException(Resources.HashInvalid);
                }

                if (DownloadCompleted != null)
                {
                    // Reports 100 percent and the expected downloadSize rather than the bytes
                    // actually received, even when Error is set.
                    DownloadCompleted(this, new DownloadEventArgs(address.ToString(), packageName, 100, downloadSize, downloadedFile, Error));
                }
            }

            // Signalled even when e is null, so the waiting DoDownload always wakes once the
            // callback runs.
            if (autoResetEvent != null)
            {
                autoResetEvent.Set();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && autoResetEvent != null)
            {
                autoResetEvent.Dispose();
            }
        }
    }
}
