namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    /// <summary>
    /// Manual control of a drive with a frequency (speed) setpoint; the device names its implementation.
    /// </summary>
    [StrategyAttribute]
    public interface IManualSetFrequency : ISetpointBase
    {
    }
}
