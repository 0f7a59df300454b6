/*
 * Gives the assigned device an empty axis collection and always reports that it has no multiple
 * axes; the Device property is stored but not read here.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Device8400
{
    using System.Collections.Generic;
    using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
    using Lanrovel.Model.Device;

    [StrategyComponent]
    public class AxisDetector8400 : IAxisDetector
    {
        public IEnumerable<AxisInfo> Axes
        {
            get
            {
                return new AxisInfo[0];
            }
        }

        public IDevice Device { get; set; }

        public bool HasMultipleAxes
        {
            get
            {
                return false;
            }
        }
    }
}
