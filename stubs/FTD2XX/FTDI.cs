// Stand-in for FTDI's managed D2XX wrapper (namespace FTD2XX_NET), as the 8400/i300 firmware
// download (part 160) uses it. An FTDI USB device and its driver are hardware and are not
// rebuilt: with no device attached, opening by serial number reports FT_DEVICE_NOT_FOUND and
// every call on an unopened device reports FT_DEVICE_NOT_OPENED.
namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FTStatus
        {
            FT_OK = 0, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES, FT_INVALID_PARAMETER, FT_INVALID_BAUD_RATE, FT_DEVICE_NOT_OPENED_FOR_ERASE,
            FT_DEVICE_NOT_OPENED_FOR_WRITE, FT_FAILED_TO_WRITE_DEVICE, FT_EEPROM_READ_FAILED, FT_EEPROM_WRITE_FAILED,
            FT_EEPROM_ERASE_FAILED, FT_EEPROM_NOT_PRESENT, FT_EEPROM_NOT_PROGRAMMED, FT_INVALID_ARGS, FT_NOT_SUPPORTED,
            FT_OTHER_ERROR
        }

        public bool IsOpen { get; private set; }

        /// <summary>No FTDI device is attached to this machine, so none is found.</summary>
        public FTStatus OpenBySerialNumber(string serialnumber)
        {
            IsOpen = false;
            return FTStatus.FT_DEVICE_NOT_FOUND;
        }

        public FTStatus Close()
        {
            if (!IsOpen) return FTStatus.FT_DEVICE_NOT_OPENED;
            IsOpen = false;
            return FTStatus.FT_OK;
        }

        public FTStatus Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            return FTStatus.FT_DEVICE_NOT_OPENED;
        }

        public FTStatus Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            return FTStatus.FT_DEVICE_NOT_OPENED;
        }

        public FTStatus SetTimeouts(uint readTimeout, uint writeTimeout) { return FTStatus.FT_DEVICE_NOT_OPENED; }
        public FTStatus SetBaudRate(uint baudRate) { return FTStatus.FT_DEVICE_NOT_OPENED; }
        public FTStatus SetDataCharacteristics(byte dataBits, byte stopBits, byte parity) { return FTStatus.FT_DEVICE_NOT_OPENED; }
        public FTStatus SetFlowControl(ushort flowControl, byte xon, byte xoff) { return FTStatus.FT_DEVICE_NOT_OPENED; }
        public FTStatus Purge(uint purgeMask) { return FTStatus.FT_DEVICE_NOT_OPENED; }
    }
}
