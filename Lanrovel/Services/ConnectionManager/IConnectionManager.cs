using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ConnectionManager
{
    /// <summary>
    /// The connections of the project's devices.
    /// </summary>
    [Service]
    public interface IConnectionManager
    {
        ConnectionState GetConnectionState(IDevice device);
    }
}
