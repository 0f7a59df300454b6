/*
 * Fixed CodeId addresses, each made of two numbers, for the device parameters that
 * ManualControl8400 reads or writes. RampSeconds is read only in StopAction and isn't in its
 * GetAllParameters list.
 */
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Device8400
{
    internal static class Parameters
    {
        public static readonly CodeId ControllerInhibit = new CodeId(0x02, 0x10);

        public static readonly CodeId ControllerInhibitStatus = new CodeId(0x9E, 0x00);

        public static readonly CodeId ErrorState = new CodeId(0x9B, 0x00);

        public static readonly CodeId ManualControlActive = new CodeId(0x1CE, 0x02);

        /// <summary>
        /// Shares its first number with ManualControlActive; only the second number separates the
        /// on/off switch from the keep-alive counter.
        /// </summary>
        public static readonly CodeId ManualControlOnOff = new CodeId(0x1CE, 0x01);

        public static readonly CodeId ParameterC150 = new CodeId(0x96, 0x00);

        public static readonly CodeId RampSeconds = new CodeId(0x1CD, 0x01);

        public static readonly CodeId Speed = new CodeId(0x2D9, 0x02);

        public static readonly CodeId Timeout = new CodeId(0x1D0, 0x01);
    }
}
