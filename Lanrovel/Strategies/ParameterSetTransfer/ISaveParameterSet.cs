using Lanrovel.SystemFacade.ParameterSetTransfer;

namespace Lanrovel.Strategies.ParameterSetTransfer
{
    /// <summary>
    /// A device's way of saving its parameter set in non-volatile memory.
    /// </summary>
    public interface ISaveParameterSet
    {
        bool CanSaveParameterSet { get; }

        bool SaveParameterSet(IParameterSetTransferNotification notification);

        string EndingMessage { get; }

        void Abort();
    }
}
