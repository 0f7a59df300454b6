using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Model.ProgramBinFileTransfer
{
    /// <summary>
    /// A transfer that downloads a program (.bin) file to a device.
    /// </summary>
    public interface IProgramBinFileDownloadTransfer : ITransfer
    {
    }
}
