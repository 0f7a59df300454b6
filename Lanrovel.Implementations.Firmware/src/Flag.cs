namespace Lanrovel.Implementations.Firmware
{
    using System;

    /// <summary>
    /// flag for using the not already implemented functionality of the firmware console
    /// this flag bit stands for external flash but with function control unit only
    /// </summary>
    [Flags]

    public enum Flag : long
    {
        // must all be power of two and with integer type (int, long)
        #region Bits of Content

        /// <summary>
        /// bit 0: internal flash, 
        /// control unit
        /// </summary>
        IntFlashControlUnit = 1L << 0,

        /// <summary>
        /// bit 1: external flash, 
        /// control,unit only
        /// </summary>
        ExtFlashControlUnit = 1L << 1,

        /// <summary>
        /// bit 2: internal flash 
        /// base unit
        /// </summary>
        IntFlashBaseUnit = 1L << 2,

        /// <summary>
        /// bit 3: internal flash 
        /// alternative FlashControlUnit
        /// </summary>
        IntFlashSecondControlUnit = 1L << 3,

        /// <summary>
        /// bit 4: internal flash motor controll interface 1<br />
        /// 8400/9400: speedtask or a print-parameter set<br />
        /// 9300: speedtask<br />
        /// </summary>
        IntFlashMci1 = 1L << 4,

        /// <summary>
        /// bit 5: internal flash 
        /// 8400/9400: positiontask
        /// 9300: positiontask 
        /// </summary>
        IntFlashMci2 = 1L << 5,

        /// <summary>bit 6: </summary>
        Bit7 = 1L << 6,

        /// <summary>bit 7: </summary>
        Bit8 = 1L << 7,

        /// <summary>bit 8: </summary>
        Bit9 = 1L << 8,

        /// <summary>bit 9: </summary>
        Bit10 = 1L << 9,

        /// <summary>bit 10: </summary>
        Bit11 = 1L << 10,

        /// <summary>
        /// bit 11:
        /// loading values with 16-bit integer format, also applicable for
        /// 32-Bit Systems
        /// </summary>
        Format = 1L << 11,

        /// <summary>bit 12 </summary>
        Bit13 = 1L << 12,
        
        /// <summary>bit 13 </summary>
        Bit14 = 1L << 13,

        /// <summary>
        /// bit 14 <br />
        /// only for specific variants (no applications at the moment) <br />
        /// toggles flash manufacturer for external flash
        /// </summary>
        Bit15 = 1L << 14,

        /// <summary>
        /// bit 15:
        /// deleting Sectors for failsafe sectors<br />
        /// the implementing method will toggle the employed failsafe sectors
        /// </summary>
        Clear = 1L << 15,

        /// <summary>bit 16 </summary>
        F17 = (long)1L << 16,

        /// <summary>bit 17 </summary>
        F18 = (long)1L << 17,

        /// <summary>bit 18 </summary>
        F19 = (long)1L << 18,

        /// <summary>bit 19 </summary>
        F20 = (long)1L << 19,

        /// <summary>bit 20 </summary>
        F21 = (long)1L << 20,

        /// <summary>bit 21 </summary>
        F22 = (long)1L << 21,

        /// <summary>bit 22 </summary>
        F23 = (long)1L << 22,

        /// <summary>bit 23 </summary>
        F24 = (long)1L << 23,

        /// <summary>bit 24 </summary>
        F25 = (long)1L << 24,

        /// <summary>bit 25 </summary>
        F26 = (long)1L << 25,

        /// <summary>bit 26 </summary>
        F27 = (long)1L << 26,

        /// <summary>bit 27 </summary>
        F28 = (long)1L << 27,

        /// <summary>bit 28 </summary>
        F29 = (long)1L << 28,

        /// <summary>bit 29 </summary>
        F30 = (long)1L << 29,

        /// <summary>bit 30 </summary>
        F31 = (long)1L << 30,

        /// <summary>bit 31 </summary>
        F32 = (long)1L << 31,

        /// <summary>bit 32 </summary>
        F33 = (long)1L << 32,

        /// <summary>bit 33 </summary>
        F34 = (long)1L << 33,

        /// <summary>bit 34 </summary>
        F35 = (long)1L << 34,

        /// <summary>bit 35 </summary>
        F36 = (long)1L << 35,

        /// <summary>bit 36 </summary>
        F37 = (long)1L << 36,

        /// <summary>bit 37 </summary>
        F38 = (long)1L << 37,

        /// <summary>bit 38 </summary>
        F39 = (long)1L << 38,

        /// <summary>bit 39 </summary>
        F40 = (long)1L << 39,

        /// <summary>bit 40 </summary>
        F41 = (long)1L << 40,

        /// <summary>bit 41 </summary>
        F42 = (long)1L << 41,

        /// <summary>bit 42 </summary>
        F43 = (long)1L << 42,

        /// <summary>bit 43 </summary>
        F44 = (long)1L << 43,

        /// <summary>bit 44 </summary>
        F45 = (long)1L << 44,

        /// <summary>bit 45 </summary>
        F46 = (long)1L << 45,

        /// <summary>bit 46 </summary>
        F47 = (long)1L << 46,

        /// <summary>bit 47 </summary>
        F48 = (long)1L << 47,

        /// <summary>bit 48 </summary>
        F49 = (long)1L << 48,

        /// <summary>bit 49 </summary>
        F50 = (long)1L << 49,

        /// <summary>bit 50 </summary>
        F51 = (long)1L << 50,

        /// <summary>bit 51 </summary>
        F52 = (long)1L << 51,

        /// <summary>bit 52 </summary>
        F53 = (long)1L << 52,

        /// <summary>bit 53 </summary>
        F54 = (long)1L << 53,

        /// <summary>bit 54 </summary>
        F55 = (long)1L << 54,

        /// <summary>bit 55 </summary>
        F56 = (long)1L << 55,

        /// <summary>bit 56 </summary>
        F57 = (long)1L << 56,

        /// <summary>bit 57 </summary>
        F58 = (long)1L << 57,

        /// <summary>bit 58 </summary>
        F59 = (long)1L << 58,

        /// <summary>bit 59 </summary>
        F60 = (long)1L << 59,

        /// <summary>bit 60 </summary>
        F61 = (long)1L << 60,

        /// <summary>bit 61 </summary>
        F62 = (long)1L << 61,

        /// <summary>bit 62 </summary>
        F63 = (long)1L << 62,

        /// <summary>bit 63 </summary>
        F64 = unchecked((long)1L << 63),
        #endregion
    }
}
