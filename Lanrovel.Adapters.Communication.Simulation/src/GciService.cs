/*
 * Builds and reads GCI service messages held in one byte array: a 28-byte header, followed by
 * optional data. Gmt, Gsv, Gmq and Gti read bytes 0 to 3, Size sits at offset 4, and five 32-bit
 * parameter slots start at offset 8. Constructors either create a request or wrap a received
 * reply. Accessors read and write header fields at fixed offsets with BitConverter, SetData
 * replaces the whole array, and CreateReply copies a request header into a new reply.
 */
using System;
using System.Globalization;
using System.Text;

namespace Lanrovel.Adapters.Communication.Simulation
{
    /// <summary>
    /// A Message to be transmitted via the GCI service interface
    /// 
    /// primarily used for the device simulation
    /// </summary>
    public class GciService
    {
        internal const byte GSV_FileOpen = 142;
        internal const byte GSV_FileClose = 143;
        internal const byte GSV_FileRead = 144;
        internal const byte GSV_FileWrite = 145;
        internal const byte GSV_FileDelete = 146;
        internal const byte GSV_FileStart = 147;
        internal const byte GSV_FileGetSize = 154;
        internal const byte GSV_GetLogText = 159;
        internal const byte GSV_GetLogLineByIndex = 160;
        internal const byte GSV_FileMakeDir = 169;
        internal const byte GSV_FileRemoveDir = 170;
        internal const byte GSV_FileChangeDir = 171;
        internal const byte GSV_FileReadDirStart = 172;
        internal const byte GSV_FileReadDirNext = 173;
        internal const byte GSV_FileCloseDir = 174;
        internal const byte GSV_GetSizeDir = 176;
        internal const byte GSV_GetSegmentSize = 209;

        internal const uint DEFAULT_SEGMENT_SIZE = 1024;// default-value of GmCoNodeSt
        internal const uint HEADER_SIZE = 28;// size of GCI-Hedader
        internal const uint MAX_BLOCK_SIZE = 6144;// max. size of a service data
        internal const int MAX_FILE_READ_RETRIES = 3;
        internal const int MAX_FILE_WRITE_RETRIES = 3;

        internal const uint GCI_NON_BLOCK_MODE = 0x80000000;
        /// <summary>
        /// Same bit pattern as GCI_NON_BLOCK_MODE, only typed as int.
        /// </summary>
        internal const int GCI_NON_BLOCK_MODE_INT = -2147483648;
        internal const int E_ERROR = -1;
        internal const uint E_OK = 0x00;
        internal const uint LONG_FILE_NAME = 128;

        // a unique counter
        private static byte tidCounter;

        /// <summary>
        /// The whole message, header first. SetData swaps in a new array, so an array obtained
        /// earlier from GetMessageBytes no longer reflects the message.
        /// </summary>
        private byte[] messageBytes;


        /// <summary>
        /// creates a header for the communication with a GCI service
        /// </summary>
        /// <param name="serviceId">ID of the service to call</param>
        public GciService(byte serviceId)
        {
            this.messageBytes = new byte[HEADER_SIZE];
            // New requests start with byte 0 set to 1 and byte 2 set to 0. CreateReply later puts
            // 0x80 into byte 2.
            this.messageBytes[0] = 0x01;
            this.messageBytes[1] = serviceId;
            this.messageBytes[2] = 0;
            this.messageBytes[3] = GciService.GetTransactionId();
            // Size counts 20 plus the data length, not the 28-byte header. A request with 10 data
            // bytes has a 38-byte array and Size 30, and GetData relies on this by taking Size
            // minus 20.
            this.Size = 20;
        }

        /// <summary>
        /// creates a header with data for the communication with a GCI service
        /// </summary>
        /// <param name="serviceId">ID of the service to call</param>
        public GciService(byte serviceId, byte[] data)
        {
            this.messageBytes = new byte[HEADER_SIZE + data.Length];
            this.messageBytes[0] = 0x01;
            this.messageBytes[1] = serviceId;
            this.messageBytes[2] = 0;
            this.messageBytes[3] = GciService.GetTransactionId();
            // Convert.ToUInt16 throws OverflowException when data is longer than 65515 bytes.
            this.Size = Convert.ToUInt16(20 + data.Length);
            data.CopyTo(this.messageBytes, HEADER_SIZE);
        }

        /// <summary>
        /// Read a response from a GCI request
        /// </summary>
        /// <param name="reply"></param>
        public GciService(byte[] reply)
        {
            // The reply array is kept as is, not copied, so the setters write into the caller's
            // array.
            this.messageBytes = reply;
        }

        /// <summary>
        /// Shared by all instances. It counts 1 to 255 and then wraps to 0, so the first message
        /// gets id 1 and the 256th gets 0.
        /// </summary>
        private static byte GetTransactionId()
        {
            if (GciService.tidCounter == 255)
            {
                GciService.tidCounter = 0;
            }
            else
            {
                GciService.tidCounter++;
            }

            return GciService.tidCounter;
        }

        public byte[] GetMessageBytes()
        {
            return this.messageBytes;
        }

        // =======================================================
        //  READ ACCESSORS:
        // =======================================================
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

        /// <summary>
        /// Get or sets messages size in bytes (including header)
        /// </summary> 
        public ushort Size
        {
            get { return BitConverter.ToUInt16(this.messageBytes, 4); }
            set { BitConverter.GetBytes(value).CopyTo(this.messageBytes, 4); }
        }

        /// <summary>
        /// returns the state.
        /// </summary>
        public ushort State
        {
            // State reads bytes 8 and 9, which are also the start of the P0 parameter slot, so
            // setting one changes the other.
            get { return BitConverter.ToUInt16(this.messageBytes, 8); }
            set { BitConverter.GetBytes(value).CopyTo(this.messageBytes, 8); }
        }

        public uint GetParameter(int number)
        {
            // Parameters 0 to 4 sit at offsets 8, 12, 16, 20 and 24, filling the header up to byte
            // 28. The same range check guards every parameter accessor.
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            return BitConverter.ToUInt32(this.messageBytes, 8 + (4 * number));
        }

        public void SetParameter(int number, uint value)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            BitConverter.GetBytes(value).CopyTo(this.messageBytes, 8 + (4 * number));
        }

        public ushort[] GetParameterAsShort(int number)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            // Splits one parameter slot into two 16-bit halves, returning the half at the lower
            // offset first.
            return new[] { BitConverter.ToUInt16(this.messageBytes, 8 + (4 * number)), BitConverter.ToUInt16(this.messageBytes, 10 + (4 * number)) };
        }

        public void SetParameter(int number, ushort value0, ushort value1)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            BitConverter.GetBytes(value0).CopyTo(this.messageBytes, 8 + (4 * number));
            BitConverter.GetBytes(value1).CopyTo(this.messageBytes, 10 + (4 * number));
        }

        public byte[] GetParameterAsByte(int number)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            return new[] { this.messageBytes[8 + (4 * number)], this.messageBytes[9 + (4 * number)], this.messageBytes[10 + (4 * number)], this.messageBytes[11 + (4 * number)] };
        }

        public void SetParameter(int number, byte value0, byte value1, byte value2, byte value3)
        {
            if (number < 0 || number > 4)
            {
                throw new ArgumentException("Number out of range!");
            }

            this.messageBytes[8 + (4 * number)] = value0;
            this.messageBytes[9 + (4 * number)] = value1;
            this.messageBytes[10 + (4 * number)] = value2;
            this.messageBytes[11 + (4 * number)] = value3;
        }

        public uint P0
        {
            get { return this.GetParameter(0); }
            set { this.SetParameter(0, value); }
        }

        public uint P1
        {
            get { return this.GetParameter(1); }
            set { this.SetParameter(1, value); }
        }

        public uint P2
        {
            get { return this.GetParameter(2); }
            set { this.SetParameter(2, value); }
        }

        public uint P3
        {
            get { return this.GetParameter(3); }
            set { this.SetParameter(3, value); }
        }

        public uint P4
        {
            get { return this.GetParameter(4); }
            set { this.SetParameter(4, value); }
        }

        public byte[] GetData()
        {
            // The data length comes from Size, not from the array. Size 25 copies the 5 bytes at
            // offsets 28 to 32, and a Size below 20 makes the array allocation throw.
            int dataLength = this.Size - 20;
            byte[] b = new byte[dataLength];
            for (int i = 0; i < dataLength; i++)
            {
                if (i >= b.Length) break;
                b[i] = this.messageBytes[HEADER_SIZE + i];
            }

            return b;
        }

        public void SetData(byte[] data)
        {
            // Copies the 28 header bytes into a new array sized for the data, appends the data,
            // and then rewrites Size as data length plus 20.
            byte[] b = new byte[HEADER_SIZE + data.Length];
            for (int i = 0; i < HEADER_SIZE; i++)
            {
                b[i] = this.messageBytes[i];
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (i >= data.Length || HEADER_SIZE + i >= b.Length) break;
                b[HEADER_SIZE + i] = data[i];
            }

            this.messageBytes = b;
            this.Size = Convert.ToUInt16(data.Length + 20);
        }

        public string GetStringFromData()
        {
            // Decodes the data as UTF-7 and strips NUL characters from both ends, so zero padding
            // does not reach the caller.
            return Encoding.UTF7.GetString(this.GetData()).Trim('\0');
        }

        public void SetDataFromString(string setDataValue)
        {
            this.SetData(Encoding.UTF7.GetBytes(setDataValue));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "GCI Request {0:X2}", this.Gsv);
        }

        public GciService CreateReply()
        {
            // Only the 28 header bytes are copied. The reply therefore keeps the request's service
            // id, transaction id and Size, but carries no data until SetData adds some.
            byte[] data = new byte[HEADER_SIZE];
            for (int i = 0; i < HEADER_SIZE; i++)
            {
                data[i] = this.messageBytes[i];
            }

            // Byte 2 is 0 in requests built here and 0x80 in replies from CreateReply.
            data[2] = 0x80;

            return new GciService(data);
        }
    }
}
