using System;
using System.IO;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.Properties;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;

namespace Lanrovel.PackageManager
{
    /// <summary>
    /// Reads the package dictionary of the update server, and fetches the server's dictionary view
    /// into the download manager's temp folder.
    /// </summary>
    internal class ContentDownload
    {
        /// <summary>
        /// The server's packages; null when the dictionary could not be read in full.
        /// </summary>
        public IPackageRepositoryDictionary ServerPackages { get; private set; }

        /// <summary>
        /// The server's dictionary view in the temp folder; null when the server has none.
        /// </summary>
        public FileInfo ViewFile { get; private set; }

        /// <summary>
        /// Returns null, or the text of the error that kept the dictionary from being read.
        /// </summary>
        public string LoadContent()
        {
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
            bool success = false;
            using (var completed = new ManualResetEvent(false))
            {
                EventHandler<DownloadContentEventArgs> onCompleted = (sender, e) =>
                {
                    success = e.Success;
                    this.ServerPackages = e.Success ? e.Dictionary : null;
                    completed.Set();
                };
                downloadManager.DownloadContentCompleted += onCompleted;
                try
                {
                    downloadManager.DownloadPackageDictionaryAsync();
                    completed.WaitOne();
                }
                catch (Exception exception)
                {
                    return exception.Message;
                }
                finally
                {
                    downloadManager.DownloadContentCompleted -= onCompleted;
                }
            }

            if (!success)
            {
                return Resources.ErrorReadingContent;
            }

            // A view left from an earlier server is removed, so that only this server's is read; a
            // failed download (no view on the server) leaves no view.
            string viewFileName = SystemManager.GetService<IPackageRepository>().DictionaryViewFileName;
            FileInfo viewFile = downloadManager.TempFolder.AddFileName(viewFileName);
            if (viewFile.Exists)
            {
                viewFile.Delete();
            }

            Exception viewError = null;
            EventHandler<DownloadEventArgs> onViewDownloaded = (sender, e) => viewError = e.Error;
            downloadManager.DownloadCompleted += onViewDownloaded;
            try
            {
                downloadManager.DownloadFileAsync(viewFileName);
            }
            finally
            {
                downloadManager.DownloadCompleted -= onViewDownloaded;
            }

            this.ViewFile = viewError == null ? viewFile : null;
            return null;
        }
    }
}
