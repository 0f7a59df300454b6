namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    /// <summary>
    /// The checksum of a logbook file and of an event-monitor record. Its algorithm is in no file: it is the plain
    /// standard 32-bit CRC (CRC-32), so the files it accepts are those this code and the simulation write.
    /// </summary>
    public static class LogbookChecksum
    {
        /// <summary>
        /// Calculates the checksum of the given bytes.
        /// </summary>
        /// <param name="buffer">The bytes the checksum covers.</param>
        /// <returns>The checksum.</returns>
        public static uint CalculateChecksum(byte[] buffer)
        {
            return System.IO.Hashing.Crc32.HashToUInt32(buffer);
        }
    }
}
