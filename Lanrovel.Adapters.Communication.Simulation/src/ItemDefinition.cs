using System.Globalization;
using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.Simulation
{
    /// <summary>
    /// Encapsulates information about a parameter value to be read or written.
    /// </summary>
    internal class ItemDefinition : IItemDefinition
    {
        #region Constructors

        /// <summary>
        /// Private so that instances come only from FromCode or FromIndex.
        /// </summary>
        private ItemDefinition()
        {
        }

        /// <summary>
        /// Creates item definition for parameter with code and sub-code addressing.
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="code">parameter code</param>
        /// <param name="subCode">parameter sub-code</param>
        /// <param name="dataType">item data type</param>
        /// <returns></returns>
        public static ItemDefinition FromCode(IConnection connection, int code, int subCode, ItemDataType dataType)
        {
            return new ItemDefinition
            {
                Connection = connection,
                DataType = dataType,
                Id = string.Format(CultureInfo.InvariantCulture, "C{0}:{1}D{2}", code, subCode, dataType),
                ParameterId = new Lanrovel.Model.Parameter.CodeId(code, subCode),
                IsActive = true
            };
        }

        /// <summary>
        /// Creates item definition for parameter with index and sub-index addressing.
        /// </summary>
        /// <param name="connection">connection</param>
        /// <param name="index">address</param>
        /// <param name="subIndex">sub-index</param>
        /// <param name="dataType">item data type</param>
        /// <returns></returns>
        public static ItemDefinition FromIndex(IConnection connection, int index, int subIndex, ItemDataType dataType)
        {
            return new ItemDefinition
            {
                Connection = connection,
                DataType = dataType,
                Id = string.Format(CultureInfo.InvariantCulture, "I{0:X4}:{1}D{2}", index, subIndex, dataType),
                ParameterId = new Lanrovel.Model.Parameter.IndexId(index, subIndex),
                IsActive = true
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the connection.
        /// </summary>
        public IConnection Connection { get; private set; }

        /// <summary>
        /// Gets the data type of the parameter value.
        /// </summary>
        public ItemDataType DataType { get; private set; }

        /// <summary>
        /// Gets parameter identifier.
        /// </summary>
        public Lanrovel.Model.Parameter.ParameterId ParameterId { get; private set; }

        /// <summary>
        /// Gets the identifier the item definition
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets or sets whether the item should be read.
        /// </summary>
        public bool IsActive { get; set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            var id = this.ParameterId;

            if (id == null)
            {
                return "Item []";
            }
            else
            {
                return string.Format(
                    CultureInfo.InvariantCulture,
                    "Item [{0}]",
                    id);
            }
        }

        #endregion
    }
}
