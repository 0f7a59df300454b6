namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// A GCI connection to a drive, handed out by the GCI manager and passed back to its services.
    /// </summary>
    public interface IGciConnection
    {
    }
}
