namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    using System.Windows.Forms;
    using Lanrovel.Gui.DiagnosisControl;
    using Lanrovel.Model.Device;

    /// <summary>
    /// A safety diagnosis page whose controls are not in the part: a blank page that the safety
    /// diagnosis tabs initialize, start and stop like the others.
    /// </summary>
    public abstract class SafetyDiagnosisPage : UserControl, IDiagnosisMonitorControl
    {
        protected SafetyDiagnosisPage()
        {
            Dock = DockStyle.Fill;
        }

        public Control DiagnosisMonitorControl => this;

        public void Initialize(IDevice device)
        {
        }

        public void StartControl()
        {
        }

        public void StopControl()
        {
        }
    }
}
