using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.DeviceFunctions
{
    /// <summary>
    /// Strategy manager should used as MEF export only.
    /// </summary>
    [Export(typeof(ITransferManager))]
    internal class TransferManager : ITransferManager
    {
        #region Dependencies

        /// <summary>
        /// Gets or sets the transfer strategies.
        /// </summary>
        /// <value>
        /// The transfer strategies.
        /// </value>
        [ImportMany(typeof(IDeviceTransfer))]
        private IEnumerable<IDeviceTransfer> TransferStrategies { get; set; }

        /// <summary>
        /// Gets the device function transfer strategy.
        /// </summary>
        /// <returns></returns>
        public IDeviceTransfer GetTransferStrategy(ISafetyOptionDescription safetyOptionDescription)
        {
            // Without a composed strategy list or a safety option description there is nothing to
            // match, so null is returned rather than throwing.
            if (this.TransferStrategies != null && safetyOptionDescription != null)
            {
                var strategy = safetyOptionDescription.GetStrategy(this.StrategyName);
                if (strategy != null)
                {
                    // Picks the first exported transfer whose Name equals the strategy's
                    // Implementation exactly (ordinal, case-sensitive); when none match, or
                    // several do, only the first in import order is used.
                    return this.TransferStrategies.FirstOrDefault(ts => strategy.Implementation.Equals(ts.Name, StringComparison.Ordinal));
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the name of the strategy.
        /// </summary>
        /// <value>
        /// The name of the strategy.
        /// </value>
        public string StrategyName
        {
            get
            {
                // Key under which the safety option description stores the device transfer
                // strategy; changing it breaks the lookup for every description that uses it.
                return "DeviceFunction";
            }
        }

        #endregion

    }
}
