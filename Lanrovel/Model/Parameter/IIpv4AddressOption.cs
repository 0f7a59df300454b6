namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value shown as an IPv4 address.
    /// </summary>
    public interface IIpv4AddressOption : IParameterOption
    {
    }
}
