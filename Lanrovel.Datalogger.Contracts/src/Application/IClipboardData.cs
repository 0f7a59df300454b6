namespace Lanrovel.Datalogger.Contracts.Model.Application
{
    /// <summary>
    /// Interface that supplies all the information that needs to be copied to clipboard.
    /// </summary>
    public interface IClipboardData
    {
        string GetClipboardData { get; }
    }
}
