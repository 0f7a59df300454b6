using Lanrovel.Engineering;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.ProgramBinFileTransfer;

namespace Lanrovel.Strategies.ProgramBinFileTransfer
{
    /// <summary>
    /// A device's way of loading a program file and its curve data.
    /// </summary>
    [Strategy]
    public interface IProgramBinFileDownload : IDeviceStrategy
    {
        bool HasProgramBinFileDownload { get; }

        bool DownloadProgramBinFile(string programBinFile, string applicationDataLC9File, IProgramBinFileTransferNotification notification);

        void Abort();
    }
}
