namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// The keys of the trigger sources in the trigger specifications.
    /// </summary>
    public enum TriggerSourceType : byte
    {
        PrimaryTriggerSource = 1,
    }
}
