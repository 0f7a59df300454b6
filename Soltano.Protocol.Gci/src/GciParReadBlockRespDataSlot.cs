/*
 * Decodes one eight-byte slot of a parameter read-block response. It holds a 16-bit index, a
 * sub-index byte, a size-and-error-flag byte, then four bytes that carry either a value or an
 * error code. All typed Data properties reinterpret the same four bytes, and nothing here checks
 * SizeAndErrorFlag to pick one.
 */
using System;
using Soltano.Driver.Common;
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
    internal class GciParReadBlockRespDataSlot
    {
        private readonly byte[] _dataOrError = new byte[4];
        
        public ushort Index { get; }
        public byte SubIndex { get; }
        public byte SizeAndErrorFlag { get; }

        public byte DataByte
        {
            get { return _dataOrError[0]; }
        }
        public sbyte DataSByte
        {
            get { return (sbyte)_dataOrError[0]; }
        }
        public ushort DataUShort
        {
            get { return BitConverter.ToUInt16(_dataOrError, 0); }
        }
        public short DataShort
        {
            get { return BitConverter.ToInt16(_dataOrError, 0); }
        }
        public uint DataUInt
        {
            get { return BitConverter.ToUInt32(_dataOrError, 0); }
        }
        public int DataInt
        {
            get { return BitConverter.ToInt32(_dataOrError, 0); }
        }
        public float DataFloat
        {
            get { return BitConverter.ToSingle(_dataOrError, 0); }
        }
        public uint DataError
        {
            get { return BitConverter.ToUInt32(_dataOrError, 0); }
        }
        public bool DataBool
        {
            // True when any of the four bytes is nonzero, not only the first.
            get { return BitConverter.ToUInt32(_dataOrError, 0) != 0U; }
        }

        public GciParReadBlockRespDataSlot(byte[] slotBytes)
        {
            Index = BitConverter.ToUInt16(slotBytes, 0);
            SubIndex = slotBytes[2];
            SizeAndErrorFlag = slotBytes[3];
            // slotBytes needs at least 8 bytes or BlockCopy throws ArgumentException; the value
            // bytes are copied, so later changes to slotBytes don't reach this slot.
            Buffer.BlockCopy(slotBytes, 4, _dataOrError, 0, 4);
        }
    }
}
