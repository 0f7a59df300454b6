using System;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// The Global Drive control card versions, as flags of a firmware's
    /// <see cref="IFirmwareGlobalDrive.SupportedCtrlCardVersion"/> mask (1, the default, is the first card).
    /// </summary>
    [Flags]
    public enum EnumSupportedCtrlCardVersions
    {
        CCv0 = 0x01,

        CCv1 = 0x02,
    }
}
