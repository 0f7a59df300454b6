namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    /// <summary>
    /// Manual control of a drive with a PID setpoint; the device names its implementation.
    /// </summary>
    [StrategyAttribute]
    public interface IManualPIDSetpoint : ISetpointBase
    {
    }
}
