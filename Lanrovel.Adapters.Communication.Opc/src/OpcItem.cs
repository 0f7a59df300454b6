using Lanrovel.Model.Communication;
using OpcRcw.Da;

namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// Provides an OPC item that gets back from the server after adding to an OPC group.
    /// </summary>
    public class OpcItem : IItem
    {
        /// <summary>
        /// All fields are copied at construction, so the item stays fixed even if its definition is
        /// later changed.
        /// </summary>
        private readonly ItemDataType dataType;
        private readonly OpcConnection connection;
        private readonly int clientHandle;
        private readonly int serverHandle;

        /// <summary>
        /// Initializes a new instance of the OpcItem class.
        /// </summary>
        /// <param name="itemDefinition">The item definition.</param>
        /// <param name="itemResult">The item result.</param>
        public OpcItem(OpcItemDefinition itemDefinition, OPCITEMRESULT itemResult)
        {
            Id = itemDefinition.ItemId;
            dataType = itemDefinition.DataType;
            connection = itemDefinition.OpcConnection;
            clientHandle = itemDefinition.ClientHandle;
            // The server handle is the one the OPC server returned when the item was added; later
            // reads and writes must use it rather than the client handle.
            serverHandle = itemResult.hServer;
        }

        /// <summary>
        /// Gets the data type of the item.
        /// </summary>
        /// <value>The data type of the item.</value>
        public ItemDataType DataType
        {
            get { return dataType; }
        }

        /// <summary>
        /// Gets the OPC connection for the item.
        /// </summary>
        /// <value>The OPC connection.</value>
        public OpcConnection OpcConnection
        {
            get { return connection; }
        }

        /// <summary>
        /// Gets the client handle of the item.
        /// </summary>
        /// <value>The client handle.</value>
        public int ClientHandle
        {
            get { return clientHandle; }
        }

        /// <summary>
        /// Gets the OPC server handle of this item.
        /// </summary>
        /// <value>The server handle.</value>
        public int ServerHandle
        {
            get { return serverHandle; }
        }

        #region IItem Members

        /// <summary>
        /// Gets the identifier of the item.
        /// </summary>
        /// <returns>
        /// The identifier of the item.
        /// </returns>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the connection for the communication agent.
        /// </summary>
        /// <value>The connection.</value>
        public IConnection Connection
        {
            get { return connection; }
        }
        #endregion

        #region Implementation of Object

        /// <summary>
        /// Returns a <see cref="System.String"/> representing the current item.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current item.</returns>
        public override string ToString()
        {
            // Falls back to the type name when the definition had no item id.
            if (Id != null)
            {
                return Id;
            }

            return base.ToString();
        }
        #endregion
    }
}
