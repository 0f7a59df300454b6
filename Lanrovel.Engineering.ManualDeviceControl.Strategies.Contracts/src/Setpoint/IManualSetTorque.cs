namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    /// <summary>
    /// Manual control of a drive with a torque setpoint; the device names its implementation.
    /// </summary>
    [StrategyAttribute]
    public interface IManualSetTorque : ISetpointBase
    {
    }
}
