using Lanrovel.AddIn.I700ControllerSettings.Properties;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>The signal flow of the mode "TxtOperationMode2" with the motor control SM/ASM (written: the part's diagram is missing).</summary>
    public class VelocityModeSmAsm : SignalFlowControl
    {
        public VelocityModeSmAsm()
            : base(Resources.TxtOperationMode2 + " (SM/ASM)")
        {
        }
    }
}
