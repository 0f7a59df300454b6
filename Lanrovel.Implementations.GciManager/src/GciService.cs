/*
 * Builds and reads one message as a single byte array: a 28-byte head followed by an optional data
 * block. Bytes 0 to 3 hold a constant 1, the service id, a 0 and a transaction id; bytes 4-5 hold
 * Size; bytes 8 to 27 hold five 32-bit parameter slots. Size is always 20 plus the data length.
 * Transaction ids come from one static counter shared by every instance created through the first
 * two constructors. Multi-byte fields go through BitConverter, so they follow the machine's byte
 * order.
 */
namespace Lanrovel.Implementations.GciManager
{
    using System;
    using System.Globalization;
    using System.Text;

    public class GciService
    {
        /// <summary>
        /// Starts at 0, so the first id handed out is 1.
        /// </summary>
        static byte tidCounter;

        /// <summary>
        /// Every property and parameter accessor reads or writes this array in place; SetData is
        /// the only member that swaps it for a new one.
        /// </summary>
        byte[] messageBytes;

        public GciService(byte serviceId)
        {
            this.messageBytes = new byte[28];
            this.messageBytes[0] = 1;
            this.messageBytes[1] = serviceId;
            this.messageBytes[2] = 0;
            this.messageBytes[3] = GetTransactionId();
            // This must come after the array is allocated, because the setter writes into bytes
            // 4-5 of it.
            Size = 20;
        }

        public GciService(byte serviceId, byte[] data)
        {
            this.messageBytes = new byte[28 + data.Length];
            this.messageBytes[0] = 1;
            this.messageBytes[1] = serviceId;
            this.messageBytes[2] = 0;
            this.messageBytes[3] = GetTransactionId();
            // Convert.ToUInt16 throws OverflowException when data is longer than 65515 bytes,
            // since 20 + length would exceed 65535.
            Size = Convert.ToUInt16(20 + data.Length);
            data.CopyTo(this.messageBytes, 28);
        }

        public GciService(byte[] reply)
        {
            // The caller's array is kept by reference, not copied, so setters change the caller's
            // bytes too; a reply shorter than 28 bytes makes parameter access throw.
            this.messageBytes = reply;
        }

        /// <summary>
        /// Produces the sequence 1, 2, …, 255, 0, 1, … : at 255 the counter resets to 0 instead of
        /// incrementing.
        /// </summary>
        private static byte GetTransactionId()
        {
            if (tidCounter == 255)
            {
                tidCounter = 0;
            }
            else
            {
                ++tidCounter;
            }
            return tidCounter;
        }

        public byte[] GetMessageBytes()
        {
            // Returns the live array, so later setter calls show through it, but a later SetData
            // does not.
            return this.messageBytes;
        }

        public byte Gmt
        {
            get { return this.messageBytes[0]; }
        }

        public byte Gsv
        {
            get { return this.messageBytes[1]; }
        }

        public byte Gmq
        {
            get { return this.messageBytes[2]; }
        }

        public byte Gti
        {
            get { return this.messageBytes[3]; }
        }

        public UInt16 Size
        {
            get { return BitConverter.ToUInt16(this.messageBytes, 4); }
            set { BitConverter.GetBytes(value).CopyTo(this.messageBytes, 4); }
        }

        public UInt16 State
        {
            // Reads bytes 8-9, the same bytes as the low-address half of parameter slot 0.
            get { return BitConverter.ToUInt16(this.messageBytes, 8); }
        }

        public UInt32 GetParameter(int number)
        {
            // Slots 0 to 4 map to offsets 8 + 4n, so slot 4 starts at 24 and ends at 27, the last
            // head byte.
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            return BitConverter.ToUInt32(this.messageBytes, 8 + 4 * number);
        }

        public void SetParameter(int number, UInt32 value)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            BitConverter.GetBytes(value).CopyTo(this.messageBytes, 8 + 4 * number);
        }

        public UInt16[] GetParameterAsShort(int number)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            // The two halves sit 2 bytes apart; for slot 2 they are read from offsets 16 and 18.
            return new UInt16[] { BitConverter.ToUInt16(this.messageBytes, 8 + 4 * number),
                                 BitConverter.ToUInt16(this.messageBytes, 10 + 4 * number)};
        }

        public void SetParameter(int number, UInt16 value0, UInt16 value1)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            BitConverter.GetBytes(value0).CopyTo(this.messageBytes, 8 + 4 * number);
            BitConverter.GetBytes(value1).CopyTo(this.messageBytes, 10 + 4 * number);
        }

        public byte[] GetParameterAsByte(int number)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            // Bytes come back in array order, with no byte-order conversion.
            return new byte[] { this.messageBytes[8 + 4 * number],
                                this.messageBytes[9 + 4 * number],
                                this.messageBytes[10 + 4 * number],
                                this.messageBytes[11 + 4 * number]};
        }

        public void SetParameter(int number, byte value0, byte value1, byte value2, byte value3)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }
            this.messageBytes[8 + 4 * number] = value0;
            this.messageBytes[9 + 4 * number] = value1;
            this.messageBytes[10 + 4 * number] = value2;
            this.messageBytes[11 + 4 * number] = value3;
        }

        public UInt32 P0
        {
            get { return this.GetParameter(0); }
            set { this.SetParameter(0, value); }
        }

        public UInt32 P1
        {
            get { return this.GetParameter(1); }
            set { this.SetParameter(1, value); }
        }

        public UInt32 P2
        {
            get { return this.GetParameter(2); }
            set { this.SetParameter(2, value); }
        }

        public UInt32 P3
        {
            get { return this.GetParameter(3); }
            set { this.SetParameter(3, value); }
        }

        public UInt32 P4
        {
            get { return this.GetParameter(4); }
            set { this.SetParameter(4, value); }
        }

        public byte[] GetData()
        {
            // With Size 25 this gives 5, and bytes 28 to 32 are copied; a Size below 20 gives a
            // negative length and the array allocation throws.
            var dataSize = this.Size - 20;
            var data = new byte[dataSize];
            for (int i = 0; i < dataSize; i++)
            {
                if (i >= data.Length)
                    break;
                data[i] = this.messageBytes[28 + i];
            }
            return data;
        }

        public void SetData(byte[] data)
        {
            // A new array is needed because the data block can change length; the first 28 bytes
            // are carried over unchanged.
            var newMessageBytes = new byte[28 + data.Length];
            for (int i = 0; i < 28; i++)
            {
                newMessageBytes[i] = this.messageBytes[i];
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (i >= data.Length || 28 + i >= newMessageBytes.Length)
                {
                    break;
                }
                newMessageBytes[28 + i] = data[i];
            }

            this.messageBytes = newMessageBytes;
            // Keeps the Size invariant in step with the new length; it throws OverflowException
            // for more than 65515 data bytes.
            Size = Convert.ToUInt16(data.Length + 20);

        }

        public override string ToString()
        {
            // The service id is shown as two upper-case hex digits, e.g. 10 gives "GCI Request
            // 0A".
            return string.Format(CultureInfo.InvariantCulture, "GCI Request {0:X2}", Gsv);
        }

        public string ToByteString()
        {
            var builder = new StringBuilder();
            foreach (var value in this.messageBytes)
                builder.AppendFormat("{0:X2} ", value);
            return builder.ToString();
        }
    }
}
