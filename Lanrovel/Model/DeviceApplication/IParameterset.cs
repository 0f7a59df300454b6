namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The parameter set of a device application.
    /// </summary>
    public interface IParameterset
    {
        AddressType AddressType { get; }
    }
}
