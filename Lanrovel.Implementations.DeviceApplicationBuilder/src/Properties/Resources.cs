namespace Lanrovel.Implementations.DeviceApplicationBuilder.Properties
{
    /// <summary>
    /// The messages of the device-application builder.
    /// </summary>
    internal static class Resources
    {
        internal static string ArgumentInvalidType => "The argument is not of the type this builder created.";
    }
}
