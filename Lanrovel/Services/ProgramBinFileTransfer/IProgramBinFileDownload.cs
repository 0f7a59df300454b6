/*
 * Declares the service for program bin-file downloads. It tells whether a device supports them,
 * curve data and a second flash, and hands out a transfer object. It then sets that transfer's
 * start/stop options and its bin and curve files.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProgramBinFileTransfer;

namespace Lanrovel.Services.ProgramBinFileTransfer
{
    [Service]
    public interface IProgramBinFileDownload
    {
        bool HasProgramBinFileDownload(IDevice device);

        bool HasCurveDataSupport(IDevice device);

        bool HasSecondFlash(IDevice device);

        IProgramBinFileDownloadTransfer GetProgramBinFileDownloadTransfer(IDevice device);

        void SetStartStopOptions(IProgramBinFileDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController);

        void SetValuesToDownload(IProgramBinFileDownloadTransfer transfer, string binFile, string curveFile);
    }
}
