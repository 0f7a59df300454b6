using Lanrovel.Engineering;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Component bitmasks are single bits, so several components combine with OR, for example
    /// CCompInternalCu | CCompFpga = 0x0081.
    /// </summary>
    public class GeneralFirmwareTypes
    {
        #region Constants

        /// <summary>
        ///  Bitmask for download component internal CU
        /// </summary>
        public const ushort CCompInternalCu = 0x0001;

        /// <summary>
        ///  Bitmask for download component external CU
        /// </summary>
        public const ushort CCompExternalCu = 0x0002;

        /// <summary>
        ///  Bitmask for download component BU
        /// </summary>
        public const ushort CCompInternalBu = 0x0004;

        /// <summary>
        ///  Bitmask for download component CU2
        /// </summary>
        public const ushort CCompInternalCu2 = 0x0008;

        /// <summary>
        ///  Bitmask for download component MCI1
        /// </summary>
        public const ushort CCompInternalMci1 = 0x0010;

        /// <summary>
        ///  Bitmask for download component MCI2
        /// </summary>
        public const ushort CCompInternalMci2 = 0x0020;

        /// <summary>
        ///  Bitmask for download component EEPROM
        /// </summary>
        public const ushort CCompEeprom = 0x0040;

        /// <summary>
        ///  Bitmask for download component FPGA
        /// </summary>
        public const ushort CCompFpga = 0x0080;

        /// <summary>
        /// Struct sizes and the offset are byte counts; the platform request offset 64 lies beyond
        /// the 44-byte struct and only fits inside the 100-byte Rev2 struct.
        /// </summary>
        public const int CStructSizeInfoForLoader = 44;

        public const int CStructSizeInfoForLoaderRev2 = 100;

        public const int COffsetToRequestPlatform = 64;
        #endregion
    }
}
