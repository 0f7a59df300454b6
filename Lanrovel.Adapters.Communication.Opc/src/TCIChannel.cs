using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// This class provides an OPC channel for the Lanrovel OPC ADS TCI Server.
    /// </summary>
    internal class TCIChannel : OpcChannel
    {
        private readonly ITracing tracing;
        private readonly object lockObject = new object();

        /// <summary>
        /// Initializes a new instance of the TCIChannel class.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="clsid">The CLSID to create the class factory for.</param>
        /// <param name="progid">The friendly name of the OPC server.</param>
        /// <param name="name">The name of the OPC server.</param>
        public TCIChannel(CommunicationAdapterOpc adapter, Guid clsid, string progid, string name)
            : base(adapter, clsid, progid, name)
        {
            tracing = SystemManager.GetTracing(this);
        }

        #region Overrides of OpcChannel

        /// <summary>
        /// Configures the OPC TCI server for a specific connection and registers the connection for the channel.
        /// </summary>
        /// <param name="connection">An <see cref="TCIConnection"/> object contains the necessary configuration data to connect to a device of TP-file.</param>
        internal override void RegisterConnection(OpcConnection connection)
        {
            base.RegisterConnection(connection);
            // The connection is registered first, so it is already known to the channel when items
            // are written to the server.
            PrepareOPCServer(connection);
        }

        /// <summary>
        /// Creates a TCI connection.
        /// </summary>
        internal override OpcConnection CreateConnection(String connectionId)
        {
            return new TCIConnection(this, connectionId);
        }
        #endregion

        /// <summary>
        /// Configures the OPC TCI server for a specific connection.
        /// </summary>
        /// <param name="connection">An <see cref="IConnection"/> object contains the necessary configuration data to connect to a device of TP-file.</param>
        private void PrepareOPCServer(IConnection connection)
        {
            tracing.EnterMethod(connection);

            var tciConnection = connection as TCIConnection;

            if (tciConnection == null)
            {
                tracing.Error("TCI: prepare opc server; connection is not of valid type.");
                tracing.LeaveMethod();

                return;
            }

            // The lock keeps concurrent preparations from mixing their selector and config-file
            // writes on the server.
            lock (lockObject)
            {
                // Before you writes the configuration data, check if there is
                // a valid given TP file against the given connection.
                if (String.IsNullOrEmpty(tciConnection.TPFContent))
                {
                    // Leaves without LeaveMethod, so this exit is missing from the trace.
                    return;
                }

                if (!connection.IsOpen)
                {
                    // Opening registers the connection again through RegisterConnection.
                    OpcAdapter.Open(connection);
                }

                // The device selector is written before the config file; this order of the two
                // writes is kept.
                WriteOpcItem(connection, "TCI.DS_DeviceSelector", "DeviceReference");
                WriteOpcItem(connection, "TCI.DS_ConfigFile", tciConnection.TPFContent);
            }
            tracing.LeaveMethod();
        }

        private void WriteOpcItem(IConnection connection, String itemName, String value)
        {
            IResult<IConnection, IItemDefinition> result = CreateItemDefinitionByName(connection, itemName, ItemDataType.String);
            if ((result != null) && (result.ResultObject != null))
            {
                IResult<bool> writeResult = OpcAdapter.Write(connection.Channel, result.ResultObject, value);

                // A failed write is only logged, so preparation carries on to the next item.
                if (!writeResult.ResultObject)
                {
                    tracing.Error("Can not write item '{0}' into TCI OPC Server", itemName);
                }
            }
        }

        private IResult<IConnection, IItemDefinition> CreateItemDefinitionByName(IConnection connection, String name, ItemDataType itemDataType)
        {
            tracing.EnterMethod(connection, name, itemDataType);

            var opcConnection = connection as OpcConnection;
            if (opcConnection == null)
            {
                throw new ArgumentException("Invalid channel type!", "connection");
            }

            // Items are created inactive because they are only written, never read back for
            // updates.
            var result = new Result<IConnection, IItemDefinition>(connection, new OpcItemDefinition(opcConnection, name, itemDataType, false));

            tracing.LeaveMethod(result);
            return result;
        }
    }
}
