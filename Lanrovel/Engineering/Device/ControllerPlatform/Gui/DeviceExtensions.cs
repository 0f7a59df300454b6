namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// The helpers of <see cref="Defines"/> as the i900 Profinet page calls them, on the device.
    /// </summary>
    public static class DeviceExtensions
    {
        public static bool ExistsParameter(this IDevice device, ParameterId parameterId)
        {
            return Defines.ExistsParameter(device, parameterId);
        }

        public static string GetParameterValueName(this IDevice device, ParameterId parameterId, int value)
        {
            return Defines.GetParameterValueName(device, parameterId, value);
        }
    }
}
