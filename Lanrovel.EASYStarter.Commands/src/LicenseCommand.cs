using Lanrovel.Gui.Licenses;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// Opens the licence dialog modally over the main form: the licence the program runs with, and the entry of a
    /// licence number or a trial. It is always enabled.
    /// </summary>
    public class LicenseCommand : CommandBase
    {
        public override string Text
        {
            get { return Properties.Resources.License; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.LicenseTooltip; }
        }

        public override void Execute(object parameter)
        {
            using (LicenseEditorForm licenseEditorForm = new LicenseEditorForm())
            {
                licenseEditorForm.ShowDialog(MainForm);
            }
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
