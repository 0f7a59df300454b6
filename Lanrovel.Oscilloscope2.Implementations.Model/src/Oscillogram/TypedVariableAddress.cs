/*
 * A variable address that also carries a data type name, which is part of its text form and of its
 * equality check.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Typed address to a variable on MM plc of Lanrovel automation devices.
    /// </summary>
    internal class TypedVariableAddress : VariableAddress, ITypedVariableAddress
    {
        private readonly string _dataType;

        internal TypedVariableAddress(int offset, string dataType) : base (offset)
        {
            _dataType = dataType;
        }

        public string DataType
        {
            get { return _dataType; }
        }

        public override string AsText()
        {
            // Offset 16 with data type "INT" gives "16:INT", and a null data type gives "16:".
            return base.AsText() + ":" + (DataType ?? string.Empty);
        }

        public override bool IsEqual(IAddress value)
        {
            TypedVariableAddress typedAddress = value as TypedVariableAddress;
            if(typedAddress == null) return false;
            // The exact type check keeps subclasses from matching. Both the offset and the data
            // type must agree, and the data type comparison is case-sensitive.
            if (value.GetType() != GetType()) return false;

            return ((typedAddress).Offset == Offset) && (typedAddress.DataType == DataType);
        }
    }
}
