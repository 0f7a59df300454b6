/*
 * Supplies resource text for the settings menu entry and shows a settings form modally, ignoring
 * any parameter.
 */
using System.Windows.Forms;
using Lanrovel.EASYStarter.Gui;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// Opens the settings dialog modally over the main form. It is always enabled.
    /// </summary>
    public class SettingsCommand : CommandBase
    {
        public override string Text
        {
            get { return Properties.Resources.Settings; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.SettingsTooltip; }
        }

        public override void Execute(object parameter)
        {
            // Disposed on return because a form shown with ShowDialog is not disposed when it
            // closes.
            using (SettingsForm settingsForm = new SettingsForm())
            {
                // The dialog result is not read.
                settingsForm.ShowDialog(MainForm);
            }
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
