using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ConnectionManager
{
    /// <summary>
    /// The connections of the project's devices.
    /// </summary>
    [Service]
    public interface IConnectionManager
    {
        IConnection GetConnection(IConnectableElement connectableElement);

        ConnectionState GetConnectionState(IDevice device);

        IIdentificationResult GetIdentificationResult(IConnectableElement connectableElement);

        string GetDisplayAddressPath(IConnection connection);

        string GetDisplayChannelName(IConnection connection);

        string GetDisplayAddressPath(ConnectionInformation connectionInformation);

        string GetDisplayChannelName(ConnectionInformation connectionInformation);
    }
}
