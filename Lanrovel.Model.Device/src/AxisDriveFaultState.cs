/*
 * Mutable value pairing a drive fault state with its axis.
 */
namespace Lanrovel.Model.Device
{
    public struct AxisDriveFaultState
    {
        public DriveFaultState State;
        public AxisSpecifier AxisSpecifier;
    }
}
