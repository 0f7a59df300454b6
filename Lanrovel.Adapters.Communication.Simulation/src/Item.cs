/*
 * Holds the latest value read for one parameter. It combines an item definition, that definition's
 * connection, and a fresh GUID string as Id. UpdateItemData takes a read result and reports
 * whether the stored value changed, using Equals on the stored object.
 */
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Adapters.Communication.Simulation
{
    internal class Item : IItem
    {
        private readonly ITracing tracing;

        public Item(ItemDefinition itemDefinition)
        {
            this.tracing = SystemManager.GetTracing(this);
            this.Connection = itemDefinition.Connection;
            this.ItemDefinition = itemDefinition;
            // Each instance gets a new GUID, so two items built from the same definition have
            // different Ids.
            this.Id = System.Guid.NewGuid().ToString();
        }

        #region Properties

        /// <summary>
        /// Gets the identifier of the item.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the connection for the item.
        /// </summary>
        public IConnection Connection { get; private set; }

        /// <summary>
        /// Gets the item definition.
        /// </summary>
        public ItemDefinition ItemDefinition { get; private set; }

        /// <summary>
        /// Gets the parameter identifier.
        /// </summary>
        public ParameterId ParameterId
        {
            get
            {
                return this.ItemDefinition.ParameterId;
            }
        }

        /// <summary>
        /// Gets or sets the item data.
        /// </summary>
        public object ItemData { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Update item data from read result.
        /// </summary>
        public bool UpdateItemData(IResult<IItem, object> readResult)
        {
            this.tracing.EnterMethod(readResult);

            // A failed read clears ItemData and counts as a change, even when ItemData was already
            // null.
            if (readResult.HasError)
            {
                this.ItemData = null;
                this.tracing.LeaveMethod(true);
                return true;
            }

            // Equals on the stored value decides. With stored 5, a result of 5 returns false, and
            // a result of 6 replaces it and returns true. A null stored value always counts as a
            // change, even when the result is also null.
            if (this.ItemData == null || !this.ItemData.Equals(readResult.ResultObject))
            {
                this.ItemData = readResult.ResultObject;
                this.tracing.LeaveMethod(true);
                return true;
            }
            else
            {
                this.tracing.LeaveMethod(false);
                return false;
            }
        }

        public override string ToString()
        {
            var id = this.ParameterId;

            // Gives empty brackets when the definition has no parameter id.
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
