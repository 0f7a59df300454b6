/*
 * Declares a device's strategy for downloading project files. It states whether the device has
 * such a download, whether application download works in the easy starter, which non-bus
 * communication it uses, and whether to skip saving the parameter set afterwards.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.SystemFacade.LforceFilesTransfer;

namespace Lanrovel.Strategies.LforceFilesTransfer
{
    /// <summary>
    /// A device's way of loading project files.
    /// </summary>
    [Strategy]
    public interface ILforceFilesDownload
    {
        bool HasLforceProjectFilesDownload { get; }

        bool SupportsDeviceApplicationDownloadInEasyStarter { get; }

        NonBusServerCommunication TypeOfDownloadCommunication { get; }

        bool DontSaveParameterSetAfterDownload { get; }

        /// <summary>
        /// Reports success as a bool and takes a notification object for reporting back during the
        /// download.
        /// </summary>
        bool DownloadLforceProjectFiles(IApplicationDataFile applicationDataFile, ILforceProjectsFilesDownloadParameter parameter, ILforceProjectsFilesTransferNotification notification);

        /// <summary>
        /// Abort is called on the strategy itself, not on a transfer object.
        /// </summary>
        void Abort();
    }
}
