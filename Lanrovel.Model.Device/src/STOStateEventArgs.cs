/*
 * Carries one axis's STO state for a device event: AxisSTOState pairs state and axis, and
 * STOStateEventArgs keeps a copy of that pair with the device.
 */
namespace Lanrovel.Model.Device
{
    public struct AxisSTOState
    {
        public STOState State { get; set; }
        public AxisSpecifier AxisSpecifier { get; set; }
    }

    public class STOStateEventArgs : DeviceEventArgs
    {
        private readonly AxisSTOState stoState;

        public STOStateEventArgs(IDevice device, AxisSTOState stoState)
            : base(device)
        {
            this.stoState = stoState;
        }

        public AxisSTOState STOState
        {
            get
            {
                return this.stoState;
            }
        }
    }
}
