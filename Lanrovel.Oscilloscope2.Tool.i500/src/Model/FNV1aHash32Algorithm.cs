using System;
using System.Security.Cryptography;

namespace Lanrovel.Oscilloscope2.Tool.i500.Model
{
    /// <summary>
    /// The 32-bit FNV-1a hash by which the i500 tool checks the oscilloscope buffer it uploads;
    /// the hash is given as its four little-endian bytes.
    /// </summary>
    internal sealed class FNV1aHash32Algorithm : HashAlgorithm
    {
        private const uint OffsetBasis = 2166136261;
        private const uint Prime = 16777619;
        private uint _hash;

        public FNV1aHash32Algorithm()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            _hash = OffsetBasis;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (var index = ibStart; index < ibStart + cbSize; index++)
            {
                _hash = unchecked((_hash ^ array[index]) * Prime);
            }
        }

        protected override byte[] HashFinal()
        {
            return BitConverter.GetBytes(_hash);
        }
    }
}
