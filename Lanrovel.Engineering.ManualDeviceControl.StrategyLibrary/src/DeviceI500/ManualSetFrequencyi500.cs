namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.DeviceI500
{
    using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
    using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Manual frequency (speed) setpoint of this device type, beside the PID and torque setpoints:
    /// the target frequency of the keypad control object, the actual frequency as feedback.
    /// </summary>
    [StrategyComponent]
    public class ManualSetFrequencyi500 : Setpointi500, IManualSetFrequency
    {
        public override double[] AvailableSetpointValues => new[] { -1000.0, -500, -100, -50, -10, 0, 10, 50, 100, 500, 1000 };

        public override SetpointMode Mode => SetpointMode.Frequency;

        public override string SetpointFormat => "0.0";

        public override string SetpointUnit => Resources.FrequencyUnit;

        protected override IndexId SetpointCurrentParameter => Parameters.P2DDD_CurrentFrequency;

        /// <summary>
        /// Must match the movement operation mode read from the device in IsSupported.
        /// </summary>
        protected override byte SetpointModeValue => 0;

        protected override IndexId SetpointTargetParameter => Parameters.P2602_TargetFrequency;

        public override void GetSetpointBorders(out double min, out double max)
        {
            min = -1000;
            max = 1000;
        }
    }
}
