using Lanrovel.Engineering;
using Lanrovel.SystemFacade.CurveLC7FileTransfer;

namespace Lanrovel.Strategies.CurveLC7FileTransfer
{
    /// <summary>
    /// A device's way of loading an LC7 curve file.
    /// </summary>
    [Strategy]
    public interface ICurveLC7FileDownload
    {
        bool HasCurveLC7FileDownload { get; }

        bool DownloadCurveLC7File(string curveLC7File, ICurveLC7FileTransferNotification notification);

        void Abort();
    }
}
