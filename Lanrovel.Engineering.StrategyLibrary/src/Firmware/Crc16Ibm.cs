namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;

  /// <summary>
  /// CRC-16/IBM (polynomial 0x8005, bits reflected, start value 0, no final XOR) of the boot
  /// protocol's frames. The checksum follows the frame low byte first, so the CRC over a frame
  /// with its checksum is 0.
  /// </summary>
  public static class Crc16Ibm
  {
    /// <summary>
    /// The checksum of the first <paramref name="length"/> bytes, low byte first.
    /// </summary>
    public static byte[] ComputeChecksumBytes(byte[] bytes, UInt16 length)
    {
      var crc = ComputeChecksum(bytes, length);
      return new[] { (byte)crc, (byte)(crc >> 8) };
    }

    /// <summary>
    /// Whether a frame ends with the checksum of the bytes before it.
    /// </summary>
    public static bool CheckChecksum(byte[] frame)
    {
      return frame.Length >= 2 && ComputeChecksum(frame, frame.Length) == 0;
    }

    private static ushort ComputeChecksum(byte[] bytes, int length)
    {
      ushort crc = 0;
      for (var i = 0; i < length; i++)
      {
        crc ^= bytes[i];
        for (var bit = 0; bit < 8; bit++)
        {
          crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
        }
      }

      return crc;
    }
  }
}
