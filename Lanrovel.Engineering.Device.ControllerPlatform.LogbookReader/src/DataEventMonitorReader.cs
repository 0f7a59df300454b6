namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Class for reading the events from a data event monitor.
    /// </summary>
    public class DataEventMonitorReader : Reader
    {
        ///<summary>
        /// Initializes a new instance of the <see cref="DataEventMonitorReader"/> class.
        ///</summary>
        ///<param name="regionalSettings"> Regional Settings.</param>
        public DataEventMonitorReader(CultureInfo regionalSettings) : base(regionalSettings)
        {
        }

        /// <summary>
        /// Gets the logbook.
        /// </summary>
        public DataEventMonitor DataEventMonitor { get; private set; }

        /// <summary>
        /// Read the data event monitor file .
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <returns></returns>
        public bool ReadDataEventMonitor(byte[] buffer)
        {
            // Field order and widths must match the record layout exactly; BinaryReader reads
            // little-endian, and a short buffer throws EndOfStreamException instead of returning
            // false.
            var stream = new MemoryStream(buffer);
            var reader = new BinaryReader(stream);
            stream.Position = 0;

            this.DataEventMonitor = new DataEventMonitor();
            // The first byte is read and discarded so that the following fields line up.
            reader.ReadByte();
            this.DataEventMonitor.EventLocation = reader.ReadByte();
            this.DataEventMonitor.EventType = reader.ReadByte();
            this.DataEventMonitor.EventNumberLowWord = reader.ReadUInt16();
            this.DataEventMonitor.EventNumberHighWord = reader.ReadUInt16();
            this.DataEventMonitor.TimeStampLowWord = reader.ReadUInt32();
            this.DataEventMonitor.TimeStampHighWord = reader.ReadUInt32();
            this.DataEventMonitor.EventStatus = reader.ReadByte();
            var numberOfParameters = reader.ReadByte();

            // Parameters use the same type, length and value layout as version 1 logbook entries,
            // so the base class reader is reused.
            this.DataEventMonitor.Parameters = this.ReadParametersV1(reader, numberOfParameters);
            this.DataEventMonitor.Checksum = reader.ReadUInt32();
            
            reader.Close();
            return true;
        }

        /// <summary>
        /// Check the checksum for the last 4 bytes in file.
        /// </summary>
        /// <param name="buffer">Data event monitor buffer.</param>
        /// <returns>Returns the bool result indicates success or failure.</returns>
        public bool CheckChecksum(byte[] buffer)
        {
            int checksumByteSize = 4;
            var checksumBuffer = new byte[checksumByteSize];
            // The last four bytes hold the stored checksum as a little-endian value; a buffer
            // shorter than four bytes throws.
            System.Array.Copy(buffer, buffer.Length - checksumByteSize, checksumBuffer, 0, checksumByteSize);
            uint dataEventMonitorChecksum = System.BitConverter.ToUInt32(checksumBuffer, 0);
            var buff = new byte[buffer.Length - checksumByteSize];
            // Only the bytes before the stored checksum are fed to the calculation.
            System.Array.Copy(buffer, buff, buff.Length);
            uint calculatedChecksum = LogbookChecksum.CalculateChecksum(buff);
            if (dataEventMonitorChecksum == calculatedChecksum)
            {
                return true;
            }

            return false;
        }
    }
}
