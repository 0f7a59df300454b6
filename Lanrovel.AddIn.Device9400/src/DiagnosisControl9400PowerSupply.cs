namespace Lanrovel.AddIn.Device9400
{
    using System.Windows.Forms;
    using Lanrovel.AddIn.Device9400.Logbook;
    using Lanrovel.Gui.DiagnosisControl;
    using Lanrovel.Model.AddInManagement;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The diagnosis tab of a 9400 power supply module: its logbook (the drive's other diagnosis
    /// pages do not apply to it).
    /// </summary>
    public class DiagnosisControl9400PowerSupply : DiagnosisMainControl
    {
        private IDevice device;

        public void Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            AddInControlDescription = controlDescription;
            this.device = device;
            FieldBusDiagnosisVisible = false;
            IOTerminalVisible = false;
        }

        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            if (option != DiagnosisOption.Logbook)
            {
                return;
            }

            using (var logbook = new LogbookControl())
            {
                logbook.Init(device);
                logbook.ShowDialog(this);
            }
        }
    }
}
