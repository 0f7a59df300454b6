/*
 * Picks a strategy for a safety device by matching its encoded type against entries that MEF
 * composition places in the ImportMany field; until composition fills that field, GetStrategy
 * returns null.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.Strategies;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Lanrovel.Safety.DeviceStrategyManager
{
    [Export(typeof(IDeviceStrategyManager))]
    public class DeviceStrategyManager : IDeviceStrategyManager
    {
		[field: ImportMany(typeof(Lanrovel.Safety.Strategies.IDeviceInformation))]
        IEnumerable<Lanrovel.Safety.Strategies.IDeviceInformation> deviceInformation;
        public DeviceStrategyManager()
		{
		}

        public Lanrovel.Safety.Strategies.IDeviceStrategy GetStrategy(ISafetyDeviceInformation device)
        {
            if (device == null || device.EncodedType == null || deviceInformation == null)
			{
				return null;
			}

            // Case-insensitive prefix match: device type "ABC-2" matches entry "abc"; when several
            // entries match, the first in import order wins.
            return deviceInformation.FirstOrDefault(t => device.EncodedType.StartsWith(t.EncodedType, StringComparison.OrdinalIgnoreCase));
        }
    }
}
