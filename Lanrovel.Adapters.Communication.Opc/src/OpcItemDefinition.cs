using System;
using System.Runtime.InteropServices;

using Lanrovel.Model.Communication;

using OpcRcw.Da;

namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// Provides the necessary information to add an item to an OPC group.
    /// </summary>
    public class OpcItemDefinition : IItemDefinition
    {
        /// <summary>
        /// The connection stays null when the client-handle constructor is used, so OpcConnection
        /// may be null on such definitions.
        /// </summary>
        private readonly OpcConnection opcConnection;
        private readonly String itemId;
        private readonly ItemDataType dataType;
        private readonly int clientHandle;

        /// <summary>
        /// Initializes a new instance of the OpcItemDefinition class.
        /// </summary>
        /// <param name="opcConnection">The OPC connection.</param>
        /// <param name="itemId">The item id of the OPC item.</param>
        /// <param name="dataType">The target data type of the OPC item.</param>
        /// <param name="isActive">Specifies whether the item is active.</param>
        public OpcItemDefinition(OpcConnection opcConnection, string itemId, ItemDataType dataType, bool isActive)
        {
            this.opcConnection = opcConnection;
            this.itemId = itemId;
            this.dataType = dataType;
            IsActive = isActive;
            // Every definition built from a connection takes a fresh client handle from its
            // channel, so two definitions for the same item id still get different handles.
            clientHandle = opcConnection.OpcChannel.GetClientHandle();
        }

        /// <summary>
        /// Initializes a OpcItemDefinition instance with a special item syntax (e.g. network access language).
        /// </summary>
        /// <param name="opcConnection">The OPC connection.</param>
        /// <param name="accessPath">The target access path.</param>
        /// <param name="code">The target code.</param>
        /// <param name="subCode">The target subCode.</param>
        /// <param name="dataType">The target data type.</param>
        /// <param name="isActive">Specifies whether the item is active.</param>
        public OpcItemDefinition(OpcConnection opcConnection, string accessPath, int code, int subCode, ItemDataType dataType, bool isActive)
        {
            this.opcConnection = opcConnection;
            itemId = GetItemId(accessPath, code, subCode, dataType);
            this.dataType = dataType;
            IsActive = isActive;
            clientHandle = opcConnection.OpcChannel.GetClientHandle();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcItemDefinition"/> class.
        /// </summary>
        /// <param name="clientHandle">The client handle.</param>
        /// <param name="itemId">The item id.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        public OpcItemDefinition(int clientHandle, string itemId, ItemDataType dataType, bool isActive = false)
        {
            // The handle is taken as given and no connection is stored; the caller keeps handles
            // unique.
            this.clientHandle = clientHandle;
            this.itemId = itemId;
            this.dataType = dataType;
            IsActive = isActive;
        }

        #region IItemDefinition Members

        /// <summary>
        /// Gets the identifier of the item.
        /// </summary>
        /// <returns>
        /// The identifier of the item.
        /// </returns>
        public string Id
        {
            get { return ItemId; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is active.
        /// </summary>
        /// <value><c>true</c> if the item is active; otherwise, <c>false</c>.</value>
        public bool IsActive { get; set; }

        #endregion

        /// <summary>
        /// Gets the item id for a network access language access to an item.
        /// </summary>
        /// <param name="accessPath">The access path.</param>
        /// <param name="code">The item code.</param>
        /// <param name="subCode">The item subcode.</param>
        /// <param name="dataType">Type of the data.</param>
        public static string GetItemId(string accessPath, int code, int subCode, ItemDataType dataType)
        {
            // The code is mirrored downward from 24575, e.g. code 10 gives 24565 and code 0 gives
            // 24575.
            int opcCode = 24575 - code;
            int opcSubCode = subCode;

            // A zero subcode leaves out the "s" part, e.g. path "P:", code 10, subcode 0, type
            // VT_I2 gives "P:pari24565d2"; subcode 3 gives "P:pari24565s3d2".
            if (opcSubCode == 0)
            {
                return string.Format("{0}pari{1}d{2}", accessPath, opcCode, GetOpcDataType(dataType));
            }

            return string.Format("{0}pari{1}s{2}d{3}", accessPath, opcCode, opcSubCode, GetOpcDataType(dataType));
        }

        /// <summary>
        /// Gets the OPC connection for the item.
        /// </summary>
        /// <value>The OPC connection.</value>
        public OpcConnection OpcConnection
        {
            get { return opcConnection; }
        }

        /// <summary>
        /// Gets the item id of the target parameter.
        /// </summary>
        /// <value>The item id.</value>
        public string ItemId
        {
            get { return itemId; }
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
        /// Gets the client handle of the item.
        /// </summary>
        /// <value>The client handle.</value>
        public int ClientHandle
        {
            get { return clientHandle; }
        }

        /// <summary>
        /// Gets the structure required by the OPC handler.
        /// </summary>
        /// <returns>A structure to assign to the OPC handler.</returns>
        public OpcRcw.Da.OPCITEMDEF GetOpcStructure()
        {
            OpcRcw.Da.OPCITEMDEF opcItemDefinition = new OpcRcw.Da.OPCITEMDEF();

            if (IsActive)
            {
                // COM BOOL true is written as -1 here; any nonzero value would also count as
                // active.
                opcItemDefinition.bActive = -1;
            }
            else
            {
                opcItemDefinition.bActive = 0;
            }

            opcItemDefinition.hClient = clientHandle;
            // The access path goes into the item id instead, so the OPC access path field stays
            // empty.
            opcItemDefinition.szAccessPath = "";
            opcItemDefinition.dwBlobSize = 0;
            opcItemDefinition.pBlob = IntPtr.Zero;
            opcItemDefinition.szItemID = itemId;

            return opcItemDefinition;
        }

        private static short GetOpcDataType(ItemDataType dataType)
        {
            // Types not listed below pass through unchanged, so their enum values must already
            // equal the matching variant type codes.
            var opcDataType = (short)dataType;
            switch (dataType)
            {
                // Unsigned and 64-bit types are requested in a form the server supports;
                // OpcReadItemResult turns the values read back into the intended type.
                case ItemDataType.Integer8:
                    opcDataType = (short)VarEnum.VT_UI1;
                    break;
                case ItemDataType.UnsignedInteger16:
                    opcDataType = (short)VarEnum.VT_I2;
                    break;
                case ItemDataType.UnsignedInteger32:
                    opcDataType = (short)VarEnum.VT_I4;
                    break;
                case ItemDataType.UnsignedInteger64:
                    // 64-bit values are requested as byte arrays and rebuilt with BitConverter
                    // when read.
                    opcDataType = (short)(VarEnum.VT_ARRAY | VarEnum.VT_UI1);
                    break;
                case ItemDataType.Integer64:
                    opcDataType = (short)(VarEnum.VT_ARRAY | VarEnum.VT_UI1);
                    break;
            }

            return opcDataType;
        }

        #region Methods from Object

        /// <summary>
        /// Returns a <see cref="System.String"/> representation of this <see cref="OpcItemDefinition"/>
        /// </summary>
        /// <returns>A <see cref="System.String"/> representation of this <see cref="OpcItemDefinition"/></returns>
        public override string ToString()
        {
            if (itemId == null)
            {
                return "null";
            }

            return itemId;
        }
        #endregion
    }
}
