using Lanrovel.AddIn.I700ControllerSettings.Properties;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>The signal flow of the mode "TxtOperationMode10" with the motor control SM/ASM (written: the part's diagram is missing).</summary>
    public class CsTorqueModeSmAsm : SignalFlowControl
    {
        public CsTorqueModeSmAsm()
            : base(Resources.TxtOperationMode10 + " (SM/ASM)")
        {
        }
    }
}
