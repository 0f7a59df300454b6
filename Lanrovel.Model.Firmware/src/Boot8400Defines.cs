using System;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// The data blocks the 8400 boot loader reports: the addresses of its info blocks, its loader
    /// info and its hardware info, each a set of 32-bit values as the boot protocol reads them.
    /// </summary>
    [CLSCompliant(false)]
    public static class Boot8400Defines
    {
        /// <summary>
        /// The addresses of the loader, hardware, firmware and extended firmware info blocks
        /// (reply to command 0x1D).
        /// </summary>
        public struct BootInfoAdresses
        {
            public uint PtLoaderInfo;

            public uint PtHwInfo;

            public uint PtFwInfo;

            public uint PtExtFwInfo;
        }

        /// <summary>
        /// The loader info block: version, build number and the software and hardware interface ids.
        /// </summary>
        public struct BootLoaderInfo
        {
            public uint VersionNr;

            public uint BuildNr;

            public uint SwInterfaceId;

            public uint HwInterfaceId;
        }

        /// <summary>
        /// The hardware info block: CPU id, internal flash size and the info read from the EEPROM.
        /// </summary>
        public struct BootHwInfo
        {
            public uint U32CpuId;

            public uint U32IntFlashSize;

            public uint U32InfoFromEeprom;
        }
    }
}
