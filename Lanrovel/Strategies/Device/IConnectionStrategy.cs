using Lanrovel.Model.Communication;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// A strategy that works over a connection; the device strategy manager hands it the device's connection.
    /// </summary>
    public interface IConnectionStrategy
    {
        IConnection Connection { get; set; }
    }
}
