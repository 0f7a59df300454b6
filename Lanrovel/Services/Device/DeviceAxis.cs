namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The axis numbers that <see cref="IResetError"/> takes and gives: 0 resets every axis, 1 and 2 one
    /// axis; <see cref="IResetError.GetAxis"/> gives the number of axes, 2 for a double-axis device.
    /// </summary>
    public static class DeviceAxis
    {
        public const int NoAxisSelected = 0;

        public const int AxisA = 1;

        public const int AxisB = 2;

        public const int BothAxes = 2;
    }
}
