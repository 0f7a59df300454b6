namespace Lanrovel.Model.FactorySettings
{
    using Lanrovel.Model.DataTransferManager;

    /// <summary>
    /// The transfer that resets a device to its factory settings with the options chosen for it.
    /// </summary>
    public interface IFactorySettingsTransfer : ITransfer
    {
    }
}
