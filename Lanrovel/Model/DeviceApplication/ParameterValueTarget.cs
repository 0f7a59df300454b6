namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// Where a stored parameter value is meant to go.
    /// </summary>
    public enum ParameterValueTarget
    {
        /// <summary>The device's non-volatile memory: the value is the parameter's physical value.</summary>
        Nvm,

        /// <summary>The device's working memory: the value is the raw device value.</summary>
        Ram,

        // The names the device-application service gives the same targets.
        Device = Nvm,
        Actual = Nvm,
        Cache = Ram,
        Setpoint = Ram,
    }
}
