namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// The text a device gives for a logbook error code.
    /// </summary>
    public interface IGetLogTextResult
    {
        string LogText { get; }
    }
}
