using System;

using Lanrovel.Engineering;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Artificial handling for read access to information from LFW File with checksum number
    /// </summary>
    [CLSCompliant(false)]
    public interface ILfwFileSingle
    {
        /// <summary>
        /// Read-only view, so callers of this contract cannot modify the firmware image through it.
        /// </summary>
        ReadOnlyCollection<byte> FirmwareBuffer { get; }
        UInt32 FirmwareSize { get; }
        UInt32 FirmwareChecksum { get; }
        UInt32 HardwareInterfaceId { get; }
        String HardwareIdentString { get; }
        UInt32 VariantNo { get; }
        UInt32 Content { get; }
        /// <summary>
        /// Only member callers may set; it marks whether this file is part of the selection that
        /// will be flashed.
        /// </summary>
        Boolean Chosen { get; set; }
        String MinBootLoaderVersion { get; }
    }
}
