/*
 * Models an address made of an index and a subindex that pack into one 32-bit value, with a fixed
 * text form and equality that requires the same runtime type.
 */
using System.Globalization;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class IndexAddress : IIndexAddress
    {        
        public int Index { get; private set; }
        public int SubIndex { get; private set; }       

        public uint Value
        {
            get
            {
                // Index fills the high 16 bits and SubIndex the low ones, so Index 0x2000 and
                // SubIndex 3 give 0x20000003.
                return (uint)((Index << 16) + SubIndex);               
            }
        }

        internal IndexAddress(int index, int subIndex)
        {
            Index = index;
            SubIndex = subIndex;
        }

        internal IndexAddress(int address)
        {
            // Reverses Value: 0x20000003 splits into Index 0x2000 and SubIndex 3.
            Index = (int)((address & 0xffff0000) >> 16);
            SubIndex = address & 0x0000ffff;
        }

        public string AsText()
        {
            // Index is written as five hex digits and SubIndex as three decimal digits, so 0x2000
            // and 3 read "02000:003".
            return string.Format(CultureInfo.InvariantCulture,
                                 string.Format("{0:X5}:{1:D3}", Index, SubIndex));
        }

        public virtual bool IsEqual(IAddress value)
        {
            var targetAddress = value as IIndexAddress;
            if (targetAddress == null)
            {
                return false;
            }

            // Because the runtime types must match exactly, an IndexBitAddress never equals an
            // IndexAddress with the same index pair.
            if (value.GetType() != this.GetType())
            {
                return false;
            }

            return targetAddress.Index == this.Index && targetAddress.SubIndex == this.SubIndex;
        }
    }
}
