/*
 * Devices are connected and disconnected, and their connection state is reported through an event.
 * Connections and identification results are stored per connectable element. Connection
 * information is saved for a set of devices and loaded back, by default or from a given file, and
 * turned into connections. Observation is started and stopped per device, and display texts are
 * made for addresses and channels.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
        void Connect(IDevice device, IConnection connection);

        void Disconnect(IDevice device);

        IConnection GetConnection(IConnectableElement connectableElement);

        /// <summary>
        /// The reverse of GetConnection: all connectable elements that use one connection.
        /// </summary>
        ReadOnlyCollection<IConnectableElement> GetConnectableElements(IConnection connection);

        ConnectionState GetConnectionState(IDevice device);

        event EventHandler<DeviceEventArgs> ConnectionStateChanged;

        void StoreIdentificationResult(IConnectableElement connectableElement, IIdentificationResult identificationResult);

        void StoreConnection(IConnectableElement connectableElement, IConnection connection);

        IIdentificationResult GetIdentificationResult(IConnectableElement connectableElement);

        /// <summary>
        /// Storing takes a set of devices, either to the default place or to a given file; loading
        /// from a file wraps the list in an IResult, while the default load returns it directly.
        /// </summary>
        void StoreConnections(IEnumerable<IDevice> devices);

        void StoreConnections(IEnumerable<IDevice> devices, FileInfo connectionsFile);

        IEnumerable<ConnectionInformation> LoadConnections();

        IResult<IEnumerable<ConnectionInformation>> LoadConnections(FileInfo connectionsFile);

        OfflineDeviceInformation LoadOfflineDeviceInformation();

        void StartObservation(IDevice device);

        void StopObservation(IDevice device);

        IConnection CreateConnection(ConnectionInformation connectionInformation);

        /// <summary>
        /// Display texts can come from a live connection or from saved ConnectionInformation alike.
        /// </summary>
        string GetDisplayAddressPath(IConnection connection);

        string GetDisplayAddressPath(ConnectionInformation connectionInformation);

        string GetDisplayChannelName(IConnection connection);

        string GetDisplayChannelName(ConnectionInformation connectionInformation);
    }
}
