using Lanrovel.AddIn.I700ControllerSettings.Properties;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>The signal flow of the mode "TxtOperationMode2" with the motor control V/f (written: the part's diagram is missing).</summary>
    public class VelocityModeVf : SignalFlowControl
    {
        public VelocityModeVf()
            : base(Resources.TxtOperationMode2 + " (V/f)")
        {
        }
    }
}
