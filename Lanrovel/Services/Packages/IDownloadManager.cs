/*
 * Checks for and downloads files from the server at ServerAddress. The Async methods return void,
 * which leaves the download events, State, ToolState and their change events as this interface's
 * channels for progress and outcome. DownloadPackage returns a FileInfo of the kind
 * IModuleRepository.InstallPackage takes.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Looks for new packages and tools on the update server, downloads them and verifies their hashes.
    /// </summary>
    [Service]
    public interface IDownloadManager
    {
        bool Connected { get; }

        bool SearchForUpdates { get; set; }

        string ServerAddress { get; set; }

        void ResetServerAddress();

        bool InstallAutomatically { get; set; }

        bool ActualStateInstallAutomatically { get; set; }

        DirectoryInfo TempFolder { get; }

        /// <summary>
        /// Exposed as a FileSystemWatcher, so callers can subscribe to its change events.
        /// </summary>
        FileSystemWatcher ToolHintsFileWatcher { get; }

        event EventHandler<DownloadEventArgs> DownloadStarting;

        event EventHandler<DownloadEventArgs> DownloadProgressChanged;

        event EventHandler<DownloadEventArgs> DownloadCompleted;

        event EventHandler<DownloadContentEventArgs> DownloadContentCompleted;

        DownloadState State { get; }

        ToolsState ToolState { get; }

        event EventHandler<DownloadManagerStateEventArgs> StateChanged;

        event EventHandler<DownloadManagerToolsStateEventArgs> ToolsStateChanged;

        event EventHandler OptionsChanged;

        void DownloadToolHintFile();

        void ResetHash();

        void DownloadHash();

        void DownloadPackageDictionaryAsync();

        void DownloadFileAsync(string fileName);

        FileInfo DownloadPackage(IPackageRepositoryDictionary dictionary, IPackageManifest manifest);

        /// <summary>
        /// The FileInfo overload takes a hash file. IHashValues.ReadHash can also turn such a file
        /// into the IHashValue that the other overload takes.
        /// </summary>
        void SetDefaultServerHashValue(FileInfo hashFile);

        void SetDefaultServerHashValue(IHashValue hashValue);
    }
}
