namespace Lanrovel.SystemFacade.FactorySettings
{
    /// <summary>
    /// Hears the messages of a factory reset as it runs.
    /// </summary>
    public interface IFactorySettingsNotification
    {
        void NotifyLogMessage(string message);
    }
}
