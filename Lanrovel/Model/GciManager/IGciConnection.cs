namespace Lanrovel.Model.GciManager
{
    /// <summary>
    /// A GCI connection to a device.
    /// </summary>
    public interface IGciConnection
    {
    }
}
