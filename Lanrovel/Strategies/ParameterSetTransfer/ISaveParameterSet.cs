using Lanrovel.Engineering;
using Lanrovel.SystemFacade.ParameterSetTransfer;

namespace Lanrovel.Strategies.ParameterSetTransfer
{
    /// <summary>
    /// A device's way of saving its parameter set in non-volatile memory.
    /// </summary>
    [Strategy]
    public interface ISaveParameterSet
    {
        bool CanSaveParameterSet { get; }

        bool SaveParameterSet(IParameterSetTransferNotification notification);

        string EndingMessage { get; }

        void Abort();
    }
}
