namespace Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM
{
    /// <summary>
    /// The halt of the velocity mode on the second ramp: the quick stop's second-ramp control after
    /// the halt's deceleration parameters (0x500C:186 and 187, as the first halt control reads them).
    /// </summary>
    public class HaltVmControl2 : QuickstopVmControl2
    {
        public HaltVmControl2()
            : base("I500C:186", "I500C:187", Resource.stop_ramp1_300x225)
        {
        }
    }
}
