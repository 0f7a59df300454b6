using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.TCI.TPF;

namespace Lanrovel.Services.TCI
{
    /// <summary>
    /// The tool calling interface: reads the TPF file that an engineering system starts the
    /// program with (start argument /tci or /tci-profinet and the file) and gives its devices and
    /// their connections.
    /// </summary>
    [Service]
    public interface ITCIManager
    {
        event EventHandler ConnectionsRead;

        bool TCIActive { get; }

        ReadOnlyCollection<ITpfDeviceItem> Devices { get; }

        IEnumerable<ConnectionInformation> GetConnections();

        void OnMainFormShown();
    }
}
