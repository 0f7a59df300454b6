/*
 * Narrows an index address to a single bit; equality also compares the bit index and still
 * requires the same runtime type.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class IndexBitAddress : IndexAddress, IIndexBitAddress
    {
        public int BitIndex { get; }

        public IndexBitAddress(int index, int subIndex, int bitIndex) : base(index, subIndex)
        {
            BitIndex = bitIndex;
        }

        /// <summary>
        /// Takes the packed 32-bit form, which the base constructor splits into index and subindex,
        /// plus the bit.
        /// </summary>
        public IndexBitAddress(int address, int bitIndex)
            : base(address)
        {
            BitIndex = bitIndex;            
        }       

        public override bool IsEqual(IAddress value)
        {
            var targetAddress = value as IIndexBitAddress;
            if (targetAddress == null)
            {
                return false;
            }

            if (value.GetType() != GetType())
            {
                return false;
            }

            // Value and AsText come from the base class and do not include BitIndex, but equality
            // does.
            return targetAddress.Index == Index && targetAddress.SubIndex == SubIndex && targetAddress.BitIndex == BitIndex;
        }
    }
}
