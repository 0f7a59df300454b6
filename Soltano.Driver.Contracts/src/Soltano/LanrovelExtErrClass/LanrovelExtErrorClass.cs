// ReSharper disable InconsistentNaming

namespace Soltano.LanrovelExtErrClass
{
    public enum LanrovelExtErrorClass : uint
    {
        /// <summary>
        /// Undefined and Unknown share zero, so comparisons and ToString cannot tell them apart.
        /// </summary>
        Undefined = 0x0000,
        Unknown = 0x0000,
        /// <summary>
        /// Every bit is set, so bit tests against this value match all other classes.
        /// </summary>
        Invalid = 0xFFFFFFFF,                       // invalid function number or parameter or handle
        Win = 0x0001,
        Lanrovel = 0x0002,
        DS301 = 0x0004,
        Gci = 0x0008,
        Esd = 0x0010,
        Peak = 0x0020,
        AifMode6 = 0x0040,
        Ddcmp = 0x0080,
        Device = 0x0100,
        Ftdi = 0x0200,
        DS301PC = 0x0400,
        Ads = 0x0800,
        Soltano = 0x1000,
        Epl = 0x2000,
        Udp = 0x4000,
        // The names the driver parts use: a code without a class, the driver's own errors and
        // the GCI protocol's errors.
        NOT_DETAILED = Undefined,
        SoltanoDrv = Soltano,
        LanrovelExtErrDrv = Gci,
    }
}
