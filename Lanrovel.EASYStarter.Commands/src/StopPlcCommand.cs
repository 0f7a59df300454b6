/*
 * Sets the application state to Stop through the inherited SetApplicationState, bound to F3. It is
 * enabled by the same base-class check that the run command uses.
 */
using System.Windows.Forms;
using Lanrovel.Model.Device;

namespace Lanrovel.EASYStarter.Commands
{
    public class StopPlcCommand : OnlineCommandBase
    {
        public override string Text
        {
            get { return Properties.Resources.Stop; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.StopTooltip; }
        }

        public override void Execute(object parameter)
        {
            SetApplicationState(Lanrovel.Model.Device.ApplicationState.Stop);
        }

        public override bool CanExecute(object parameter)
        {
            return CanExecuteApplicationStateCommands();
        }

        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.F3;
            }
        }
    }
}
