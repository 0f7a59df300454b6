using Lanrovel.AddIn.I700ControllerSettings.Properties;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>The signal flow of the mode "TxtOperationMode9" with the motor control V/f (written: the part's diagram is missing).</summary>
    public class CsVelocityModeVf : SignalFlowControl
    {
        public CsVelocityModeVf()
            : base(Resources.TxtOperationMode9 + " (V/f)")
        {
        }
    }
}
