/*
 * An address made of a single integer offset, which is compared by offset and written as
 * invariant-culture decimal text.
 */
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Address to a variable on MM plc of Lanrovel automation devices.
    /// </summary>
    internal class VariableAddress : IVariableAddress
    {
        private readonly int _offset;

        internal VariableAddress(int offset)
        {
            _offset = offset;
        }

        public uint Value
        {
            // In an unchecked context, the cast reinterprets negative offsets instead of failing,
            // so an offset of -1 gives 4294967295.
            get { return (uint) _offset; }
        }

        public virtual string AsText()
        {
            return Offset.ToString(CultureInfo.InvariantCulture);
        }

        public int Offset
        {
            get { return _offset; }
        }

        public virtual bool IsEqual(IAddress value)
        {
            VariableAddress variableAddress = value as VariableAddress;
            if (variableAddress == null) return false;
            // Requiring the exact same runtime type means a TypedVariableAddress with the same
            // offset is not equal to this address.
            if (value.GetType() != GetType()) return false;

            return ((variableAddress).Offset == Offset);
        }
    }
}
