using Lanrovel.Strategies.Device;

using System.Collections.Generic;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <inheritdoc />
    [StrategyAttribute]
    public interface IAxisDetector : IDeviceStrategy
    {
        /// <summary>
        /// Gets a value indicating whether this instance contains at least two available axes.
        /// </summary>
        bool HasMultipleAxes { get; }

        /// <summary>
        /// Gets all axes.
        /// </summary>
        IEnumerable<AxisInfo> Axes { get; }
    }
}
