using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Implementations;
using Lanrovel.Oscilloscope2.Tool.i900.Device;

namespace Lanrovel.Oscilloscope2.Tool.i900
{
    /// <summary>
    /// The i900 tool, as ToolLoader creates it for the device: its device facade on the i-series
    /// tool base.
    /// </summary>
    public class ToolBase : DeviceToolBase
    {
        public ToolBase(object contextObject, IToolImplementationsContainer toolImplementationsContainer)
            : base(contextObject, toolImplementationsContainer)
        {
        }

        public override string TargetPlatformName => "i900";

        protected override IDeviceFacade CreateDeviceFacade() => new DeviceFacadeI900(this, ContextObject);
    }
}
