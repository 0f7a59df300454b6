/*
 * Holds one parameter value stored in a device application: its address, subaddress, value, type
 * and target. It also builds a text key from the address pair.
 */
namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// A parameter value stored in a device application.
    /// </summary>
    public class ParameterValue
    {
        /// <summary>
        /// Leaves ValueType and Value null, both addresses zero and Target at Nvm, the enum's first
        /// member.
        /// </summary>
        public ParameterValue()
        {
        }

        public ParameterValue(int address, int subAddress, object value, System.Type valueType)
        {
            Address = address;
            SubAddress = subAddress;
            Value = value;
            ValueType = valueType;
        }

        public System.Type ValueType { get; set; }

        public int Address { get; set; }

        public int SubAddress { get; set; }

        public object Value { get; set; }

        public ParameterValueTarget Target { get; set; }

        /// <summary>
        /// The value's address and subaddress as one key.
        /// </summary>
        public string Id => CreateId(Address, SubAddress);

        /// <summary>
        /// Formats both numbers with the invariant culture, so the key is the same under every
        /// culture. For example, address 24 and subaddress 3 give "24/3". Id uses this method too,
        /// so a key built from numbers matches a value's Id.
        /// </summary>
        public static string CreateId(int address, int subAddress)
        {
            return address.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/" + subAddress.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
