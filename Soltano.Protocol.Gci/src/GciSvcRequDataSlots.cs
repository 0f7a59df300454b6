/*
 * Builds and decodes the per-parameter slots of GCI read-block and write-block services. Request
 * slots start with a 16-bit index, the parameter's sub-index and a size byte. GciService.GetSize
 * of the parameter's data type decides whether a slot can be built; when it returns 0, no
 * SlotBytes are made and Error becomes 0x1840B. Read requests send size 0 with no value, while
 * write requests append value bytes. The write response slot unpacks the same header plus a 16-bit
 * result.
 */
using System;
using Soltano.Driver.Common;
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
    internal class GciParReadBlockRequDataSlot
    {
        /// <summary>
        /// Starts true and is cleared only when the data type has no size; Error stays 0 on
        /// success.
        /// </summary>
        private readonly bool _success = true;
        private readonly uint _error;

        public byte[] SlotBytes { get; }
        public uint Error { get { return _error; } }
        public bool Success { get { return _success; } }

        public GciParReadBlockRequDataSlot(Parameter parameter, ushort index)
        {
            if (GciService.GetSize(parameter.DataType) != 0)
            {
                SlotBytes = new byte[4];
                Buffer.BlockCopy(BitConverter.GetBytes(index), 0, SlotBytes, 0, 2);
                SlotBytes[2] = (byte)(parameter.SubIndex);
                // A read request carries no value, so the size byte is 0 and the slot is just the
                // four header bytes.
                SlotBytes[3] = (byte)0; 
            }
            else
            {
                _success = false;
                _error = (uint)0x1840B;
            }
        }
    }

    internal class GciParWriteBlockRespDataSlot
    {
        public ushort Index { get; private set; }
        public byte SubIndex { get; private set; }
        public byte SizeAndErrorFlag { get; private set; }
        public uint Res { get; private set; }

        public GciParWriteBlockRespDataSlot(byte[] slotBytes)
        {
            Index = BitConverter.ToUInt16(slotBytes, 0);
            SubIndex = slotBytes[2];
            SizeAndErrorFlag = slotBytes[3];
            // Only bytes 4 and 5 are read and widened into the 32-bit Res, so slotBytes needs at
            // least 6 bytes.
            Res = BitConverter.ToUInt16(slotBytes, 4);
        }
    }

    internal class GciParWriteBlockRequDataSlot
    {
        /// <summary>
        /// Zero unless the data type has no size or matches no case below; with no Success flag
        /// here, a nonzero Error is the only failure sign.
        /// </summary>
        private readonly uint _error;



        public byte[] SlotBytes { get; }
        public uint Error { get { return _error; } }


        public GciParWriteBlockRequDataSlot(Parameter parameter, ushort index, object value)
        {
            byte size = GciService.GetSize(parameter.DataType);
            if (size != 0)
            {
                // On a little-endian machine, index 5, sub-index 1, a VtNumeric parameter for
                // which GetSize gives 2, and ushort 0x1234 give 05 00 01 02 34 12.
                SlotBytes = new byte[size + 4];
                Buffer.BlockCopy(BitConverter.GetBytes(index), 0, SlotBytes, 0, 2);
                SlotBytes[2] = (byte)(parameter.SubIndex);
                SlotBytes[3] = size;
                // Four bytes, the widest value any case below copies.
                var valueBytes = new byte[4];
                {
                    // Only the boxed type is matched; an int passed for a 2-byte type still fills
                    // valueBytes and is then cut to its low two bytes. Other types leave valueBytes zero.
                    if (value is byte) Buffer.BlockCopy(BitConverter.GetBytes((byte)value), 0, valueBytes, 0, 1);
                    if (value is sbyte) Buffer.BlockCopy(BitConverter.GetBytes((sbyte)value), 0, valueBytes, 0, 1);
                    if (value is short) Buffer.BlockCopy(BitConverter.GetBytes((short)value), 0, valueBytes, 0, 2);
                    if (value is ushort) Buffer.BlockCopy(BitConverter.GetBytes((ushort)value), 0, valueBytes, 0, 2);
                    if (value is int) Buffer.BlockCopy(BitConverter.GetBytes((int)value), 0, valueBytes, 0, 4);
                    if (value is uint) Buffer.BlockCopy(BitConverter.GetBytes((uint)value), 0, valueBytes, 0, 4);
                    if (value is float) Buffer.BlockCopy(BitConverter.GetBytes((float)value), 0, valueBytes, 0, 4);
                    if (value is bool) Buffer.BlockCopy(BitConverter.GetBytes((bool)value), 0, valueBytes, 0, 1);
                }
                // The parameter's data type, not the boxed value's type, sets how many value bytes
                // enter the slot; bytes past that count up to size stay zero.
                switch ((VTTypes)parameter.DataType)
                {
                    case VTTypes.VtBoolean: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 1); break;
                    case VTTypes.VtBitString: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 1); break;
                    case VTTypes.VtNumeric: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 2); break;
                    case VTTypes.VtDynPar: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 2); break;
                    case VTTypes.VtNumeric32: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 4); break;
                    case VTTypes.VtDynPar32: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 4); break;
                    case VTTypes.VtFloatImmediat: Buffer.BlockCopy(valueBytes, 0, SlotBytes, 4, 4); break;
                    // An unlisted type still leaves the header and zero value bytes in SlotBytes
                    // but sets Error.
                    default:
                        _error = (uint)0x1840B;
                        break;
                }
            }
            else
            {
                // SlotBytes stays null here.
                _error = (uint)0x1840B;
            }
        }

    }

}
