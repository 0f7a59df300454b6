/*
 * Sets up the download of Lforce project files to a device. HasLforceProjectFilesDownload checks
 * support, and GetLforceProjectFilesDownloadTransfer returns the transfer object. The Set members
 * then put the start and stop options, the values from an application data file and the save
 * option on that object.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Device;
using Lanrovel.Model.LforceFilesTransfer;

namespace Lanrovel.Services.LforceFilesTransfer
{
    [Service]
    public interface ILforceProjectFilesDownload
    {
        bool HasLforceProjectFilesDownload(IDevice device);

        NonBusServerCommunication NonBusServerCommunicationType(IDevice device);

        ILforceProjectsFilesDownloadTransfer GetLforceProjectFilesDownloadTransfer(IDevice device);

        /// <summary>
        /// The four bools come in the order inhibit controller, stop application, start
        /// application, enable controller, so positional calls must keep that order.
        /// </summary>
        void SetStartStopOptions(ILforceProjectsFilesDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController);

        void SetValuesToDownload(ILforceProjectsFilesDownloadTransfer transfer, IApplicationDataFile applicationDataFile, ILforceProjectsFilesDownloadParameter parameter);

        void SetSaveOption(ILforceProjectsFilesDownloadTransfer transfer, bool saveInDevice);

        bool SupportsDeviceApplicationDownloadInEasyStarter(IDevice device);
    }
}
