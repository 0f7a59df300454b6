using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ConnectionManager
{
    /// <summary>
    /// Knows the connection of each project device.
    /// </summary>
    [Service]
    public interface IConnectionManager
    {
        IConnection GetConnection(IDevice device);

        ConnectionState GetConnectionState(IDevice device);
    }
}
