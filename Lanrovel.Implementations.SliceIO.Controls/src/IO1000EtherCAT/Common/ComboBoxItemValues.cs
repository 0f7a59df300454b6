using System.Collections.Generic;
using System.Linq;

using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Common
{
    /// <summary>
    /// Provides combo box mapping of parameter values
    /// </summary>
    public class ComboBoxItemValues
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItemValues"/> class with an explicit bit mask.
        /// </summary>
        /// <param name="itemValues">Items which has to be showed in combobox</param>
        /// <param name="isShared">If true, the combobox is used to change the parameter only partial</param>
        /// <param name="bitMask">The bit mask of the parameter bits accessed by the combobox.</param>
        public ComboBoxItemValues(IDictionary<int, string> itemValues, bool isShared, int bitMask)
            : this(itemValues, isShared)
        {
            // An explicit mask replaces the one built from the shifted keys, so bits outside the
            // item keys can also be cleared on write.
            BitMask = bitMask;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItemValues"/> class.
        /// </summary>
        /// <param name="itemValues">Items which has to be showed in combobox</param>
        public ComboBoxItemValues(IDictionary<int, string> itemValues)
            : this(itemValues, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItemValues"/> class.
        /// </summary>
        /// <param name="itemValues">Items which has to be showed in combobox</param>
        /// <param name="isShared">If true, the combobox is used to change the parameter only partial</param>
        public ComboBoxItemValues(IDictionary<int, string> itemValues, bool isShared)
            : this(itemValues, 0, isShared)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItemValues"/> class.
        /// </summary>
        /// <param name="itemValues">Items which has to be showed in combobox</param>
        /// <param name="startBit">The first position of the bit where the combobox item value is accessed.</param>
        /// <remarks>the startBit is used for casting the item key</remarks>
        public ComboBoxItemValues(IDictionary<int, string> itemValues, int startBit)
            : this(itemValues, startBit, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxItemValues"/> class.
        /// </summary>
        /// <param name="itemValues">Items which has to be showed in combobox</param>
        /// <param name="startBit">The first position of the bit where the combobox item value is accessed.</param>
        /// <param name="isShared">If true, the combobox is used to change the parameter only partial</param>
        public ComboBoxItemValues(IDictionary<int, string> itemValues, int startBit, bool isShared)
        {
            // Keys are shifted into their bit position, e.g. key 2 with startBit 4 becomes 32, so
            // stored keys are the raw parameter bits; duplicate shifted keys make ToDictionary
            // throw.
            ItemValues = itemValues.ToDictionary(itemValue => itemValue.Key << startBit, itemValue => itemValue.Value);

            // The mask is the OR of all shifted keys, e.g. keys 16 and 32 give mask 48; it only
            // covers bits that some key sets.
            foreach (int mask in ItemValues.Keys)
            {
                BitMask |= mask;
            }

            // The -1 entry holds the text shown for values matching no item; Add throws if a
            // shifted key is already -1.
            ItemValues.Add(-1, Resources.NotDefined);
            IsShared = isShared;
        }

        /// <summary>
        /// Gets the item values.
        /// </summary>
        /// <value>The item values.</value>
        public IDictionary<int, string> ItemValues { get; }

        /// <summary>
        /// Gets the bit mask of the parameter bits accessed by the combobox.
        /// </summary>
        public int BitMask { get; }

        /// <summary>
        /// True if the combobox is shared mode.
        /// </summary>
        public bool IsShared { get; }

        /// <summary>
        /// Gets the item key.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        /// <returns>Key of the item.</returns>
        public int GetItemKey(IParameterValue parameterValue)
        {
            // Missing, null or invalid values all map to -1, the "not defined" entry.
            if (parameterValue == null || parameterValue.Value == null || parameterValue.IsValid == false)
            {
                return -1;
            }

            int value;
            // An unparsable value leaves value at 0, so it is treated as 0 rather than rejected.
            int.TryParse(parameterValue.Value.ToString(), out value);

            if (IsShared)
            {
                // In shared mode only the masked bits are compared, e.g. value 0x35 with mask 0x30
                // gives 0x30, so other bits in the parameter are ignored.
                value = value & BitMask;

                if (ItemValues.Keys.Contains(value) == false)
                {
                    return -1;
                }
            }
            else
            {
                // In non-shared mode the whole value must equal a key exactly.
                if (ItemValues.Keys.Contains(value) == false)
                {
                    return -1;
                }
            }

            return value;
        }
    }
}
