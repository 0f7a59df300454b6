using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Model.ParameterSetTransfer
{
    /// <summary>
    /// A transfer that saves a device's parameter set in the device.
    /// </summary>
    public interface ISaveParameterSetTransfer : ITransfer
    {
        /// <summary>
        /// The device's message at the end of the save.
        /// </summary>
        string EndingMessage { get; }
    }
}
