using System.Collections.Generic;
using Lanrovel.Model.Communication;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// The page or dialog an <see cref="IdentificationListControl"/> works for: it gives the connections to
    /// identify and hears how the search and the identification go.
    /// </summary>
    public interface IIdentificationListHost
    {
        IEnumerable<IConnection> GetConnections();

        void NotifySelectionChanged();

        void NotifyInfo(string message);

        void NotifyStartScan();

        void NotifyStartIdentification();

        void NotifyIdentificationFinished(IdentificationItem identificationItem);

        /// <summary>
        /// The work is done; <paramref name="connectionsCount"/> is the number of connections found, -1 when
        /// none were searched.
        /// </summary>
        void NotifyWorkFinished(int connectionsCount);
    }
}
