using Lanrovel.AddIn.I700ControllerSettings.Properties;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>The signal flow of the mode "TxtOperationMode8" with the motor control SM/ASM (written: the part's diagram is missing).</summary>
    public class CsPositionModeSmAsm : SignalFlowControl
    {
        public CsPositionModeSmAsm()
            : base(Resources.TxtOperationMode8 + " (SM/ASM)")
        {
        }
    }
}
