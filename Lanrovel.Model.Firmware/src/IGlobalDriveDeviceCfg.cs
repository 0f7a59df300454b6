/*
 * Declares the read-only settings a flash download needs: loader names, handshake byte values,
 * flash geometry and expected manufacturer and device ids. It also declares a method that reads
 * them from a config file, given its folder and name, and a method that maps a baud rate to a byte
 * index.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Marked non-CLS-compliant because members expose unsigned types such as uint and UInt32,
    /// which CLS-compliant languages need not support.
    /// </summary>
    [CLSCompliant(false)]
    public interface IGlobalDriveDeviceCfg
    {
        string PreLoader { get; }

        string ExLoader { get; }

        int CheckCtrlCardVersion { get; }

        byte CpuId { get; }

        byte FlashAcknowledge { get; }

        byte FlashNak { get; }

        byte FlashIdBlock { get; }

        uint FlashBlockSize { get; }

        uint FlashPromSizeFactor { get; }

        byte BaudRateAcknowledge { get; }

        byte ManufacturerIdAcknowledge { get; }

        byte DeviceIdAcknowledge { get; }

        bool Check1ByteOfManufacturerId { get; }

        ReadOnlyCollection<UInt32> ManufacturerId { get; }

        bool Check1ByteOfDeviceId { get; }

        ReadOnlyCollection<UInt32> DeviceId { get; }

        bool ReadCfgFile(string cfgPath, string cfgFile);

        byte GetBaudRateIndex(Int32 baud);
    }
}
