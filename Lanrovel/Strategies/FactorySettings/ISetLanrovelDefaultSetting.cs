using Lanrovel.Engineering;
using Lanrovel.SystemFacade.ParameterSetTransfer;

namespace Lanrovel.Strategies.FactorySettings
{
    /// <summary>
    /// A device's way of loading its default settings.
    /// </summary>
    [Strategy]
    public interface ISetLanrovelDefaultSetting
    {
        bool CanSetLanrovelDefaultSetting { get; }

        bool SetLanrovelDefaultSetting(IParameterSetTransferNotification notification);
    }
}
