/*
 * Event arguments for a device's drive fault on one axis; the AxisDriveFaultState struct is copied
 * in, so later changes by the caller don't reach it.
 */
namespace Lanrovel.Model.Device
{
    public class DriveFaultEventArgs : DeviceEventArgs
    {
        private readonly AxisDriveFaultState driveFaultState;

        public DriveFaultEventArgs(IDevice device, AxisDriveFaultState driveFaultState)
            : base(device)
        {
            this.driveFaultState = driveFaultState;
        }

        public AxisDriveFaultState DriveFaultState
        {
            get
            {
                return this.driveFaultState;
            }
        }
    }
}
