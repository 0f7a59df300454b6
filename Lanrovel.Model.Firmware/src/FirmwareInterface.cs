/*
 * Pairs one firmware description with its revisions keyed by string. Both start out as null.
 */
using System.Collections.Generic;

namespace Lanrovel.Model.Firmware
{
    public class FirmwareInterface
    {
        public IFirmware Firmware { get; set; } = null;

        public IDictionary<string, IFirmware> Revisions { get; set; } = null;
    }
}
