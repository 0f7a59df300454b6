namespace Lanrovel.AddIn.Device9400
{
    /// <summary>The communication module in extension slot 1.</summary>
    public enum CommunicationModule
    {
        Unknown,
        Profibus,
        Profinet
    }
}
