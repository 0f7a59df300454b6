/*
 * Names the device parameters that the i500 setpoint strategies read and write, as IndexId pairs,
 * along with the byte values written to keypad control.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.DeviceI500
{
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// The hex number in each name is the first IndexId argument written in decimal: P2602 is 9730,
    /// P282A is 10282 and P6041 is 24641. Each property builds a new IndexId on every read.
    /// </summary>
    internal static class Parameters
    {
        public static IndexId P2602_KeepAliveCounter => new IndexId(9730, 10);

        public static IndexId P2602_KeypadControl => new IndexId(9730, 3);

        public static IndexId P2602_MovementControlWord => new IndexId(9730, 5);

        public static IndexId P2602_RampTime => new IndexId(9730, 9);

        public static IndexId P2602_TargetFrequency => new IndexId(9730, 6);

        public static IndexId P2602_TargetPid => new IndexId(9730, 7);

        public static IndexId P2602_TargetTorque => new IndexId(9730, 8);

        public static IndexId P2602_Timeout => new IndexId(9730, 4);

        public static IndexId P282A_DeviceStatusWord => new IndexId(10282, 5);

        public static IndexId P282B_ActiveControlSource => new IndexId(10283, 1);

        public static IndexId P282B_MovementOperationMode => new IndexId(10283, 4);

        public static IndexId P2838_StopMethod => new IndexId(10296, 3);

        public static IndexId P2DDD_CurrentFrequency => new IndexId(11741, 0);

        public static IndexId P401F_CurrentPid => new IndexId(16415, 2);

        public static IndexId P6041_DeviceStatusWordCia => new IndexId(24641, 0);

        public static IndexId P6077_CurrentTorque => new IndexId(24695, 0);

        /// <summary>
        /// Keypad control values: TakeControlAction writes ManualFixedSetpoint (2).
        /// RestoreDeviceState keeps FullControl (1) and otherwise writes Off (0), which
        /// OnUnexpectedStop also writes.
        /// </summary>
        public static class Values
        {
            public const byte KeypadControlFullControl = 1;
            public const byte KeypadControlManualFixedSetpoint = 2;
            public const byte KeypadControlOff = 0;
        }
    }
}
