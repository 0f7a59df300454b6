using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;

namespace Lanrovel.Strategies.ParameterSetTransfer
{
    /// <summary>
    /// A device's way of reading its parameter set.
    /// </summary>
    [Strategy]
    public interface IParameterSetUpload
    {
        bool HasParameterSetUpload { get; }

        /// <summary>
        /// The read values, or null when the upload failed.
        /// </summary>
        ReadOnlyCollection<IParameterValue> UploadParameterSet(IParameterSetTransferNotification notification);

        void Abort();
    }
}
