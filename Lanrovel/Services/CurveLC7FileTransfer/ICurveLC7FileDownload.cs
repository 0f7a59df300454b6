/*
 * For a device, tells whether a curve file download exists and gives its transfer, on which a
 * caller then sets the four start and stop flags and the curve file.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.CurveLC7FileTransfer;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.CurveLC7FileTransfer
{
    [Service]
    public interface ICurveLC7FileDownload
    {
        bool HasCurveLC7FileDownload(IDevice device);

        ICurveLC7FileDownloadTransfer GetCurveLC7FileDownloadTransfer(IDevice device);

        void SetStartStopOptions(ICurveLC7FileDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController);

        void SetValuesToDownload(ICurveLC7FileDownloadTransfer transfer, string curveFile);
    }
}
