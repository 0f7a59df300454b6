using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Model.LforceFilesTransfer
{
    /// <summary>
    /// A transfer that downloads the project files of an application data file to a device.
    /// </summary>
    public interface ILforceProjectsFilesDownloadTransfer : ITransfer
    {
    }
}
