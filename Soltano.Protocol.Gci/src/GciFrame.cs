/*
 * Wraps a GCI telegram as one byte array: a fixed block of CGciStructSize bytes, optionally
 * followed by a data payload. Properties and the Get/Set helpers read and write fields at fixed
 * offsets. These are four single header bytes, a 32-bit Size at offset 4, and five 32-bit
 * parameters P0 to P4 from offset 8, with State and DataType overlapping P0. A request is built
 * with the service-id constructor, which takes a transaction id from a counter shared by all
 * frames, while a reply wraps a received array as it is. Multi-byte fields go through
 * BitConverter, so their byte order follows the machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Soltano.Protocol.Gci
{
    public class GciFrame
    {
        /// <summary>
        /// Shared by every frame in the process; GetTransactionId advances it, so ids run 1, 2, ...
        /// 255, 0, 1 across all requests built with the service-id constructor.
        /// </summary>
        private static byte _tidCounter;

        /// <summary>
        /// The first CGciStructSize bytes hold header and parameters; any payload set by SetData
        /// follows them.
        /// </summary>
        private byte[] _telegram;

        public byte Gmt
        {
            get { return _telegram[0]; }
            set { _telegram[0] = value; }
        }

        public byte Gsv
        {
            get { return _telegram[1]; }
            set { _telegram[1] = value; }
        }

        public byte Gmq
        {
            get { return _telegram[2]; }
            set { _telegram[2] = value; }
        }

        public byte Gti
        {
            get { return _telegram[3]; }
            set { _telegram[3] = value; }
        }

        public uint Size
        {
            // Size counts the 20 parameter bytes plus the payload length, as the constructor and
            // SetData set it; GetData subtracts 20 to find the payload.
            get { return BitConverter.ToUInt32(_telegram, 4); }
            set { BitConverter.GetBytes(value).CopyTo(_telegram, 4); }
        }

        public uint State
        {
            // Reads the low two bytes of P0, so writing P0 also changes State; there is no setter.
            get { return BitConverter.ToUInt16(_telegram, 8); }
        }

        public byte DataType
        {
            // Byte 10 is the third byte of P0, so it changes with P0 as well.
            get { return _telegram[10]; }
        }

        public uint P0
        {
            get { return GetUintFromParameter(0); }
            set { SetParameterByUint(0, value); }
        }

        public uint P1
        {
            get { return GetUintFromParameter(1); }
            set { SetParameterByUint(1, value); }
        }

        public uint P2
        {
            get { return GetUintFromParameter(2); }
            set { SetParameterByUint(2, value); }
        }

        public uint P3
        {
            get { return GetUintFromParameter(3); }
            set { SetParameterByUint(3, value); }
        }

        public uint P4
        {
            get { return GetUintFromParameter(4); }
            set { SetParameterByUint(4, value); }
        }

        public GciFrame(GciSvcId serviceId)
        {
            // Fields not set below start as zero; Size 20 marks a frame with no payload.
            _telegram = new byte[GciConstants.CGciStructSize];
            Gmt = 1;
            Gsv = (byte)serviceId;
            Gmq = 0;
            Gti = GetTransactionId();
            Size = 20;
            P0 = 0;
            P1 = 0;
            P2 = 0;
            P3 = 0;
            P4 = 0;
        }

        public GciFrame(Byte[] reply)
        {
            // The caller's array is used directly, not copied, so setters on this frame write into
            // it and later changes to it show here.
            _telegram = reply;
        }

        public Byte[] GetData()
        {
            UInt32 size = Size;
            // Null means Size announces no payload or the array holds nothing past the fixed
            // block.
            if (size <= 20 || _telegram.Length <= GciConstants.CGciStructSize)
                return null;
            // The shorter of announced and present lengths wins: Size 26 with 10 bytes past the
            // block gives min(6, 10) = 6 bytes.
            UInt32 dataLen = Math.Min(size - 20, (UInt32)(_telegram.Length - GciConstants.CGciStructSize));
            Byte[] bytes = new Byte[dataLen];
            for (int i = 0; i < dataLen; i++)
            {
                if (i >= bytes.Length)break;
                bytes[i] = _telegram[GciConstants.CGciStructSize + i];
            }
            return bytes;
        }

        private static byte GetTransactionId()
        {
            // At 255 the counter wraps to 0 instead of overflowing, so 0 is handed out once per
            // cycle and the first id after start is 1.
            if (_tidCounter == 255)
                _tidCounter = 0;
            else
                _tidCounter++;
            return _tidCounter;
        }

        public byte[] GetTelegram()
        {
            // Returns the live array, not a copy; SetData later swaps in a new array, so a
            // reference taken earlier stops tracking the frame.
            return _telegram;
        }

        public uint GetUintFromParameter(byte parameterIndex)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            // Parameter i occupies bytes 8+4i to 11+4i, so index 4 ends at byte 27.
            return BitConverter.ToUInt32(_telegram, 8 + (4 * parameterIndex));
        }

        public ushort GetUshortFromParameter(byte parameterIndex, byte ushortIndex)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            if (ushortIndex > 1)
            {
                throw new ArgumentException("Number out of range!");
            }

            // Parameter 2, half 1 reads bytes 8 + 8 + 2 = 18 and 19.
            return BitConverter.ToUInt16(_telegram, 8 + (4 * parameterIndex) + (2 * ushortIndex));
        }

        public byte[] GetBytesFromParameter(byte parameterIndex)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            // Bytes come back in array order, without the byte-order interpretation BitConverter
            // applies.
            return new[] { _telegram[8 + 4 * parameterIndex],
                    _telegram[8 + 4 * parameterIndex + 1],
                    _telegram[8 + 4 * parameterIndex + 2],
                    _telegram[8 + 4 * parameterIndex + 3]};
        }

        public byte GetByteFromParameter(byte parameterIndex, byte byteIndex)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            if (byteIndex > 3)
            {
                throw new ArgumentException("Number out of range!");
            }

            return _telegram[8 + 4 * parameterIndex + byteIndex];
        }

        public override string ToString()
        {
            // A Gsv of 10 prints as GCI Request 0A.
            return String.Format(CultureInfo.InvariantCulture, "GCI Request {0:X2}", Gsv);
        }

        public void SetData(byte[] data)
        {
            // Rebuilds the array so the header and parameters are kept and any old payload is
            // dropped; the current array must hold at least CGciStructSize bytes.
            byte[] newBytes = new byte[GciConstants.CGciStructSize + data.Length];
            for (int i = 0; i < GciConstants.CGciStructSize; i++)
            {
                newBytes[i] = _telegram[i];
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (i >= data.Length) break;
                if (GciConstants.CGciStructSize + i >= newBytes.Length) break;
                newBytes[GciConstants.CGciStructSize + i] = data[i];
            }
            _telegram = newBytes;
            // Written after the array swap so Size lands in the new array. Convert.ToUInt16 throws
            // OverflowException once data.Length + 20 exceeds 65535, and by then the payload is
            // already in place while Size keeps its old value.
            Size = Convert.ToUInt16(data.Length + 20);
        }

        public void SetParameterByUint(byte parameterIndex, uint uintValue)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            // Writes four bytes at 8+4i, so index 0 also overwrites State and DataType.
            BitConverter.GetBytes(uintValue).CopyTo(_telegram, 8 + 4 * parameterIndex);
        }

        public void SetUshortOfParameter(byte parameterIndex, byte ushortIndex, ushort ushortValue)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            if (ushortIndex > 1)
            {
                throw new ArgumentException("Number out of range!");
            }

            // Parameter 1, half 0 writes bytes 12 and 13.
            BitConverter.GetBytes(ushortValue).CopyTo(_telegram, 8 + parameterIndex * 4 + ushortIndex * 2);
        }

        public void SetByteOfParameter(byte parameterIndex, byte byteIndex, byte byteValue)
        {
            if (parameterIndex > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            if (byteIndex > 3)
            {
                throw new ArgumentException("Number out of range!");
            }

            _telegram[8 + parameterIndex * 4 + byteIndex] = byteValue;
        }
    }
}
