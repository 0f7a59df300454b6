using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Model.CurveLC7FileTransfer
{
    /// <summary>
    /// A transfer that downloads an LC7 curve file to a device.
    /// </summary>
    public interface ICurveLC7FileDownloadTransfer : ITransfer
    {
    }
}
