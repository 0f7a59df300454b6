using Lanrovel.AddIn.I700ControllerSettings.Properties;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>The signal flow of the mode "TxtOperationMode9" with the motor control SM/ASM (written: the part's diagram is missing).</summary>
    public class CsVelocityModeSmAsm : SignalFlowControl
    {
        public CsVelocityModeSmAsm()
            : base(Resources.TxtOperationMode9 + " (SM/ASM)")
        {
        }
    }
}
