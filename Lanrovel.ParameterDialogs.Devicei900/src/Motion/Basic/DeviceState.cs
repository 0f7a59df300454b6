namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    /// <summary> State of the device. </summary>
    public enum DeviceState
    {
        /// <summary> Value: Unknown. </summary>
        Unknown,

        /// <summary> Value: Device is in an error state. </summary>
        Error,

        /// <summary> Value: Device is offline. </summary>
        Offline,

        /// <summary> Value: Device is online. </summary>
        Online,
    }
}
