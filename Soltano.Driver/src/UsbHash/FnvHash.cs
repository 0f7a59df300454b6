using System;

namespace Soltano.Driver.UsbHash
{
    /// <summary>
    /// Implementation of 32 bit FNV-1a hash function, folded to nBit bits.
    /// FNV hash should be suitable for hash tables and checksums.
    /// </summary>
    public class FnvHash
    {
        private const UInt32 FnvPrime = 16777619;
        private const UInt32 FnvInitValue = 2166136261;

        private UInt32 hash;

        public FnvHash()
        {
            hash = FnvInitValue;
        }

        /// <summary>
        /// Hash state persists across calls, so each call continues from the previous data; use a
        /// new instance per independent hash.
        /// </summary>
        internal byte[] HashCore(byte[] data, UInt32 length, byte nBit)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            UInt32    prime = FnvPrime;
            UInt32    mask;
            byte[]    result;

            // Only the first length bytes are read; a length above data.Length throws
            // IndexOutOfRangeException.
            for (int i = 0; i < length; i++)
            {
                hash = unchecked((hash ^ data[i]) * prime);                   
            }

            // nBit must stay below 32: C# masks the shift count, so 1 << 32 is 1 and the mask
            // becomes 0. For nBit 16 the mask is 0xFFFF.
            mask = unchecked((UInt32)(1 << nBit) - 1);
            // XOR-folding mixes the high bits into the low nBit bits instead of just truncating.
            hash = unchecked((hash >> nBit) ^ hash) & mask;

            result = new byte[2];

            // Only the two low bytes are kept, in the machine's byte order, so bits above 16 are
            // lost for nBit over 16.
            Buffer.BlockCopy(BitConverter.GetBytes(hash), 0, result, 0, 2);

            return result;
        }
    }
}
