using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Model.ParameterSetTransfer
{
    /// <summary>
    /// A transfer that downloads parameter values to a device.
    /// </summary>
    public interface IParameterSetDownloadTransfer : ITransfer
    {
    }
}
