namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.DeviceI500
{
    using Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Device8400;

    /// <summary>
    /// Reports this device type as single-axis, as the 8400 is.
    /// </summary>
    [StrategyComponent]
    public class AxisDetectori500 : AxisDetector8400
    {
    }
}
