namespace Lanrovel.AddIn.Device9400
{
    using System.Windows.Forms;
    using Lanrovel.Gui.DiagnosisControl;
    using Lanrovel.Model.Device;

    /// <summary>Makes the dialogs of the 9400 diagnosis tab's options.</summary>
    internal static class Diagnosis9400DialogMaker
    {
        /// <summary>
        /// The safety diagnosis in a dialog that monitors while it is shown; null for the options
        /// whose pages the part does not hold (alarm thresholds, watchdog).
        /// </summary>
        public static Form GetDiagnosisDialog(IDevice device, DiagnosisOption option)
        {
            if (option != DiagnosisOption.Safety)
            {
                return null;
            }

            var safetyDiagnosis = new SafetyDiagnosis.MainControl { Dock = DockStyle.Fill };
            var dialog = new Form { Text = option.ToString(), Width = 800, Height = 600 };
            dialog.Controls.Add(safetyDiagnosis);
            safetyDiagnosis.Initialize(device);
            dialog.Shown += (sender, e) => safetyDiagnosis.StartControl();
            dialog.FormClosed += (sender, e) => safetyDiagnosis.StopControl();
            return dialog;
        }
    }
}
