/*
 * Service contract telling whether a device supports parameter-set upload and supplying its upload
 * transfer.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterSetTransfer;

namespace Lanrovel.Services.ParameterSetTransfer
{
    [Service]
    public interface IParameterSetUpload
    {
        bool HasParameterSetUpload(IDevice device);

        IParameterSetUploadTransfer GetParameterSetUploadTransfer(IDevice device);
    }
}
