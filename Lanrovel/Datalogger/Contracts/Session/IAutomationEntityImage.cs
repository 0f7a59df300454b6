namespace Lanrovel.Datalogger.Contracts.Session
{
    /// <summary>
    /// The image of a host automation object (a device or module) in the datalogger.
    /// </summary>
    public interface IAutomationEntityImage
    {
        object AutomationObject { get; }
    }
}
